/*
 * Gives indexed access to a spatial defined-type value and returns null instead of failing when no
 * spatial value was supplied.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class SpatialValueDefinedTypeWrapper
    {
        private readonly SpatialValueDefinedType _spatialValue;

        public SpatialValueDefinedTypeWrapper(SpatialValueDefinedType spatialValue)
        {
            _spatialValue = spatialValue;
        }

        public DefinedTypeValue GetValueAt(int index)
        {
            return _spatialValue?.GetValueAt(index);
        }
    }
}
