/*
 * Contract for writing a shapefile: shapes are appended together with their attribute rows,
 * projection and metadata text are written, and MarkComplete finishes the output.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export
{
    public interface IShapefileWriter
    {
        void AppendShape(ShapeModel shapeModel, Dictionary<string, object> row);
        void MarkComplete();
        void WriteProjection(string projectionContent);
        void WriteMetadata(string metadataContent);
    }

}
