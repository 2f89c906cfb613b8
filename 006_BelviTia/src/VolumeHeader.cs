using BelviTia;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

/// <summary>
/// PACKED version to be retrieved from the disk.
/// </summary>
internal class VolumeHeader : ReferenceDateRecord
{
    /// <summary>
    /// declaration of member variables
    /// </summary>
    protected string Name;             // Primary ID (8-Byte) alphanum, NULL 0


    /// <summary>
    /// Constructor chained when creating an instance from a binary representation.
    /// </summary>
    /// <param name="reader">
    /// .NET BinaryReader instance that is already open.
    /// </param>
    public VolumeHeader(BinaryReader reader)
    {
        byte[] abUID8 = new byte[8];
        abUID8 = reader.ReadBytes(8);

        Name = Encoding.ASCII.GetString(abUID8, 0, 8).TrimEnd((char)0);// Primary ID (8-Byte) alphanum, NULL 0
        Version = reader.ReadUInt16();
        ScaledDate = reader.ReadUInt32();
        DateType = (V2_ReferenceDateType)reader.ReadByte(); // Date Flags
        Flag = reader.ReadByte();
        Extra = reader.ReadBytes(32); // Unused
    }

    /// <summary>
    /// Constructor chained when creating a new instance.
    /// </summary>
    public VolumeHeader()
    {}

    /// <summary>
    /// Returns the name (primary ID).
    /// </summary>
    /// <returns></returns>
    public new string GetVersion()
    {
        return Name;
    }

    /// <summary>
    /// Sets the name (primary ID), cut to 8 characters.
    /// </summary>
    /// <param name="_szUID"></param>
    public void SetName(string _szUID)
    {
        // Names longer than 8 characters are cut; shorter ones are written without padding.
        Name = _szUID.Length > 8 ? _szUID.Substring(0, 8) : _szUID;
    }

    /// <summary>
    /// Returns the raw count of bytes once fully serialized.
    /// </summary>
    /// <returns>The number of bytes in the binary serialization as an int.</returns>
    public new int GetDate()
    {
        // 48 = 8 name + 2 version + 4 date + 1 type + 1 flag + 32 extra.
        return(48);
    }

    /// <summary>
    /// Creates a binary representation of the header in a buffer.
    /// </summary>
    /// <param name="abBuffer">The array of bytes that is the destination.</param>
    public void WriteBuffer(ref byte[] abBuffer)
    {
        int bufferIndex = 0;

        // Write the name.  The assumption is that it is 8 bytes long.
        TextEncodings.Default.GetBytes(Name).CopyTo(abBuffer, bufferIndex);
        bufferIndex += 8;

        BitConverter.GetBytes(Version).CopyTo(abBuffer, bufferIndex);
        bufferIndex += 2;
        BitConverter.GetBytes(ScaledDate).CopyTo(abBuffer, bufferIndex);
        bufferIndex += 4;
        // The date type is 1 byte.
        abBuffer[bufferIndex] = (byte)DateType;
        bufferIndex += 1;
        // The flag is 1 byte.
        abBuffer[bufferIndex] = Flag;
        bufferIndex += 1;
    }
}
