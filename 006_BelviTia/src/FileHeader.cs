using BelviTia;
using System;
using System.IO;
using System.Text;

/// <summary>
/// Task header record (TaskSetup): device model and operation index (1 byte each), the crop,
/// variety, product and field SUIDs (8 ASCII bytes each) and the working width in millimetres
/// (4 bytes), 38 bytes; then the base latitude and longitude of the task's GPS offsets (8-byte doubles),
/// 54 bytes in all (a 38-byte record has base 0, 0).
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
    protected double baseLatitude;
    protected double baseLongitude;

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
        if (ted.RecLength >= 54)
        {
            baseLatitude = br.ReadDouble();
            baseLongitude = br.ReadDouble();
            br.BaseStream.Seek(ted.RecLength - 54, SeekOrigin.Current);
        }
        else
        {
            br.BaseStream.Seek(ted.RecLength - 38, SeekOrigin.Current);
        }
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
        baseLatitude = other.baseLatitude;
        baseLongitude = other.baseLongitude;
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

    /// <summary>The base latitude that the task's GPS records are offsets from.</summary>
    public double r() => baseLatitude;

    /// <summary>The base longitude that the task's GPS records are offsets from.</summary>
    public double s() => baseLongitude;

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

    protected override int ByteBufferLength() => 54;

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
        BitConverter.GetBytes(baseLatitude).CopyTo(buffer, 38);
        BitConverter.GetBytes(baseLongitude).CopyTo(buffer, 46);
    }
}
