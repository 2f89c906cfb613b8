/*
 * Pairs a spatial grid with products assigned and read back by index, plus a conversion from an
 * index to a cell and a check for raster data.
 */
using System;

namespace BelviTia
{
    public interface ICNHV2VarietyZones
    {
        [System.ComponentModel.Description("property Grid")]
        ICNHV2SpatialGrid Grid { get; }
        
        [System.ComponentModel.Description("method AssignProduct")]
        void AssignProduct(int index, ICNHV2SetupProduct product);

        /// <summary>
        /// The product for an index comes back as a pair of strings rather than as an
        /// ICNHV2SetupProduct.
        /// </summary>
        [System.ComponentModel.Description("method GetProduct")]
        Tuple<string, string> GetProduct(int index);

        [System.ComponentModel.Description("method GetCellForIndex")]
        int GetCellForIndex(int index);

        [System.ComponentModel.Description("method HasRaster")]
        bool HasRaster();
    }
}
