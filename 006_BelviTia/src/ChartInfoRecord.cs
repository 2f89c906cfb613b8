using BelviTia;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

/// <summary>
/// Fully encapsulates a product chart record providing getters, setters, and marshalling from/to a byte array.
/// </summary>
internal class ChartInfoRecord : V2Record
{
    // CONSTANTS
    protected const double LATLON_RES = 1E-08;
    protected const int MAXPRODUCTS = 30;

    // This is the value that signifies a product in the flag array is invalid.
    protected const byte INVALID_PRODUCT = 0xFF;

    /// <summary>
    /// Declaration of member variables
    /// </summary>
    protected byte Flags;                                     //  Reserved
    protected byte[] Reserved;                                // Not Used
    protected short LatRaw;                                   // Raw latitude of the grid origin.
    protected short LonRaw;                                   // Raw longitude of the grid origin.
    protected GridSpatial Grid;                               // Grid of the chart.
    protected List<ProductEntry> Products = new List<ProductEntry>(); // Up to 30 products.


    /// <summary>
    /// Constructor called when building a record from a file on disk.
    /// </summary>
    /// <param name="_header"> </param>
    /// <param name="reader"></param>
    public ChartInfoRecord(RecordHeader _header, BinaryReader reader) : base()
    {
        header = _header;
        idType = V2IDTypes.IDAsstring;

        // Check the record version.
        if (SupportsRecVersion(_header.V2_RecVersion))
        {
            // Reserved
            Flags = reader.ReadByte();                // Reserved
                                                      // Unused Bytes
            Reserved = reader.ReadBytes(36); // Not Used.
            LatRaw = reader.ReadInt16();
            LonRaw = reader.ReadInt16();

            // The origin is scaled by the raw resolution for the grid offsets, then ApplyOrigin is
            // passed the unscaled shorts, so Latitude and Longitude end up relative to the raw
            // short values rather than the scaled ones.
            Grid = new GridSpatial(reader, LatRaw * LATLON_RES, LonRaw * LATLON_RES);
            Grid.ApplyOrigin(LatRaw, LonRaw);

            // The product count is a single byte, so a file can list up to 255 entries even though
            // AddProduct stops at MAXPRODUCTS.
            byte byNumberOfProducts = reader.ReadByte();                // Number of Products

            // Build the structure.
            Products = new List<ProductEntry>();
            for (int iCounter = 0; iCounter < byNumberOfProducts; iCounter++)
            {
                byte[] Buffer1 = new byte[1]; // string legacy support for GPS 4.0
                Buffer1 = reader.ReadBytes(1);
                byte[] Buffer2 = new byte[8];
                byte[] Buffer3 = new byte[18];
                // A leading control character marks the older layout with one extra prefix byte
                // per entry; any other byte belongs to the ID and is pushed back with the seek
                // below.
                if (char.GetUnicodeCategory(Encoding.ASCII.GetString(Buffer1)[0]) != System.Globalization.UnicodeCategory.Control)
                {
                    reader.BaseStream.Seek(-1, SeekOrigin.Current);
                }
                Buffer2 = reader.ReadBytes(8);
                Buffer3 = reader.ReadBytes(18);

                // Each entry is 8 ASCII bytes of ID and 18 bytes of name, both padded with zero
                // bytes that TrimEnd removes.
                ProductEntry newProd = new ProductEntry(Encoding.ASCII.GetString(Buffer2).TrimEnd((char)0), TextEncodings.Default.GetString(Buffer3).TrimEnd((char)0));
                Products.Add(newProd);
            }
        }
        else
        {
            // Unsupported versions are skipped by their stated length so the reader stays aligned
            // on the next record.
            reader.BaseStream.Seek(_header.V2_RecordLength, SeekOrigin.Current);
        }

    }

    /// <summary>
    /// Constructor called when building a *new* record.
    /// </summary>
    /// <param name="_csName"> </param>
    /// <param name="_csDesc"> </param>
    public ChartInfoRecord(string _csName, string _csDesc) : base()
    {
        // Grid stays null here, so ByteBufferLength counts no grid bytes until SetGrid is called.
        InitFromString(_csName, _csDesc, V2RecTypes.VarietyZoneSetup);
        Flags = 0; // Reserved.
        Reserved = new byte[36]; // Not Used.

        // Grid was not set up yet.  Use defaults.
        LatRaw = 200;
        Grid = null;
    }

    /// <summary>
    /// Returns the raw latitude of the grid origin.
    /// </summary>
    /// <returns>The raw latitude of the grid origin.</returns>
    public double GetLatRaw()
    {
        return LatRaw;
    }

    public void SetLatRaw(double _sVal)
    {
        // The cast truncates toward zero and wraps silently outside the short range.
        LatRaw = (short)_sVal;
    }

    /// <summary>
    /// Returns the raw longitude of the grid origin.
    /// </summary>
    public new double MarkDeleted()
    {
        return LonRaw;
    }

    public void SetLonRaw(double _sVal)
    {
        LonRaw = (short)_sVal;
    }

    /// <summary>
    /// Returns the grid of the chart.
    /// </summary>
    /// <returns>The geometry of the chart in the form of a grid.</returns>
    public new GridSpatial GetRecType()
    {
        return Grid;
    }

    /// <summary>
    /// Return the number of valid product entries in the list.
    /// </summary>
    /// <returns></returns>
    public new int GetTimestamp()
    {
        return Products.Count;
    }

    public int AddProduct(string _strProdID, string _strProdName)
    {
        // Returns -1 once MAXPRODUCTS entries are held; the list is never trimmed.
        if (Products.Count < MAXPRODUCTS)
        {
            ProductEntry newProduct = new ProductEntry(_strProdID, _strProdName);
            Products.Add(newProduct);
            // Return the index of the product we just added.
            return (Products.Count - 1);
        }
        else
            return -1;
    }


