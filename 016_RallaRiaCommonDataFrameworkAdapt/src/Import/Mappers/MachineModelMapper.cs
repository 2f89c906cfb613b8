/*
 * Converts ADAPT device models into MachineModel objects, taking the id, the description as the
 * name and the SeriesId as the ModelId.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using AdaptEquipment = AgGateway.ADAPT.ApplicationDataModel.Equipment;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
   public class MachineModelMapper : IMachineModelMapper
    {
        /// <summary>
        /// A null list gives an empty list, and null models become null entries.
        /// </summary>
        public List<ObjectModel.Setup.MachineModel> Map(List<AdaptEquipment.DeviceModel> machineModels)
        {
            if (machineModels == null)
            {
                return new List<ObjectModel.Setup.MachineModel>();
            }

            return machineModels.Select(Map).ToList();
        }

        /// <summary>
        /// A null model maps to null, which MachineMapper meets when no catalog model matches.
        /// </summary>
        public ObjectModel.Setup.MachineModel Map(AdaptEquipment.DeviceModel machineModel)
        {
            if (machineModel == null)
            {
                return null;
            }

            return new ObjectModel.Setup.MachineModel
            {
                Id = machineModel.Id.FindRallaRiaId(),
                Name = machineModel.Description,
                ModelId = machineModel.SeriesId
            };
        }
    }
}
