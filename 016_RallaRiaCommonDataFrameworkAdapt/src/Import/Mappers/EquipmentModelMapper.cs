/*
 * Turns an ADAPT equipment configuration group into an EquipmentModel by handing its
 * configurations to the frame mapper and deriving the GPS units from the frames that mapper
 * returns.
 */
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class EquipmentModelMapper : IEquipmentModelMapper
    {
        private readonly IFrameMapper _frameMapper;

        public EquipmentModelMapper()
            : this(new FrameMapper())
        {
        }

        public EquipmentModelMapper(IFrameMapper frameMapper)
        {
            _frameMapper = frameMapper;
        }

        public EquipmentModel Map(Catalog catalog, Documents documents, EquipmentConfigurationGroup equipmentConfigurationGroup)
        {
            if (equipmentConfigurationGroup == null || equipmentConfigurationGroup.EquipmentConfigurations == null)
            {
                return null;
            }

            var frames = _frameMapper.Map(catalog, equipmentConfigurationGroup.EquipmentConfigurations);
            // GPSUnits is a deferred projection read when enumerated, with one entry per frame,
            // null GPS values included, and it stays null when the frame mapper returns null.
            return new EquipmentModel
            {
                Frames = frames,
                GPSUnits = frames?.Select(x => x.GPS)
            };
        }
    }
}
