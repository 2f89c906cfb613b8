using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    /// <summary>
    /// Maps a working function's containers (tanks, bins): id, name and capacity in the unit they were logged in.
    /// </summary>
    public class WorkingContainerMapper : IWorkingContainerMapper
    {
        public List<WorkingContainer> Map(List<ProtoWorkingContainer> protoWorkingContainers)
        {
            return protoWorkingContainers?.Where(x => x != null).Select(x => new WorkingContainer
            {
                Id = x.container_id,
                Name = x.name,
                Capacity = x.capacity == null || x.capacity_rep_domain_id == null ? null
                    : new VariableNumber((int)x.capacity_rep_domain_id.Value, x.capacity_uom, x.capacity.Value)
            }).ToList() ?? new List<WorkingContainer>();
        }
    }
}
