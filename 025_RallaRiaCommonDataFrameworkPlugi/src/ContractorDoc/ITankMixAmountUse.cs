/*
 * Splits the amount used from one tank into its carrier and its list of components.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc
{
    public interface ITankMixAmountUse
    {
        ITankMixCarrier Carrier { get; }
        
        IList<ITankMixComponent> Components { get; }
    }
}
