using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using BelviTia;

/// <summary>
/// Derives from SpatialObject to encapsulate a grid with an origin, a cell spacing
/// and a validity flag per cell.
/// </summary>
internal class GridSpatial : SpatialObject
{
    public const double LATLON_RES = 1E-08;
    public const int INVALID_RAW = -1;
    public const byte INVALID_CELL = 0;
    public const byte VALID_CELL = 1;

    protected double Latitude;
    protected double Longitude;
    protected double LatSpacing;
    protected double LonSpacing;
    protected int LatRaw;
    protected int LonRaw;
    protected int LatSpacingRaw;
    protected int LonSpacingRaw;
    protected ushort Columns;
    protected ushort Rows;
    protected int CellCount;
    protected byte[] Cells;

    /// <summary>
    /// Constructor used when the binary data is marshalled into an in-memory representation.
    /// </summary>
    /// <param name="reader">A Binary Reader object.  Must be opened before invoking.</param>
    /// <param name="minLat">The minimum latitude the raw values are relative to.</param>
    /// <param name="minLon">The minimum longitude the raw values are relative to.</param>
    public GridSpatial(BinaryReader reader, double minLat, double minLon)
    {
        LatRaw = reader.ReadInt32();
        LonRaw = reader.ReadInt32();
        LatSpacingRaw = reader.ReadInt32();
        LonSpacingRaw = reader.ReadInt32();
        Columns = reader.ReadUInt16();
        Rows = reader.ReadUInt16();
        // Raw values are counts of 1E-08 degrees from the given minimum; e.g. a raw 150000000 with
        // minLat 40 gives 41.5.
        Latitude = LatRaw * LATLON_RES + minLat;
        Longitude = LonRaw * LATLON_RES + minLon;
        LatSpacing = LatSpacingRaw * LATLON_RES;
        LonSpacing = LonSpacingRaw * LATLON_RES;

        // Set the spatial type.
        SpatialType = V2_SpatialTypes.V2_Grid;

        // Cells are not stored in the file, so every loaded grid starts with all cells invalid.
        CellCount = Columns * Rows;
        Cells = new byte[CellCount];
        ClearCells();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="src">The grid to be duplicated.</param>
    public GridSpatial(GridSpatial src)
    {
        Latitude = src.Latitude;
        Longitude = src.Longitude;
        LatSpacing = src.LatSpacing;
        LonSpacing = src.LonSpacing;
        LatRaw = src.LatRaw;
        LonRaw = src.LonRaw;
        LatSpacingRaw = src.LatSpacingRaw;
        LonSpacingRaw = src.LonSpacingRaw;
        Columns = src.Columns;
        Rows = src.Rows;
        CellCount = src.CellCount;
        // The cell array is copied, so setting a cell in one grid does not change the other.
        Cells = (byte[])src.Cells.Clone();
    }

    /// <summary>
    /// Constructor used to instantiate a new grid.
    /// </summary>
    public GridSpatial(double _dLat, double _dLon, double _dLonSpacing, double _dLatSpacing, int _nColumns, int _nRows)
    {
        Latitude = _dLat;
        Longitude = _dLon;
        LatSpacing = _dLatSpacing;
        LonSpacing = _dLonSpacing;
        Columns = (ushort)_nColumns;
        Rows = (ushort)_nRows;
        CellCount = Columns * Rows;
        Cells = new byte[CellCount];
        ClearCells();
        // An invalid raw origin makes WriteHeader derive the offsets from Latitude and Longitude
        // at write time.
        LatRaw = INVALID_RAW;
        LonRaw = INVALID_RAW;
        LatSpacingRaw = (int)(LatSpacing / LATLON_RES);
        LonSpacingRaw = (int)(LonSpacing / LATLON_RES);
    }

    private void ClearCells()
    {
        for (int i = 0; i < Cells.Length; i++)
        {
            Cells[i] = INVALID_CELL;
        }
    }

    public override SpatialObject Duplicate()
    {
        return new GridSpatial(this);
    }

    public override int ByteBufferLength()
    {
        return 20;
    }

    public override void BuildByteBuffer(byte[] _abBuffer)
    {
        WriteHeader(ref _abBuffer, 0, 0, 0);
    }

    /// <summary>
    /// Writes the origin, the spacing and the size of the grid to the buffer.
    /// </summary>
    public void WriteHeader(ref byte[] _abBuffer, int nStart, double _dminLat, double _dminLon)
    {
        // Confirm that we do not have an overrun situation.
        if (_abBuffer.Length < ByteBufferLength())
            return;

        // If the raw origin is invalid, convert it from the lat/lon.
        if (LatRaw == INVALID_RAW || LonRaw == INVALID_RAW)
        {
            // Example: Latitude 41.5 against a minimum of 40 writes 150000000.
            int dwLat = (int)((Latitude - _dminLat) / LATLON_RES);
            int dwLon = (int)((Longitude - _dminLon) / LATLON_RES);
            BitConverter.GetBytes(dwLat).CopyTo(_abBuffer, nStart);
            nStart += 4;
            BitConverter.GetBytes(dwLon).CopyTo(_abBuffer, nStart);
            nStart += 4;
        }
        else
        {
            BitConverter.GetBytes(LatRaw).CopyTo(_abBuffer, nStart);
            nStart += 4;
            BitConverter.GetBytes(LonRaw).CopyTo(_abBuffer, nStart);
            nStart += 4;
        }
        BitConverter.GetBytes(LatSpacingRaw).CopyTo(_abBuffer, nStart);
        nStart += 4;
        BitConverter.GetBytes(LonSpacingRaw).CopyTo(_abBuffer, nStart);
        nStart += 4;
        BitConverter.GetBytes(Columns).CopyTo(_abBuffer, nStart);
        nStart += 2;
        BitConverter.GetBytes(Rows).CopyTo(_abBuffer, nStart);
        nStart += 2;
    }

    public double GetLatitude()
    {
        return Latitude;
    }

    public void SetLatitude(double _fLat)
    {
        if (_fLat < -90.0 || _fLat > 90.0)
            return;

        Latitude = _fLat;
        LatRaw = INVALID_RAW;
        LonRaw = INVALID_RAW;
    }

    public double GetLongitude()
    {
        return Longitude;
    }

    public void SetLongitude(double _fLon)
    {
        if (_fLon < -180.0 || _fLon > 180.0)
            return;

        Longitude = _fLon;
        LatRaw = INVALID_RAW;
        LonRaw = INVALID_RAW;
    }

    public double GetLatSpacing()
    {
        return LatSpacing;
    }

    public void SetLatSpacing(double _dSpacing)
    {
        LatSpacing = _dSpacing;
        LatSpacingRaw = (int)(_dSpacing / LATLON_RES);
    }

    public double GetLonSpacing()
    {
        return LonSpacing;
    }

    public void SetLonSpacing(double _dSpacing)
    {
        LonSpacing = _dSpacing;
        LonSpacingRaw = (int)(_dSpacing / LATLON_RES);
    }

    public ushort GetColumns()
    {
        return Columns;
    }

    public void SetColumns(ushort _nColumns)
    {
        // Changing columns or rows reallocates Cells and updates CellCount, with all cells invalid.
        Columns = _nColumns;
        CellCount = Columns * Rows;
        Cells = new byte[CellCount];
        ClearCells();
    }

    public ushort GetRows()
    {
        return Rows;
    }

    public void SetRows(ushort _nRows)
    {
        Rows = _nRows;
        CellCount = Columns * Rows;
        Cells = new byte[CellCount];
        ClearCells();
    }

    /// <summary>
    /// Returns the index of the cell at the given column and row.
    /// </summary>
    public int CellIndex(int _nColumn, int _nRow)
    {
        // Cells are stored column by column; with 4 rows, column 2 row 1 is index 9.
        return _nColumn * Rows + _nRow;
    }

    /// <summary>
    /// Splits a cell index into its column and row.
    /// </summary>
    public void SplitIndex(int _nIndex, ref int _nColumn, ref int _nRow)
    {
        // Rows of zero makes this divide by zero.
        _nColumn = _nIndex / Rows;
        _nRow = _nIndex % Rows;
    }

    public bool IsCellSet(int _nColumn, int _nRow)
    {
        return IsIndexSet(CellIndex(_nColumn, _nRow));
    }

    public bool IsIndexSet(int _nIndex)
    {
        // Out-of-range indexes read as not set instead of throwing.
        return _nIndex >= 0 && _nIndex < CellCount && Cells[_nIndex] == VALID_CELL;
    }

    public void SetCell(int _nColumn, int _nRow, bool _bValid)
    {
        SetIndex(CellIndex(_nColumn, _nRow), _bValid);
    }

    public void SetIndex(int _nIndex, bool _bValid)
    {
        if (_nIndex >= 0 && _nIndex < CellCount)
        {
            if (_bValid)
            {
                Cells[_nIndex] = VALID_CELL;
                return;
            }
            Cells[_nIndex] = INVALID_CELL;
        }
    }

    /// <summary>
    /// Recalculates the lat/lon from the raw values relative to the given origin.
    /// </summary>
    public void ApplyOrigin(double dLatMin, double dLonMin)
    {
        // Only the latitude raw value is checked; the longitude is assumed to be set along with
        // it.
        if (LatRaw != INVALID_RAW)
        {
            Latitude = LatRaw * LATLON_RES + dLatMin;
            Longitude = LonRaw * LATLON_RES + dLonMin;
        }
    }

    /// <summary>
    /// Calculates the raw values from the lat/lon relative to the given origin if they are not set yet.
    /// </summary>
    public void CaptureOrigin(double dLatMin, double dLonMin)
    {
        // Raw values already read from a file are kept; only new grids get them from the
        // coordinates.
        if (LatRaw == INVALID_RAW)
        {
            LatRaw = (int)((Latitude - dLatMin) / LATLON_RES);
            LonRaw = (int)((Longitude - dLonMin) / LATLON_RES);
        }
    }
}

/// <summary>
/// Abstract class giving rise to a specific geometric representation.
/// </summary>
internal abstract class SpatialObject
{
    protected V2_SpatialTypes SpatialType;

