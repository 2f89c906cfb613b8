using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

// In the namespace that holds both the mappers and the plug-ins, whose files take it without an import.
namespace RallaRia.CommonDataFramework.Plugins.Protobuf
{
    public static class ProtoSessionContextExtensions
    {
        /// <summary>The working functions of all frames of the session's equipment, frame by frame (none without equipment).</summary>
        public static IEnumerable<ProtoWorkingFunction> GetWorkingFunctions(this ProtoSessionContext sessionContext)
        {
            return sessionContext?.equipment_model?.frames?.SelectMany(f => f.working_functions) ?? Enumerable.Empty<ProtoWorkingFunction>();
        }
    }
}
