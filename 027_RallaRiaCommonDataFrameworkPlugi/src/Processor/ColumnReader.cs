using Strings = RallaRia.EquipmentInterface.SpatialProcessor.Strings;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor
{
    /// <summary>
    /// Reads the column data file beside a layer's file (layout in SpatialHeader) column by
    /// column: ReadColumn returns null after the last column, ReadRow null after the column's
    /// last row. A column's rows are read before the next column.
    /// </summary>
    public class ColumnReader : SpatialFileReader
    {
        private long _columnsLeft;
        private long _rowsLeft;
        private SpatialColumnDef _column;

        public void Open(string filePathName)
        {
            OpenFile(SpatialHeader.ColumnFilePath(filePathName), SpatialFileType.DATA_FILE_TYPE,
                     Strings.ColumnReaderAlreadyOpen, Strings.ErrorOpeningColumnDataReader);
            // The file starts with a uint32 count of columns; each column is then its definition
            // followed by its rows.
            _columnsLeft = Read(r => r.ReadUInt32(), Strings.ErrorReadingColumnData);
            _rowsLeft = 0;
        }

        public SpatialColumnDef ReadColumn()
        {
            if (_columnsLeft <= 0)
            {
                return null;
            }
            _columnsLeft--;
            _column = Read(SpatialColumnDef.Read, Strings.ErrorReadingColumnData);
            // Rows left unread are not skipped, so every row of a column must be read before the
            // next ReadColumn, or row bytes would be read as a definition.
            _rowsLeft = _column.RowCount;
            return _column;
        }

        public SpatialRowValue ReadRow()
        {
            if (_rowsLeft <= 0)
            {
                return null;
            }
            _rowsLeft--;
            bool signed = _column.IsSigned;
            var value = new SpatialRowValue();
            switch (_column.RowSize)
            {
                case 1:
                    byte b = Read(r => r.ReadByte(), Strings.ErrorReadingColumnData);
                    // Signed values are sign-extended into Bits and unsigned ones zero-extended:
                    // byte 0xFF gives ulong.MaxValue when signed, 255 when not.
                    value.Bits = signed ? (ulong) (sbyte) b : b;
                    break;
                case 2:
                    short s = Read(r => r.ReadInt16(), Strings.ErrorReadingColumnData);
                    value.Bits = signed ? (ulong) s : (ushort) s;
                    break;
                case 4:
                    int i = Read(r => r.ReadInt32(), Strings.ErrorReadingColumnData);
                    value.Bits = signed ? (ulong) i : (uint) i;
                    break;
                default:
                    // Only RowSize 8 lands here, so the 64 bits are kept as read.
                    value.Bits = (ulong) Read(r => r.ReadInt64(), Strings.ErrorReadingColumnData);
                    break;
            }
            return value;
        }
    }
}