    /// <summary>
    /// Abstract function that each geometric object must implement.
    /// </summary>
    /// <returns>A clone of the implemented object type.</returns>
    public abstract SpatialObject Duplicate();

    /// <summary>
    /// Abstract function to determine how many bytes would be required
    /// if the object were to be serialized in binary.
    /// </summary>
    /// <returns>The number of bytes required to serialize the object in to binary.</returns>
    public abstract int ByteBufferLength();

    /// <summary>
    /// Abstract function to convert an instantiation of an object that implements
    /// SpatialObject to binary.
    /// </summary>
    /// <param name="_abBuffer">
    /// Byte array that is the destination of the binary conversion.
    /// </param>
    public abstract void BuildByteBuffer(byte[] _abBuffer);

    protected SpatialObject()
    {
    }

    /// <summary>
    /// The list defines the different geometric objects.
    /// 
    /// V2_Point -- just the base point.
    /// V2_Polygon -- A single polygon made of points.
    /// V2_Grid -- A grid object with valid/invalid flags per cell.
    /// </summary>
    public enum V2_SpatialTypes : int
    {
        V2_Point = 1,
        V2_Polygon = 2,
        V2_Grid = 3
    };
};

/// <summary>
/// Derives from the abstract SpatialObject to encapsulate a single point.
/// </summary>
internal class PointSpatial : SpatialObject
{
    protected const double LATLON_RES = 1E-08; // Resolution of the raw values in decimal degrees.
    protected const int INVALID_RAW = -1;

