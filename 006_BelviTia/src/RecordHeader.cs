using BelviTia;
using System;
using System.IO;
using System.Text;

/// <summary>
/// The header in front of every record body: signature (4 bytes), checksum (1), body length (4),
/// version (1), type (1), ID (8), name (18, NUL-padded ASCII) and timestamp (6), 43 bytes. The
/// record checksum covers it from byte 9 on (V2Record.CalcChecksum).
/// </summary>
internal class RecordHeader
{
	public const int NameLength = 18;

	public byte[] Signature = new byte[4];
	public byte Checksum;
	public uint RecLength;
	public byte RecVersion;
	public byte RecType;
	public byte[] ID = new byte[8];
	public string RecName = string.Empty;
	public CompactTimestamp TimeStamp = new CompactTimestamp();

	public RecordHeader()
	{
	}

	public RecordHeader(RecordHeader other)
	{
		Signature = (byte[])other.Signature.Clone();
		Checksum = other.Checksum;
		RecLength = other.RecLength;
		RecVersion = other.RecVersion;
		RecType = other.RecType;
		ID = (byte[])other.ID.Clone();
		RecName = other.RecName;
		TimeStamp = new CompactTimestamp(other.TimeStamp);
	}

	/// <summary>
	/// Reads one header; at the end of the stream the fields keep what could be read.
	/// </summary>
	public RecordHeader(BinaryReader br)
	{
		byte[] bytes = br.ReadBytes(GetSizeOf());
		if (bytes.Length < GetSizeOf())
		{
			return;
		}
		Array.Copy(bytes, 0, Signature, 0, 4);
		Checksum = bytes[4];
		RecLength = BitConverter.ToUInt32(bytes, 5);
		RecVersion = bytes[9];
		RecType = bytes[10];
		Array.Copy(bytes, 11, ID, 0, 8);
		RecName = Encoding.ASCII.GetString(bytes, 19, NameLength).TrimEnd('\0');
		TimeStamp = new CompactTimestamp(bytes[37], bytes[38], bytes[39], bytes[40], bytes[41], bytes[42]);
	}

	public byte recVersion => RecVersion;
	public byte e => RecVersion;
	public uint recLength => RecLength;
	public uint rl => RecLength;
	public byte V2_RecVersion => RecVersion;
	public uint V2_RecordLength => RecLength;

	public int GetSizeOf()
	{
		return 43;
	}

	public void WriteByteBuffer(ref byte[] buffer, int size)
	{
		if (buffer.Length < size || size < GetSizeOf())
		{
			return;
		}
		Array.Copy(Signature, 0, buffer, 0, Math.Min(4, Signature.Length));
		buffer[4] = Checksum;
		BitConverter.GetBytes(RecLength).CopyTo(buffer, 5);
		buffer[9] = RecVersion;
		buffer[10] = RecType;
		Array.Copy(ID, 0, buffer, 11, Math.Min(8, ID.Length));
		byte[] name = Encoding.ASCII.GetBytes(RecName ?? string.Empty);
		Array.Copy(name, 0, buffer, 19, Math.Min(NameLength, name.Length));
		TimeStamp.ToBytes().CopyTo(buffer, 37);
	}
}
