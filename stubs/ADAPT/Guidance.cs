// Stand-in for AgGateway ADAPT: ApplicationDataModel.Guidance and FieldBoundaries, written from their callers.
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;

namespace AgGateway.ADAPT.ApplicationDataModel.Guidance
{
    public enum GuidancePatternTypeEnum { AbLine, AB_LINE = AbLine, AbCurve, AB_CURVE = AbCurve, CenterPivot, AdaptiveCurve }
    public enum GuidanceExtensionEnum { None, FromA, FromB, FromBothAAndB, RFU4 }
    public enum PropagationDirectionEnum { None, BothDirections, LeftOnly, RightOnly, NoPropagation, FromPivotOutward, NorthSouth }

    public abstract class GuidancePattern
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public GuidancePatternTypeEnum GuidancePatternType { get; set; }
        public GpsSource GpsSource { get; set; }
        public PropagationDirectionEnum PropagationDirection { get; set; }
        public GuidanceExtensionEnum Extension { get; set; }
        public int? NumbersOfSwathsLeft { get; set; }
        public int? NumbersOfSwathsRight { get; set; }
        public NumericRepresentationValue SwathWidth { get; set; }
        public double? EastShiftComponent { get; set; }
        public double? NorthShiftComponent { get; set; }
        public string OriginalEpsgCode { get; set; }
        public MultiPolygon BoundingPolygon { get; set; }
        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
    }

    public class AbLine : GuidancePattern
    {
        public AbLine() { GuidancePatternType = GuidancePatternTypeEnum.AbLine; }
        public Point A { get; set; }
        public Point B { get; set; }
        public double? Heading { get; set; }
    }

    public class AbCurve : GuidancePattern
    {
        public AbCurve() { GuidancePatternType = GuidancePatternTypeEnum.AbCurve; }
        public int NumberOfSegments { get; set; }
        public double? Heading { get; set; }
        public List<LineString> Shape { get; set; } = new List<LineString>();
    }

    public class PivotGuidancePattern : GuidancePattern
    {
        public PivotGuidancePattern() { GuidancePatternType = GuidancePatternTypeEnum.CenterPivot; }
        public Point Center { get; set; }
        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }
    }


    public class GuidanceGroup
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public List<int> GuidancePatternIds { get; set; } = new List<int>();
        public MultiPolygon BoundingPolygon { get; set; }
    }
}

namespace AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries
{
    public class FieldBoundary
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public int FieldId { get; set; }
        public MultiPolygon SpatialData { get; set; }
        public GpsSource GpsSource { get; set; }
        public string OriginalEpsgCode { get; set; }
        public List<InteriorBoundaryAttribute> InteriorBoundaryAttributes { get; set; } = new List<InteriorBoundaryAttribute>();
        public List<Headland> Headlands { get; set; } = new List<Headland>();
        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
    }

    public class InteriorBoundaryAttribute
    {
        public string Description { get; set; }
        public bool IsPassable { get; set; }
        public Shape Shape { get; set; }
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
    }

    public abstract class Headland
    {
        public string Description { get; set; }
    }

    public class DrivenHeadland : Headland
    {
        public MultiPolygon SpatialData { get; set; }
    }

    public class ConstantOffsetHeadland : Headland
    {
        public NumericRepresentationValue Value { get; set; }
    }
}
