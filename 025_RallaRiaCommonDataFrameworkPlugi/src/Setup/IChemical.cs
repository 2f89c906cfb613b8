/*
 * A branded product that adds a restricted-use flag and a chemical type.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IChemical : IProduct, IBrandedEntity
    {
        bool RestrictedUse { get; set; }

        IProductType ChemicalType { get; }
    }
}
