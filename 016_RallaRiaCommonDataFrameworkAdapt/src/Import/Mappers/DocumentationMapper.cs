/*
 * Builds documentation records from ADAPT logged data. Each logged data item is matched to its
 * catalog field by FieldId. When work item ids exist, it is also matched to a work item in the
 * documents, and the task mapper's output for that work item becomes the record's task. The
 * catalog and documents are passed whole into the Documentation constructor. Implements from the
 * item's equipment configuration group go to the implement mapper before the record is built.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    using AgGateway.ADAPT.ApplicationDataModel.ADM;
    using AgGateway.ADAPT.ApplicationDataModel.Documents;
    using AgGateway.ADAPT.ApplicationDataModel.Equipment;
    using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
    using Extensions;
    using ObjectModel.Log;
    using System.Collections.Generic;
    using System.Linq;
    using ObjectModel.Setup;

    public class DocumentationMapper : IDocumentationMapper
    {
        private readonly IFieldMapper _fieldMapper;
        private readonly IImplementMapper _implementMapper;
        private readonly ITaskMapper _taskMapper;

        public DocumentationMapper()
            : this(new FieldMapper(), new ImplementMapper(), new TaskMapper())
        {
        }

        public DocumentationMapper(IFieldMapper fieldMapper, IImplementMapper implementMapper, ITaskMapper taskMapper)
        {
            _fieldMapper = fieldMapper;
            _implementMapper = implementMapper;
            _taskMapper = taskMapper;
        }

        public IEnumerable<IDocumentation> Map(
            Catalog catalog,
            Documents documents,
            IEnumerable<LoggedData> loggedData)
        {
            // A null sequence gives an empty list. Otherwise the Select is deferred, so each item
            // is mapped only when the caller enumerates, and a null item becomes a null entry.
            if (loggedData == null)
            {
                return new List<Documentation>();
            }

            return loggedData.Select(x => Map(catalog, documents, x));
        }

        private IDocumentation Map(Catalog catalog, Documents documents, LoggedData loggedData)
        {
            if (loggedData == null)
            {
                return null;
            }

            var agGatewayField = catalog.Fields.SingleOrDefault(x => x.Id.ReferenceId == loggedData.FieldId);
            FindAndMapImplements(catalog, loggedData.EquipmentConfigurationGroup);

            Task task = null;
            if (loggedData.WorkItemIds != null)
            {
                // Only the first work item id is used. An empty id list makes FirstOrDefault
                // return 0, so only a work item whose ReferenceId is 0 can match, and several
                // matches make SingleOrDefault throw.
                var agGatewayWorkItem =
                    documents.WorkItems.SingleOrDefault(
                        x => x.Id.ReferenceId == loggedData.WorkItemIds.FirstOrDefault());
                task = _taskMapper.Map(documents, catalog, agGatewayWorkItem);
            }

            var documentation = new Documentation(loggedData, catalog, documents);
            documentation.Id = loggedData.Id.FindRallaRiaId();
            documentation.Field = _fieldMapper.Map(catalog, agGatewayField);          
            documentation.Task = task;
            return documentation;
        }

        private void FindAndMapImplements(
            Catalog catalog,
            EquipmentConfigurationGroup equipmentConfigurationGroup)
        {
            // Returns without calling the implement mapper when the group is null or has no
            // configurations.
            if (equipmentConfigurationGroup == null ||
                equipmentConfigurationGroup.EquipmentConfigurations == null ||
                !equipmentConfigurationGroup.EquipmentConfigurations.Any())
            {
                return;
            }

            var implementElements = equipmentConfigurationGroup.EquipmentConfigurations.GetImplements(catalog);
            _implementMapper.Map(catalog, implementElements);
        }
    }
}
