/*
 * Converts an ADAPT machine configuration and its catalog into a MachineSettings object that holds
 * GPS receiver offsets and a hitch type. Map returns null unless it gets a configuration with at
 * least one receiver offset. It then follows the catalog connector tied to the configuration to a
 * hitch point to get the hitch type. CreateOffsets builds each offset through the injected
 * variable number mapper and adjusts signs: the lateral offset is stored as a magnitude with its
 * side kept separately, the vertical offset is negated, and the fore-aft offset is negated when
 * the origin axle is at the front.
 */
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Representations.RepresentationWrappers.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class MachineSettingsMapper : IMachineSettingsMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;
        private readonly IHitchTypeConverter _hitchTypeConverter;

        /// <summary>
        /// Uses the concrete mapper and converter; the other constructor lets callers supply their
        /// own.
        /// </summary>
        public MachineSettingsMapper() : this(new VariableNumberMapper(), new HitchTypeConverter()){}

        public MachineSettingsMapper(IVariableNumberMapper variableNumberMapper, IHitchTypeConverter hitchTypeConverter)
        {
            _variableNumberMapper = variableNumberMapper;
            _hitchTypeConverter = hitchTypeConverter;
        }

        public MachineSettings Map(MachineConfiguration machineConfiguration, Catalog catalog)
        {
            // A configuration whose X, Y and Z receiver offsets are all null produces no settings
            // at all, rather than settings filled with empty offsets.
            if (machineConfiguration == null || (machineConfiguration.GpsReceiverXOffset == null &&
                                                machineConfiguration.GpsReceiverYOffset == null &&
                                                 machineConfiguration.GpsReceiverZOffset == null))
            {
                return null;
            }

            // SingleOrDefault throws if more than one connector references this configuration's
            // id. If no connector matches, the hitch type stays null.
            var connector =
                catalog.Connectors.SingleOrDefault(x => x.DeviceElementConfigurationId == machineConfiguration.Id.ReferenceId);
            DefinedTypeValue hitchType =null;
            if (connector != null)
            {
               // The hitch point is the one whose id matches the connector's HitchPointId, or null
               // if none does. Whatever this lookup finds goes to the converter.
               var hitchPoint = catalog.HitchPoints.SingleOrDefault(x => x.Id.ReferenceId == connector.HitchPointId);
               hitchType = _hitchTypeConverter.Convert(hitchPoint, false);
            }

            return new MachineSettings
            {
                Offsets = CreateOffsets(machineConfiguration),
                HitchType =hitchType 
            };
        }
         
        private MachineOffsets CreateOffsets(MachineConfiguration machineConfiguration)
        {
            return new MachineOffsets
            {
                ReceiverOffset = GetReceiverOffset(machineConfiguration),
                MachineReceiverVerticalOffset = GetMachineReceiverOffset(machineConfiguration.GpsReceiverZOffset),
                NonSteeringAxleLocation = ConvertOriginAxleLocation(machineConfiguration.OriginAxleLocation),
                GPSToNonSteeringAxleOffset = GetGpsToNonSteeringAxleOffset(machineConfiguration),
                LateralOffsetType = GetLateralOffsetType(machineConfiguration.GpsReceiverYOffset)
            };
        }

        private VariableNumber GetGpsToNonSteeringAxleOffset(MachineConfiguration machineConfiguration)
        {
            var gpsReceiverXOffset = _variableNumberMapper.Map(machineConfiguration.GpsReceiverXOffset,
                RepresentationInstanceList.vrGPSToNonSteeringAxleOffset);

            // The fore-aft sign flips only for a Front origin axle: for example, 2.5 becomes -2.5.
            // A new VariableNumber is built with the same representation and unit.
            if (gpsReceiverXOffset != null && machineConfiguration.OriginAxleLocation == OriginAxleLocationEnum.Front)
            {
                gpsReceiverXOffset = new VariableNumber(gpsReceiverXOffset.Representation, gpsReceiverXOffset.SourceUnitOfMeasure,
                    gpsReceiverXOffset.SourceValue * -1);
            }
            return gpsReceiverXOffset;
        }

        private VariableNumber GetReceiverOffset(MachineConfiguration machineConfiguration)
        {
            var machineConfigurationGpsReceiverYOffset =
                _variableNumberMapper.Map(machineConfiguration.GpsReceiverYOffset,
                    RepresentationInstanceList.vrReceiverOffset);

            // Only the magnitude is kept here, so -0.4 becomes 0.4. The side is recorded by
            // GetLateralOffsetType, which reads the sign from the original ADAPT value.
            if (machineConfigurationGpsReceiverYOffset != null &&
                machineConfigurationGpsReceiverYOffset.SourceValue < 0)
            {
                machineConfigurationGpsReceiverYOffset.SourceValue *= -1;
            }
            return machineConfigurationGpsReceiverYOffset;
        }

        private VariableNumber GetMachineReceiverOffset(NumericRepresentationValue numericalRepresentationValue)
        {
            var machineConfigurationGpsReceiverZOffset =
                _variableNumberMapper.Map(numericalRepresentationValue,
                    RepresentationInstanceList.vrMachineVerticalReceiverOffset);

            if (machineConfigurationGpsReceiverZOffset != null)
            {
                // Unlike the lateral offset, the vertical offset is negated whatever its sign: 1.8
                // becomes -1.8 and -0.3 becomes 0.3.
                machineConfigurationGpsReceiverZOffset.SourceValue *= -1;
            }
            return machineConfigurationGpsReceiverZOffset;
        }

        private DefinedTypeValue GetLateralOffsetType(NumericRepresentationValue gpsReceiverYOffset)
        {
            if (gpsReceiverYOffset == null)
            {
                return null;
            }

            // Exactly zero stays centre, -0.4 gives left and 0.4 gives right. The sign is read
            // from the raw ADAPT value, so no unit conversion is needed.
            var dtiLateralOffset = DefinedTypeEnumerationInstanceList.dtiLateralCenter;
            if (gpsReceiverYOffset.Value.Value < 0)
            {
                dtiLateralOffset = DefinedTypeEnumerationInstanceList.dtiLateralLeft;
            }
            if (gpsReceiverYOffset.Value.Value > 0)
            {
                dtiLateralOffset = DefinedTypeEnumerationInstanceList.dtiLateralRight;
            }
            return new DefinedTypeValue(RepresentationInstanceList.dtLateralOffsetType, dtiLateralOffset);
        }

        private DefinedTypeValue ConvertOriginAxleLocation(OriginAxleLocationEnum originAxleLocation)
        {
            // Any value other than Rear, Front included, maps to the front axle.
            var dtiNonSteeringAxleLocation = DefinedTypeEnumerationInstanceList.dtiFrontAxle;
            if (originAxleLocation == OriginAxleLocationEnum.Rear)
            {
                dtiNonSteeringAxleLocation = DefinedTypeEnumerationInstanceList.dtiRearAxle;
            }
            return new DefinedTypeValue(RepresentationInstanceList.dtNonSteeringAxleLocation, dtiNonSteeringAxleLocation);
        }
    }

}
