using System.IO;
using System.Text;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor
{
    /// <summary>
    /// The definition that starts a column in a column data file: the column id (uint16 byte
    /// length, then UTF-8 bytes), the column type and the row count (uint32 each).
    /// </summary>
    public class SpatialColumnDef
    {
        public SpatialColumnDef(string columnID, SpatialColumnType columnType, long rowCount)
        {
            ColumnID = columnID;
            ColumnType = columnType;
            RowCount = rowCount;
        }

        public string ColumnID { get; private set; }

        public SpatialColumnType ColumnType { get; private set; }

        public long RowCount { get; private set; }

        /// <summary>Bytes that one row of the column takes.</summary>
        internal int RowSize
        {
            get
            {
                // Every type not listed, CT_I4 among them, takes 4 bytes.
                switch (ColumnType)
                {
                    case SpatialColumnType.CT_R8:
                        return 8;
                    case SpatialColumnType.CT_I2:
                    case SpatialColumnType.CT_U2:
                        return 2;
                    case SpatialColumnType.CT_I1:
                    case SpatialColumnType.CT_U1:
                        return 1;
                    default:
                        return 4;
                }
            }
        }

        internal bool IsSigned
        {
            get
            {
                return ColumnType == SpatialColumnType.CT_I1 || ColumnType == SpatialColumnType.CT_I2 ||
                       ColumnType == SpatialColumnType.CT_I4;
            }
        }

        public static SpatialColumnDef Read(BinaryReader reader)
        {
            // Read and Write must stay mirrored: uint16 length, the UTF-8 bytes, then type and row
            // count as uint32.
            string columnID = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadUInt16()));
            return new SpatialColumnDef(columnID, (SpatialColumnType) reader.ReadUInt32(), reader.ReadUInt32());
        }

        public void Write(BinaryWriter writer)
        {
            byte[] id = Encoding.UTF8.GetBytes(ColumnID);
            // The length counts bytes, not characters: a 4-character id with one two-byte
            // character writes 5.
            writer.Write((ushort) id.Length);
            writer.Write(id);
            writer.Write((uint) ColumnType);
            writer.Write((uint) RowCount);
        }
    }
}
