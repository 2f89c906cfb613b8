/*
 * Builds an ADAPT Load from a source load and attaches two unique ids: one made from the load's
 * own ID and one made from the session context id, explicitly marked as a UUID.
 */
using System;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using Load = AgGateway.ADAPT.ApplicationDataModel.LoggedData.Load;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class LoadMapper : ILoadMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;

        public LoadMapper()
            :this(new UniqueIdMapper())
        {
        }

        public LoadMapper(IUniqueIdMapper uniqueIdMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
        }

        public Load Map(ObjectModel.Log.Load cdfLoad, Guid sessionContextId)
        {
            if (cdfLoad == null) return null;
            // The load type is fixed to Grain whatever the source load holds, and the number is
            // stored as its text.
            var adaptLoad = new Load
            {
                Description = cdfLoad.Name,
                LoadNumber = cdfLoad.Number.ToString(),
                LoadType = LoadTypeEnum.Grain,
                Id =  { UniqueIds = { _uniqueIdMapper.Map(cdfLoad.ID) } }
            };
            // The session id is appended after the load's own id, so the load id comes first in
            // UniqueIds.
            var sessionUniqueId = _uniqueIdMapper.Map(sessionContextId);
            sessionUniqueId.IdType = IdTypeEnum.UUID;
            adaptLoad.Id.UniqueIds.Add(sessionUniqueId);
            return adaptLoad;
        }
    }
}
