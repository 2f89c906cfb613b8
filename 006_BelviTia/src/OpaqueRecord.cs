using BelviTia;
using System;
using System.IO;

/// <summary>
/// Base of the record types whose body layout is not known from this source: the body is kept as
/// read (header RecLength bytes) and written back unchanged, so such a record survives a load and
/// save of its file. A record made new has an empty body.
/// </summary>
internal abstract class OpaqueRecord : V2Record
{
	protected byte[] body = new byte[0];

	protected OpaqueRecord()
	{
	}

	/// <summary>
	/// A new record with a string id and an empty body.
	/// </summary>
	protected OpaqueRecord(string id, string name, V2RecTypes type)
	{
		InitFromString(id, name, type);
		idType = V2IDTypes.IDAsstring;
	}

	protected OpaqueRecord(RecordHeader ted, BinaryReader br)
	{
		header = ted;
		body = br.ReadBytes((int)ted.RecLength);
	}

	/// <summary>The 4-byte unsigned value at a body offset; 0 where the body is shorter.</summary>
	protected uint U32(int offset)
	{
		return body.Length >= offset + 4 ? BitConverter.ToUInt32(body, offset) : 0u;
	}

	/// <summary>The 4-byte float at a body offset; 0 where the body is shorter.</summary>
	protected double F32(int offset)
	{
		return body.Length >= offset + 4 ? BitConverter.ToSingle(body, offset) : 0d;
	}

	/// <summary>The 8-byte double at a body offset; 0 where the body is shorter.</summary>
	protected double F64(int offset)
	{
		return body.Length >= offset + 8 ? BitConverter.ToDouble(body, offset) : 0d;
	}

	/// <summary>An 8-byte ASCII code (a SUID) at a body offset, NUL padding removed.</summary>
	protected string Code(int offset)
	{
		return body.Length >= offset + 8 ? System.Text.Encoding.ASCII.GetString(body, offset, 8).TrimEnd('\0') : string.Empty;
	}

	/// <summary>An 18-byte name at a body offset in the card's text encoding, as the setup records store names.</summary>
	protected string Name18(int offset)
	{
		return body.Length >= offset + 18 ? TextEncodings.Default.GetString(body, offset, 18).TrimEnd('\0') : string.Empty;
	}

	public byte[] GetBody()
	{
		return (byte[])body.Clone();
	}

	public override void Copy(ref V2Record rRecIn)
	{
		base.Copy(ref rRecIn);
		if (rRecIn is OpaqueRecord other)
		{
			body = (byte[])other.body.Clone();
		}
	}

	protected override byte GetDefaultRecVersion()
	{
		return header == null ? (byte)1 : header.RecVersion;
	}

	protected override bool SupportsRecVersion(int Version)
	{
		return true;
	}

	protected override int ByteBufferLength()
	{
		return body.Length;
	}

	protected override void BuildByteBuffer(ref byte[] rBuffer)
	{
		if (rBuffer.Length < body.Length)
		{
			return;
		}
		Array.Copy(body, rBuffer, body.Length);
	}
}
