using Strings = RallaRia.EquipmentInterface.SpatialProcessor.Strings;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor
{
    /// <summary>
    /// Writes a raster grid file (layout in SpatialHeader): the grid's size and extent. Its cell
    /// values go to the column data file through ColumnWriter.
    /// </summary>
    public class RasterGridWriter : SpatialFileWriter
    {
        /// <summary>Creates the file, its numbers little-endian.</summary>
        public void Open(string filePathName, SpatialRasterGridLayer rasterGrid)
        {
            CreateFile(filePathName, false, SpatialFileType.SHAPE_FILE_TYPE, SpatialLayerType.RASTER_GRID_LAYER_TYPE,
                       Strings.RasterGridWriterAlreadyOpen, Strings.ErrorOpeningRasterDataWrite);
            rasterGrid.Write(Writer);
        }
    }
}