    protected double Latitude;
    protected double Longitude;
    protected int LatRaw;
    protected int LonRaw;

    /// <summary>
    /// Called from the constructor of a polygon when the binary data
    /// is marshalled into an in-memory representation.
    /// </summary>
    /// <param name="reader">
    /// A Binary Reader object.  Must be opened before invoking.
    /// </param>
    public PointSpatial(BinaryReader reader, double minLat, double minLon) : base()
    {
        LatRaw = reader.ReadInt32();
        Latitude = LatRaw * LATLON_RES + minLat;
        LonRaw = reader.ReadInt32();
        Longitude = LonRaw * LATLON_RES + minLon;

        // Set the spatial type.
        SpatialType = V2_SpatialTypes.V2_Point;
    }

    /// <summary>
    /// Constructor chained by polygon duplication functions.
    /// </summary>
    /// <param name="ptSpatialPoint">
    /// Instance of the object containing the point to be duplicated.
    /// </param>
    public PointSpatial(PointSpatial ptSpatialPoint)
    {
        Latitude = ptSpatialPoint.Latitude;
        Longitude = ptSpatialPoint.Longitude;
        LatRaw = ptSpatialPoint.LatRaw;
        LonRaw = ptSpatialPoint.LonRaw;

        // Set the spatial type.
        SpatialType = V2_SpatialTypes.V2_Point;
    }

