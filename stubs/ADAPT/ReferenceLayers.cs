// Stand-in for AgGateway ADAPT: ApplicationDataModel.ReferenceLayers and Prescriptions, written from their callers.
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;

namespace AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers
{
    public enum ReferenceLayerTypeEnum { Unknown, Variety, Yield, SoilType, Other }

    public abstract class ReferenceLayer
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public ReferenceLayerTypeEnum LayerType { get; set; }
        public List<int> FieldIds { get; set; } = new List<int>();
        public Polygon BoundingPolygon { get; set; }
        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
    }

    public class ShapeReferenceLayer : ReferenceLayer
    {
        public List<ShapeLookup> ShapeLookups { get; set; } = new List<ShapeLookup>();
    }

    public class ShapeLookup
    {
        public Shape Shape { get; set; }
    }
}

namespace AgGateway.ADAPT.ApplicationDataModel.Prescriptions
{
    public abstract class Prescription
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public int FieldId { get; set; }
    }
}
