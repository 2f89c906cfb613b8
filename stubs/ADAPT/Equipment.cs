// Stand-in for AgGateway ADAPT: ApplicationDataModel.Equipment, written from its callers (016, 004).
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Representations;

namespace AgGateway.ADAPT.ApplicationDataModel.Equipment
{
    public enum HitchTypeEnum { Unknown, TwoPoint, ThreePoint, RearTwoPoint, Drawbar, RearPivotWagonHitch, Other }
    public enum DeviceElementTypeEnum { Machine, Implement, PhysicalElement = Implement }
    public enum OriginAxleLocationEnum { Front, Rear }
    public enum ConnectorTypeEnum { Unknown, Drawbar, Pivot, ThreePointLinkage, TwoPointLinkage }

    public class DeviceModel
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public int BrandId { get; set; }
        public int SeriesId { get; set; }
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
    }

    public class DeviceElement
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public string SerialNumber { get; set; }
        public int DeviceModelId { get; set; }
        public int BrandId { get; set; }
        public DeviceElementTypeEnum DeviceElementType { get; set; }
        public EnumeratedValue DeviceClassification { get; set; }
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
    }

    public abstract class DeviceElementConfiguration
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public int DeviceElementId { get; set; }
        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
        public List<NumericRepresentationValue> Offsets { get; set; } = new List<NumericRepresentationValue>();
    }

    public class MachineConfiguration : DeviceElementConfiguration
    {
        public OriginAxleLocationEnum OriginAxleLocation { get; set; }
        public NumericRepresentationValue GpsReceiverXOffset { get; set; }
        public NumericRepresentationValue GpsReceiverYOffset { get; set; }
        public NumericRepresentationValue GpsReceiverZOffset { get; set; }
    }

    public class ImplementConfiguration : DeviceElementConfiguration
    {
        public NumericRepresentationValue Width { get; set; }
        public NumericRepresentationValue PhysicalWidth { get; set; }
        public NumericRepresentationValue TrackSpacing { get; set; }
        public NumericRepresentationValue InGroundTurnRadius { get; set; }
        public NumericRepresentationValue ImplementLength { get; set; }
        public NumericRepresentationValue VerticalCuttingEdgeZOffset { get; set; }
        public NumericRepresentationValue GPSReceiverZOffset { get; set; }
        public NumericRepresentationValue YOffset { get; set; }
        public ReferencePoint ControlPoint { get; set; }
    }

    public class SectionConfiguration : DeviceElementConfiguration
    {
        public NumericRepresentationValue SectionWidth { get; set; }
        public NumericRepresentationValue LateralOffset { get; set; }
        public NumericRepresentationValue InlineOffset { get; set; }
    }

    public class ReferencePoint
    {
        public NumericRepresentationValue XOffset { get; set; }
        public NumericRepresentationValue YOffset { get; set; }
        public NumericRepresentationValue ZOffset { get; set; }
        public NumericRepresentationValue LateralOffset { get; set; }
        public NumericRepresentationValue InlineOffset { get; set; }
    }

    public class HitchPoint
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public HitchTypeEnum HitchTypeEnum { get; set; }
        public ReferencePoint ReferencePoint { get; set; }
    }

    public class Connector
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public int DeviceElementConfigurationId { get; set; }
        public int HitchPointId { get; set; }
    }

    public class EquipmentConfiguration
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public int Connector1Id { get; set; }
        public int? Connector2Id { get; set; }
    }


    public class EquipmentConfigurationGroup
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public List<EquipmentConfiguration> EquipmentConfigurations { get; set; } = new List<EquipmentConfiguration>();
    }

    /// <summary>The use of one device element configuration during an operation, at one depth of the tree.</summary>
    public class DeviceElementUse
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public int DeviceConfigurationId { get; set; }
        public int OperationDataId { get; set; }
        public int Depth { get; set; }
        public int Order { get; set; }
        public System.Func<IEnumerable<LoggedData.WorkingData>> GetWorkingDatas { get; set; } = () => new List<LoggedData.WorkingData>();
    }
}
