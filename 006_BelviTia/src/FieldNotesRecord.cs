/*
 * Holds one field-notes record of version 1, 133 bytes in all. It contains a compact six-byte
 * timestamp, one-byte weather and soil codes, precipitation and air temperature as scaled unsigned
 * 16-bit values, an 8-byte ASCII soil series code, an 18-byte description and five 18-byte note
 * lines. The reader constructor fills these fields in that order and BuildByteBuffer writes them
 * back in the same order. The accessors hide base-class methods of the same names and turn the
 * stored codes into the nested enums or into scaled doubles.
 */
using BelviTia;
using System;
using System.Collections.Generic;
using System.Text;

class FieldNotesRecord : V2Record
{
    /// <summary>
    /// Each nested enum is one byte wide with members counting up from zero, so a stored code maps
    /// to the member at that position.
    /// </summary>
    public enum V2_SkyCondition : byte
    {
        Sunny,
        PartlySunny,
        PartlyCloudy,
        Cloudy,
        Foggy,
        Rainy
    }

    public enum V2_WindDirection : byte
    {
        N,
        NE,
        E,
        SE,
        S,
        SW,
        W,
        NW,
        None,
        Unknown_WD
    };

    public enum V2_CropResidue : byte
    {
        High_CR,
        Medium_CR,
        Low_CR,
        No_CR,
        Unknown_CR
    };

    public enum V2_SoilCondition : byte
    {
        Fine,
        Medium,
        Cloddy,
        Crust,
        Unknown_SC
    };

    public enum V2_SoilTexture : byte
    {
        Sand,
        LoamySand,
        SandyLoam,
        SandyClayLoam,
        SandyClay,
        Loam,
        SiltLoam,
        SiltClayLoam,
        ClayLoam,
        Silt,
        SiltyClay,
        Clay,
        Unknown_ST
    };

    public enum V2_MoistureCondition : byte
    {
        VeryWet,
        Wet,
        Optimal,
        Dry,
        VeryDry,
        Unknown_MC
    };

    protected CompactTimestamp Timestamp;
    protected byte SkyConditionCode;
    protected ushort Precipitation;
    protected byte WindDirectionCode;
    protected ushort AirTemperature;
    protected byte SlopeCode;
    protected byte SoilTextureCode;
    protected byte SoilConditionCode;
    protected byte MoistureConditionCode;
    protected byte CropResidueCode;
    protected string SoilSeriesCode;
    protected string Description;
    /// <summary>
    /// Holds five entries when set by the reader or by init; the string constructor leaves it null
    /// until BuildByteBuffer calls init.
    /// </summary>
    protected string[] NoteLines;

    /// <summary>
    /// Creates five empty note lines so that serialization has text to encode for every line.
    /// </summary>
    private void init()
    {
        this.NoteLines = new String[5];

        this.NoteLines[0] = "";
        this.NoteLines[1] = "";
        this.NoteLines[2] = "";
        this.NoteLines[3] = "";
        this.NoteLines[4] = "";
    }

    public FieldNotesRecord(RecordHeader header, System.IO.BinaryReader br)
    {
        this.header = header;
        idType = V2IDTypes.IDAsstring;
        
        // Unsupported versions are skipped by seeking past recLength bytes, leaving every field at
        // its default and NoteLines null.
        if (SupportsRecVersion(header.recVersion))
        {
            // The six timestamp bytes are passed to CompactTimestamp in stream order.
            byte[] b = br.ReadBytes(6);
            Timestamp = new CompactTimestamp(b[0], b[1], b[2], b[3], b[4], b[5]);

            SkyConditionCode = br.ReadByte();

            // BinaryReader reads multi-byte values little-endian, and BuildByteBuffer writes them
            // with BitConverter in the machine's byte order.
            Precipitation = br.ReadUInt16();
            WindDirectionCode = br.ReadByte();

            AirTemperature = br.ReadUInt16();
            SlopeCode = br.ReadByte();

            SoilTextureCode = br.ReadByte();
            SoilConditionCode = br.ReadByte();
            MoistureConditionCode = br.ReadByte();
            CropResidueCode = br.ReadByte();

            b = new byte[8];
            b = br.ReadBytes(8);
            SoilSeriesCode = System.Text.Encoding.ASCII.GetString(b).TrimEnd('\0');

            b = new byte[18];
            b = br.ReadBytes(18);
            Description = TextEncodings.Default.GetString(b).TrimEnd('\0');

            NoteLines = new String[5];

            for (int i = 0; i < 5; i++)
            {
                b = new byte[18];
                b = br.ReadBytes(18);

                NoteLines[i] = TextEncodings.Default.GetString(b).TrimEnd('\0');
            }
        }
        else
            br.BaseStream.Seek(header.recLength, System.IO.SeekOrigin.Current);
    }

    /// <summary>
    /// Builds an empty record. The data fields stay at their defaults and NoteLines stays null.
    /// </summary>
    public FieldNotesRecord(string recID, string rID)
    {
        InitFromString(recID, rID, V2RecTypes.FieldNotes);
        idType = V2IDTypes.IDAsstring;
    }

    /// <summary>
    /// Hides the base Stamp and returns the stored compact timestamp converted to DateTime.
    /// </summary>
    public new DateTime Stamp()
    {
        return Timestamp.ToDateTime();
    }

    public new V2_SkyCondition MarkDeleted()
    {
        return (V2_SkyCondition)SkyConditionCode;
    }

