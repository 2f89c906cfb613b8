/*
 * Creates one WorkDefinition for each mapped field that belongs to the work order, and refers to
 * the field by its id string.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers {
  public class WorkDefinitionMapper : IWorkDefinitionMapper {
    public List<WorkDefinition> Map(Catalog catalog, WorkOrder workOrder, IEnumerable<Field> fields) {
      var workDefinitions = new List<WorkDefinition>();
      if (workOrder == null || workOrder.FieldIds == null) {
        return workDefinitions;
      }

      var admFields = catalog.Fields.Where(x => workOrder.FieldIds.Contains(x.Id.ReferenceId));
      // A field is kept when its Id equals the RallaRia id of a catalog field whose ReferenceId is
      // in workOrder.FieldIds. The results follow the order of fields.
      foreach (var field in fields.Where(x => admFields.Select(y => y.Id.FindRallaRiaId()).Contains(x.Id))) {
        workDefinitions.Add(new WorkDefinition {WorkLocation = new WorkLocation{FieldRef = field.Id.ToString()}});
      }

      return workDefinitions;
    }
  }
}
