/*
 * Contract converting one MBR into an IMBR, with no other input.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
    public interface IMbrMapper
    {
        IMBR Map(MBR mbr);
    }
}
