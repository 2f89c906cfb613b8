/*
 * Batches work plan updates under one generation time. Tag 1 is an optional millisecond timestamp,
 * and tag 2 is a repeated list of WorkPlanUpdate submessages, each written as its own
 * length-delimited entry in list order.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.planwork {
  [global::ProtoBuf.ProtoContract(Name=@"WorkPlanStatusUpdates")]
  public class WorkPlanStatusUpdates : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The value is written as a plain varint, so a positive millisecond count of about 1.7e12
    /// takes 6 bytes, while any negative value would take 10.
    /// </summary>
    private long? _generated_at_timestamp_ms;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"generated_at_timestamp_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long? generated_at_timestamp_ms
    {
      get { return _generated_at_timestamp_ms; }
      set { _generated_at_timestamp_ms = value; }
    }
    private readonly global::System.Collections.Generic.List<WorkPlanUpdate> _work_plan_updates = new global::System.Collections.Generic.List<WorkPlanUpdate>();
    [global::ProtoBuf.ProtoMember(2, Name=@"work_plan_updates", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<WorkPlanUpdate> work_plan_updates
    {
      get { return _work_plan_updates; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
