/*
 * Converts card-model implement settings into object-model ImplementSettings, either one item or a
 * whole list. Each field goes to its own sub-mapper, each held in a readonly field. Only the
 * offsets mapper is given the target setup model, so any lookups it makes run against that model.
 * The list form drops null entries before calling the single-item form, and it returns an empty
 * list instead of null.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using ImplementSettings = RallaRia.CommonDataFramework.ObjectModel.Setup.ImplementSettings;
using ISetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class ImplementSettingsMapper : IImplementSettingsMapper
    {
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly IDistanceChoiceMapper _distanceChoiceMapper;
        private readonly IImplementOffsetsMapper _implementOffsetsMapper;

        /// <summary>
        /// The parameterless constructor wires up the concrete default mappers. The other
        /// constructor lets callers supply their own implementation of each interface, in the same
        /// order.
        /// </summary>
        public ImplementSettingsMapper() : this(new DefinedValueRepresentationMapper(), new VariableNumberRepresentationMapper(), new DistanceChoiceMapper(), new ImplementOffsetsMapper()) { }

        public ImplementSettingsMapper(IDefinedValueRepresentationMapper definedValueRepresentationMapper, IVariableNumberRepresentationMapper variableNumberRepresentationMapper, IDistanceChoiceMapper distanceChoiceMapper, IImplementOffsetsMapper implementOffsetsMapper)
        {
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _distanceChoiceMapper = distanceChoiceMapper;
            _implementOffsetsMapper = implementOffsetsMapper;
        }

        public List<ImplementSettings> Map(List<CardModel.SetupModel.ImplementSettings> gen4ImplementSettings, ISetupModel comSetupModel)
        {
            // The null-conditional on the input list makes the whole expression null when no list
            // is given. Null items are dropped here, so the single-item Map never adds a null to
            // the result.
            var result = gen4ImplementSettings?.Where(x => x != null).Select(s => Map(s, comSetupModel)).ToList();
            if (result == null)
            {
                result = new List<ImplementSettings>();
            }
            return result;
        }

        public ImplementSettings Map(CardModel.SetupModel.ImplementSettings gen4ImplementSetting, ISetupModel comSetupModel)
        {
            // A null source yields null rather than an empty object; the list form avoids this by
            // filtering first.
            if (gen4ImplementSetting == null)
            {
                return null;
            }

            return new ImplementSettings
            {
                HitchType = _definedValueRepresentationMapper.Map(gen4ImplementSetting._HitchType),
                InGroundTurnRadius = _variableNumberRepresentationMapper.Map(gen4ImplementSetting._InGroundTurnRadius),
                PhysicalImplementWidth = _variableNumberRepresentationMapper.Map(gen4ImplementSetting._PhysicalImplementWidth),
                ImplementWidth = _distanceChoiceMapper.Map(gen4ImplementSetting.ImplementWidth),
                Offsets = _implementOffsetsMapper.Map(gen4ImplementSetting.Offsets, comSetupModel)
            };
        }
    }
}
