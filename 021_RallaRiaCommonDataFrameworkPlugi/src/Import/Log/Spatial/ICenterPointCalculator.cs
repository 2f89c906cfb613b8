/*
 * Declares a contract that computes a Setup Point from a left and a right latitude and longitude
 * pair.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Spatial
{
    public interface ICenterPointCalculator
    {
        Point Calculate(double leftLatitude, double leftLongitude, double rightLatitude, double rightLongitude);
    }
}
