/*
 * Gives the stream factories helpers that wrap a generic spatial value in a typed reader. Each
 * helper uses an as-cast, so a value of another type, or null, yields a wrapper around null
 * instead of an exception. The number wrappers then read 0 and null respectively.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public abstract class StreamFactoryBase
    {
        protected SpatialValueDefinedTypeWrapper CreateDefinedTypeWrapper(ISpatialValue value)
        {
            return new SpatialValueDefinedTypeWrapper(value as SpatialValueDefinedType);
        }

        protected SpatialValueRepresentationNumberWrapper CreateVariableNumberWrapper(ISpatialValue value)
        {
            return new SpatialValueRepresentationNumberWrapper(value as SpatialValueVariableNumber);
        }

        protected SpatialValueNumberWrapper CreateNumberWrapper(ISpatialValue value)
        {
            return new SpatialValueNumberWrapper(value as SpatialValueNumber);
        }
    }
}
