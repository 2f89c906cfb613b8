/*
 * Its Write signature matches IVarietyLocatorExporter.ExportSingle: one VarietyLocator plus an
 * export directory in, a string out.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export
{
    public interface IVarietyLocatorShapefileWriter
    {
        string Write(VarietyLocator varietyLocator, string exportDirectory);
    }
}
