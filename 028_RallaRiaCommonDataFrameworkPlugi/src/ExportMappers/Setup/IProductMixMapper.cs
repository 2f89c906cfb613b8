/*
 * Two Map overloads for product mixes: one yields a list of IProductMix from Products, the other
 * maps a single ProductMix given Products; both take an ISetup.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IProductMixMapper
    {
        IList<IProductMix> Map(Products products, ISetup setup);

        IProductMix Map(ProductMix productMix, Products products, ISetup setup);
    }
}
