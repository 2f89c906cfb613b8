using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.CardModelMappers.Abstract;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    /// <summary>
    /// Converts setup-model operation configurations into card-model ones, delegating the reference
    /// point, working width and operation class to the injected mappers.
    /// </summary>
    public class OperationConfigsMapper : IOperationConfigsMapper
    {
        private readonly IReferencePointMapper _referencePointMapper;
        private readonly IDistanceChoiceMapper _distanceChoiceMapper;
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;

        /// <summary>
        /// The parameterless constructor wires the default mappers, and the other constructor lets
        /// tests or callers substitute their own.
        /// </summary>
        public OperationConfigsMapper() : this(new ReferencePointMapper(), new DistanceChoiceMapper(), new DefinedValueRepresentationMapper())
        {
        }

        public OperationConfigsMapper(
            IReferencePointMapper referencePointMapper,
            IDistanceChoiceMapper distanceChoiceMapper,
            IDefinedValueRepresentationMapper definedValueRepresentationMapper)
        {
            _referencePointMapper = referencePointMapper;
            _distanceChoiceMapper = distanceChoiceMapper;
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
        }

        /// <summary>
        /// Maps COM OperationConfig objects to Gen4 OperationConfig objects
        /// </summary>
        /// <param name="operationConfigs">List of COM OperationConfig objects to be mapped.</param>
        /// <returns>List of the input COM OperationConfig objects mapped into Gen4 OperationConfig objects. 
        /// If the input list is null, an empty list is returned.</returns>
        public List<OperationConfig> Map(List<RallaRia.CommonDataFramework.ObjectModel.Setup.OperationConfig> operationConfigs)
        {
            // Null entries in the list are dropped, so the output can be shorter than the input. A
            // null list gives an empty list, never null.
            return operationConfigs == null
                ? new List<OperationConfig>()
                : operationConfigs.Where(x => x != null).Select(Map).ToList();
        }

        /// <summary>
        /// Maps a COM OperationConfig object to a Gen4 OperationConfig object
        /// </summary>
        private OperationConfig Map(RallaRia.CommonDataFramework.ObjectModel.Setup.OperationConfig operationConfig)
        {
            // Each field is passed as is to its mapper, so whatever that mapper returns for a null
            // input lands in the result unchanged.
            return new OperationConfig
            {
                Id = operationConfig.Id,
                WorkPoint = _referencePointMapper.Map(operationConfig.WorkPoint),
                WorkingWidth = _distanceChoiceMapper.Map(operationConfig.WorkingWidth),
                _OperationClass = _definedValueRepresentationMapper.Map(operationConfig.OperationClass)
            };
        }
    }
}
