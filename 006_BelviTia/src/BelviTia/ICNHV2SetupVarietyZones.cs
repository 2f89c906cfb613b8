/*
 * Pairs a spatial grid with a way to assign a setup product to an indexed position.
 */
namespace BelviTia
{
    public interface ICNHV2SetupVarietyZones
    {
        [System.ComponentModel.Description("property Grid")]
        ICNHV2SpatialGrid Grid { get; }

        [System.ComponentModel.Description("method AssignProduct")]
        void AssignProduct(int index, ICNHV2SetupProduct product);
    }
}
