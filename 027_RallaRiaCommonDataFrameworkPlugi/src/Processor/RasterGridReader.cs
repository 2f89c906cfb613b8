using System.IO;
using Strings = RallaRia.EquipmentInterface.SpatialProcessor.Strings;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor
{
    /// <summary>
    /// Reads a raster grid file (layout in SpatialHeader): the grid's size and extent.
    /// </summary>
    public class RasterGridReader : SpatialFileReader
    {
        public SpatialRasterGridLayer RasterGridInfo { get; private set; }

        public void Open(string filePathName)
        {
            SpatialHeader header = OpenFile(filePathName, SpatialFileType.SHAPE_FILE_TYPE,
                                            Strings.RasterGridReaderAlreadyOpen, Strings.ErrorOpeningRasterDataRead);
            // A shape-type file can hold other layer types, and only a raster grid layer has the
            // grid record after the header.
            if (header.LayerType != SpatialLayerType.RASTER_GRID_LAYER_TYPE)
            {
                throw new InvalidDataException(Strings.ErrorOpeningRasterDataRead);
            }
            RasterGridInfo = Read(SpatialRasterGridLayer.Read, Strings.ErrorReadingRasterData);
        }
    }
}
