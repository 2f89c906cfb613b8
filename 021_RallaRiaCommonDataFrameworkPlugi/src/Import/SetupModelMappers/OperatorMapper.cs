/*
 * Converts card-model operators into object-model operators. The injected unique-named-entity
 * mapper fills the shared named-entity fields, and the current license is then copied onto the
 * result as License.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using System.Linq;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class OperatorMapper : IOperatorMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;

        public OperatorMapper() : this(new UniqueNamedEntityMapper()) { }

        public OperatorMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
        }

        public List<RallaRia.CommonDataFramework.ObjectModel.Setup.Operator> Map(List<CardModel.SetupModel.Operator> operators)
        {
            // A null list yields an empty list, and null entries are skipped, so two operators
            // plus one null give two results.
            return operators?.Where(x => x != null).Select(Map).ToList() ?? new List<RallaRia.CommonDataFramework.ObjectModel.Setup.Operator>();
        }

        public RallaRia.CommonDataFramework.ObjectModel.Setup.Operator Map(CardModel.SetupModel.Operator gen4Operator)
        {
            if (gen4Operator == null)
            {
                return null;
            }
            // The result is used directly on the next line, so the entity mapper must return a
            // non-null object for a non-null operator.
            var op = _uniqueNamedEntityMapper.Map<RallaRia.CommonDataFramework.ObjectModel.Setup.Operator>(gen4Operator);
            op.License = gen4Operator.CurrentLicense;
            return op;
        }
    }
}
