/*
 * Declares one call that builds an RxCellLookup from a rate and a product lookup id.
 */
using AgGateway.ADAPT.ApplicationDataModel.Prescriptions;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IRxRatesRateMapper {
        RxCellLookup Map(double rate, int productLookupId);
    }
}
