/*
 * Converts a list of card-model operation configs into the object-model setup type, one entry per
 * non-null source item. The public list method filters out nulls and hands each remaining config
 * to the private per-item method. That method copies the id and passes width, work point and
 * operation class to the three injected sub-mappers. The parameterless constructor wires in the
 * default sub-mapper implementations, and the other constructor lets callers supply their own.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using System.Linq;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class OperationConfigsMapper : IOperationConfigsMapper
    {
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly IDistanceChoiceMapper _distanceChoiceMapper;
        private readonly IReferencePointMapper _referencePointMapper;

        public OperationConfigsMapper() : this(new DefinedValueRepresentationMapper(), new DistanceChoiceMapper(), new ReferencePointMapper()) { }

        public OperationConfigsMapper(IDefinedValueRepresentationMapper definedValueRepresentationMapper, IDistanceChoiceMapper distanceChoiceMapper, IReferencePointMapper referencePointMapper)
        {
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
            _distanceChoiceMapper = distanceChoiceMapper;
            _referencePointMapper = referencePointMapper;
        }

        /// <summary>
        /// A null source list yields an empty list rather than null. Null entries are dropped, so
        /// the result can be shorter than the input: three items with one null give two configs.
        /// </summary>
        public List<RallaRia.CommonDataFramework.ObjectModel.Setup.OperationConfig> Map(List<CardModel.SetupModel.OperationConfig> gen4OperationsConfigs)
        {
            return gen4OperationsConfigs?.Where(x => x != null).Select(Map).ToList() ?? new List<RallaRia.CommonDataFramework.ObjectModel.Setup.OperationConfig>();
        }

        /// <summary>
        /// Has no null check of its own; it relies on the filter in the list overload never passing
        /// it a null.
        /// </summary>
        private RallaRia.CommonDataFramework.ObjectModel.Setup.OperationConfig Map(CardModel.SetupModel.OperationConfig gen4OperationConfig)
        {
            return new RallaRia.CommonDataFramework.ObjectModel.Setup.OperationConfig
            {
                Id = gen4OperationConfig.Id,
                WorkingWidth = _distanceChoiceMapper.Map(gen4OperationConfig.WorkingWidth),
                WorkPoint = _referencePointMapper.Map(gen4OperationConfig.WorkPoint),
                _OperationClass = _definedValueRepresentationMapper.MaptoComDefinedValueRepresentation(gen4OperationConfig._OperationClass)
            };
        }
    }
}
