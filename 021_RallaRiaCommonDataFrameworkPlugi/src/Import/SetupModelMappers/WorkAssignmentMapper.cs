/*
 * Copies card-model work assignments into setup-model ones field by field, carrying implements,
 * machine and operator across unchanged. The public list method skips null entries and returns an
 * empty list for a null input.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class WorkAssignmentMapper : IWorkAssignmentMapper
    {
        public List<ObjectModel.Setup.WorkAssignment> Map(List<CardModel.SetupModel.WorkAssignment> gen4WorkAssignments)
        {
            return gen4WorkAssignments?.Where(x=>x!=null).Select(Map).ToList() ?? new List<ObjectModel.Setup.WorkAssignment>();
        }

        private ObjectModel.Setup.WorkAssignment Map(CardModel.SetupModel.WorkAssignment gen4WorkAssignment)
        {
            // The item is dereferenced without a check because the list method removes nulls
            // before calling this.
            return new ObjectModel.Setup.WorkAssignment
            {
                Implements = gen4WorkAssignment.Implements,
                Machine = gen4WorkAssignment.Machine,
                Operator = gen4WorkAssignment.Operator
            };
        }
    }
}
