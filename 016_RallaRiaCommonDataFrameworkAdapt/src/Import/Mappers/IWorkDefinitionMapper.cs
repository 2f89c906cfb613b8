/*
 * Declares building work definitions from one ADAPT work order, given the catalog and already
 * mapped fields.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using ADM = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IWorkDefinitionMapper
    {
        List<WorkDefinition> Map(ADM.ADM.Catalog catalog, ADM.Documents.WorkOrder workOrder, IEnumerable<Field> fields);
    }
}
