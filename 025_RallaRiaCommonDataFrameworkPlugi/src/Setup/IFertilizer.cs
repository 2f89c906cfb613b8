/*
 * A branded product that adds a read-only fertilizer type.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IFertilizer : IProduct, IBrandedEntity
    {
        IProductType FertilizerType { get; }
    }
}
