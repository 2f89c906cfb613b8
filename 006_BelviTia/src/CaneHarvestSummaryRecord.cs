/*
 * Holds a 209-byte cane harvest summary record, accepted only at record version 5, and gives typed
 * access to its totals, status bits, crop code and name, and calibration. The stream constructor
 * reads the fields in on-disk order and BuildByteBuffer writes them back in the same order. The 84
 * calibration bytes become a CalibrationTable lazily on first use, and Copy clears the cached
 * table so it is rebuilt from the copied bytes. Many accessors hide base V2Record methods of the
 * same name and return status bits or fields instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BelviTia;

internal class CaneHarvestSummaryRecord : V2Record
{
    #region fields
    protected uint totalAmount;
    protected byte statusFlags;
    protected uint scaledAmount;
    protected byte unitCount;
    protected byte extraCode;
    protected string cropCode;
    protected string cropName;

    private CalibrationTable calibration;
    /// <summary>
    /// Built on first access from calibrationData in Cane mode and cached. Any code that changes
    /// calibrationData must set calibration to null so the next access rebuilds it.
    /// </summary>
    protected CalibrationTable Calibration
    {
        get
        {
            if (this.calibration == null) { this.calibration = new CalibrationTable(this.calibrationData, CalibrationMode.Cane, this.GetId()); }

            return this.calibration;
        }
    }

    /// <summary>
    /// calibrationTable and tail are raw byte blocks carried unchanged from read to write.
    /// </summary>
    protected byte[] calibrationTable = new byte[78];
    protected byte[] tail = new byte[10];
    protected byte[] calibrationData = new byte[84];

    #endregion
    #region Class methods
    /// <summary>
    /// idType is IDAsstring here, unlike the uint-keyed records. Fields are read in on-disk order;
    /// unsupported versions are skipped by RecLength.
    /// </summary>
    public CaneHarvestSummaryRecord(RecordHeader ted, BinaryReader br)
    {
        this.header = ted;
        this.idType = V2IDTypes.IDAsstring;
        if (SupportsRecVersion(ted.RecVersion))
        {
            this.totalAmount = br.ReadUInt32();
            this.statusFlags = br.ReadByte();

            this.calibrationData = br.ReadBytes(84);
            this.scaledAmount = br.ReadUInt32();
            this.calibrationTable = br.ReadBytes(78);
            this.unitCount = br.ReadByte();
            this.extraCode = br.ReadByte();

            // The crop code is 8 ASCII bytes and the crop name 18 bytes in TextEncodings.Default;
            // trailing NULs are trimmed from both.
            this.cropCode = Encoding.ASCII.GetString(br.ReadBytes(8), 0, 8).TrimEnd('\0');
            this.cropName = TextEncodings.Default.GetString(br.ReadBytes(18), 0, 18).TrimEnd('\0');
            this.tail = br.ReadBytes(10);
        }
        else
        {
            br.BaseStream.Seek(ted.RecLength, SeekOrigin.Current);
        }

    }

    protected CaneHarvestSummaryRecord()
    {
        this.header = null;
        this.idType = V2IDTypes.IDAsstring;
    }

    public override V2Record Duplicate()
    {
        CaneHarvestSummaryRecord r = new CaneHarvestSummaryRecord();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
    /// <summary>
    /// The cast assumes a CaneHarvestSummaryRecord source. Arrays are copied into this record's own
    /// buffers, so the two records share no arrays.
    /// </summary>
    public override void Copy(ref V2Record rRecIn)
    {
        base.Copy(ref rRecIn);
        CaneHarvestSummaryRecord dup = (CaneHarvestSummaryRecord)rRecIn;

        this.totalAmount = dup.totalAmount;
        this.statusFlags = dup.statusFlags;
        this.scaledAmount = dup.scaledAmount;
        this.unitCount = dup.unitCount;
        this.extraCode = dup.extraCode;
        this.cropName = dup.cropName;
        this.cropCode = dup.cropCode;

        // Copy over the calibration data
        dup.calibrationData.CopyTo(this.calibrationData, 0);
        // Without this reset, a table cached before Copy would still describe the old calibration
        // bytes.
        this.calibration = null;

        dup.tail.CopyTo(this.tail, 0);
        dup.calibrationTable.CopyTo(this.calibrationTable, 0);

    }
    #endregion
    #region Functions
    public uint GetTotal()
    {
        return this.totalAmount;
    }

    /// <summary>
    /// Each bool accessor from here to GetId hides a base method and reads one bit of statusFlags,
    /// and all of them return false when bit 0 is set. Stamp reads 0x02, MarkDeleted 0x04,
    /// IsDeleted 0x08, GetRecType 0x10, GetTimestamp 0x20, GetIdType 0x40 and GetId 0x80. Example:
    /// statusFlags 0x06 makes Stamp and MarkDeleted true; 0x07 makes both false.
    /// </summary>
    public new bool Stamp()
    {
        if ((this.statusFlags & 0x01) > 0) { return false; }
        return ((this.statusFlags & 0x02) > 0);
    }

    public new bool MarkDeleted()
    {
        if ((this.statusFlags & 0x01) > 0) { return false; }
        return ((this.statusFlags & 0x04) > 0);
    }

    public new bool IsDeleted()
    {
        if ((this.statusFlags & 0x01) > 0) { return false; }
        return ((this.statusFlags & 0x08) > 0);
    }

    public new bool GetRecType()
    {
        if ((this.statusFlags & 0x01) > 0) { return false; }
        return ((this.statusFlags & 0x10) > 0);
    }

    public new bool GetTimestamp()
    {
        if ((this.statusFlags & 0x01) > 0) { return false; }
        return ((this.statusFlags & 0x20) > 0);
    }

    public new bool GetIdType()
    {
        if ((this.statusFlags & 0x01) > 0) { return false; }
        return ((this.statusFlags & 0x40) > 0);
    }

    public new bool GetId()
    {
        if ((this.statusFlags & 0x01) > 0) { return false; }
        return ((this.statusFlags & 0x80) > 0);
    }

    /// <summary>
    /// Scales by 0.1 and rounds to one place, e.g. 1234 gives 123.4.
    /// </summary>
    public new double GetIdString()
    {
        return Math.Round(this.scaledAmount * 0.1, 1);
    }

    /// <summary>
    /// Hides the base GetRecVersion and returns unitCount.
    /// </summary>
    public new int GetRecVersion()
    {
        return this.unitCount;
    }

    /// <summary>
    /// Hides the base GetName and returns the crop code, not the header name.
    /// </summary>
    public new string GetName()
    {
        return this.cropCode;
    }

    public string GetCropName()
    {
        return this.cropName;
    }

    /// <summary>
    /// Delegates to the cached CalibrationTable with both extra arguments null.
    /// </summary>
    public double GetCalibratedValue()
    {
        return Calibration.GetValue(null, null);
    }

    /// <summary>
    /// Negative results from the table are clamped to 0.
    /// </summary>
    public double GetCalibratedValueAt(ushort value)
    {
        double result = Calibration.GetValueAt(value, null, null);
        if (result < 0)
        {
            result = 0;
        }
        return result;
    }
    #endregion
    #region Base Record Overrides
    protected override byte GetDefaultRecVersion()
    {
        return 5;
    }

    protected override bool SupportsRecVersion(int Version)
    {
        if (Version == 5)
            return true;

        return false;
    }

    protected override int ByteBufferLength()
    {
        // 4 + 1 + 84 + 4 + 78 + 1 + 1 + 8 + 18 + 10 = 209
        return 209;
    }

    /// <summary>
    /// Writes the fields in the order the stream constructor reads them. The crop code and name are
    /// copied from the start of their slots, and nStep always moves by 8 and by 18, so shorter text
    /// leaves the rest of each slot as the zero bytes of a new buffer.
    /// </summary>
    protected override void BuildByteBuffer(ref byte[] byteBuffer)
    {
        if (byteBuffer.Length < this.ByteBufferLength()) { return; }

        int nStep = 0;

        BitConverter.GetBytes(this.totalAmount).CopyTo(byteBuffer, nStep);
        nStep += 4;

        byteBuffer[nStep++] = statusFlags;

        this.calibrationData.CopyTo(byteBuffer, nStep);
        nStep += 84;

        BitConverter.GetBytes(this.scaledAmount).CopyTo(byteBuffer, nStep);
        nStep += 4;

        this.calibrationTable.CopyTo(byteBuffer, nStep);
        nStep += 78;

        byteBuffer[nStep++] = unitCount;

        byteBuffer[nStep++] = extraCode;

        Encoding.ASCII.GetBytes(this.cropCode).CopyTo(byteBuffer, nStep);
        nStep += 8;

        TextEncodings.Default.GetBytes(this.cropName).CopyTo(byteBuffer, nStep);
        nStep += 18;

        this.tail.CopyTo(byteBuffer, nStep);
        nStep += 10;
    }

    #endregion
}
