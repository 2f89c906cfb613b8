/*
 * Pairs one product with two variable numbers: the rate used and the amount provided for that
 * product.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc
{
    public interface IProductAmountUse
    {
        IProduct Product { get; }

        VariableNumber RateUse { get; }

        VariableNumber ProvidedAmountUse { get; }
    }
}
