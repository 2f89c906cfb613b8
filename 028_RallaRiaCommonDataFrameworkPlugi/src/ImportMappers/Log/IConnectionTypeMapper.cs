/*
 * Contract mapping a DefinedTypeValue hitch type to a nullable ConnectionType, so null is a
 * possible result.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface IConnectionTypeMapper
    {
        ConnectionType? Map(DefinedTypeValue hitchType);
    }
}
