using BelviTia;
using System;
using System.IO;

/// <summary>
/// A raster prescription: the grid header (origin, spacing, columns, rows; 20 bytes) and one rate
/// per cell (float, row by row).
/// </summary>
internal class PrescriptionRasterRecord : V2Record
{
    protected GridSpatial grid;
    protected float[] rates = new float[0];

    public PrescriptionRasterRecord(RecordHeader ted, BinaryReader br)
    {
        header = ted;
        idType = V2IDTypes.IDAsUint32;
        if (!SupportsRecVersion(ted.RecVersion))
        {
            br.BaseStream.Seek(ted.RecLength, SeekOrigin.Current);
            return;
        }
        // The grid header comes first. Its columns times rows sizes the rate array that follows,
        // one float per cell.
        grid = new GridSpatial(br, 0, 0);
        // Zero columns or rows give an empty rate array and no further reads.
        rates = new float[GetCellCount()];
        for (int i = 0; i < rates.Length; i++)
        {
            rates[i] = br.ReadSingle();
        }
    }

    public PrescriptionRasterRecord(uint portableKey, string Name)
    {
        InitFromUint(portableKey, Name, V2RecTypes.PrescriptionRaster);
        idType = V2IDTypes.IDAsUint32;
        grid = new GridSpatial(0, 0, 0, 0, 0, 0);
    }

    protected PrescriptionRasterRecord()
    {
    }

    public override V2Record Duplicate()
    {
        PrescriptionRasterRecord r = new PrescriptionRasterRecord();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }

    public override void Copy(ref V2Record rRecIn)
    {
        base.Copy(ref rRecIn);
        PrescriptionRasterRecord other = (PrescriptionRasterRecord)rRecIn;
        grid = new GridSpatial(other.grid);
        rates = (float[])other.rates.Clone();
    }

    /// <summary>
    /// A grid of columns by rows cells from the corner (x0, y0) (latitude, longitude) to (x1, y1);
    /// every rate starts at 0.
    /// </summary>
    public void SetRaster(double x0, double y0, double x1, double y1, int columns, int rows)
    {
        // x is latitude and y longitude, so columns divide the longitude span. E.g. y0 = 10, y1 =
        // 11 and 4 columns give 0.25. A zero count gives spacing 0 rather than an infinite one.
        double lonSpacing = columns > 0 ? (y1 - y0) / columns : 0;
        double latSpacing = rows > 0 ? (x1 - x0) / rows : 0;
        grid = new GridSpatial(x0, y0, lonSpacing, latSpacing, columns, rows);
        // Replacing the grid discards all previous rates.
        rates = new float[GetCellCount()];
        Stamp();
    }

    public GridSpatial GetOrigin() => grid;

    public int GetCellCount() => grid.GetColumns() * grid.GetRows();

    /// <summary>
    /// Index runs row by row from 0 to GetCellCount() - 1; any other index throws.
    /// </summary>
    public float GetRate(int index) => rates[index];

    public void SetRate(int index, float value)
    {
        rates[index] = value;
        Stamp();
    }

    public void ApplyOrigin(double x, double y)
    {
        grid.ApplyOrigin(x, y);
    }

    protected override byte GetDefaultRecVersion() => 1;

    protected override bool SupportsRecVersion(int Version) => Version == 1;

    /// <summary>
    /// Header plus 4 bytes per cell, e.g. a 20-byte header and 3 by 2 cells give 44.
    /// </summary>
    protected override int ByteBufferLength() => grid.ByteBufferLength() + 4 * rates.Length;

    protected override void BuildByteBuffer(ref byte[] buffer)
    {
        if (buffer.Length < ByteBufferLength())
            return;
        grid.WriteHeader(ref buffer, 0, 0, 0);
        int offset = grid.ByteBufferLength();
        foreach (float value in rates)
        {
            BitConverter.GetBytes(value).CopyTo(buffer, offset);
            offset += 4;
        }
    }
}
