/*
 * Reads, holds, edits and writes one boundary polygon record on top of the V2Record base. The
 * stream constructor takes a header already parsed by V2Record.Read and then reads the body: a
 * flag byte, then for version 2 an 18-byte label plus type and direction codes, then two shorts
 * and the polygon points that PolygonSpatial reads. The polygon type is held in two places,
 * polygonTypeCode and the PolygonSpatial instance, and SetPolygonType keeps both in step. On
 * write, the base Write calls ByteBufferLength and BuildByteBuffer, which lay the same fields out
 * again according to header.RecVersion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BelviTia;

class BoundaryPolygonsRecord : V2Record
{
    #region fields
    /// <summary>
    /// Bit 0 is the only bit read or changed in this class, by GetRecType and SetFlag.
    /// </summary>
    protected byte flags;
    /// <summary>
    /// sizeX and sizeY are read before the points and are handed to PolygonSpatial both when
    /// reading and when writing; 200 is the value the uint constructor sets and
    /// InitSizeFromFirstPoint treats as unset.
    /// </summary>
    protected short sizeX;
    protected short sizeY;
    /// <summary>
    /// Held without trailing NUL padding; on disk it takes 18 bytes, and only in version 2.
    /// </summary>
    protected string label;
    /// <summary>
    /// 0x01 means internal; every other value is reported as external.
    /// </summary>
    protected byte polygonTypeCode;
    protected byte directionCode;
    protected PolygonSpatial polygon;
    #endregion

    #region Class methods
    /// <summary>
    /// Expects the reader to sit just after the header. For an unsupported version the body is
    /// skipped by RecLength so the next record can be read, and polygon stays null.
    /// </summary>
    public BoundaryPolygonsRecord(RecordHeader ted, BinaryReader br)
    {
        this.header = ted;
        this.idType = V2IDTypes.IDAsUint32;

        if (SupportsRecVersion(ted.RecVersion))
        {
            this.flags = br.ReadByte();
            // External is kept for version 1 and for any version-2 type code other than 0x01.
            V2_PolygonType bdyType = V2_PolygonType.V2_External;

            if (ted.RecVersion >= 2)
            {
                // Fixed 18-byte field; NULs padding a shorter label are trimmed.
                this.label = TextEncodings.Default.GetString(br.ReadBytes(18)).TrimEnd('\0');
                this.polygonTypeCode = br.ReadByte();
                this.directionCode = br.ReadByte();

                if (this.polygonTypeCode == 0x01)
                {
                    bdyType = V2_PolygonType.V2_Internal;
                }
            }
            else
            {
                // Set V1 to external by default
                this.polygonTypeCode = 0x00;
                this.directionCode = 0x00;
            }

            // These two shorts come before the point data and are passed to PolygonSpatial, which
            // reads the rest of the body.
            sizeX = br.ReadInt16();
            sizeY = br.ReadInt16();
            this.polygon = new PolygonSpatial(br, sizeX, sizeY);
            // Applied after construction so the polygon carries the same type as polygonTypeCode.
            this.polygon.SetPolygonType(bdyType);
        }
        else
        {
            polygon = null;
            br.BaseStream.Seek(ted.RecLength, SeekOrigin.Current);
        }

    }

    /// <summary>
    /// Builds a new in-memory record: InitFromUint creates a header with the default version 2 and
    /// stamps it, and the polygon starts with an undefined direction. The label stays null until
    /// SetName; ToBytes and BuildByteBuffer replace a null label with an empty string.
    /// </summary>
    public BoundaryPolygonsRecord(uint portableKey, string Name)
    {
        InitFromUint(portableKey, Name, V2RecTypes.BoundaryPolygons);
        this.polygon = new PolygonSpatial(V2_PolygonDirection.V2_DirectionUndefined, V2_PolygonType.V2_External);
        this.idType = V2IDTypes.IDAsUint32;
        // 200 is the marker InitSizeFromFirstPoint looks for.
        this.sizeX = 200;
        this.sizeY = 200;

        this.flags = 0;
        this.polygonTypeCode = 0;
        this.directionCode = 0;
    }

    /// <summary>
    /// Leaves every field at its default, including a null header and a null polygon.
    /// </summary>
    protected BoundaryPolygonsRecord()
    {
    }

    /// <summary>
    /// Builds the copy with the uint constructor from this record's id and header name, then Copy
    /// overwrites the header and all fields with this record's values.
    /// </summary>
    public override V2Record Duplicate()
    {
        // base.GetName is called because this class hides GetName with a method that returns the
        // label, not the header name.
        BoundaryPolygonsRecord r = new BoundaryPolygonsRecord(this.GetId(), base.GetName());
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }

    /// <summary>
    /// The cast assumes the source is a BoundaryPolygonsRecord. The polygon is duplicated through
    /// its own Duplicate so the two records don't share it; a source with a null polygon throws
    /// here.
    /// </summary>
    public override void Copy(ref V2Record rRecIn)
    {
        base.Copy(ref rRecIn);
        BoundaryPolygonsRecord dup = (BoundaryPolygonsRecord)rRecIn;

        this.flags = dup.flags;
        this.sizeX = dup.sizeX;
        this.sizeY = dup.sizeY;
        this.label = dup.label;
        this.polygonTypeCode = dup.polygonTypeCode;
        this.directionCode = dup.directionCode;
        this.polygon = (PolygonSpatial)dup.polygon.Duplicate();
    }
    #endregion
    #region Functions

    /// <summary>
    /// Sizes are stored as shorts, so the setters drop the fraction, e.g. 12.9 is stored as 12.
    /// </summary>
    public double GetSizeX()
    {
        return sizeX;
    }
    public void SetSizeX(double value)
    {
        sizeX = (short)value;
    }

    /// <summary>
    /// Hides the base MarkDeleted: it returns sizeY, does not stamp and leaves the record type
    /// unchanged.
    /// </summary>
    public new double MarkDeleted()
    {
        return sizeY;
    }
    public void SetSizeY(double value)
    {
        sizeY = (short)value;
    }

    /// <summary>
    /// Hides the base GetRecType and reports bit 0 of flags instead of the record type.
    /// </summary>
    public new bool GetRecType()
    {
        return (((this.flags & 0x01) > 0));
    }
    /// <summary>
    /// Sets or clears bit 0 only; the mask 0xFE keeps the other seven bits. It does not call Stamp.
    /// </summary>
    public void SetFlag(bool active = true)
    {
        if (active)
        {
            this.flags |= 0x01;
        }
        else
        {
            this.flags &= 0xFE;
        }
    }

    /// <summary>
    /// Hides the base GetIdType and derives internal or external from polygonTypeCode.
    /// </summary>
    public new V2_PolygonType GetIdType()
    {
        if (polygonTypeCode == 0x01)
        {
            return V2_PolygonType.V2_Internal;
        }
        else
        {
            return V2_PolygonType.V2_External;
        }
    }
    /// <summary>
    /// Updates the stored code and, when a polygon exists, the polygon too, so that the written
    /// code and PolygonSpatial agree. Any value other than internal becomes code 0x00, but the
    /// polygon is changed only for external or internal. It does not call Stamp.
    /// </summary>
    public void SetPolygonType(V2_PolygonType bdyType)
    { 
        if (bdyType == V2_PolygonType.V2_Internal)
        {
            this.polygonTypeCode = 0x01;
        }
        else
        {
            this.polygonTypeCode = 0x00;
        }
        if (this.polygon != null)
        {
            if (bdyType == V2_PolygonType.V2_External)
            {
                this.polygon.SetPolygonType(V2_PolygonType.V2_External);
            }
            else if (bdyType == V2_PolygonType.V2_Internal)
            {
                this.polygon.SetPolygonType(V2_PolygonType.V2_Internal);
            }
        }
    }

    /// <summary>
    /// Hides the base GetIdString and returns directionCode.
    /// </summary>
    public new byte GetIdString()
    {
        return directionCode;
    }
    /// <summary>
    /// Calling Stamp marks the record modified and refreshes the header time stamp.
    /// </summary>
    public void SetDirectionCode(byte color)
    {
        directionCode = color;

        Stamp();
    }

    public new string GetName()
    {
        return this.label;
    }
    /// <summary>
    /// Hides the base SetName: it changes the label, not the header name, and cuts it to 18
    /// characters to fit the version-2 field, e.g. a 20-character name keeps its first 18. A null
    /// name throws.
    /// </summary>
    public new void SetName(string name)
    {
        this.label = (name.Length < 18) ? name : name.Substring(0, 18);
        Stamp();
    }

    public PolygonSpatial GetPolygon()
    {
        return polygon;
    }
    /// <summary>
    /// With bTakeOwnership false the record stores a duplicate and the caller keeps its polygon.
    /// With true the record keeps the caller's instance, so later changes the caller makes show up
    /// here.
    /// </summary>
    public void SetPolygon(PolygonSpatial newPoly, bool bTakeOwnership)
    {
        if (bTakeOwnership == false)
        {
            newPoly = (PolygonSpatial)newPoly.Duplicate();
        }
        this.polygon = newPoly;

        Stamp();
    }

    /// <summary>
    /// Replaces both sizes from point 0 when either one still holds 200: latitude goes to sizeX and
    /// longitude to sizeY, truncated to short. The polygon must have at least one point.
    /// </summary>
    public void InitSizeFromFirstPoint()
    {
        // Grab first position if we are using the default...
        if ((sizeX == 200) || (sizeY == 200))
        {
            PointSpatial xy = this.polygon.GetPoint(0);

            this.sizeX = (short)xy.GetLatitude();
            this.sizeY = (short)xy.GetLongitude();
        }
    }

    /// <summary>
    /// Builds a byte image of its own, separate from the one Write uses: the label bytes, then
    /// polygonTypeCode and directionCode each in the first byte of a 4-byte slot, then raw latitude
    /// and longitude, each advancing 4 bytes per point. The label part is sized by character count.
    /// Example: a 5-character label and 3 points give 5 + 8 + 24 = 37 bytes.
    /// </summary>
    public byte[] ToBytes()
    {
        // A null label becomes empty here, so this call changes the record's state.
        if (this.label == null) { this.label = String.Empty; }
        byte[] byteArray = new byte[this.label.Length + 8 + this.polygon.GetPointCount() * 4 * 2];

        int nStep = 0;

        TextEncodings.Default.GetBytes(this.label).CopyTo(byteArray, nStep);
        nStep += this.label.Length;

        byteArray[nStep] = this.polygonTypeCode;
        nStep += 4;

        byteArray[nStep] = this.directionCode;
        nStep += 4;

        for (int nLoop = 0; nLoop < this.polygon.GetPointCount(); nLoop++)
        {
            PointSpatial ll = this.polygon.GetPoint(nLoop);
            BitConverter.GetBytes(ll.GetLatRaw()).CopyTo(byteArray, nStep);
            nStep += 4;
            BitConverter.GetBytes(ll.GetLonRaw()).CopyTo(byteArray, nStep);
            nStep += 4;
        }

        return byteArray;
    }
    #endregion
    #region Base Record Overrides

    /// <summary>
    /// Records built in memory get header version 2, so ByteBufferLength and BuildByteBuffer use
    /// the layout with the label.
    /// </summary>
    protected override byte GetDefaultRecVersion()
    {
        return 0x02;
    }

    /// <summary>
    /// Versions 1 and 2 only; any other version is skipped by the stream constructor and fails
    /// ValidateRecord.
    /// </summary>
    protected override bool SupportsRecVersion(int Version)
    {
        if (Version == 1 || Version == 2)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Version 2 has 1 flag + 18 label + 1 type + 1 direction + 2 + 2 size bytes = 25, against 1 +
    /// 2 + 2 = 5 for version 1; PolygonSpatial supplies the length of the point data.
    /// </summary>
    protected override int ByteBufferLength()
    {
        if (this.header.RecVersion >= 2)
        {
            return (25 + polygon.ByteBufferLength());
        }
        else
        {
            return (5 + polygon.ByteBufferLength());
        }
    }

    protected override void BuildByteBuffer(ref byte[] byteBuffer)
    {
        // If the buffer is too short the method returns without writing, and the body stays as it
        // was allocated.
        if (byteBuffer.Length < this.ByteBufferLength()) { return; }

        int nStep = 0;

        byteBuffer[nStep++] = flags;

        if (this.header.RecVersion >= 2)
        {
            if (this.label == null) { this.label = String.Empty; }
            TextEncodings.Default.GetBytes(label).CopyTo(byteBuffer, nStep);

            // The label is copied from the start of its slot and nStep always moves by 18, so the
            // type code lands at offset 19 whatever the label's length.
            nStep += 18;

            byteBuffer[nStep++] = polygonTypeCode;
            byteBuffer[nStep++] = directionCode;
        }

        BitConverter.GetBytes(sizeX).CopyTo(byteBuffer, nStep);
        nStep += 2;

        BitConverter.GetBytes(sizeY).CopyTo(byteBuffer, nStep);
        nStep += 2;

        // The sizes are passed to PolygonSpatial as in the reading constructor, and it writes from
        // offset nStep onward.
        polygon.WriteBuffer(byteBuffer, sizeX, sizeY, nStep);
    }

    #endregion
}
