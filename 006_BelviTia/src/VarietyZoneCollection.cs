using System;
using BelviTia;

/// <summary>
/// A field's variety zones over its process file's chart record: the grid of zones and the chart's
/// product list. A product assigned to a cell joins the list (once) and the cell becomes valid.
/// </summary>
internal class VarietyZoneCollection : ICNHV2SetupVarietyZones, ICNHV2VarietyZones
{
    protected ProcessFile File;

    public void a(ProcessFile file)
    {
        File = file;
    }

    protected ChartInfoRecord Chart => File?.a();

    public ICNHV2SpatialGrid Grid
    {
        get
        {
            GridSpatial grid = Chart?.GetRecType();
            return grid == null ? null : new SpatialGridItem(grid);
        }
    }

    public void AssignProduct(int index, ICNHV2SetupProduct product)
    {
        ChartInfoRecord chart = Chart;
        int column = 0;
        if (!chart.FindProduct(product.SUID, ref column))
        {
            chart.AddProduct(product.SUID, product.Name);
        }
        chart.GetRecType()?.SetIndex(index, true);
        chart.Stamp();
    }

    /// <summary>The SUID and name of the chart's product at this index (empty past the end).</summary>
    public Tuple<string, string> GetProduct(int index)
    {
        Chart.GetProduct(index, out string id, out string name);
        return Tuple.Create(id, name);
    }

    public int GetCellForIndex(int index) => index;

    public bool HasRaster() => Chart?.GetRecType() != null;
}