    /// <summary>
    /// Constructor used to instantiate a new point.
    /// </summary>
    /// <param name="_fLat">Latitude in decimal degrees.</param>
    /// <param name="_fLon">Longitude in decimal degrees.</param>
    public PointSpatial(double _fLat, double _fLon)
    {
        // Set the spatial type.
        SpatialType = V2_SpatialTypes.V2_Point;

        Latitude = _fLat;
        Longitude = _fLon;
        LatRaw = INVALID_RAW;
        LonRaw = INVALID_RAW;
    }

    public void ApplyOrigin(double dLatMin, double dLonMin)
    {
        if (LatRaw != INVALID_RAW)
        {
            Latitude = LatRaw * LATLON_RES + dLatMin;
            Longitude = LonRaw * LATLON_RES + dLonMin;
        }
    }

    /// <summary>
    /// Implementation of the abstract function that returns a copy of a PointSpatial object.
    /// </summary>
    /// <returns>
    /// A SpatialObject that is a PointSpatial.
    /// </returns>
    public override SpatialObject Duplicate()
    {
        return new PointSpatial(this);
    }

    /// <summary>
    /// Abstract function implemented that returns the byte size of the binary serialization of this object.
    /// </summary>
    /// <returns>
    /// The size of the binary serialization in bytes.
    /// </returns>
    public override int ByteBufferLength()
    {
        int nLength = 8; // This is the length of two ints that hold the position
        // in raw format.

        return nLength;
    }

    /// <summary>
    /// Implemented abstract function to create a set of binary bytes from a point.
    /// </summary>
    /// <param name="_abBuffer">Array of bytes which is the destination of the binary representation of the object.</param>
    public override void BuildByteBuffer(byte[] _abBuffer)
    {
        WriteBuffer(_abBuffer, 0, 0, 0);
    }

    /// <summary>
    /// Creates a set of binary bytes from a point relative to the given origin.
    /// </summary>
    /// <param name="_abBuffer">Array of bytes which is the destination of the binary representation of the object.</param>
    public void WriteBuffer(byte[] _abBuffer, double _dminLat, double _dminLon, int nStart = 0)
    {
        // Confirm that we do not have an overrun situation.
        if (_abBuffer.Length < ByteBufferLength())
            return;

        byte[] abByteVal = null;

        int nBufferIndex = nStart;

        // If the raw lat/lon are invalid, convert from Lat/Lon to Raw.
        if (LatRaw == INVALID_RAW || LonRaw == INVALID_RAW)
        {
            // Rounding to 8 decimals before dividing stops values such as 0.29999999 from
            // truncating one step short.
            int dwLat = (int)(Math.Round(Latitude - _dminLat, 8) / LATLON_RES);
            int dwLon = (int)(Math.Round(Longitude - _dminLon, 8) / LATLON_RES);

            abByteVal = BitConverter.GetBytes(dwLat);
            abByteVal.CopyTo(_abBuffer, nBufferIndex);
            nBufferIndex += abByteVal.Length; // Increment by length of 4 bytes.

            abByteVal = BitConverter.GetBytes(dwLon);
            abByteVal.CopyTo(_abBuffer, nBufferIndex);
            nBufferIndex += abByteVal.Length; // Increment by length of 4 bytes.
        }
        else // If the raw values are valid copy those raw values into the buffer.
        {
            abByteVal = BitConverter.GetBytes(LatRaw);
            abByteVal.CopyTo(_abBuffer, nBufferIndex);
            nBufferIndex += abByteVal.Length; // Increment by length of 4 bytes

            abByteVal = BitConverter.GetBytes(LonRaw);
            abByteVal.CopyTo(_abBuffer, nBufferIndex);
            nBufferIndex += abByteVal.Length; // Increment by length of 4 bytes.
        }
    }

