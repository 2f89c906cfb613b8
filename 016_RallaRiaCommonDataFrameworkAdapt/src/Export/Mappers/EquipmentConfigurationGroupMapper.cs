/*
 * Builds one EquipmentConfigurationGroup from a list of frames and adds it to the catalog. Frames
 * are ordered with machines first and implements after them. Each frame is paired with the one
 * that follows it and passed to the configuration mapper, which gives one EquipmentConfiguration
 * per position. Frames whose type is neither Machine nor Implement are dropped during ordering.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class EquipmentConfigurationGroupMapper : IEquipmentConfigurationGroupMapper
    {
        private readonly IEquipmentConfigurationMapper _equipmentConfigurationMapper;

        /// <summary>
        /// Uses a new EquipmentConfigurationMapper when no mapper is injected.
        /// </summary>
        public EquipmentConfigurationGroupMapper() : this(new EquipmentConfigurationMapper())
        {
        }

        public EquipmentConfigurationGroupMapper(
            IEquipmentConfigurationMapper equipmentConfigurationMapper)
        {
            _equipmentConfigurationMapper = equipmentConfigurationMapper;
        }

        public EquipmentConfigurationGroup Map(List<Frame> frames, System.Guid sessionContextId, Catalog catalog)
        {
            if (frames == null)
            {
                return null;
            }

            var result = new EquipmentConfigurationGroup();

            var sortedFrames = OrderedFrames(frames);

            for (var i = 0; i < sortedFrames.Count(); i++)
            {
                var currentFrame = sortedFrames[i];
                // The last frame has no successor, so it is mapped with a null next frame and its
                // configuration gets no second connector.
                var maybeNextFrame = sortedFrames.Count > i + 1 ? sortedFrames[i + 1] : null;

                // Whatever the mapper returns is added in order, so configuration i links frame i
                // to frame i+1.
                var equipmentConfig = _equipmentConfigurationMapper.Map(currentFrame, maybeNextFrame, sessionContextId, catalog);
                result.EquipmentConfigurations.Add(equipmentConfig);
            }

            catalog.AddToCollection(result);
            return result;
        }

        private static List<Frame> OrderedFrames(List<Frame> frames)
        {
            var machineFrames = frames.Where(x => x.FrameType == FrameType.Machine).ToList();
            var implementFrames = frames.Where(x => x.FrameType == FrameType.Implement).ToList();

            // With no implements, only the machine frames are returned, in their input order.
            if (!implementFrames.Any())
            {
                return machineFrames;
            }

            // If an inline offset exists we want to order by offset distance from the hitch.
            var firstFrame = implementFrames.First();
            // Only the first implement's offset is checked, so every other implement must also
            // have ReceiverOffset.InlineOffset for the sort below.
            if (firstFrame.ReceiverOffset?.InlineOffset == null)
            {
                implementFrames.InsertRange(0, machineFrames);
                return implementFrames;
            }

            var targetUom = firstFrame.ReceiverOffset.InlineOffset.SourceUnitOfMeasure;
            // SetTarget changes each frame's offset in place so that all TargetValues share the
            // first implement's unit and can be compared directly.
            implementFrames.ForEach(x => x.ReceiverOffset.InlineOffset.SetTarget(targetUom));

            // Sorts in ascending order, so the nearest implement comes first. For example, offsets
            // of 2 m and 0.5 m give the 0.5 m frame first, and OrderBy keeps equal offsets in
            // input order.
            var orderedImplementFrames = implementFrames.OrderBy(x => x.ReceiverOffset.InlineOffset.TargetValue)
                .ToList();
            orderedImplementFrames.InsertRange(0, machineFrames);
            return orderedImplementFrames;
        }
    }
}
