using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor
{
    /// <summary>
    /// One row of a column: a union of the column types over the same 8 bytes, so a value set
    /// through one member reads back through another of the same or wider size. A column writes
    /// the low bytes its type takes; reading a signed column type extends its sign.
    /// </summary>
    public class SpatialRowValue
    {
        internal ulong Bits;

        public byte UInt8_T_Val
        {
            get { return (byte) Bits; }
            set { Bits = value; }
        }

        public sbyte SInt8_T_Val
        {
            get { return (sbyte) Bits; }
            set { Bits = (byte) value; }
        }

        public int UInt16_T_Val
        {
            get { return (ushort) Bits; }
            set { Bits = (ushort) value; }
        }

        public long UInt32_T_Val
        {
            get { return (uint) Bits; }
            set { Bits = (uint) value; }
        }

        public int SInt32_T_Val
        {
            get { return (int) Bits; }
            set { Bits = (uint) value; }
        }

        public double Float64_T_Val
        {
            get { return BitConverter.Int64BitsToDouble((long) Bits); }
            set { Bits = (ulong) BitConverter.DoubleToInt64Bits(value); }
        }
    }
}
