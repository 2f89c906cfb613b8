using BelviTia;
using System;
using System.IO;

/// <summary>
/// One constituent of a NIR sensor reading: its type (2 bytes), the dry and the fresh percentage
/// (4 bytes each, in hundredths of a percent), 10 bytes in all.
/// </summary>
internal class NirConstituentEntry
{
    protected CNHV2NIRConstituentType type;
    protected int dry;
    protected int fresh;

    public void a(BinaryReader reader)
    {
        type = (CNHV2NIRConstituentType)reader.ReadUInt16();
        dry = reader.ReadInt32();
        fresh = reader.ReadInt32();
    }

    public int b()
    {
        return 10;
    }

    public void c(byte[] buffer, int offset)
    {
        BitConverter.GetBytes((ushort)type).CopyTo(buffer, offset);
        BitConverter.GetBytes(dry).CopyTo(buffer, offset + 2);
        BitConverter.GetBytes(fresh).CopyTo(buffer, offset + 6);
    }

    public CNHV2NIRConstituentType e()
    {
        return type;
    }

    public double f()
    {
        return dry * 0.01;
    }

    public double g()
    {
        return fresh * 0.01;
    }
}
