/*
 * Declares a contract that computes a heading as a VariableNumber from a left and a right
 * coordinate pair.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Spatial
{
    public interface IHeadingCalculator
    {
        VariableNumber Calculate(double leftLatitude, double leftLongitude, double rightLatitude, double rightLongitude);
    }
}
