/*
 * Builds an Offset from either an equipment reference point or a machine configuration's GPS
 * receiver offsets. Each axis goes through the injected variable-number mapper: Z becomes Height,
 * X becomes InlineOffset and Y becomes LateralOffset. Both overloads then negate Height when one
 * was produced, and both return null for null input.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class OffsetMapper : IOffsetMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;

        /// <summary>
        /// The parameterless constructor wires in a VariableNumberMapper, while the other
        /// constructor lets a different IVariableNumberMapper be supplied.
        /// </summary>
        public OffsetMapper() : this(new VariableNumberMapper()) { }

        public OffsetMapper(IVariableNumberMapper variableNumberMapper)
        {
            _variableNumberMapper = variableNumberMapper;
        }

        public Offset Map(ReferencePoint referencePoint)
        {
            if (referencePoint == null)
            {
                return null;
            }
            // Each property holds whatever the variable-number mapper returns for its axis, which
            // may be null; the null check below allows for that on Height.
            var offset = new Offset
            {
                Height = _variableNumberMapper.Map(referencePoint.ZOffset),
                InlineOffset = _variableNumberMapper.Map(referencePoint.XOffset),
                LateralOffset = _variableNumberMapper.Map(referencePoint.YOffset)
            };
            // The Height is mapped to have the incorrect sign.  This is a hack to fix it.
            if (offset.Height != null)
            {
                offset.Height.SourceValue *= -1;
            }
            return offset;
        }

        public Offset Map(MachineConfiguration machineConfiguration)
        {
            if (machineConfiguration == null)
            {
                return null;
            }
            var offset = new Offset
            {
                Height = _variableNumberMapper.Map(machineConfiguration.GpsReceiverZOffset),
                InlineOffset = _variableNumberMapper.Map(machineConfiguration.GpsReceiverXOffset),
                LateralOffset = _variableNumberMapper.Map(machineConfiguration.GpsReceiverYOffset)
            };
            // The Height is mapped to have the incorrect sign.  This is a hack to fix it.
            if (offset.Height != null)
            {
                offset.Height.SourceValue *= -1;
            }
            return offset;
        }
    }
}
