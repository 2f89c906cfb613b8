/*
 * Reports the state of one work plan: org id, plan identifier, last modification time, a Status
 * value, an executed field identifier and a covered area count, at tags 1 to 6. Every scalar is
 * nullable, so a receiver can tell a field that was never sent (null) from one sent with a zero or
 * empty value. WorkPlanStatusUpdates carries a list of these.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.planwork {
  [global::ProtoBuf.ProtoContract(Name=@"WorkPlanUpdate")]
  public class WorkPlanUpdate : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private uint? _org_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"org_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? org_id
    {
      get { return _org_id; }
      set { _org_id = value; }
    }
    private string _work_plan_erid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"work_plan_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string work_plan_erid
    {
      get { return _work_plan_erid; }
      set { _work_plan_erid = value; }
    }
    private long? _last_modified_timestamp_ms;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"last_modified_timestamp_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long? last_modified_timestamp_ms
    {
      get { return _last_modified_timestamp_ms; }
      set { _last_modified_timestamp_ms = value; }
    }
    /// <summary>
    /// Null means tag 4 was absent. When present, the enum is written as the numeric value of one
    /// of the Status members below.
    /// </summary>
    private WorkPlanUpdate.Status? _status;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public WorkPlanUpdate.Status? status
    {
      get { return _status; }
      set { _status = value; }
    }
    private string _executed_field_erid;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"executed_field_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string executed_field_erid
    {
      get { return _executed_field_erid; }
      set { _executed_field_erid = value; }
    }
    /// <summary>
    /// The field is unsigned, so it cannot hold a negative area. It is written as a varint, so a
    /// value such as 10000 takes 2 bytes.
    /// </summary>
    private ulong? _field_covered_m2;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"field_covered_m2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong? field_covered_m2
    {
      get { return _field_covered_m2; }
      set { _field_covered_m2 = value; }
    }

    /// <summary>
    /// Member values are the numbers sent on the wire, so renumbering one changes the meaning of
    /// stored or in-flight messages. Numbering starts at 1, and no member uses 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Status")]
    public enum Status
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"PLANNED", Value=1)]
      PLANNED = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"IN_PROGRESS", Value=2)]
      IN_PROGRESS = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"COMPLETED", Value=3)]
      COMPLETED = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DELETED", Value=4)]
      DELETED = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"INFERRED_COMPLETE", Value=5)]
      INFERRED_COMPLETE = 5
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
