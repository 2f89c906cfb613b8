/*
 * Defines the common base for binary V2 records: each record has a RecordHeader, a modified flag
 * and an id type, and each subclass supplies its version rules and its body layout through four
 * abstract members. Reading starts at the static Read, which parses a header, checks the checksum
 * over header and body without consuming the body, then picks a subclass by record type whose
 * constructor reads the body from the same reader. Writing goes through Write, which asks the
 * subclass for its length and bytes, stores the length and a fresh checksum in the header, then
 * emits header and body. Stamp, MarkDeleted and most accessors act on the shared header.
 */
using BelviTia;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

internal abstract class V2Record
{
    /// <summary>
    /// Set by Stamp and Copy; the constructor starts it false.
    /// </summary>
    protected bool modified;
    /// <summary>
    /// Can be null in records made by protected parameterless constructors until Copy or an Init
    /// method creates one. GetTimestamp, GetId, GetIdString, SetName and IsDeleted check for null.
    /// </summary>
    protected RecordHeader header;
    protected V2IDTypes idType;

    /// <summary>
    /// Subclasses supply the version for newly built headers, the versions they can parse, the
    /// exact body length, and the code that fills a buffer of that length. ByteBufferLength and
    /// BuildByteBuffer must agree, since Write and CalcChecksum size buffers with the first and
    /// fill them with the second.
    /// </summary>
    protected abstract byte GetDefaultRecVersion();
    protected abstract bool SupportsRecVersion(int Version);
    protected abstract int ByteBufferLength();
    protected abstract void BuildByteBuffer(ref byte[] rBuffer);

    public enum V2IDTypes
    {
        IDAsstring,
        IDAsUint32
    };

    /// <summary>
    /// Each value is the record type byte in the header. Entries without an explicit value count up
    /// from the one before, and the list is not in numeric order, e.g. GpsLog is 0x22 by counting
    /// from YMIUSetup at 0x1E, and BoundaryPolygons is 0x73 after PrescriptionPolygons at 0x72.
    /// </summary>
    public enum V2RecTypes : byte
    {
        UserHandshake = 0,
        YMIUCroptypeSetup,
        LastUserHandshake,
        MarkerSetup = 0x04,
        TagSetup,
        CombineSetup,
        HeaderSetup,
        FieldSetup,
        HarvestLoadSummary,
        FarmSetup,
        MarkerLog,
        CombineGeneralCalibration,
        CropCalibration,
        HarvestLoadLog,
        UserDefinedWindowSetup = 0x10,
        CropSetupFilter = 0x13,
        TaskSetup,
        GpsSetup,
        SwathVehicleDatum = 0x19,
        BoundaryVehicleDatum,
        ObstacleVehicleDatum,
        YMIUSetup = 0x1E,
        OperatorSetup,
        WorkConditionSetup,
        ImplementTagSetup,
        GpsLog,
        GrowerSetup = 0x25,
        AutoGuidanceSwathSetup = 0x24,
        FieldNotes = 0x26,
        ContainerSetup = 0x28,
        RefillEvent,
        TransportSetup = 0x2B,
        TransportSummary,
        TransportLog,
        IdleEventLog,
        ExtendedTripLog,
        ExtendedTripSetup = 0x33,
        ScoutingSummary = 0x5A,
        ScoutingLog,
        ScoutingTag,
        VehicleSetup = 0x63,
        ImplementSetup,
        ProductSetup = 0x8C,
        RefillOperation = 0x68,
        AsAppliedSummary = 0x6C,
        AsAppliedLog = 0x6E,
        AsAppliedGPSSummary = 0x6D,
        PrescriptionSetup = 0x71,
        PrescriptionPolygons,
        BoundaryPolygons,
        ObstaclePolygons = 0x70,
        PrescriptionRaster = 0x7E,
        ForageHarvestSummary = 0xB1,
        ForageHarvestLog,
        CaneHarvestSummary = 0xAF,
        CaneHarvestLog,
        VarietyZoneSetup = 0xBA,
        VarietyZoneRaster,
        HitchNotebookSettings = 0xC8,
        TractorSetup,
        HeadlandTurnSequence,
        GeneralSummary,
        ServiceRecord,
        ServiceIntervalRecord,
        AutoGuidanceMultiSwathSetup = 0xD1,
        NIRConstituentSummary = 0xDF,
        NIRConstituentLog = 0xE1,
        CottonPickerSetup = 0xE6,
        CottonLoadSummary = 0xE7,
        CottonLoadLog = 0xE8,
        CottonCropSetup = 0xE9,
        TripSetup = 0xF0,
        TripSample = 0xF1,
        DeletedRec = 0xFF
    };

