/*
 * Converts a single card-model prescription use into the object-model type. The two reference
 * strings are passed through GuidUtility.RemoveBraces when non-empty. The look-ahead and
 * multiplier values go through the injected variable-number mapper and land in LookAheadTime and
 * RateMultiplier.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities;
using PrescriptionUse = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.PrescriptionUse;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class PrescriptionUseMapper : IPrescriptionUseMapper
    {
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;

        public PrescriptionUseMapper() : this(new VariableNumberRepresentationMapper())
        {
        }

        public PrescriptionUseMapper(IVariableNumberRepresentationMapper variableNumberRepresentationMapper)
        {
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
        }

        public RallaRia.CommonDataFramework.ObjectModel.Setup.PrescriptionUse Map(CardModel.SetupModel.PrescriptionUse gen4PrescriptionUse)
        {
            // A null source returns null rather than an empty prescription use.
            if (gen4PrescriptionUse == null)
            {
                return null;
            }
            // Null or empty layer and crop-input references are copied unchanged, so a missing
            // reference stays missing instead of reaching RemoveBraces.
            return new RallaRia.CommonDataFramework.ObjectModel.Setup.PrescriptionUse
            {
                PrescriptionLayer = string.IsNullOrEmpty(gen4PrescriptionUse.PrescriptionLayer) ? gen4PrescriptionUse.PrescriptionLayer : GuidUtility.RemoveBraces(gen4PrescriptionUse.PrescriptionLayer),
                CropInputRef = string.IsNullOrEmpty(gen4PrescriptionUse.CropInputRef) ? gen4PrescriptionUse.CropInputRef : GuidUtility.RemoveBraces(gen4PrescriptionUse.CropInputRef),
                LookAheadTime = _variableNumberRepresentationMapper.Map(gen4PrescriptionUse._LookAhead),
                RateMultiplier = _variableNumberRepresentationMapper.Map(gen4PrescriptionUse._Multiplier)
            };
        }
    }
}
