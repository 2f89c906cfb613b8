using BelviTia;
using System;
using System.IO;
using System.Text;

/// <summary>
/// Task header record (TaskSetup): device model and operation index (1 byte each), the crop,
/// variety, product and field SUIDs (8 ASCII bytes each) and the working width in millimetres
/// (4 bytes), 38 bytes.
/// </summary>
internal class FileHeader : V2Record
{
    protected byte deviceModel;
    protected byte operationIndex;
    protected string cropCode = string.Empty;
    protected string varietyCode = string.Empty;
    protected string productCode = string.Empty;
    protected string fieldCode = string.Empty;
    protected uint width;

    public FileHeader(RecordHeader ted, BinaryReader br)
    {
        header = ted;
        idType = V2IDTypes.IDAsstring;
        if (!SupportsRecVersion(ted.RecVersion))
        {
            br.BaseStream.Seek(ted.RecLength, SeekOrigin.Current);
            return;
        }
        deviceModel = br.ReadByte();
        operationIndex = br.ReadByte();
        cropCode = ReadCode(br);
        varietyCode = ReadCode(br);
        productCode = ReadCode(br);
        fieldCode = ReadCode(br);
        width = br.ReadUInt32();
    }

    private FileHeader()
    {
    }

    public override V2Record Duplicate()
    {
        FileHeader r = new FileHeader();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }

    public override void Copy(ref V2Record rRecIn)
    {
        base.Copy(ref rRecIn);
        FileHeader other = (FileHeader)rRecIn;
        deviceModel = other.deviceModel;
        operationIndex = other.operationIndex;
        cropCode = other.cropCode;
        varietyCode = other.varietyCode;
        productCode = other.productCode;
        fieldCode = other.fieldCode;
        width = other.width;
    }

    public uint GetDeviceModel() => deviceModel;

    public string GetCropCode() => cropCode;

    public string GetVarietyCode() => varietyCode;

    public string GetProductCode() => productCode;

    public string GetFieldCode() => fieldCode;

    /// <summary>The operation (calibration channel) index of the task.</summary>
    public int h() => operationIndex;

    /// <summary>The working width in metres.</summary>
    public double q() => width * 0.001;

    /// <summary>
    /// Marks the header changed, so that the next save of its file writes it again.
    /// </summary>
    public void ForceSynchronizationFrom()
    {
        modified = true;
    }

    private static string ReadCode(BinaryReader br)
    {
        return Encoding.ASCII.GetString(br.ReadBytes(8)).TrimEnd('\0');
    }

    private static void WriteCode(string code, byte[] buffer, int offset)
    {
        byte[] bytes = Encoding.ASCII.GetBytes(code ?? string.Empty);
        Array.Copy(bytes, 0, buffer, offset, Math.Min(8, bytes.Length));
    }

    protected override byte GetDefaultRecVersion() => 1;

    protected override bool SupportsRecVersion(int Version) => Version == 1;

    protected override int ByteBufferLength() => 38;

    protected override void BuildByteBuffer(ref byte[] buffer)
    {
        if (buffer.Length < ByteBufferLength())
            return;
        buffer[0] = deviceModel;
        buffer[1] = operationIndex;
        WriteCode(cropCode, buffer, 2);
        WriteCode(varietyCode, buffer, 10);
        WriteCode(productCode, buffer, 18);
        WriteCode(fieldCode, buffer, 26);
        BitConverter.GetBytes(width).CopyTo(buffer, 34);
    }
}
