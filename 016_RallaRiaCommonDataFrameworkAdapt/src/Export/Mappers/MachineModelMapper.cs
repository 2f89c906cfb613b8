/*
 * Finds or creates ADAPT DeviceModel entries in the catalog for setup MachineModels and for log
 * Frames. Both single-item overloads go through GetOrCreateDeviceModel. It matches an existing
 * model by id string, or else creates one with that id as a unique id and adds it to the catalog.
 * Description is then set from the model name or the frame's model text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class MachineModelMapper : IMachineModelMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;

        public MachineModelMapper()
            :this(new UniqueIdMapper())
        {
        }

        public MachineModelMapper(IUniqueIdMapper uniqueIdMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
        }

        /// <summary>
        /// A null list returns null, and each null entry becomes a null model in the result.
        /// </summary>
        public List<DeviceModel> Map(List<MachineModel> machineModels, Catalog catalog)
        {
            if (machineModels == null)
            {
                return null;
            }

            return machineModels.Select(x => Map(x, catalog)).ToList();
        }

        public DeviceModel Map(Frame frame, Guid uniqueFrameId, Catalog catalog)
        {
            if (frame == null)
            {
                return null;
            }

            // The model is keyed by the frame's EquipmentId, so frames sharing an EquipmentId
            // share one DeviceModel.
            var deviceModel = GetOrCreateDeviceModel(catalog, frame.EquipmentId);
            // Null or empty model text leaves any earlier Description in place.
            if (!string.IsNullOrEmpty(frame.Model))
            {
                deviceModel.Description = frame.Model;
            }

            return deviceModel;
        }

        public DeviceModel Map(MachineModel machineModel, Catalog catalog)
        {
            if (machineModel == null)
            {
                return null;
            }

            var deviceModel = GetOrCreateDeviceModel(catalog, machineModel.Id);
            if (!string.IsNullOrEmpty(machineModel.Name))
            {
                deviceModel.Description = machineModel.Name;
            }

            // Unlike Description, SeriesId is overwritten on every call.
            deviceModel.SeriesId = machineModel.ModelId;

            return deviceModel;
        }

        private DeviceModel GetOrCreateDeviceModel(Catalog catalog, Guid machineModelId)
        {
            // Compares stored ids against the Guid's default string form; the first match wins.
            var deviceModel = catalog.FindBy<DeviceModel>(models => models.FirstOrDefault(m => m.Id.IsMatchingId(machineModelId.ToString())));
            if (deviceModel == null)
            {
                deviceModel = new DeviceModel();
                deviceModel.Id.UniqueIds.Add(_uniqueIdMapper.Map(machineModelId));
                catalog.AddToCollection(deviceModel);
            }

            return deviceModel;
        }
    }
}
