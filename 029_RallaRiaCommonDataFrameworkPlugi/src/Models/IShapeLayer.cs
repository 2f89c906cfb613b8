/*
 * One loaded shapefile layer that bundles geometry, the attribute table, its columns and metadata,
 * and the shape type, plus settable projection, metadata and code page text.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models
{
    public interface IShapeLayer
    {
        ShapeFile ShapeFile { get; }
        ITable Table { get; }
        IColumnCollection GetColumns();
        List<IColumnMetaData> TableMetaData { get; }
        ShapeType ShapeType { get; }
        string EsriProjectionString { get; set; }
        string MetaDataContent { get; set; }
        string CpgFileContent { get; set; }
    }
}
