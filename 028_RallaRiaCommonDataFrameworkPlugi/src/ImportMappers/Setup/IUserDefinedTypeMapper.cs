/*
 * Contract that maps a list of IUserDefinedType items into UserDefinedType objects without needing
 * the setup model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IUserDefinedTypeMapper
    {
        List<UserDefinedType> Map(IList<IUserDefinedType> eicUserDefinedTypes);
    }
}