    /// <summary>
    /// Returns the latitude of the point.
    /// </summary>
    public double GetLatitude()
    {
        return Latitude;
    }

    public void SetLatitude(double _fLat)
    {
        if (_fLat < -90.0 || _fLat > 90.0)
            return;

        Latitude = _fLat;
        LatRaw = INVALID_RAW;
        LonRaw = INVALID_RAW;
    }

    /// <summary>
    /// Returns the longitude of the point.
    /// </summary>
    public double GetLongitude()
    {
        return Longitude;
    }

    public void SetLongitude(double _fLon)
    {
        if (_fLon < -180.0 || _fLon > 180.0)
            return;

        Longitude = _fLon;
        LatRaw = INVALID_RAW;
        LonRaw = INVALID_RAW;
    }

    public int GetLatRaw()
    {
        return this.LatRaw;
    }

    public int GetLonRaw()
    {
        return this.LonRaw;
    }
};

/// <summary>
/// Derive from SpatialObject to create an object that encapsulates a set of points as its geometry.
/// </summary>
internal class PolygonSpatial : SpatialObject
{
    // Maximum number of points in a polygon.
    protected const int LAME_POINT_LIMIT = 40000;

    protected V2_PolygonDirection Direction;
    protected V2_PolygonType PolygonType;
    protected List<PointSpatial> Points = new List<PointSpatial>();

