// Stand-in for AgGateway ADAPT: ApplicationDataModel.Documents and Notes, written from their callers (016, 004).
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Representations;

namespace AgGateway.ADAPT.ApplicationDataModel.Documents
{
    public enum WorkStatusEnum { Unknown, Scheduled, Assigned, Available, InProgress, Paused, Completed, Canceled, Cancelled = Canceled }

    public class WorkOrder
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public int? GrowerId { get; set; }
        public List<int> FarmIds { get; set; } = new List<int>();
        public List<int> FieldIds { get; set; } = new List<int>();
        public List<int> CropZoneIds { get; set; } = new List<int>();
        public List<int> WorkItemIds { get; set; } = new List<int>();
        public List<int> PersonRoleIds { get; set; } = new List<int>();
        public List<StatusUpdate> StatusUpdates { get; set; } = new List<StatusUpdate>();
        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
        public List<Notes.Note> Notes { get; set; } = new List<Notes.Note>();
        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();
    }

    public class WorkItem
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public int? GrowerId { get; set; }
        public int? FarmId { get; set; }
        public int? FieldId { get; set; }
        public int? CropZoneId { get; set; }
        public List<int> WorkOrderIds { get; set; } = new List<int>();
        public List<int> WorkItemOperationIds { get; set; } = new List<int>();
        public List<StatusUpdate> StatusUpdates { get; set; } = new List<StatusUpdate>();
        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
        public List<Notes.Note> Notes { get; set; } = new List<Notes.Note>();
    }

    public class WorkItemOperation
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public OperationTypeEnum OperationType { get; set; }
        public List<int> ProductIds { get; set; } = new List<int>();
        public List<int> EquipmentConfigurationIds { get; set; } = new List<int>();
    }

    public class Summary
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
        public IEnumerable<StampedMeteredValues> SummaryData { get; set; } = new List<StampedMeteredValues>();
    }

    /// <summary>Values metered over one time stamp.</summary>
    public class StampedMeteredValues
    {
        public IEnumerable<MeteredValue> Values { get; set; } = new List<MeteredValue>();
    }

    public class MeteredValue
    {
        public int? DeviceConfigurationId { get; set; }
        public RepresentationValue Value { get; set; }
    }

    public class WorkRecord
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
    }

    public class StatusUpdate
    {
        public WorkStatusEnum Status { get; set; }
        public string Note { get; set; }
        public TimeScope TimeStamp { get; set; }
    }
}

namespace AgGateway.ADAPT.ApplicationDataModel.Notes
{
    public class Note
    {
        public string Description { get; set; }
        public EnumeratedValue Value { get; set; }
        public List<TimeScope> TimeStamps { get; set; } = new List<TimeScope>();
    }
}
