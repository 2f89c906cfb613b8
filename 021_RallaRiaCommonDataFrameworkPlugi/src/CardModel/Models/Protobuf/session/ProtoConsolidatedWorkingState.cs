/*
 * Defines one protobuf-net message for a consolidated working state. It has a required numeric id
 * plus optional flags, a state count, and on and off delay compensation values in milliseconds.
 * ProtoWorkingFunction holds a list of these. Tags 2 to 6 are not declared, so data carrying them
 * is kept in the extension object instead of being lost.
 */
using global::System;
using global::System.Collections.Generic;
using global::ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session 
{
  
  [global::ProtoBuf.ProtoContract(Name=@"ProtoConsolidatedWorkingState")]
  public partial class ProtoConsolidatedWorkingState : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Required and non-nullable, so it is always written, even when 0. A new instance starts at 0
    /// until an id is assigned.
    /// </summary>
    private uint _consolidated_working_state_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"consolidated_working_state_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint consolidated_working_state_id
    {
      get { return _consolidated_working_state_id; }
      set { _consolidated_working_state_id = value; }
    }

    private bool? _controllable;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"controllable", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? controllable
    {
      get { return _controllable; }
      set { _controllable = value; }
    }

    /// <summary>
    /// Null means no count was given, which is different from an explicit 0.
    /// </summary>
    private uint? _number_of_states;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"number_of_states", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? number_of_states
    {
      get { return _number_of_states; }
      set { _number_of_states = value; }
    }

    private bool? _state_compensation_applied;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"state_compensation_applied", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? state_compensation_applied
    {
      get { return _state_compensation_applied; }
      set { _state_compensation_applied = value; }
    }

    /// <summary>
    /// Measured in milliseconds. Null means no compensation value was supplied, while 0.0 is an
    /// explicit zero delay and is written.
    /// </summary>
    private double? _on_delay_compensation_applied_ms;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"on_delay_compensation_applied_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? on_delay_compensation_applied_ms
    {
      get { return _on_delay_compensation_applied_ms; }
      set { _on_delay_compensation_applied_ms = value; }
    }

    /// <summary>
    /// Uses the same rules as on_delay_compensation_applied_ms. The two delays are independent, so
    /// either one can be set without the other.
    /// </summary>
    private double? _off_delay_compensation_applied_ms;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"off_delay_compensation_applied_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? off_delay_compensation_applied_ms
    {
      get { return _off_delay_compensation_applied_ms; }
      set { _off_delay_compensation_applied_ms = value; }
    }

    /// <summary>
    /// The initializer gives new instances false, not null. Incoming data without tag 12 also reads
    /// back as false. Assign null to leave this field out of the output.
    /// </summary>
    private bool? _accumulate_on_time_for_any_on_state = false;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"accumulate_on_time_for_any_on_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? accumulate_on_time_for_any_on_state
    {
      get { return _accumulate_on_time_for_any_on_state; }
      set { _accumulate_on_time_for_any_on_state = value; }
    }

    /// <summary>
    /// Null, true and false are three distinct states, and only null leaves tag 13 off the wire.
    /// </summary>
    private bool? _device_provided;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"device_provided", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? device_provided
    {
      get { return _device_provided; }
      set { _device_provided = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
