/*
 * Takes a whole IObjectModel and a card path; its results are side effects only.
 */
using RallaRia.CommonDataFramework.ObjectModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export
{
    public interface IVarietyLocatorObjectModelExporter
    {
        void Export(IObjectModel objectModel, string cardPath);
    }
}
