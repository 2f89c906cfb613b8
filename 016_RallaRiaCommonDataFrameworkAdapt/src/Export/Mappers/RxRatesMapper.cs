/*
 * Wraps a single application rate for one product lookup Id into a prescription cell lookup
 * holding exactly one rate.
 */
using AgGateway.ADAPT.ApplicationDataModel.Prescriptions;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class RxRatesMapper : IRxRatesRateMapper
    {
        public RxCellLookup Map(double rate, int productLookupId)
        {
            return new RxCellLookup
            {
                RxRates = new List<RxRate> { new RxRate {Rate = rate, RxProductLookupId = productLookupId } }
            };
        }
    }
}
