// Stand-in for AgGateway ADAPT: ApplicationDataModel.LoggedData, written from its callers (016, 004).
using System;
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;

namespace AgGateway.ADAPT.ApplicationDataModel.LoggedData
{
    public enum LoadTypeEnum { Grain }

    public class LoggedData
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public int? GrowerId { get; set; }
        public int? FarmId { get; set; }
        public int? FieldId { get; set; }
        public int? CropZoneId { get; set; }
        public int? SummaryId { get; set; }
        public int? WorkRecordId { get; set; }
        public List<int> WorkItemIds { get; set; } = new List<int>();
        public List<int> PersonRoleIds { get; set; } = new List<int>();
        public EquipmentConfigurationGroup EquipmentConfigurationGroup { get; set; }
        public List<int> ProductIds { get; set; } = new List<int>();
        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
        public List<Notes.Note> Notes { get; set; } = new List<Notes.Note>();
        public IEnumerable<OperationData> OperationData { get; set; } = new List<OperationData>();
        public Action ReleaseSpatialData { get; set; } = () => { };
    }

    public class OperationData
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public int? LoadId { get; set; }
        public OperationTypeEnum OperationType { get; set; }
        public int MaxDepth { get; set; }
        public int SpatialRecordCount { get; set; }
        public List<int> EquipmentConfigurationIds { get; set; } = new List<int>();
        public List<int> ProductIds { get; set; } = new List<int>();
        public List<int> CoincidentOperationDataIds { get; set; } = new List<int>();
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
        public Func<IEnumerable<SpatialRecord>> GetSpatialRecords { get; set; } = () => new List<SpatialRecord>();
        public Func<int, IEnumerable<DeviceElementUse>> GetDeviceElementUses { get; set; } = depth => new List<DeviceElementUse>();
    }

    public class SpatialRecord
    {
        private readonly Dictionary<WorkingData, RepresentationValue> _values = new Dictionary<WorkingData, RepresentationValue>();
        public Point Geometry { get; set; }
        public DateTime Timestamp { get; set; }
        public EnumeratedValue SignalType { get; set; }
        public void SetMeterValue(WorkingData meter, RepresentationValue value) { _values[meter] = value; }
        public RepresentationValue GetMeterValue(WorkingData meter) { return _values.TryGetValue(meter, out var v) ? v : null; }
        /// <summary>
        /// The latency is discarded in this stub, unlike ADAPT, which stores it per meter so it can
        /// be read back later.
        /// </summary>
        public void SetAppliedLatency(WorkingData meter, int latency) { }
    }

    public abstract class WorkingData
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public Representations.Representation Representation { get; set; }
        public int DeviceElementUseId { get; set; }
        public NumericRepresentationValue AppliedLatency { get; set; }
        public NumericRepresentationValue ReportedLatency { get; set; }
    }

    public class NumericWorkingData : WorkingData
    {
        public UnitOfMeasure UnitOfMeasure { get; set; }
    }

    public class EnumeratedWorkingData : WorkingData
    {
    }

    public class Load
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public LoadTypeEnum LoadType { get; set; }
        public string LoadNumber { get; set; }
    }
}
