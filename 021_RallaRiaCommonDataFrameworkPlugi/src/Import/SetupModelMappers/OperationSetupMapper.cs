/*
 * Converts card-model operation setups into object-model setups. It copies each setup's Id and
 * maps its operation class and its nested operation inputs through injected mappers. With the
 * default constructor, the inputs go to OperationInputMapper, which in turn maps prescriptions and
 * products.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class OperationSetupMapper : IOperationSetupMapper
    {
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly IOperationInputMapper _operationInputMapper;

        public OperationSetupMapper() : this(new DefinedValueRepresentationMapper(),
            new OperationInputMapper())
        {
        }

        public OperationSetupMapper(IDefinedValueRepresentationMapper deineDefinedValueRepresentationMapper, IOperationInputMapper operationInputMapper)
        {
            _definedValueRepresentationMapper = deineDefinedValueRepresentationMapper;
            _operationInputMapper = operationInputMapper;
        }

        public List<OperationSetup> Map(List<CardModel.SetupModel.OperationSetup> gen4OperationSetups)
        {
            // Null entries are skipped and a null list becomes an empty list, so [setup, null]
            // gives one result.
            return gen4OperationSetups?.Where(x=>x!=null).Select(Map).ToList() ?? new List<OperationSetup>();
        }

        private OperationSetup Map(CardModel.SetupModel.OperationSetup gen4OperationSetup)
        {
            // The source field is `_OperationClass` with a leading underscore. The default
            // OperationInputMapper also returns an empty list rather than null when a setup's
            // input list is null.
            return new OperationSetup
            {
                Id = gen4OperationSetup.Id,
                OperationClass = _definedValueRepresentationMapper.Map(gen4OperationSetup._OperationClass),
                OperationInput = _operationInputMapper.Map(gen4OperationSetup.OperationInput)
            };
        }
    }
}
