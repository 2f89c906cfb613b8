/*
 * Declares one call that builds an ADAPT SectionConfiguration from a CDF.WorkingElement; CDF here
 * aliases the Log namespace.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface ISectionConfigurationMapper {
        SectionConfiguration Map(CDF.WorkingElement workingElement, Catalog catalog);
    }
}
