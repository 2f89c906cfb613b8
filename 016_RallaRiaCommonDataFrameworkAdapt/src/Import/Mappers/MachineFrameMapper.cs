/*
 * Builds a machine Frame from an ADAPT machine configuration, finding its device element and
 * device model in the catalog by reference id. Configurations marked as setup give null instead of
 * a frame. One offset mapping feeds both the receiver offset and the GPS offset, the turn radius
 * comes from the configuration's offsets list, and the origin axle location becomes a defined type
 * value.
 */
using System;
using System.Linq;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation.RepresentationSystem;
using AdaptEquipment = AgGateway.ADAPT.ApplicationDataModel.Equipment;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class MachineFrameMapper : IMachineFrameMapper
    {
        private readonly IOffsetMapper _offsetMapper;
        private readonly IVariableNumberMapper _variableNumberMapper;
        private readonly IEquipmentTypeConverter _equipmentTypeConverter;

        public MachineFrameMapper() : this(new OffsetMapper(), new VariableNumberMapper(), new EquipmentTypeConverter())
        {

        }
        public MachineFrameMapper(IOffsetMapper offsetMapper, IVariableNumberMapper variableNumberMapper, IEquipmentTypeConverter equipmentTypeConverter)
        {
            _offsetMapper = offsetMapper;
            _variableNumberMapper = variableNumberMapper;
            _equipmentTypeConverter = equipmentTypeConverter;
        }

        public Frame Map(AgGateway.ADAPT.ApplicationDataModel.ADM.Catalog catalog, AdaptEquipment.MachineConfiguration machineConfiguration)
        {
            // SingleOrDefault throws if two device elements share the reference id and gives null
            // if none matches; a null machine leaves description, name and serial number null and
            // sets EquipmentId to Guid.Empty.
            var relatedMachine = catalog.DeviceElements.SingleOrDefault(x => x.Id.ReferenceId == machineConfiguration.DeviceElementId);

            //Setup frames are not mapped
            var contextItemThatIndicatesSetup = relatedMachine?.ContextItems?.FirstOrDefault(ci => ci.Code == ContextItemCodes.IsSetupOrDoc);
            // Callers must handle a null frame: it is returned only when the setup context item
            // exists and its value is the string form of Context.Setup; a missing item or any
            // other value lets mapping continue.
            if (contextItemThatIndicatesSetup != null && contextItemThatIndicatesSetup.Value == Context.Setup.ToString())
                return null;

            // The model lookup is skipped when no machine was found, because the machine's
            // DeviceModelId is the lookup key.
            var relatedModel = relatedMachine != null 
                ? catalog.DeviceModels.SingleOrDefault(x => x.Id.ReferenceId == relatedMachine.DeviceModelId)
                : null;

            // The offset is mapped once so that ReceiverOffset and GPS.GpsOffset share the same
            // result.
            var offset = _offsetMapper.Map(machineConfiguration);

            var frame = new Frame
            {
                Id = machineConfiguration.Id.FindRallaRiaLongId(),
                Description = relatedMachine?.Description,
                EquipmentId = relatedMachine?.Id.FindRallaRiaId() ?? Guid.Empty,
                EquipmentType = _equipmentTypeConverter.Map(relatedMachine?.DeviceClassification),
                LastModified = machineConfiguration.TimeScopes.GetLastModified(),
                LastModifiedDate = machineConfiguration.TimeScopes.GetLastModified(),
                TurnRadius = CreateOffset(machineConfiguration, AgGateway.ADAPT.Representation.RepresentationSystem.RepresentationInstanceList.vrMachineTurnRadius.ToModelRepresentation()),
                FrameType = FrameType.Machine,
                Model = relatedModel?.Description,
                Name = relatedMachine?.Description,
                NonSteeringAxle = GetDefinedType(machineConfiguration.OriginAxleLocation),
                ReceiverOffset = offset,
                SerialNumber = relatedMachine?.SerialNumber,
            };
            // GPS is set after construction because it points back at the frame, and a variable
            // cannot be referenced inside its own object initializer.
            frame.GPS = new GPS()
            {
                Frame = frame,
                GpsOffset = offset
            };
            return frame;
        }

        /// <summary>
        /// Selects the offset with the given representation from the configuration's offsets, then
        /// converts it with the variable number mapper.
        /// </summary>
        private VariableNumber CreateOffset(AdaptEquipment.MachineConfiguration machineConfiguration, AgGateway.ADAPT.ApplicationDataModel.Representations.NumericRepresentation numericRepresentation)
        {
            var offset = machineConfiguration.Offsets.GetOffset(numericRepresentation);
            return _variableNumberMapper.Map(offset);
        }

        /// <summary>
        /// Only Front gives the front axle; any other value falls through to the rear axle.
        /// </summary>
        private DefinedTypeValue GetDefinedType(AdaptEquipment.OriginAxleLocationEnum originAxleLocation)
        {
            if (originAxleLocation == AdaptEquipment.OriginAxleLocationEnum.Front)
            {
                return new DefinedTypeValue(RepresentationInstanceList.dtNonSteeringAxleLocation, DefinedTypeEnumerationInstanceList.dtiFrontAxle);
            }
            return new DefinedTypeValue(RepresentationInstanceList.dtNonSteeringAxleLocation, DefinedTypeEnumerationInstanceList.dtiRearAxle);
        }
    }
}
