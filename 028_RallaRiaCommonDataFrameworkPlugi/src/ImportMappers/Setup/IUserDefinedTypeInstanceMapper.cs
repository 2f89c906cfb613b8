/*
 * Contract that converts one IUserDefinedTypeInstance into a UserDefinedTypeInstance without
 * needing the setup model.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IUserDefinedTypeInstanceMapper
    {
        UserDefinedTypeInstance Map(IUserDefinedTypeInstance userDefinedTypeInstance);
    }
}
