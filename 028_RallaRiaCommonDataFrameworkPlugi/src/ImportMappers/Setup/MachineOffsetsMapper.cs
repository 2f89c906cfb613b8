/*
 * Converts source machine offsets into an object-model MachineOffsets record, splitting the signed
 * receiver offset into a lateral direction plus a magnitude. The receiver offset, the GPS to
 * non-steering axle offset and each connection's axle-to-connection offset lose their sign and are
 * then converted to the setup model's unit-of-measure system. The receiver vertical offset is
 * converted with its sign kept, and the non-steering axle location is copied unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class MachineOffsetsMapper : IMachineOffsetsMapper
    {
        public MachineOffsets Map(IMachineOffsets offsets, ISetupModel setupModel)
        {
            if (offsets == null)
            {
                return null;
            }

            // Initializer order matters here. GetLateralOffsetType must read ReceiverOffset before
            // GetAbsoluteValue overwrites its SourceValue in place. If the two were swapped, a
            // receiver offset of -0.5 would already read 0.5 and be reported as right instead of
            // left.
            var machineOffsets = new MachineOffsets
            {
                LateralOffsetType = GetLateralOffsetType(offsets.ReceiverOffset),
                GPSToNonSteeringAxleOffset = GetAbsoluteValue(offsets.GPSToNonSteeringAxleOffset, setupModel),
                MachineReceiverVerticalOffset =
                    NumberConverter.Convert(offsets.ReceiverVerticalOffset, setupModel.UnitOfMeasureSystem),
                ReceiverOffset = GetAbsoluteValue(offsets.ReceiverOffset, setupModel),
                NonSteeringAxleLocation = offsets.NonSteeringAxleLocation,
                ConnectionDistances = MapConnectionDistance(offsets.ConnectionDistances, setupModel)
            };
            return machineOffsets;
        }

        /// <summary>
        /// A null input returns null; otherwise one ConnectionDistance is built per entry, keeping
        /// the connection type and an absolute, unit-converted offset.
        /// </summary>
        private List<ConnectionDistance> MapConnectionDistance(IEnumerable<IConnectionDistance> connectionDistances, ISetupModel setupModel)
        {
            if(connectionDistances == null)
            {
                return null;
            }
            return connectionDistances.Select(connectionDistance => new ConnectionDistance
            {
                    ConnectionType = connectionDistance.ConnectionType,
                    NonSteeringAxleToConnectionOffset = GetAbsoluteValue(connectionDistance.NonSteeringAxleToConnectionOffset, setupModel)
            }).ToList();
        }
        /// <summary>
        /// The side is chosen from the sign alone: below zero is left, exactly zero is center and
        /// anything above zero is right, so 0.3 gives right. A null offset gives no type.
        /// </summary>
        private DefinedTypeValue GetLateralOffsetType(VariableNumber variableNumber)
        {
            if (variableNumber == null)
            {
                return null;
            }
            if (variableNumber.SourceValue < 0)
            {
                return new DefinedTypeValue(RepresentationInstanceList.dtLateralOffsetType,
                    DefinedTypeEnumerationInstanceList.dtiLateralLeft);
            }
            if (variableNumber.SourceValue == 0)
            {
                return new DefinedTypeValue(RepresentationInstanceList.dtLateralOffsetType,
                    DefinedTypeEnumerationInstanceList.dtiLateralCenter);
            }
            return new DefinedTypeValue(RepresentationInstanceList.dtLateralOffsetType,
                DefinedTypeEnumerationInstanceList.dtiLateralRight);
        }
        private static VariableNumber GetAbsoluteValue(VariableNumber variableNumber, ISetupModel setupModel)
        {
            if (variableNumber == null)
            {
                return null;
            }
            // This writes back into the caller's object, so after mapping the source offset itself
            // holds the positive value.
            variableNumber.SourceValue = Math.Abs(variableNumber.SourceValue);
            return NumberConverter.Convert(variableNumber, setupModel.UnitOfMeasureSystem);
        }
    }
}
