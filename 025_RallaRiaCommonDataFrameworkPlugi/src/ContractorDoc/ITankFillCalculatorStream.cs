/*
 * Exposes a tank fill calculator stream: one session config and the list of tanks sprayed under
 * it.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc
{
    public interface ITankFillCalculatorStream : IRcdStream
    {
        ITankFillCalculatorSessionConfig SessionConfig { get; }

        IList<ITankMix> SprayedTanks { get; }
    }
}
