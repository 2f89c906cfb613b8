/*
 * Declares a one-method contract that maps a Distance to a Setup Distance.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IDistanceMapper
    {
        Setup.Distance Map(Distance gen4Distance);
    }
}
