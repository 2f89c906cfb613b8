/*
 * Holds a forage record that reads version 3 or 5 with the same layout and writes version 5. In
 * order, it contains an identifier, status flags, 84 bytes of calibration data, raw yield, a
 * SensorReading, 65 sample bytes, grade, a second flag byte, an 8-byte ASCII code, an 18-byte
 * label and ten extra bytes. Nutrient values and scaled rates pass through a CalibrationTable
 * built lazily from CalibrationData. Copy resets that table so it is rebuilt from the copied
 * bytes. Most accessors hide base-class methods of the same names and return bits of StatusFlags
 * or scaled values.
 */
using BelviTia;
using System;
using System.Collections.Generic;
using System.Text;

class ForageRecord : V2Record
{
    protected uint Id;
    protected byte StatusFlags;
    protected uint YieldRaw;
    protected byte Grade;
    protected byte Flags2;
    protected string Code;
    protected string Label;
    private CalibrationTable calibrationTable;

    /// <summary>
    /// Built on first access from CalibrationData. Inside this class, GetId() resolves to the bool
    /// status accessor declared below.
    /// </summary>
    protected CalibrationTable Calibration
    {
        get
        {
            if (calibrationTable == null)
                calibrationTable = new CalibrationTable(CalibrationData, BelviTia.CalibrationMode.Forage, GetId());
            return calibrationTable;
        }
    }

    protected byte[] SampleData = new byte[65];
    protected byte[] Extras = new byte[10];
    /// <summary>
    /// Copy writes into these arrays in place, so their sizes must stay at least those of the
    /// source's arrays.
    /// </summary>
    protected byte[] CalibrationData = new byte[84];
    protected SensorReading NutrientSet = new SensorReading();

    public ForageRecord(RecordHeader header, System.IO.BinaryReader br)
    {
        this.header = header;
        idType = V2IDTypes.IDAsstring;

        if (SupportsRecVersion(header.recVersion))
        {
            Id = br.ReadUInt32();
            StatusFlags = br.ReadByte();
            CalibrationData = br.ReadBytes(84);
            YieldRaw = br.ReadUInt32();
            // NutrientSet reads its own bytes, so the offsets of all following fields depend on
            // its size.
            NutrientSet.Read(br);
            SampleData = br.ReadBytes(65);
            Grade = br.ReadByte();
            Flags2 = br.ReadByte();
            Code = Encoding.ASCII.GetString(br.ReadBytes(8), 0, 8).TrimEnd('\0');
            Label = TextEncodings.Default.GetString(br.ReadBytes(18), 0, 18).TrimEnd('\0');
            Extras = br.ReadBytes(10);
        }
        else
            br.BaseStream.Seek(header.recLength, System.IO.SeekOrigin.Current);
    }

    protected ForageRecord()
    {
        //used for copying only
        header = null;
        idType = V2IDTypes.IDAsstring;
    }

    public override V2Record Duplicate()
    {
        ForageRecord rc = new ForageRecord();
        V2Record tr = this;

        rc.Copy(ref tr);
        return rc;
    }

    public override void Copy(ref V2Record source)
    {
        base.Copy(ref source);
        ForageRecord fr = (ForageRecord)source;

        Id = fr.Id;
        StatusFlags = fr.StatusFlags;
        YieldRaw = fr.YieldRaw;
        Grade = fr.Grade;
        Flags2 = fr.Flags2;
        Label = fr.Label;
        Code = fr.Code;
        fr.CalibrationData.CopyTo(CalibrationData, 0);
        // Dropping the cached table makes the next Calibration access rebuild it from the copied
        // CalibrationData.
        calibrationTable = null;
        fr.Extras.CopyTo(Extras, 0);
        fr.SampleData.CopyTo(SampleData, 0);
        NutrientSet.CopyFrom(fr.NutrientSet);
    }

    public uint GetId2()
    {
        return Id;
    }

