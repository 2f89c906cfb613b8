// Stand-in for AgGateway ADAPT: ApplicationDataModel.Logistics, written from its callers.
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Representations;

namespace AgGateway.ADAPT.ApplicationDataModel.Logistics
{
    public class Grower
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Name { get; set; }
        public ContactInfo ContactInfo { get; set; }
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
    }

    public class Farm
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public int? GrowerId { get; set; }
        public ContactInfo ContactInfo { get; set; }
        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
    }

    public class Field
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public int? FarmId { get; set; }
        public int? GrowerId { get; set; }
        public int? ActiveBoundaryId { get; set; }
        public NumericRepresentationValue Area { get; set; }
        public List<int> GuidanceGroupIds { get; set; } = new List<int>();
        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
    }

    public class GpsSource
    {
        public GpsSourceEnum SourceType { get; set; }
    }

    public enum GpsSourceEnum
    {
        Unknown, Drawn, Calculated, ManualInput, SimulateMode, EstDRmode, FieldMapped, Other, Sextant, RTK, RTKX, SF1, SF2, WAAS, WelveliaRTK, WelveliaRTKX, WelveliaSF1, WelveliaSF2, WelveliaWAAS, GNSSfix, DGNSSfix, PreciseGNSS, RTKFixedInteger, RTKFloat, DesktopGenerated
    }

    public class ContactInfo
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
    }

}

namespace AgGateway.ADAPT.ApplicationDataModel.Logistics
{
    public class Brand
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public int? ManufacturerId { get; set; }
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
    }

    public class Manufacturer
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
    }

    public class Person
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string CombinedName { get; set; }
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
    }

    public class PersonRole
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public int PersonId { get; set; }
        public int? GrowerId { get; set; }
        public Representations.EnumeratedValue Role { get; set; }
        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
    }

    public class CropZone
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public int FieldId { get; set; }
        public int? CropId { get; set; }
        public List<int> GuidanceGroupIds { get; set; } = new List<int>();
        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
        public List<Notes.Note> Notes { get; set; } = new List<Notes.Note>();
    }
}
