/*
 * Converts source implement models and logged frames into ADAPT DeviceModel entries in a shared
 * Catalog, deduplicated by unique id. Each Map first searches the catalog for a model whose unique
 * id matches and returns it unchanged if found, so its description is not updated by later calls.
 * Otherwise it builds a new model, attaches the unique id, adds it to the catalog and returns it.
 * Frame models are keyed by the caller's frame id and described by the frame's model text;
 * implement models are keyed by the model's Id and described by its Name.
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
    public class ImplementModelMapper : IImplementModelMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;

        public ImplementModelMapper()
            :this(new UniqueIdMapper())
        {
        }

        public ImplementModelMapper(IUniqueIdMapper uniqueIdMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
        }

        /// <summary>
        /// A null list gives null; a null model in the list becomes a null entry, because the
        /// single-model Map returns null for it.
        /// </summary>
        public List<DeviceModel> Map(List<ImplementModel> cdfImplementModels, Catalog catalog)
        {
            if (cdfImplementModels == null) return null;
            return cdfImplementModels.Select(x => Map(x, catalog)).ToList();
        }

        /// <summary>
        /// Models are deduplicated by frame id, so a frame mapped again returns the model it
        /// already has.
        /// </summary>
        public DeviceModel Map(Frame frame, Guid uniqueFrameId, Catalog catalog)
        {
            if (frame == null) return null;
            var existingAdaptDeviceModel = catalog.FindBy<DeviceModel>(models => models.FirstOrDefault(m => m.Id.FindRallaRiaId() == uniqueFrameId));
            if (existingAdaptDeviceModel != null) return existingAdaptDeviceModel;

            // The description is taken from the frame's model text only on creation; a model found
            // above keeps its first description.
            var adaptDeviceModel = new DeviceModel { Description = frame.Model };
            adaptDeviceModel.Id.UniqueIds.Add(_uniqueIdMapper.Map(uniqueFrameId));
            catalog.AddToCollection(adaptDeviceModel);
            return adaptDeviceModel;
        }

        public DeviceModel Map(ImplementModel cdfImplementModel, Catalog catalog)
        {
            if (cdfImplementModel == null) return null;
            // Same catalog lookup as the frame overload, but keyed by the implement model's own
            // Id.
            var existingAdaptImplementModel = catalog.FindBy<DeviceModel>(models => models.FirstOrDefault(m => m.Id.FindRallaRiaId() == cdfImplementModel.Id));
            if (existingAdaptImplementModel != null) return existingAdaptImplementModel;

            var adaptDeviceModel = new DeviceModel { Description = cdfImplementModel.Name };
            adaptDeviceModel.Id.UniqueIds.Add(_uniqueIdMapper.Map(cdfImplementModel.Id));
            catalog.AddToCollection(adaptDeviceModel);
            return adaptDeviceModel;
        }
    }
}
