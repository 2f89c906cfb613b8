/*
 * Declares a lookup that yields a unique name for an entity, optionally checked against names
 * already in use.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers
{
    public interface IUniqueNameFinder
    {
        string FindUniqueName(Entity cdfEntity, IList<string> existingNames = null);
    }
}