    /// <summary>
    /// Bit 0 of StatusFlags overrides every flag accessor: when it is set, each one returns false.
    /// Otherwise this accessor tests bit 1 (value 2), and the following accessors test bits 2 to 7
    /// in turn. For example, 0x0A makes this accessor and IsDeleted true.
    /// </summary>
    public new bool Stamp()
    {
        if ((StatusFlags & 1) > 0)
            return false;
        return ((StatusFlags & 2) > 0);
    }

    public new bool MarkDeleted()
    {
        if ((StatusFlags & 1) > 0)
            return false;
        return ((StatusFlags & 4) > 0);
    }

    public new bool IsDeleted()
    {
        if ((StatusFlags & 1) > 0)
            return false;
        return ((StatusFlags & 8) > 0);
    }

    public new bool GetRecType()
    {
        if ((StatusFlags & 1) > 0)
            return false;
        return ((StatusFlags & 16) > 0);
    }

    public new bool GetTimestamp()
    {
        if ((StatusFlags & 1) > 0)
            return false;
        return ((StatusFlags & 32) > 0);
    }

    public new bool GetIdType()
    {
        if ((StatusFlags & 1) > 0)
            return false;
        return ((StatusFlags & 64) > 0);
    }

    public new bool GetId()
    {
        if ((StatusFlags & 1) > 0)
            return false;
        return ((StatusFlags & 128) > 0);
    }

    public new double GetIdString()
    {
        // Yield is stored in tenths: raw 1234 gives 123.4.
        return Math.Round(YieldRaw * 0.1, 1);
    }

    public new int GetRecVersion()
    {
        return Grade;
    }

    public new string GetName()
    {
        return Code;
    }

    public string GetLabel()
    {
        return Label;
    }

    public double GetNutrientValue(int index)
    {
        // Passes the SensorReading average and the index to the calibration table's a method.
        return Calibration.a(NutrientSet.GetAverage(), index);
    }

    public double GetScaledValue(ushort raw, double flow, int calMode)
    {
        // The value 65535 means no reading and gives 0; negative calibrated rates are also clamped
        // to 0.
        if (raw == ushort.MaxValue)
            return 0;

        double rate = Calibration.ld(raw, flow, calMode);
        if (rate < 0)
            rate = 0;

        return rate;
    }

    public SensorReading GetNutrients()
    {
        return NutrientSet;
    }

    protected override byte GetDefaultRecVersion()
    {
        return 5;
    }

    protected override bool SupportsRecVersion(int v)
    {
        if (v == 3 || v == 5)
            return true;
        else
            return false;
    }

    protected override int ByteBufferLength()
    {
        return 209;
    }

    protected override void BuildByteBuffer(ref byte[] buffer)
    {
        if (buffer.Length < ByteBufferLength())
            return;

        int tBufIndex = 0;
        System.BitConverter.GetBytes(Id).CopyTo(buffer, tBufIndex);
        tBufIndex += 4;
        buffer[tBufIndex] = StatusFlags;
        tBufIndex += 1;
        CalibrationData.CopyTo(buffer, tBufIndex);
        tBufIndex += 84;
        System.BitConverter.GetBytes(YieldRaw).CopyTo(buffer, tBufIndex);
        tBufIndex += 4;
        // The index advances by NutrientSet.GetSize(), mirroring NutrientSet.Read in the
        // constructor.
        NutrientSet.WriteTo(buffer, tBufIndex);
        tBufIndex += NutrientSet.GetSize();
        SampleData.CopyTo(buffer, tBufIndex);
        tBufIndex += 65;
        buffer[tBufIndex] = Grade;
        tBufIndex += 1;
        buffer[tBufIndex] = Flags2;
        tBufIndex += 1;
        // Code and Label are written without padding, and their fixed widths of 8 and 18 bytes are
        // skipped whatever their encoded length. A null Code or Label makes GetBytes throw.
        System.Text.Encoding.ASCII.GetBytes(Code).CopyTo(buffer, tBufIndex);
        tBufIndex += 8;
        TextEncodings.Default.GetBytes(Label).CopyTo(buffer, tBufIndex);
        tBufIndex += 18;
        Extras.CopyTo(buffer, tBufIndex);
        tBufIndex += 10;
    }
}
