/*
 * Maps framework Brand objects to RCD IBrand objects, either a whole list at once or one brand,
 * and each call also takes an ISetup.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IBrandMapper
    {
        IList<IBrand> Map(IList<Brand> brands, ISetup setup);

        IBrand Map(Brand brand, ISetup setup);
    }
}
