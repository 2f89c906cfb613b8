/*
 * Reads and writes a boundary vehicle datum record: a suppression status byte, a 6-byte
 * CompactTimestamp, an entry count, then that many HeaderRecord entries read one after another
 * from the same reader. The fields it fills are inherited from DatumItem, and only record version
 * 1 is accepted.
 */
using BelviTia;
using System;
using System.Collections.Generic;
using System.IO;

class BoundaryVehicleDatumRecord : DatumItem
{
    #region Class methods

    /// <summary>
    /// entryCount, read just before the loop, tells how many entries follow. For an unsupported
    /// version the body is skipped by RecLength and entries is left unset.
    /// </summary>
    public BoundaryVehicleDatumRecord(RecordHeader ted, BinaryReader br)
    {
        this.header = ted;
        this.idType = V2IDTypes.IDAsUint32;

        if (SupportsRecVersion(ted.RecVersion))
        {
            this.suppressionStatus = (V2_SuppressionStatus)br.ReadByte();
            // Six single bytes in stream order go to CompactTimestamp, matching the 6 bytes
            // BuildByteBuffer writes back.
            this.timestamp = new CompactTimestamp(br.ReadByte(), br.ReadByte(), br.ReadByte(), br.ReadByte(), br.ReadByte(), br.ReadByte());
            this.entryCount = br.ReadByte();

            this.entries = new List<ReferenceDateRecord>();
            for (int idx = 0; idx < this.entryCount; idx++)
            {
                entries.Add(new HeaderRecord(br));
            }
        }
        else
        {
            br.BaseStream.Seek(ted.RecLength, SeekOrigin.Current);
        }
    }

    /// <summary>
    /// Creates an empty record with a version 1 header, an empty entry list and a default
    /// CompactTimestamp.
    /// </summary>
    public BoundaryVehicleDatumRecord(uint portableKey, string Name)
    {
        InitFromUint(portableKey, Name, V2RecTypes.BoundaryVehicleDatum);
        this.idType = V2IDTypes.IDAsUint32;
        this.entries = new List<ReferenceDateRecord>();
        this.timestamp = new CompactTimestamp();
    }

    /// <summary>
    /// Leaves all fields unset; Duplicate calls Copy to fill them.
    /// </summary>
    public BoundaryVehicleDatumRecord()
    {
    }

    /// <summary>
    /// Copy is not overridden in this class, so only what the base classes copy reaches the
    /// duplicate.
    /// </summary>
    public override V2Record Duplicate()
    {
        BoundaryVehicleDatumRecord r = new BoundaryVehicleDatumRecord();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
    #endregion

    #region Base Record Overrides

    protected override byte GetDefaultRecVersion()
    {
        return 0x01;
    }

    protected override bool SupportsRecVersion(int Version)
    {
        if (Version == 1)
        {
            return true;
        }

        return false;
    }

    protected override int ByteBufferLength()
    {
        // 8 fixed bytes (1 status + 6 timestamp + 1 count), and each entry counts as 48 bytes.
        // Example: 3 entries give 8 + 144 = 152.
        return (8 + (48 * this.entryCount));
    }

    protected override void BuildByteBuffer(ref byte[] byteBuffer)
    {
        if (byteBuffer.Length < this.ByteBufferLength()) { return; }

        int nStep = 0;

        byteBuffer[nStep++] = (byte)suppressionStatus;

        this.timestamp.ToBytes().CopyTo(byteBuffer, nStep);
        nStep += 6;

        // The count byte comes from entryCount while the loop walks entries.Count, so the two must
        // match for the layout to hold.
        byteBuffer[nStep++] = (byte)this.entryCount;

        for (int nLoop = 0; nLoop < this.entries.Count; nLoop++)
        {
            HeaderRecord sp = (HeaderRecord)this.entries[nLoop];
            // Each entry's buffer is sized by its GetDateType value, filled by WriteTo and
            // appended, and nStep moves by that size.
            byte[] newBuff = new byte[sp.GetDateType()];
            sp.WriteTo(ref newBuff);
            newBuff.CopyTo(byteBuffer, nStep);
            nStep += newBuff.Length;
        }
    }

    #endregion
}