    public V2Record()
    {
        this.modified = false;
    }

    #region Duplicate

    public abstract V2Record Duplicate();

    /// <summary>
    /// Copies only the shared parts: a new RecordHeader built from the source's, the id type, and
    /// the modified flag. If both headers exist and their record types differ it returns before
    /// copying anything, though subclass overrides that call it first still copy their own fields.
    /// When either header is null an empty RecordHeader is created for it, which also changes the
    /// source record.
    /// </summary>
    public virtual void Copy(ref V2Record rRecIn)
    {
        if (this.header != null && rRecIn.header != null)
        {
            // Make sure members of same record type
            if (this.header.RecType != rRecIn.header.RecType) { return; }
        }
        else
        {
            if (this.header == null) { this.header = new RecordHeader(); }
            if (rRecIn.header == null) { rRecIn.header = new RecordHeader(); }
        }

        // These items are common to all record types
        header = new RecordHeader(rRecIn.header);

        this.modified = true;

        this.idType = rRecIn.idType;
    }
    #endregion

    #region Read/Write

    /// <summary>
    /// Accepts the record only if the header signature is exactly the four ASCII bytes C, N, H, 1
    /// and the subclass supports its version. A null header or signature throws.
    /// </summary>
    public virtual bool ValidateRecord()
    {
        byte[] correctSignature = { (byte)'C', (byte)'N', (byte)'H', (byte)'1' };
        if (header.Signature.Length != correctSignature.Length)
        {
            return false;
        }
        for (int i = 0; i < 4; i++)
        {

            if (header.Signature[i] != correctSignature[i])
            {
                return false;
            }
        }

        if (SupportsRecVersion(header.RecVersion) == false)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Order matters: the body is built first so RecLength can be set from it, and CalcChecksum
    /// serialises the header again, so the header must already hold the new length. Example: a
    /// 17-byte body sets RecLength to 17, then the header bytes are written followed by those 17
    /// bytes.
    /// </summary>
    public virtual void Write(System.IO.BinaryWriter sw)
    {
        // Calculate byte buffer length...
        int nRecDataLength = ByteBufferLength();

        // Build entity bytebuffer...
        byte[] byteBuffer = new byte[nRecDataLength];
        BuildByteBuffer(ref byteBuffer);

        // Update header with new length...
        header.RecLength = (uint)nRecDataLength;

        //update the checksum with the new length
        header.Checksum = CalcChecksum();

        // Determine header buffer size..
        int nByteBuffSize = header.GetSizeOf();

        // Build header bytebuffer..
        byte[] byteBuffer2 = new byte[nByteBuffSize];
        header.WriteByteBuffer(ref byteBuffer2, nByteBuffSize);

        // Write arrays...
        sw.Write(byteBuffer2);
        sw.Write(byteBuffer);
    }

    /// <summary>
    /// Reads one record from the reader's position. The out flag becomes true when nothing follows
    /// the header, when the checksum fails, when the type is deleted or unknown, or when the new
    /// record fails ValidateRecord; in the last case the record is still returned. On a checksum
    /// mismatch null is returned and the body is left unread.
    /// </summary>
    public static V2Record Read(BinaryReader br, out bool IsIXRAREXBinXMLfile)
    {
        V2Record rRecord = null;
        RecordHeader ted = new RecordHeader(br);

        IsIXRAREXBinXMLfile = false;

        // -1 means nothing follows the header, so no body is read.
        if (br.PeekChar() != -1)
        {
            // VerifyChecksum reads the body to sum it and then seeks back, so the chosen
            // constructor reads the same bytes again.
            if (VerifyChecksum(br, ted) == true)
            {
                // Each case hands the parsed header and the reader to the matching subclass
                // constructor, which reads the body from the current position.
                switch ((V2RecTypes)ted.RecType)
                {
                    case V2RecTypes.UserHandshake:
                        {
                            rRecord = new HandshakeRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.GrowerSetup:
                        {
                            rRecord = new GrowerSetupRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.FarmSetup:
                        {
                            rRecord = new FarmSetupRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.FieldSetup:
                        {
                            rRecord = new FieldSetupRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.BoundaryPolygons:
                        {
                            rRecord = new BoundaryPolygonsRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.TaskSetup:
                        {
                            rRecord = new FileHeader(ted, br);
                        }
                        break;

                    case V2RecTypes.GpsLog:
                        {
                            rRecord = new GpsPositionRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.HarvestLoadSummary:
                        {
                            rRecord = new FlowSource(ted, br);
                        }
                        break;

                    case V2RecTypes.HarvestLoadLog:
                        {
                            rRecord = new CropSource(ted, br);
                        }
                        break;

                    case V2RecTypes.TripSetup:
                        {
                            rRecord = new BaseRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.TripSample:
                        {
                            rRecord = new FuelSource(ted, br);
                        }
                        break;

                    case V2RecTypes.ProductSetup:
                        {
                            rRecord = new ProductEnums(ted, br);
                        }
                        break;

                    case V2RecTypes.OperatorSetup:
                        {
                            rRecord = new OperatorSetupRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.PrescriptionSetup:
                        {
                            rRecord = new PrescriptionSetupRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.PrescriptionPolygons:
                        {
                            rRecord = new PrescriptionPolygonRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.PrescriptionRaster:
                        {
                            rRecord = new PrescriptionRasterRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.AsAppliedSummary:
                        {
                            rRecord = new ProductTable(ted, br);
                        }
                        break;

                    case V2RecTypes.AsAppliedLog:
                        {
                            rRecord = new SectionMap(ted, br);
                        }
                        break;

                    case V2RecTypes.AsAppliedGPSSummary:
                        {
                            rRecord = new ProfileTable(ted, br);
                        }
                        break;

                    case V2RecTypes.TagSetup:
                        {
                            rRecord = new TagSetupRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.MarkerSetup:
                        {
                            rRecord = new MarkerRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.AutoGuidanceSwathSetup:
                        {
                            rRecord = new SwathSetup(ted, br);
                        }
                        break;

                    case V2RecTypes.AutoGuidanceMultiSwathSetup:
                        {
                            rRecord = new MultiSwathSetupRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.MarkerLog:
                        {
                            rRecord = new GpsFixRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.CottonLoadSummary:
                        {
                            rRecord = new CottonIndexSource(ted, br);
                        }
                        break;

                    case V2RecTypes.CottonLoadLog:
                        {
                            rRecord = new CottonSample(ted, br);
                        }
                        break;

                    case V2RecTypes.ObstaclePolygons:
                        {
                            rRecord = new ObstacleNative(ted, br);
                        }
                        break;

                    case V2RecTypes.FieldNotes:
                        {
                            rRecord = new FieldNotesRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.ExtendedTripSetup:
                        {
                            rRecord = new ExtendedSummary(ted, br);
                        }
                        break;

                    case V2RecTypes.ExtendedTripLog:
                        {
                            rRecord = new EngineSource(ted, br);
                        }
                        break;

                    case V2RecTypes.TransportLog:
                        {
                            rRecord = new TransportEvent(ted, br);
                        }
                        break;

                    case V2RecTypes.TransportSummary:
                        {
                            rRecord = new TransportSummaryRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.TransportSetup:
                        {
                            rRecord = new BinTransportSetup(ted, br);
                        }
                        break;

                    case V2RecTypes.ContainerSetup:
                        {
                            rRecord = new ContainerRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.IdleEventLog:
                        {
                            rRecord = new PositionRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.ForageHarvestLog:
                        {
                            rRecord = new FlagsRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.ForageHarvestSummary:
                        {
                            rRecord = new ForageRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.CaneHarvestSummary:
                        {
                            rRecord = new CaneHarvestSummaryRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.CaneHarvestLog:
                        {
                            rRecord = new CaneHarvestLogRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.RefillEvent:
                        {
                            rRecord = new RefillEventRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.VarietyZoneSetup:
                        {
                            rRecord = new ChartInfoRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.VarietyZoneRaster:
                        {
                            rRecord = new VarietyZoneRasterRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.NIRConstituentSummary:
                        {
                            rRecord = new NirSummaryRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.NIRConstituentLog:
                        {
                            rRecord = new NirSensorRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.SwathVehicleDatum:
                        {
                            rRecord = new SwathVehicleDatumRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.BoundaryVehicleDatum:
                        {
                            rRecord = new BoundaryVehicleDatumRecord(ted, br);
                        }
                        break;

                    case V2RecTypes.ObstacleVehicleDatum:
                        {
                            rRecord = new ObstacleVehicleDatumRecord(ted, br);
                        }
                        break;

                    // Deleted and unrecognised types have their body consumed so the reader lands
                    // on the next header, and null is returned.
                    case V2RecTypes.DeletedRec:
                    default:
                        // skip rRecord if not recognized..
                        br.ReadBytes((int)ted.RecLength);
                        break;
                }

            }
        }
        else
        {
            IsIXRAREXBinXMLfile = true;
        }

        // A record that was built but fails the signature or version check sets the flag.
        if (rRecord != null)
        {
            if (!rRecord.ValidateRecord())
            {
                IsIXRAREXBinXMLfile = true;
            }
        }
        if (rRecord == null)
        {
            IsIXRAREXBinXMLfile = true;
        }

        return rRecord;
    }

    #endregion

    #region Deletion

    /// <summary>
    /// Marks the record changed and puts the current local time in the header; a record with a null
    /// header throws here.
    /// </summary>
    public void Stamp()
    {
        modified = true;
        CompactTimestamp td = new CompactTimestamp(DateTime.Now);
        this.header.TimeStamp = td;
    }

    /// <summary>
    /// Marks a record for deletion, will purge on next save
    /// </summary>
    public void MarkDeleted()
    {
        Stamp();

        unchecked
        {
            // DeletedRec is the type IsDeleted tests for, and Read skips records of this type.
            this.header.RecType = (byte)V2RecTypes.DeletedRec;
        }
    }

    /// <summary>
    /// A record with no header also counts as deleted.
    /// </summary>
    public bool IsDeleted()
    {
        if (header == null || header.RecType == (int)V2RecTypes.DeletedRec)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    #endregion

    #region Accessors

    /// <summary>
    /// Casts the raw header byte, so a byte with no enum name still comes back as a V2RecTypes
    /// value.
    /// </summary>
    public V2RecTypes GetRecType()
    {
        return (V2RecTypes)header.RecType;
    }
    public DateTime GetTimestamp()
    {
        if (header == null) { return DateTime.MinValue; }
        return this.header.TimeStamp.ToDateTime();
    }
    public V2IDTypes GetIdType()
    {
        return idType;
    }

    /// <summary>
    /// Reads the first 4 ID bytes with BitConverter, the same converter InitFromUint uses to write
    /// them, so a key set there reads back unchanged.
    /// </summary>
    public uint GetId()
    {
        if (header == null) { return 0; }
        return BitConverter.ToUInt32(header.ID, 0);
    }
    /// <summary>
    /// Decodes the whole ID as ASCII and keeps the first 8 characters; an ID shorter than 8 bytes
    /// throws.
    /// </summary>
    public string GetIdString()
    {
        string result = string.Empty;
        if (this.header != null)
        {
            result = new string(Encoding.ASCII.GetString(header.ID).ToCharArray(0, 8));
        }

        return result;
    }

    public byte GetRecVersion()
    {
        return this.header.RecVersion;
    }
    /// <summary>
    /// Subclasses that hide this with a method of the same name return their own field, so which
    /// one runs depends on the static type of the reference: through a V2Record reference, this
    /// header name is returned.
    /// </summary>
    public string GetName()
    {
        return this.header.RecName;
    }

    public void SetName(string Name)
    {
        if (this.header != null)
        {
            this.header.RecName = Name;
        }
    }
    #endregion

    #region Checksum
    /// <summary>
    /// Sums, with byte wraparound, the serialised header from offset 9 on and every byte of a
    /// freshly built body. Example: header bytes summing to 300 and body bytes summing to 10 give
    /// (300 + 10) mod 256 = 54. The header is serialised with its current RecLength, which is why
    /// Write sets the length first.
    /// </summary>
    protected virtual byte CalcChecksum()
    {
        byte checksum = 0;

        int nByteBuffSize = header.GetSizeOf();

        byte[] checksumBufferHeader = new byte[nByteBuffSize];
        header.WriteByteBuffer(ref checksumBufferHeader, nByteBuffSize);

        // Loop through buffer of bytes written to the disk for the header
        //    ...while excluding the signature and checksum, which are the leading bytes
        //    in the header
        for (int i = 9; i < nByteBuffSize; i++)
        {
            checksum += checksumBufferHeader[i];
        }

        nByteBuffSize = ByteBufferLength();

        checksumBufferHeader = new byte[nByteBuffSize];
        // The body buffer starts zero-filled, so bytes BuildByteBuffer leaves unwritten, or the
        // whole body if it returns early, add nothing to the sum.
        checksumBufferHeader = Enumerable.Repeat<byte>(0, nByteBuffSize).ToArray<byte>();
        BuildByteBuffer(ref checksumBufferHeader);

        // Loop through bytes to be written to the disk for the record itself
        for (int i = 0; i < nByteBuffSize; i++)
        {
            checksum += checksumBufferHeader[i];
        }

        return checksum;

    }

    /// <summary>
    /// Computes the same sum as CalcChecksum from the parsed header and the raw body bytes, then
    /// puts the stream back where it was. Lengths above 10485760 are rejected before any
    /// allocation. It also returns false when nothing follows the restored position.
    /// </summary>
    protected static bool VerifyChecksum(BinaryReader br, RecordHeader record)
    {
        byte checksum = 0;

        int nByteBuffSize = record.GetSizeOf();

        byte[] checksumBufferHeader = new byte[nByteBuffSize];
        record.WriteByteBuffer(ref checksumBufferHeader, nByteBuffSize);

        for (int i = 9; i < nByteBuffSize; i++)
        {
            checksum += checksumBufferHeader[i];
        }

        if (record.RecLength > 10485760)
        {
            return false;
        }
        long currentBuffpos = br.BaseStream.Position;
        byte[] byteBuffer = new byte[record.RecLength];

        br.Read(byteBuffer, 0, (int)record.RecLength);
        for (int i = 0; i < record.RecLength; i++)
        {
            checksum += byteBuffer[i];
        }

        br.BaseStream.Seek(currentBuffpos, SeekOrigin.Begin);


        // return is the calculated Chksum matches the previously calculated checksum and is not at the end of the file...
        return (record.Checksum == checksum && br.PeekChar() != -1);

    }

    #endregion

    #region Base Record constructors

    /// <summary>
    /// Builds a fresh header for a new record with a string id: a signature looked up from
    /// StringResources, the subclass's default version, zero checksum and length (Write sets both
    /// later), the given type and name. The id string's ASCII bytes are copied to the start of
    /// header.ID.
    /// </summary>
    protected void InitFromString(string PortableGuid, string Name, V2RecTypes RecType)
    {
        this.header = new RecordHeader();
        this.header.Signature = Encoding.ASCII.GetBytes(StringResources.LookupString(8885));
        this.header.RecVersion = GetDefaultRecVersion();
        this.header.Checksum = 0; //CalcChecksum() Calculated later
        this.header.RecLength = 0;
        this.header.RecType = (byte)RecType;

        for (int i = 0; i < this.header.RecLength; i++)
        {
            this.header.ID[i] = 0;
        }

        Byte[] byteBuff = Encoding.ASCII.GetBytes(PortableGuid);
        byteBuff.CopyTo(this.header.ID, 0);

        this.header.RecName = Name;
        // Stamp comes last because it writes into the header created just above.
        Stamp();
    }

    /// <summary>
    /// Works like InitFromString, but stores a uint id as its 4 BitConverter bytes at the start of
    /// header.ID, where GetId reads them back, and looks up the signature under a different
    /// resource number.
    /// </summary>
    protected void InitFromUint(uint portableKey, string Name, V2RecTypes RecType)
    {
        this.header = new RecordHeader();
        this.header.Signature = Encoding.ASCII.GetBytes(StringResources.LookupString(11592));
        this.header.RecVersion = GetDefaultRecVersion();
        this.header.Checksum = 0; //CalcChecksum() Calculated later
        this.header.RecLength = 0;
        this.header.RecType = (byte)RecType;

        for (int i = 0; i < this.header.RecLength; i++)
        {
            this.header.ID[i] = 0;
        }

        Byte[] byteBuff = BitConverter.GetBytes(portableKey);
        byteBuff.CopyTo(this.header.ID, 0);

        this.header.RecName = Name;
        Stamp();
    }
    #endregion
}
