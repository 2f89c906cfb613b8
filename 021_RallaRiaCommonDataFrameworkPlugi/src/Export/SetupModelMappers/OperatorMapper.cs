/*
 * Converts COM setup operators into Gen4 operators. It reuses an operator that the Gen4 setup
 * model already holds for the same Id, and builds a new one with its license only when that lookup
 * yields null.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.CardModelMappers.Abstract;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class OperatorMapper : IOperatorMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;

        public OperatorMapper() : this(new UniqueNamedEntityMapper())
        {
        }

        public OperatorMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
        }

        /// <summary>
        /// A null list gives an empty list and null entries are dropped, so the result can be
        /// shorter than the input; gen4SetupModel is dereferenced for each remaining entry.
        /// </summary>
        public List<Operator> Map(List<RallaRia.CommonDataFramework.ObjectModel.Setup.Operator> comOperators, ISetupModel gen4SetupModel)
        {
            return comOperators == null
                ? new List<Operator>()
                : comOperators.Where(x => x != null).Select(x => Map(x, gen4SetupModel)).ToList();
        }

        private Operator Map(RallaRia.CommonDataFramework.ObjectModel.Setup.Operator comOperator, ISetupModel gen4SetupModel)
        {
            return gen4SetupModel.FindOperator(comOperator.Id) ?? GetGen4Operator(comOperator);
        }

        private Operator GetGen4Operator(RallaRia.CommonDataFramework.ObjectModel.Setup.Operator comOperator)
        {
            // The named-entity mapper builds the base object; only the license is set here.
            var gen4Operator = _uniqueNamedEntityMapper.Map<Operator>(comOperator);
            gen4Operator.CurrentLicense = comOperator.License;
            return gen4Operator;
        }
    }
}
