/*
 * Turns user-defined type instances into ADAPT context items, taking Code from the instance Id's
 * string form and Value from its Name. A null collection yields an empty list, and null entries
 * are dropped, so the result can be shorter than the input.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AgGatewayModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class ContextItemMapper : IContextItemMapper
    {
        public List<AgGatewayModel.Common.ContextItem> MapUserDefinedTypeInstance(
            IEnumerable<UserDefinedTypeInstance> userDefinedTypeInstances)
        {
            return
                userDefinedTypeInstances?.Where(x => x != null)
                    .Select(Map)
                    .ToList() ?? new List<AgGatewayModel.Common.ContextItem>();
        }

        private AgGatewayModel.Common.ContextItem Map(UserDefinedTypeInstance userDefinedTypeInstance)
        {
            var contextItem = new AgGatewayModel.Common.ContextItem
            {
                Code = userDefinedTypeInstance.Id.ToString(),
                Value = userDefinedTypeInstance.Name
            };

            return contextItem;
        }
    }
}
