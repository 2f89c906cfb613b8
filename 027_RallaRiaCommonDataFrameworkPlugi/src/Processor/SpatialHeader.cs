using System.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.IO;
using Strings = RallaRia.EquipmentInterface.SpatialProcessor.Strings;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor
{
    /// <summary>
    /// The header that starts every file the spatial readers and writers handle (13 bytes):
    /// <code>
    /// byte    byte order of every later number (the Endian value: 0 big, 1 little)
    /// uint32  file type (SpatialFileType: 0 shape or raster geometry, 1 column data)
    /// uint32  version (1)
    /// uint32  layer type (SpatialLayerType: 0 shape, 1 raster grid; 0 in a column data file)
    /// </code>
    /// A shape layer is the file at the given path with the extension .fdShape: the header, SpatialShapeLayer (16 bytes), then
    /// per shape SpatialShape (8 bytes) and per part SpatialPart (8 bytes) followed by its points,
    /// SpatialPoint (24 bytes: X, Y, Slope as doubles). A raster grid is the header and
    /// SpatialRasterGridLayer (56 bytes). A layer's columns are in the file beside it, the path with
    /// the extension .fdData: the header, a uint32 column count, then per column SpatialColumnDef (uint16
    /// byte length and UTF-8 bytes of the column id, uint32 SpatialColumnType, uint32 row count)
    /// followed by its rows, each of the column type's size (R8 8 bytes, R4/I4/U4 4, I2/U2 2,
    /// I1/U1 1).
    /// </summary>
    public class SpatialHeader
    {
        internal const uint CurrentVersion = 1;

        public SpatialFileType FileType { get; set; }

        public long Version { get; set; }

        public SpatialLayerType LayerType { get; set; }

        internal static string ColumnFilePath(string filePathName)
        {
            return filePathName + ".fdData";
        }

        /// <summary>The geometry file of a layer: its path with the extension .fdShape.</summary>
        internal static string ShapeFilePath(string filePathName, SpatialFileType fileType)
        {
            return fileType == SpatialFileType.SHAPE_FILE_TYPE ? filePathName + ".fdShape" : filePathName;
        }

        /// <summary>
        /// Creates the file and writes the header; the writer returned writes in the order chosen.
        /// </summary>
        internal static JdBinaryWriter Create(string filePathName, bool bigEndian, SpatialFileType fileType,
                                              SpatialLayerType layerType)
        {
            var writer = new JdBinaryWriter(File.Create(ShapeFilePath(filePathName, fileType)));
            writer.ByteOrder = bigEndian ? Endian.Big : Endian.Little;
            writer.Write((byte) writer.ByteOrder);
            writer.Write((uint) fileType);
            writer.Write(CurrentVersion);
            writer.Write((uint) layerType);
            return writer;
        }

        /// <summary>
        /// Opens the file and reads the header; the reader returned follows the file's byte order.
        /// A file of another type or version is refused with the message given.
        /// </summary>
        internal static JdBinaryReader Open(string filePathName, SpatialFileType fileType, string error,
                                            out SpatialHeader header)
        {
            var reader = new JdBinaryReader(File.OpenRead(ShapeFilePath(filePathName, fileType)));
            try
            {
                reader.ByteOrder = (Endian) reader.ReadByte();
                header = new SpatialHeader
                    {
                        FileType = (SpatialFileType) reader.ReadUInt32(),
                        Version = reader.ReadUInt32(),
                        LayerType = (SpatialLayerType) reader.ReadUInt32()
                    };
                if (header.FileType != fileType || header.Version != CurrentVersion)
                {
                    throw new InvalidDataException(error);
                }
                return reader;
            }
            catch (EndOfStreamException)
            {
                reader.Close();
                throw new InvalidDataException(error);
            }
            catch
            {
                reader.Close();
                throw;
            }
        }
    }
}
