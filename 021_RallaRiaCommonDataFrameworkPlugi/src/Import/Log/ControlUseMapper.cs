/*
 * Builds a log-model ControlUse from a protobuf control use. The shared entity fields come from
 * the unique entity mapper, and the control, rate, prescription and unit fields are then copied
 * across one by one.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using ControlUse = RallaRia.CommonDataFramework.ObjectModel.Log.ControlUse;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class ControlUseMapper : IControlUseMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        /// <summary>
        /// The default constructor uses a new UniqueEntityMapper, and the other constructor accepts
        /// a replacement.
        /// </summary>
        public ControlUseMapper() : this(new UniqueEntityMapper())
        {
        }

        public ControlUseMapper(IUniqueEntityMapper uniqueEntityMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        public ControlUse Map(CardModel.Models.Protobuf.session.ControlUse gen4ControlUse)
        {
            // A null message, or one without entity info, returns null, because the base object is
            // created from the entity info.
            if (gen4ControlUse?.entity_info == null)
            {
                return null;
            }

            // The entity mapper creates the ControlUse instance from the entity info. The
            // assignments below fill in only the control-specific values.
            var controlUse = _uniqueEntityMapper.Map<ControlUse>(gen4ControlUse.entity_info);
            controlUse.ControlMode = gen4ControlUse.control_mode;
            controlUse.LookAheadTime = gen4ControlUse.look_ahead_time_ms;
            controlUse.OutOfAreaRate = gen4ControlUse.out_of_area_rate;
            controlUse.LossOfGpsRate = gen4ControlUse.loss_of_gps_rate;
            controlUse.PrescriptionName = gen4ControlUse.prescription_name;
            controlUse.RxColumnDef = gen4ControlUse.rx_column_def;
            controlUse.RxFileRateMultiplier = gen4ControlUse.rx_file_rate_multiplier;
            controlUse.Uom = gen4ControlUse.uom;
            controlUse.RxResourceFileId = gen4ControlUse.rx_resource_file_id;
            controlUse.FixedRate = gen4ControlUse.fixed_rate;
            return controlUse;
        }
    }
}
