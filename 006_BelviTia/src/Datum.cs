using BelviTia;
using System;

/// <summary>
/// Datum for a group of Datasets
/// </summary>
internal class Datum : BelviTia.ICNHV2Datum
{
    protected ReferenceDateRecord source;

    /// <summary>
    /// Constructor
    /// </summary>
    public Datum()
    {
        this.source = null;
    }

    /// <summary>
    /// Returns the datum name
    /// </summary>
    public string DatumName
    {
        get
        {
            // The name is only available when the source is a VolumeHeader; otherwise it is null.
            VolumeHeader header = (object)this.source as VolumeHeader;
            if (header != null)
            {
                return header.GetVersion();
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Returns the datum value
    /// </summary>
    public double DatumValue
    {
        get
        {
            // The value falls back to the header record's version, and to -1 when the source is
            // neither kind.
            ObstacleDatumNative native = (object)this.source as ObstacleDatumNative;
            if (native != null)
            {
                return native.a();
            }
            else
            {
                HeaderRecord record = (object)this.source as HeaderRecord;
                if (record != null)
                {
                    return record.GetVersion();
                }
                else
                {
                    return -1;
                }
            }
        }
    }


    /// <summary>
    /// Returns IsCRCValid
    /// </summary>
    public bool IsCRCValid
    {
        get
        {
            ObstacleDatumNative native = (object)this.source as ObstacleDatumNative;
            if (native != null)
            {
                return native.d();
            }
            else
            {
                HeaderRecord record = (object)this.source as HeaderRecord;
                // Sources with no checksum report their CRC as valid.
                return (record != null) ? record.IsChecksumValid() : true;
            }
        }
    }

    /// <summary>
    /// Returns EPSG
    /// </summary>
    public double EPSG
    {
        get
        {
            // EPSG, ReferenceDate, ReferenceDateType and IsRecorded read the source directly and
            // throw if SetSource has not been called.
            return this.source.GetVersion();
        }
    }

    /// <summary>
    /// Returns ReferenceDate
    /// </summary>
    public DateTime ReferenceDate
    {
        get
        {
            return this.source.GetDate();
        }
    }


    /// <summary>
    /// Returns ReferenceDateType
    /// </summary>
    public BelviTia.CNHV2ReferenceDateType ReferenceDateType
    {
        get
        {
            return (BelviTia.CNHV2ReferenceDateType)this.source.GetDateType();
        }
    }


    /// <summary>
    /// Returns IsRecorded
    /// </summary>
    public bool IsRecorded
    {
        get
        {
            // Any flag value of 1 or more counts as recorded.
            return ((this.source.GetFlag() >= 1));
        }
    }

    /// <summary>
    /// Finishes this datum
    /// </summary>
    /// <param name="record">the datum record</param>
    public void SetSource(ReferenceDateRecord record)
    {
        this.source = record;
    }


    /// <summary>
    /// Returns the datum
    /// </summary>
    /// <returns>the datum</returns>
    public ReferenceDateRecord GetSource()
    {
        return this.source;
    }
}
