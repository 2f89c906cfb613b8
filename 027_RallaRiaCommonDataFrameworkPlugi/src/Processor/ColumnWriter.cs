using System;
using Strings = RallaRia.EquipmentInterface.SpatialProcessor.Strings;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor
{
    /// <summary>
    /// Writes the column data file beside a layer's file (layout in SpatialHeader): each column's
    /// definition, then its rows, written in the size of the column's type.
    /// </summary>
    public class ColumnWriter : SpatialFileWriter
    {
        private SpatialColumnDef _column;

        /// <summary>
        /// Creates the .atd file beside filePathName; bigEndian chooses the byte order of its
        /// numbers.
        /// </summary>
        public void Open(string filePathName, bool bigEndian, int columnCount)
        {
            CreateFile(SpatialHeader.ColumnFilePath(filePathName), bigEndian, SpatialFileType.DATA_FILE_TYPE, 0,
                       Strings.ColumnWriterAlreadyOpen, Strings.ErrorOpeningColumnData);
            Writer.Write((uint) columnCount);
            _column = null;
        }

        public void WriteColumn(string columnID, SpatialColumnType columnType, long rowCount)
        {
            var column = new SpatialColumnDef(columnID, columnType, rowCount);
            column.Write(Writer);
            _column = column;
        }

        public void WriteRow(SpatialRowValue value)
        {
            if (_column == null)
            {
                throw new InvalidOperationException(Strings.ErrorWritingSpatialRow);
            }
            switch (_column.RowSize)
            {
                case 1:
                    Writer.Write((byte) value.Bits);
                    break;
                case 2:
                    Writer.Write((ushort) value.Bits);
                    break;
                case 4:
                    Writer.Write((uint) value.Bits);
                    break;
                default:
                    Writer.Write((long) value.Bits);
                    break;
            }
        }
    }
}
