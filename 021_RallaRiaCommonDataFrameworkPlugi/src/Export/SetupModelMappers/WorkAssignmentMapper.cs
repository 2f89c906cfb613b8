using System.Collections.Generic;
using System.Linq;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    /// <summary>
    /// Maps object model work assignments (machine, operator and implement references) to their card form.
    /// </summary>
    public class WorkAssignmentMapper : IWorkAssignmentMapper
    {
        public List<sm.WorkAssignment> Map(List<ObjectModel.Setup.WorkAssignment> comWorkAssignments)
        {
            return comWorkAssignments?.Where(x => x != null).Select(x => new sm.WorkAssignment
            {
                Implements = x.Implements,
                Machine = x.Machine,
                Operator = x.Operator
            }).ToList() ?? new List<sm.WorkAssignment>();
        }
    }
}
