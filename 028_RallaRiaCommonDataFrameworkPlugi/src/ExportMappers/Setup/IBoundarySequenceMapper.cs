/*
 * Converts one framework BoundarySequence into an RCD IBoundarySequence, taking an ISetup as a
 * second argument.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IBoundarySequenceMapper
    {
        IBoundarySequence Map(BoundarySequence boundarySequence, ISetup setup);
    }
}
