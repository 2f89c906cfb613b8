/*
 * Converts three kinds of equipment position data into Offset values holding height, inline and
 * lateral distances. Each distance is converted with the setup model's unit of measure system.
 * Every overload returns null for a null source rather than an empty offset.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class OffsetMapper : IOffsetMapper
    {
        public Offset Map(IEquipmentReferencePoint equipmentReferencePoint, ISetupModel setupModel)
        {
            // The setup model is read only after this check, so it is needed only when a reference
            // point is given.
            if (equipmentReferencePoint == null)
            {
                return null;
            }

            // Vertical, inline and lateral offsets map one to one onto height, inline and lateral.
            return new Offset {
                Height = NumberConverter.Convert(equipmentReferencePoint.VerticalOffset, setupModel.UnitOfMeasureSystem),
                InlineOffset = NumberConverter.Convert(equipmentReferencePoint.InlineOffset, setupModel.UnitOfMeasureSystem),
                LateralOffset = NumberConverter.Convert(equipmentReferencePoint.LateralOffset, setupModel.UnitOfMeasureSystem)
            };
        }

        public Offset Map(IReceiverPoint receiverPoint, ISetupModel setupModel)
        {
            if (receiverPoint == null)
            {
                return null;
            }

            // Height comes from the vertical offset to the cutting edge rather than from a plain
            // vertical offset.
            return new Offset
            {
                Height = NumberConverter.Convert(receiverPoint.VerticalToCuttingEdgeOffset, setupModel.UnitOfMeasureSystem),
                InlineOffset = NumberConverter.Convert(receiverPoint.InlineOffset, setupModel.UnitOfMeasureSystem),
                LateralOffset = NumberConverter.Convert(receiverPoint.LateralOffset, setupModel.UnitOfMeasureSystem)
            };
        }

        public Offset Map(IMachineOffsets machineOffsets, ISetupModel setupModel)
        {
            if (machineOffsets == null)
            {
                return null;
            }

            // Fields are renamed on the way: the receiver vertical offset becomes Height, the GPS
            // to non-steering-axle distance becomes InlineOffset, and the receiver offset becomes
            // LateralOffset.
            return new Offset
            {
                Height = NumberConverter.Convert(machineOffsets.ReceiverVerticalOffset, setupModel.UnitOfMeasureSystem),
                InlineOffset = NumberConverter.Convert(machineOffsets.GPSToNonSteeringAxleOffset, setupModel.UnitOfMeasureSystem),
                LateralOffset = NumberConverter.Convert(machineOffsets.ReceiverOffset, setupModel.UnitOfMeasureSystem)
            };
        }
    }
}
