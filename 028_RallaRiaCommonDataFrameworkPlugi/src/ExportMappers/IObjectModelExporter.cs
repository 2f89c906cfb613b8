/*
 * Declares a mapping step that takes an object model together with its display info.
 */
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers
{
    public interface IObjectModelExporter
    {
        void Map(IObjectModel objectModel, DisplayInfo displayInfo);
    }
}
