/*
 * Converts a list of setup operation setups into their card-model form. Each setup's Id is copied,
 * its input list is delegated to the operation input mapper, and its class value is delegated to
 * the defined value mapper. Null setups drop out of the result, and a null list becomes an empty
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class OperationSetupMapper : IOperationSetupMapper
    {
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly IOperationInputMapper _operationInputMapper;

        /// <summary>
        /// Default wiring creates a DefinedValueRepresentationMapper and an OperationInputMapper,
        /// which itself builds the default prescription and product mappers.
        /// </summary>
        public OperationSetupMapper() : this(new DefinedValueRepresentationMapper(), new OperationInputMapper())
        {
        }
        
        public OperationSetupMapper(IDefinedValueRepresentationMapper definedValueRepresentationMapper,
            IOperationInputMapper operationInputMapper)
        {
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
            _operationInputMapper = operationInputMapper;
        }

        public List<CardModel.SetupModel.OperationSetup> Map(List<ObjectModel.Setup.OperationSetup> comOperationSetups)
        {
            // Unlike the input mapper, this one maps first and filters afterwards. It works
            // because the private Map turns null into null; for example, [s1, null] yields one
            // setup.
            return comOperationSetups?.Select(Map)
                .Where(x => x != null)
                .ToList() ?? new List<CardModel.SetupModel.OperationSetup>();
        }

        private CardModel.SetupModel.OperationSetup Map(ObjectModel.Setup.OperationSetup comOperationSetup)
        {
            if (comOperationSetup == null) return null;
            
            // With the default OperationInputMapper, a null input list arrives here as an empty
            // list, not null.
            return new CardModel.SetupModel.OperationSetup
            {
                Id = comOperationSetup.Id,
                OperationInput = _operationInputMapper.Map(comOperationSetup.OperationInput),
                _OperationClass = _definedValueRepresentationMapper.Map(comOperationSetup.OperationClass)
            };
        }
    }
}