    /// <summary>
    /// Precipitation is stored in thousandths: raw 1250 gives 1.25, and the all-ones value 65535
    /// gives 0.
    /// </summary>
    public new double IsDeleted()
    {
        return (Precipitation == ushort.MaxValue ? 0 : Precipitation * 0.001);
    }

    public new V2_WindDirection GetRecType()
    {
        return (V2_WindDirection)WindDirectionCode;
    }

    public new double GetTimestamp()
    {
        // Air temperature is stored in tenths with an offset of 50. Raw 750 gives 75.0 - 50 =
        // 25.0, raw 0 gives -50, and 65535 gives 0.
        return (AirTemperature == ushort.MaxValue ? 0 : AirTemperature * 0.1 - 50);
    }

    /// <summary>
    /// Returns the slope code as a plain int rather than an enum.
    /// </summary>
    public new int GetIdType()
    {
        return SlopeCode;
    }

    public new V2_SoilTexture GetId()
    {
        return (V2_SoilTexture)SoilTextureCode;
    }

    public new V2_SoilCondition GetIdString()
    {
        return (V2_SoilCondition)SoilConditionCode;
    }

    public new V2_MoistureCondition GetRecVersion()
    {
        return (V2_MoistureCondition)MoistureConditionCode;
    }

    public new V2_CropResidue GetName()
    {
        return (V2_CropResidue)CropResidueCode;
    }

    public string GetSoilSeriesCode()
    {
        return SoilSeriesCode;
    }

    public string GetDescription()
    {
        return Description;
    }

    public string GetNoteLine(int n)
    {
        return NoteLines[n];
    }

    public override V2Record Duplicate()
    {
        // The base accessors are called explicitly because this class hides GetIdString and
        // GetName with data accessors of other return types.
        FieldNotesRecord t = new FieldNotesRecord(base.GetIdString(), base.GetName());
        V2Record tr = this;
        t.Copy(ref tr);
        return t;
    }

    public override void Copy(ref V2Record source)
    {
        base.Copy(ref source);
        FieldNotesRecord f = (FieldNotesRecord)source;
        this.Timestamp = f.Timestamp;
        this.SkyConditionCode = f.SkyConditionCode;
        this.Precipitation = f.Precipitation;
        this.WindDirectionCode = f.WindDirectionCode;
        this.AirTemperature = f.AirTemperature;
        this.SlopeCode = f.SlopeCode;
        this.SoilTextureCode = f.SoilTextureCode;
        this.SoilConditionCode = f.SoilConditionCode;
        this.MoistureConditionCode = f.MoistureConditionCode;
        this.CropResidueCode = f.CropResidueCode;
        this.SoilSeriesCode = f.SoilSeriesCode;
        this.Description = f.Description;
        // NoteLines is assigned by reference, so both records share one array.
        this.NoteLines = f.NoteLines;
    }

    protected override byte GetDefaultRecVersion()
    {
        // Records are written as version 1, the only version the reader accepts.
        return 1;
    }

    protected override bool SupportsRecVersion(int v)
    {
        if (v == 1)
            return true;
        return false;
    }

    protected override int ByteBufferLength()
    {
        return 133;
    }

    protected override void BuildByteBuffer(ref byte[] buffer)
    {
        if (buffer.Length < ByteBufferLength())
            return;

        int tBufIndex = 0;

        // The bytes from Timestamp.ToBytes are copied whole, and the index moves six bytes to
        // match the six bytes read by the constructor.
        byte[] bMove = Timestamp.ToBytes();
        bMove.CopyTo(buffer, tBufIndex);
        tBufIndex += 6;

        buffer[tBufIndex] = SkyConditionCode;
        tBufIndex += 1;

        bMove = System.BitConverter.GetBytes(Precipitation);
        bMove.CopyTo(buffer, tBufIndex);
        tBufIndex += bMove.Length;

        buffer[tBufIndex] = WindDirectionCode;
        tBufIndex += 1;

        bMove = System.BitConverter.GetBytes(AirTemperature);
        bMove.CopyTo(buffer, tBufIndex);
        tBufIndex += bMove.Length;

        buffer[tBufIndex] = SlopeCode;
        tBufIndex += 1;

        buffer[tBufIndex] = SoilTextureCode;
        tBufIndex += 1;

        buffer[tBufIndex] = SoilConditionCode;
        tBufIndex += 1;

        buffer[tBufIndex] = MoistureConditionCode;
        tBufIndex += 1;

        buffer[tBufIndex] = CropResidueCode;
        tBufIndex += 1;

        // Null text is written as empty. Each string field advances by its fixed width (8 or 18)
        // however many bytes were encoded, so bytes after short text keep whatever the buffer
        // already held.
        bMove = Encoding.ASCII.GetBytes(SoilSeriesCode ?? "");
        bMove.CopyTo(buffer, tBufIndex);
        tBufIndex += 8;

        bMove = TextEncodings.Default.GetBytes(Description ?? "");
        bMove.CopyTo(buffer, tBufIndex);
        tBufIndex += 18;

        // Records built by the string constructor reach this point with NoteLines null; init
        // supplies five empty lines so the loop can encode them.
        if (NoteLines == null)
            init();

        for (int i = 0; i < 5; i++)
        {
            bMove = TextEncodings.Default.GetBytes(NoteLines[i]);
            bMove.CopyTo(buffer, tBufIndex);
            tBufIndex += 18;
        }
    }
}
