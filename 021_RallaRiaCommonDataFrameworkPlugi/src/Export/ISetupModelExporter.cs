/*
 * Exports a whole IObjectModel to the location named by a card path.
 */
using RallaRia.CommonDataFramework.ObjectModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export
{
    public interface ISetupModelExporter
    {
        void Export(IObjectModel objectModel, string cardPath);
    }
}
