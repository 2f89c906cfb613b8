/*
 * Exports variety locator layers as shapefiles by handing each layer that has geometry and
 * varieties to an injected shapefile writer. The parameterless constructor uses a default
 * VarietyLocatorShapefileWriter.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export
{
    public class VarietyLocatorExporter : IVarietyLocatorExporter
    {

        private readonly IVarietyLocatorShapefileWriter _varietyLocatorShapefileWriter;

        public VarietyLocatorExporter() : this(new VarietyLocatorShapefileWriter())
        {
        }

        public VarietyLocatorExporter(IVarietyLocatorShapefileWriter varietyLocatorShapefileWriter)
        {
            _varietyLocatorShapefileWriter = varietyLocatorShapefileWriter;
        }

        /// <summary>
        /// The strings returned by ExportSingle are discarded here. A null list throws from the
        /// foreach, while null items in the list fall through ExportSingle's guard without writing
        /// anything.
        /// </summary>
        public void Export(List<VarietyLocator> varietyLocatorLayers, string exportDirectory)
        {
            foreach (VarietyLocator varietyLocatorLayer in varietyLocatorLayers)
                ExportSingle(varietyLocatorLayer, exportDirectory);
        }

        public string ExportSingle(VarietyLocator varietyLocator, string exportDirectory)
        {
            // A null locator, a null or empty geometry collection, or a null or empty variety list
            // produces no shapefile and an empty string instead of the writer's result.
            if (varietyLocator?.GeometryCollection == null ||
                !varietyLocator.GeometryCollection.Any() ||
                varietyLocator.Varieties == null ||
                !varietyLocator.Varieties.Any())
            {
                return "";
            }

            return _varietyLocatorShapefileWriter.Write(varietyLocator, exportDirectory);
        }
    }
}
