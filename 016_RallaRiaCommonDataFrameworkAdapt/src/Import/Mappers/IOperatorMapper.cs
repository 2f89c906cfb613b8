/*
 * Declares conversion of ADAPT persons into operators, either a whole list at once or a single
 * person per call.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IOperatorMapper
    {
        List<Operator> Map(List<AdaptApplicationDataModel.Logistics.Person> persons);

        Operator Map(AdaptApplicationDataModel.Logistics.Person person);
    }
}
