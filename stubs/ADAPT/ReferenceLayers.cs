// Stand-in for AgGateway ADAPT: ApplicationDataModel.ReferenceLayers and Prescriptions, written from their callers.
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;

namespace AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers
{
    public enum ReferenceLayerTypeEnum { Variety }

    public abstract class ReferenceLayer
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public ReferenceLayerTypeEnum LayerType { get; set; }
        public List<int> FieldIds { get; set; } = new List<int>();
        public List<int> CropZoneIds { get; set; } = new List<int>();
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
        public int? CropZoneId { get; set; }
        public OperationTypeEnum OperationType { get; set; }
        public List<int> ProductIds { get; set; } = new List<int>();
        public List<RxProductLookup> RxProductLookups { get; set; } = new List<RxProductLookup>();
    }
}

namespace AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers
{
    /// <summary>A grid of values, row by row.</summary>
    public class RasterData<TRepresentation, TValue>
    {
        public TRepresentation Representation { get; set; }
        public TValue[,] Values { get; set; }
    }

    public class RasterReferenceLayer : ReferenceLayer
    {
        public Point Origin { get; set; }
        public int RowCount { get; set; }
        public int ColumnCount { get; set; }
        public Representations.NumericRepresentationValue CellWidth { get; set; }
        public Representations.NumericRepresentationValue CellHeight { get; set; }
        public List<RasterData<Representations.StringRepresentation, string>> StringRasterValues { get; set; } = new List<RasterData<Representations.StringRepresentation, string>>();
    }
}

namespace AgGateway.ADAPT.ApplicationDataModel.Prescriptions
{
    public class RxProductLookup
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public int? ProductId { get; set; }
        public Representations.NumericRepresentation Representation { get; set; }
        public UnitOfMeasure UnitOfMeasure { get; set; }
    }

    public class RxRate
    {
        public double Rate { get; set; }
        public int RxProductLookupId { get; set; }
    }

    public class RxCellLookup
    {
        public List<RxRate> RxRates { get; set; } = new List<RxRate>();
    }

    public class RasterGridPrescription : Prescription
    {
        public Point Origin { get; set; }
        public int RowCount { get; set; }
        public int ColumnCount { get; set; }
        public Representations.NumericRepresentationValue CellWidth { get; set; }
        public Representations.NumericRepresentationValue CellHeight { get; set; }
        public List<RxCellLookup> Rates { get; set; } = new List<RxCellLookup>();
        public BoundingBox BoundingBox { get; set; }
        public Representations.NumericRepresentationValue OutOfFieldRate { get; set; }
        public Representations.NumericRepresentationValue LossOfGpsRate { get; set; }
    }
}
