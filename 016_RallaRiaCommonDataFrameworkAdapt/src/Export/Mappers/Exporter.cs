/*
 * Converts a CDF object model into an ADAPT ApplicationDataModel by building one catalog and one
 * documents container and passing both through the injected mappers. When setup data is present,
 * it goes first through the catalog mapper and then twice through the work order mapper: once for
 * the setup tasks and once for the whole setup model. Logged data is mapped afterwards in every
 * case, and reference layers last, while the result is built. Later mappers receive the same
 * catalog and documents instances that earlier ones were given, so the call order in Export
 * decides what state those later mappers start from.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.AuditLog;
using RallaRia.CommonDataFramework.ObjectModel.OperationData;

using Catalog = AgGateway.ADAPT.ApplicationDataModel.ADM.Catalog;
using Documents = AgGateway.ADAPT.ApplicationDataModel.ADM.Documents;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class Exporter : IExporter
    {
        private readonly ILoggedDataMapper _loggedDataMapper;
        private readonly ICatalogMapper _catalogMapper;
        private readonly IReferenceLayerMapper _referenceLayerMapper;
        private readonly IWorkOrderMapper _workOrderMapper;

        /// <summary>
        /// The parameterless constructor wires in the concrete default mappers; the other
        /// constructor accepts any implementations of the four mapper interfaces.
        /// </summary>
        public Exporter()
            : this(new LoggedDataMapper(), new CatalogMapper(), new ReferenceLayerMapper(), new WorkOrderMapper())
        { }

        public Exporter(ILoggedDataMapper loggedDataMapper, ICatalogMapper catalogMapper, IReferenceLayerMapper referenceLayerMapper, IWorkOrderMapper workOrderMapper)
        {
            _loggedDataMapper = loggedDataMapper;
            _catalogMapper = catalogMapper;
            _referenceLayerMapper = referenceLayerMapper;
            _workOrderMapper = workOrderMapper;
        }

        /// <summary>
        /// Expects a non-null objectModel, because Profile and SetupModel are read from it
        /// directly. A null Profile is allowed, since the catalog description then falls back to
        /// "Default".
        /// </summary>
        public ApplicationDataModel Export(IObjectModel objectModel)
        {
            var catalog = CreateCatalog(objectModel.Profile);
            var documents = CreateDocuments();

            // Without a setup model no catalog or work order mapping happens, and the catalog
            // keeps only what the logged data and reference layer mappers contribute.
            if (objectModel.SetupModel != null)
            {
                // Catalog mapping runs first, so both work order calls below receive a catalog
                // already filled from the setup model.
                _catalogMapper.Map(objectModel.SetupModel, objectModel.Profile, catalog);
                // Setup tasks are mapped with Context.Setup; the overload on the next line takes
                // the whole setup model and no context argument.
                _workOrderMapper.Map(objectModel.SetupModel.Tasks, catalog, documents, Context.Setup);
                _workOrderMapper.Map(objectModel.SetupModel, catalog, documents);
            }
            // Runs even when SetupModel is null, and replaces LoggedData on the documents with
            // whatever the mapper returns.
            documents.LoggedData = _loggedDataMapper.Map(objectModel, catalog, documents);

            // ReferenceLayers is produced inside this initializer, so it runs after logged data
            // mapping, and it receives SetupModel even when that is null.
            return new ApplicationDataModel
            {
                Documents = documents,
                Catalog = catalog,
                ReferenceLayers = _referenceLayerMapper.Map(objectModel.SetupModel, catalog)
            };
        }

        /// <summary>
        /// Only the three work-related lists are created here; LoggedData is left for Export to
        /// assign.
        /// </summary>
        private static Documents CreateDocuments()
        {
            return new Documents
            {
                WorkItems = new List<AgGateway.ADAPT.ApplicationDataModel.Documents.WorkItem>(),
                WorkItemOperations = new List<AgGateway.ADAPT.ApplicationDataModel.Documents.WorkItemOperation>(),
                WorkOrders = new List<AgGateway.ADAPT.ApplicationDataModel.Documents.WorkOrder>() 
            };
        }

        /// <summary>
        /// Each collection set here starts as an empty list rather than null. Description takes the
        /// profile text, or "Default" when profile is null: a null profile gives "Default", and a
        /// profile "A" gives "A".
        /// </summary>
        private static Catalog CreateCatalog(string profile)
        {
            return new Catalog
            {
                Brands = new List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Brand>(),
                GuidanceGroups = new List<AgGateway.ADAPT.ApplicationDataModel.Guidance.GuidanceGroup>(),
                GuidancePatterns = new List<AgGateway.ADAPT.ApplicationDataModel.Guidance.GuidancePattern>(),
                Connectors = new List<AgGateway.ADAPT.ApplicationDataModel.Equipment.Connector>(),
                Crops = new List<AgGateway.ADAPT.ApplicationDataModel.Products.Crop>(),
                CropZones = new List<AgGateway.ADAPT.ApplicationDataModel.Logistics.CropZone>(),
                Description = profile ?? "Default",
                EquipmentConfigurations = new List<AgGateway.ADAPT.ApplicationDataModel.Equipment.EquipmentConfiguration>(),
                Farms = new List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm>(),
                Fields = new List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Field>(),
                FieldBoundaries = new List<AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries.FieldBoundary>(),
                Growers = new List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Grower>(),
                DeviceElementConfigurations = new List<AgGateway.ADAPT.ApplicationDataModel.Equipment.DeviceElementConfiguration>(),
                DeviceElements = new List<AgGateway.ADAPT.ApplicationDataModel.Equipment.DeviceElement>(),
                DeviceModels = new List<AgGateway.ADAPT.ApplicationDataModel.Equipment.DeviceModel>(),
                Ingredients = new List<AgGateway.ADAPT.ApplicationDataModel.Products.Ingredient>(),
                Persons = new List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Person>(),
                PersonRoles = new List<AgGateway.ADAPT.ApplicationDataModel.Logistics.PersonRole>(),
                Prescriptions = new List<AgGateway.ADAPT.ApplicationDataModel.Prescriptions.Prescription>(),
                Products = new List<AgGateway.ADAPT.ApplicationDataModel.Products.Product>(),
                TimeScopes = new List<AgGateway.ADAPT.ApplicationDataModel.Common.TimeScope>(),
                HitchPoints = new List<AgGateway.ADAPT.ApplicationDataModel.Equipment.HitchPoint>(),
                Manufacturers = new List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Manufacturer>(),
                ContactInfo = new List<AgGateway.ADAPT.ApplicationDataModel.Logistics.ContactInfo>()
            };
        }
    }
}
