/*
 * Declares a contract that returns the distance between two Setup Points as a VariableNumber.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Spatial
{
    public interface IDistanceCalculator
    {
        VariableNumber Calculate(Point start, Point end);
    }
}
