/*
 * Contract converting one UserDefinedTypeInstance into an IUserDefinedTypeInstance, with no setup
 * or other context passed.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IUserDefinedTypeInstanceMapper
    {
        IUserDefinedTypeInstance Map(UserDefinedTypeInstance userDefinedTypeInstance);
    }
}
