using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    /// <summary>
    /// Maps object model tasks to the card's work descriptors (their id and name).
    /// </summary>
    public class WorkDescriptorMapper : IWorkDescriptorMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;

        public WorkDescriptorMapper() : this(new UniqueNamedEntityMapper()) { }

        public WorkDescriptorMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
        }

        public List<sm.WorkDescriptor> Map(List<Task> tasks)
        {
            // A null list gives an empty list and null tasks are skipped; each descriptor holds
            // only what the unique-named-entity mapper sets.
            return tasks?.Where(x => x != null).Select(x => _uniqueNamedEntityMapper.Map<sm.WorkDescriptor>(x)).ToList() ?? new List<sm.WorkDescriptor>();
        }
    }
}
