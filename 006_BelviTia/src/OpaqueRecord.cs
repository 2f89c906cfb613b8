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
