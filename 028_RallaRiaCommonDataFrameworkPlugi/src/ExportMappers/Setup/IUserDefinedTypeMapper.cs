/*
 * Contract mapping any enumerable of UserDefinedType into an IList of IUserDefinedType, with an
 * ISetup given as context.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IUserDefinedTypeMapper
    {
        IList<IUserDefinedType> Map(IEnumerable<UserDefinedType> userDefinedTypes, ISetup setup);
    }
}