    /// <summary>
    /// Returns the ID and name of the product located at _nProdColumnIndex.
    /// </summary>
    /// <param name="_nProdColumnIndex"></param>
    /// <returns></returns>
    public void GetProduct(int _nProdColumnIndex, out string strProdID, out string strProdName)
    {
        // An out-of-range index yields empty strings rather than throwing.
        if (_nProdColumnIndex >= 0 && _nProdColumnIndex < Products.Count)
        {
            strProdID = Products[_nProdColumnIndex].sProdID;
            strProdName = Products[_nProdColumnIndex].sProdDesc;
        }
        else
        {
            strProdID = "";
            strProdName = "";
        }
    }

    /// <summary>
    /// The index is left untouched when the ID is absent; the first match wins if IDs repeat.
    /// </summary>
    public bool FindProduct(string _strProdID, ref int _nProdColumnIndex)
    {
        for (int iCounter = 0; iCounter < Products.Count; iCounter++)
        {
            if (Products[iCounter].sProdID == _strProdID)
            {
                _nProdColumnIndex = iCounter;
                return true;
            }
        }

        return false;
    }

    public void SetGrid(double a, double b, double c, double d, int e, int f)
    {
        // Set the grid properties.
        Grid = new GridSpatial(a, b, c, d, e, f);

        // Set the record's coordinates to match that of the grid.
        LatRaw = (short)a;
        // Only the integer parts of the coordinates are kept in the record, while the grid keeps
        // full precision.
        LonRaw = (short)b;
    }

    // Overridden functions.

    /// <summary>
    /// Helper function to duplicate an object implementing the V2Record abstract class.
    /// </summary>
    /// <returns>An object that implements the V2Record abstract class.</returns>
    public override V2Record Duplicate()
    {
        ChartInfoRecord dup_rec = new ChartInfoRecord(GetIdString(), GetName());
        V2Record record = this;
        dup_rec.Copy(ref record);
        return dup_rec;
    }

    public override void Copy(ref V2Record src)
    {
        base.Copy(ref src);

        ChartInfoRecord rec = (ChartInfoRecord)src;

        // Copy over the binary representation of this record.
        Flags = rec.Flags;
        // The reserved array is shared with the source, not copied.
        Reserved = rec.Reserved;

        // Copy over the values of the coordinates.
        LatRaw = rec.LatRaw;
        LonRaw = rec.LonRaw;

        if (rec.Grid != null)
            Grid = new GridSpatial(rec.Grid);

        // The product list is copied, so adding a product to either record leaves the other as it was.
        Products = new List<ProductEntry>(rec.Products);
    }

    /// <summary>
    /// Returns the default record version of this record.
    /// </summary>
    /// <returns></returns>
    protected override byte GetDefaultRecVersion()
    {
        return 1;
    }

    protected override bool SupportsRecVersion(int _nInRecVersion)
    {
        if (_nInRecVersion >= 1)
            return true;
        else
            return false;
    }

    protected override int ByteBufferLength()
    {
        int nLength = (Grid == null) ? 0 : Grid.ByteBufferLength();
        // 42 = 1 flag + 36 reserved + 2 lat + 2 lon + 1 count; each product adds 26 (8 ID + 18
        // name). Example: a grid and 3 products give 42 + 78 + 20 = 140.
        return 42 + ((26) * Products.Count) + nLength;
    }

    protected override void BuildByteBuffer(ref byte[] _abyBuffer)
    {
        // Confirm that we do not have an overrun situation.
        if (_abyBuffer.Length < ByteBufferLength())
            return;

        int nBufferIndex = 0;

        _abyBuffer[nBufferIndex] = Flags;
        nBufferIndex += 1;

        Reserved.CopyTo(_abyBuffer, nBufferIndex);
        nBufferIndex += 36;

        BitConverter.GetBytes(LatRaw).CopyTo(_abyBuffer, nBufferIndex);
        nBufferIndex += 2;
        BitConverter.GetBytes(LonRaw).CopyTo(_abyBuffer, nBufferIndex);
        nBufferIndex += 2;
        // The grid header sits between the origin and the product count, matching the read order
        // in the file constructor; a chart with no grid yet has none, as ByteBufferLength counts.
        if (Grid != null)
        {
            Grid.WriteHeader(ref _abyBuffer, nBufferIndex, LatRaw, LonRaw);
            nBufferIndex += Grid.ByteBufferLength();
        }

        // Number of products followed by the fixed width product entries.
        _abyBuffer[nBufferIndex] = (byte)Products.Count;
        nBufferIndex += 1;

        foreach (ProductEntry item in Products)
        {
            byte[] abyProdID = new byte[8];
            byte[] abyIDBytes = Encoding.ASCII.GetBytes(item.sProdID);
            // IDs longer than 8 bytes are cut and shorter ones are padded with zero bytes.
            Array.Copy(abyIDBytes, abyProdID, Math.Min(abyIDBytes.Length, abyProdID.Length));
            abyProdID.CopyTo(_abyBuffer, nBufferIndex);
            nBufferIndex += 8;

            byte[] abyProdName = new byte[18];
            byte[] abyNameBytes = TextEncodings.Default.GetBytes(item.sProdDesc);
            Array.Copy(abyNameBytes, abyProdName, Math.Min(abyNameBytes.Length, abyProdName.Length));
            abyProdName.CopyTo(_abyBuffer, nBufferIndex);
            nBufferIndex += 18;
        }
    }
}
