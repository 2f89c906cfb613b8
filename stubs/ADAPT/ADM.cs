// Stand-in for AgGateway ADAPT: ApplicationDataModel.ADM (model, catalog, plug-in contract), written from its callers.
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Prescriptions;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;

namespace AgGateway.ADAPT.ApplicationDataModel.ADM
{
    public class ApplicationDataModel
    {
        public Catalog Catalog { get; set; }
        public Documents Documents { get; set; }
        public IEnumerable<ReferenceLayer> ReferenceLayers { get; set; }
    }

    public class Catalog
    {
        public string Description { get; set; }
        public List<Grower> Growers { get; set; } = new List<Grower>();
        public List<Farm> Farms { get; set; } = new List<Farm>();
        public List<Field> Fields { get; set; } = new List<Field>();
        public List<FieldBoundary> FieldBoundaries { get; set; } = new List<FieldBoundary>();
        public List<GuidanceGroup> GuidanceGroups { get; set; } = new List<GuidanceGroup>();
        public List<GuidancePattern> GuidancePatterns { get; set; } = new List<GuidancePattern>();
        public IEnumerable<Prescription> Prescriptions { get; set; } = new List<Prescription>();
        public List<Product> Products { get; set; } = new List<Product>();
        public List<Ingredient> Ingredients { get; set; } = new List<Ingredient>();
        public List<Crop> Crops { get; set; } = new List<Crop>();
        public List<CropZone> CropZones { get; set; } = new List<CropZone>();
        public List<Brand> Brands { get; set; } = new List<Brand>();
        public List<Manufacturer> Manufacturers { get; set; } = new List<Manufacturer>();
        public List<Person> Persons { get; set; } = new List<Person>();
        public List<PersonRole> PersonRoles { get; set; } = new List<PersonRole>();
        public List<ContactInfo> ContactInfo { get; set; } = new List<ContactInfo>();
        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
        public List<DeviceModel> DeviceModels { get; set; } = new List<DeviceModel>();
        public List<DeviceElement> DeviceElements { get; set; } = new List<DeviceElement>();
        public List<DeviceElementConfiguration> DeviceElementConfigurations { get; set; } = new List<DeviceElementConfiguration>();
        public List<Connector> Connectors { get; set; } = new List<Connector>();
        public List<HitchPoint> HitchPoints { get; set; } = new List<HitchPoint>();
        public List<EquipmentConfiguration> EquipmentConfigurations { get; set; } = new List<EquipmentConfiguration>();
        public List<EquipmentConfigurationGroup> EquipmentConfigurationGroups { get; set; } = new List<EquipmentConfigurationGroup>();
    }

    public class Documents
    {
        public IEnumerable<WorkOrder> WorkOrders { get; set; } = new List<WorkOrder>();
        public IEnumerable<WorkItem> WorkItems { get; set; } = new List<WorkItem>();
        public IEnumerable<WorkItemOperation> WorkItemOperations { get; set; } = new List<WorkItemOperation>();
        public IEnumerable<LoggedData.LoggedData> LoggedData { get; set; } = new List<LoggedData.LoggedData>();
        public IEnumerable<Load> Loads { get; set; } = new List<Load>();
        public IEnumerable<Summary> Summaries { get; set; } = new List<Summary>();
        public IEnumerable<WorkRecord> WorkRecords { get; set; } = new List<WorkRecord>();
    }

    /// <summary>A plug-in that reads and writes one data-card format.</summary>
    public interface IPlugin
    {
        string Name { get; }
        string Version { get; }
        string Owner { get; }
        IList<IError> Errors { get; }
        void Initialize(string args = null);
        bool IsDataCardSupported(string dataPath, Properties properties = null);
        IList<IError> ValidateDataOnCard(string dataPath, Properties properties = null);
        IList<ApplicationDataModel> Import(string dataPath, Properties properties = null);
        void Export(ApplicationDataModel dataModel, string exportPath, Properties properties = null);
        Properties GetProperties(string dataPath);
    }

    public interface IError
    {
        string Id { get; set; }
        string Source { get; set; }
        string Description { get; set; }
    }

    public class Error : IError
    {
        public string Id { get; set; }
        public string Source { get; set; }
        public string Description { get; set; }
    }

    /// <summary>Named string settings handed to a plug-in.</summary>
    public class Properties
    {
        private readonly Dictionary<string, string> _properties = new Dictionary<string, string>();
        public void SetProperty(string key, string value) { _properties[key] = value; }
        public string GetProperty(string key) { return _properties.TryGetValue(key, out var value) ? value : null; }
        public System.Collections.ObjectModel.ReadOnlyDictionary<string, string> GetAllProperties() { return new System.Collections.ObjectModel.ReadOnlyDictionary<string, string>(_properties); }
    }
}
