/*
 * Maps object-model implement settings into the card model, as the outermost step of the implement
 * chain. Width goes through the distance-choice mapper and hitch type through the defined-value
 * mapper. Offsets go through the implement offsets mapper, which in turn uses the receiver point
 * and reference point mappers. Turn radius and physical width go through the variable-number
 * mapper.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class ImplementSettingsMapper : IImplementSettingsMapper
    {
        private readonly IDistanceChoiceMapper _distanceChoiceMapper;
        private readonly IImplementOffsetsMapper _implementOffsetsMapper;
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;

        /// <summary>
        /// Builds all four default collaborators. The default ImplementOffsetsMapper creates its
        /// own nested mappers instead of sharing these instances.
        /// </summary>
        public ImplementSettingsMapper()
            : this(new DistanceChoiceMapper(), new ImplementOffsetsMapper(), new DefinedValueRepresentationMapper(), new VariableNumberRepresentationMapper())
        {
        }

        public ImplementSettingsMapper(IDistanceChoiceMapper distanceChoiceMapper, IImplementOffsetsMapper implementOffsetsMapper, IDefinedValueRepresentationMapper definedValueRepresentationMapper, IVariableNumberRepresentationMapper variableNumberRepresentationMapper)
        {
            _distanceChoiceMapper = distanceChoiceMapper;
            _implementOffsetsMapper = implementOffsetsMapper;
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
        }

        public CardModel.SetupModel.ImplementSettings Map(ObjectModel.Setup.ImplementSettings implementSettings)
        {
            // Null settings map to null. When the settings are non-null but some parts are null,
            // those parts are passed to each sub-mapper as they are, so each sub-mapper decides
            // what a null part yields.
            if (implementSettings == null)
            {
                return null;
            }

            return new CardModel.SetupModel.ImplementSettings
            {
                ImplementWidth = _distanceChoiceMapper.Map(implementSettings.ImplementWidth),
                Offsets = _implementOffsetsMapper.Map(implementSettings.Offsets),
                _HitchType = _definedValueRepresentationMapper.Map(implementSettings.HitchType),
                _InGroundTurnRadius = _variableNumberRepresentationMapper.Map(implementSettings.InGroundTurnRadius),
                _PhysicalImplementWidth = _variableNumberRepresentationMapper.Map(implementSettings.PhysicalImplementWidth)
            };
        }
    }
}
