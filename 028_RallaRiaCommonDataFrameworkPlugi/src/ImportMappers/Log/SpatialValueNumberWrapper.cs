/*
 * Reads one row of an optional SpatialValueNumber as a double. A null wrapped value, or a null
 * number at that row, reads as 0 instead of throwing, so callers always get a number.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class SpatialValueNumberWrapper
    {
        private readonly SpatialValueNumber _spatialValueNumber;

        public SpatialValueNumberWrapper(SpatialValueNumber spatialValueNumber)
        {
            _spatialValueNumber = spatialValueNumber;
        }

        public double GetValueAt(int index)
        {
            return GetNumberAt(index)?.SourceValue ?? 0;
        }

        private BaseNumber GetNumberAt(int index)
        {
            return _spatialValueNumber?.GetValueAt(index);
        }
    }
}
