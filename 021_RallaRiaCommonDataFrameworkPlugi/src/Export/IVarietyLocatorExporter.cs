using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export
{
    /// <summary>
    /// Write shapefiles of all Variety Locator layers
    /// </summary>
    public interface IVarietyLocatorExporter
    {
        /// <summary>
        /// Write shape files of all Variety Locator layers.
        /// </summary>
        /// <param name="varietyLocatorLayers"> List of all Variety Locator LayersExportDirectory </param>
        /// <param name="exportDirectory">Export directory</param>
        void Export(List<VarietyLocator> varietyLocatorLayers, string exportDirectory);

        /// <summary>
        /// Write shapefile of single VarietyLocator Layer
        /// </summary>
        string ExportSingle(VarietyLocator varietyLocator, string exportDirectory);
    }
}
