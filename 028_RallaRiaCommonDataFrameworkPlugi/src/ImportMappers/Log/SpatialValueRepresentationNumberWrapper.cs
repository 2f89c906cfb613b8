/*
 * Wraps an optional SpatialValueVariableNumber and returns the VariableNumber at a row index.
 * Unlike the double-returning number wrapper, it yields null rather than 0 when nothing is
 * wrapped, so callers must check the result.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class SpatialValueRepresentationNumberWrapper
    {
        private readonly SpatialValueVariableNumber _spatialValueNumber; 
        public SpatialValueRepresentationNumberWrapper(SpatialValueVariableNumber spatialValueNumber)
        {
            _spatialValueNumber = spatialValueNumber;
        }

        public VariableNumber GetValueAt(int index)
        {
            return GetVariableNumberAt(index);
        }

        private VariableNumber GetVariableNumberAt(int index)
        {
            return _spatialValueNumber?.GetValueAt(index);
        }
    }
}
