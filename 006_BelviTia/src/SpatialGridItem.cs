using BelviTia;

/// <summary>
/// A raster grid (prescription raster, variety zones) as the callers see it, over its GridSpatial:
/// the corner, the cell size in degrees, the rows and columns, and which cells are valid.
/// </summary>
internal class SpatialGridItem : ICNHV2SpatialGrid
{
    protected GridSpatial Grid;

    public SpatialGridItem(GridSpatial grid)
    {
        Grid = grid;
    }

    public double Latitude
    {
        get { return Grid.GetLatitude(); }
        set { Grid.SetLatitude(value); }
    }

    public double Longitude
    {
        get { return Grid.GetLongitude(); }
        set { Grid.SetLongitude(value); }
    }

    public double CellWidth
    {
        get { return Grid.GetLonSpacing(); }
        set { Grid.SetLonSpacing(value); }
    }

    public double CellHeight
    {
        get { return Grid.GetLatSpacing(); }
        set { Grid.SetLatSpacing(value); }
    }

    public int NumRows
    {
        get { return Grid.GetRows(); }
        set { Grid.SetRows((ushort)value); }
    }

    public int NumColumns
    {
        get { return Grid.GetColumns(); }
        set { Grid.SetColumns((ushort)value); }
    }

    public int IndexForCell(int row, int col) => Grid.CellIndex(col, row);

    public void CellForIndex(int index, ref int row, ref int col) => Grid.SplitIndex(index, ref col, ref row);

    public bool GetCellValid(int index) => Grid.IsIndexSet(index);

    public void SetCellValid(int index, bool valid) => Grid.SetIndex(index, valid);
}
