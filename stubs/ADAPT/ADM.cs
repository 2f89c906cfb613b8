// Stand-in for AgGateway ADAPT: ApplicationDataModel.ADM (model, catalog, plug-in contract), written from its callers.
using System.Collections.Generic;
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
        public List<Prescription> Prescriptions { get; set; } = new List<Prescription>();
    }

    public class Documents
    {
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
        string StackTrace { get; set; }
    }

    public class Error : IError
    {
        public string Id { get; set; }
        public string Source { get; set; }
        public string Description { get; set; }
        public string StackTrace { get; set; }
    }

    /// <summary>Named string settings handed to a plug-in.</summary>
    public class Properties
    {
        private readonly List<Property> _properties = new List<Property>();
        public IEnumerable<Property> Properties_ => _properties;
        public void SetProperty(string key, string value)
        {
            var p = _properties.Find(x => x.Name == key);
            if (p == null) _properties.Add(new Property { Name = key, Value = value }); else p.Value = value;
        }
        public string GetProperty(string key) { return _properties.Find(x => x.Name == key)?.Value; }
    }

    public class Property
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
