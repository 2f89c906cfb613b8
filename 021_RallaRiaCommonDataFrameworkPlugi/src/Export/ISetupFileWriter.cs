/*
 * Declares how a card-model SetupFile is written out, either from a card path with validation or
 * from a setup path without it.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export
{
    public interface ISetupFileWriter
    {
        void Export(SetupFile setupFile, string cardPath);
        void ExportWithoutValidation(SetupFile setupFile, string setupPath);
        string CreateSetupDirectory(string cardPath);
    }
}