    /// <summary>
    /// Constructor chained to create a polygon from binary data.
    /// </summary>
    /// <param name="reader">
    /// The instantiation of a .NET Binary Reader to provide binary data.
    /// </param>
    /// <param name="minLat">The minimum Lat of the polygon</param>
    /// <param name="minLon">The minimum Lon of the polygon</param>
    public PolygonSpatial(BinaryReader reader, double minLat, double minLon) : base()
    {
        ushort NumPoints = 0;
        NumPoints = reader.ReadUInt16();

        for (ushort i = 0; i < NumPoints; i++)
        {
            // Stops early when the stream ends before the stated point count is reached, so fewer
            // points may be loaded than the count says.
            if (reader.PeekChar() == -1) // temp fix for V4 (stated point count larger than the data)
                break;
            PointSpatial Point = new PointSpatial(reader, minLat, minLon);
            Points.Add(Point);
        }

        // Set the direction of the polygon to undefined and the polygon type to external.
        Direction = V2_PolygonDirection.V2_DirectionUndefined;
        PolygonType = V2_PolygonType.V2_External;

        // Set the spatial type (from super class) to V2_Polygon
        SpatialType = V2_SpatialTypes.V2_Polygon;
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="src">The object instance that contains the points
    /// to be duplicated.</param>
    public PolygonSpatial(PolygonSpatial src)
    {
        // Create a copy of the points.
        int n = src.Points.Count;
        PointSpatial new_point = null;

        for (int i = 0; i < n; i++)
        {
            new_point = (PointSpatial)src.Points[i].Duplicate();
            Points.Add(new_point);
        }
        Direction = src.Direction;
        PolygonType = src.PolygonType;

        SpatialType = src.SpatialType;
    }

    /// <summary>
    /// Constructor used when creating a new polygon.
    /// </summary>
    /// <param name="_eDirection">The direction of the polygon.</param>
    /// <param name="_ePolyType">The type of polygon represented by the object.</param>
    public PolygonSpatial(V2_PolygonDirection _eDirection, V2_PolygonType _ePolyType)
    {
        PolygonType = _ePolyType;
        Direction = _eDirection;

        // Set the spatial type (from super class) to V2_Polygon
        SpatialType = V2_SpatialTypes.V2_Polygon;
    }

    /// <summary>
    /// Recalculates the points relative to the given origin.
    /// </summary>
    /// <param name="dLatMin"></param>
    /// <param name="dLonMin"></param>
    public void ApplyOrigin(double dLatMin, double dLonMin)
    {
        for (int pPntsArrNum = Points.Count, i = 0; i < pPntsArrNum; ++i)
        {
            Points[i].ApplyOrigin(dLatMin, dLonMin);
        }
    }

    /// <summary>
    /// Implementation of the abstract function that returns a copy of a polygon.
    /// </summary>
    /// <returns>
    /// A SpatialObject that is a PolygonSpatial.
    /// </returns>
    public override SpatialObject Duplicate()
    {
        return new PolygonSpatial(this);
    }

    /// <summary>
    /// Abstract function implemented that returns the byte size of the
    /// binary serialization of this object.
    /// </summary>
    /// <returns>
    /// The size of the binary serialization in bytes.
    /// </returns>
    public override int ByteBufferLength()
    {
        int nLength = 2;
        int n = Points.Count;
        // An empty polygon still reports the 2 bytes WriteBuffer needs for the count.
        if (n > 0)
        {
            // All points serialise to the same size, so the first one gives the size for all.
            int nPointSize = Points[0].ByteBufferLength();

            // 2 bytes for the array size.
            nLength = 2 + n * nPointSize;
        }
        return nLength;
    }

    /// <summary>
    /// Implemented abstract function to create a set of binary bytes from a polygon.
    /// </summary>
    /// <param name="_abBuffer">Array of bytes which is the destination of the
    /// binary representation of the object.</param>
    public override void BuildByteBuffer(byte[] _abBuffer)
    {
        WriteBuffer(_abBuffer, 0, 0, 0);
    }

    /// <summary>
    /// Creates a set of binary bytes from a polygon relative to the given origin.
    /// </summary>
    /// <param name="_abBuffer">Array of bytes which is the destination of the
    /// binary representation of the object.</param>
    public void WriteBuffer(byte[] _abBuffer, double _dminLat, double _dminLon, int nStart = 0)
    {
        // Confirm that we do not have an overrun situation.
        if (_abBuffer.Length - nStart < ByteBufferLength())
            return;

        // The count is written as 16 bits; LAME_POINT_LIMIT of 40000 stays below 65536.
        UInt16 numPoints = (ushort)Points.Count;

        int nBufferIndex = nStart;
        BitConverter.GetBytes(numPoints).CopyTo(_abBuffer, nBufferIndex);
        nBufferIndex += 2; // Offset by two bytes.

        for (int nCounter = 0; nCounter < numPoints; nCounter++)
        {
            // Write each point.
            Points[nCounter].WriteBuffer(_abBuffer, _dminLat, _dminLon, nBufferIndex);
            nBufferIndex += Points[nCounter].ByteBufferLength();
        }
    }

    public V2_PolygonType GetPolygonType()
    {
        return PolygonType;
    }

    public void SetPolygonType(V2_PolygonType _ptNewPolyAreaType)
    {
        PolygonType = _ptNewPolyAreaType;
    }

    /// <summary>
    /// Returns the number of points in the polygon.
    /// </summary>
    public int GetPointCount()
    {
        return Points.Count;
    }

    /// <summary>
    /// Function used to add a polygon point to the polygon
    /// </summary>
    /// <param name="newPoint">The new polygon point.</param>
    /// <returns>True if the point was added to the polygon, else, false if the total number of points
    /// allowed in a polygon has been reached.</returns>
    public bool AddPoint(PointSpatial newPoint)
    {
        if (Points.Count < LAME_POINT_LIMIT)
        {
            Points.Add(newPoint);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the point at _nWhichPoint, or null if the index is out of range.
    /// </summary>
    public PointSpatial GetPoint(int _nWhichPoint)
    {
        if (_nWhichPoint < 0 || _nWhichPoint >= Points.Count)
            return null;

        return Points[_nWhichPoint];
    }
}
