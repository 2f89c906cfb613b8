using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.CardModelMappers.Abstract;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    /// <summary>
    /// Converts how a prescription layer is applied, including its look-ahead time and rate
    /// multiplier.
    /// </summary>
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

        /// <summary>
        /// Maps a COM PrescriptionUse object to a Gen4 PrescriptionUse object
        /// </summary>
        /// <param name="comPrescriptionUse">The COM PrescriptionUse object to be mapped</param>
        /// <returns>If the input COM PrescriptionUse object is null, returns null.
        /// Otherwise, returns the input COM PrescriptionUse object mapped into a Gen4 PrescriptionUse object.</returns>
        public PrescriptionUse Map(RallaRia.CommonDataFramework.ObjectModel.Setup.PrescriptionUse comPrescriptionUse)
        {
            // A null use maps to null. The layer and crop input references are copied as they
            // stand, not resolved.
            return comPrescriptionUse == null
                ? null
                : new PrescriptionUse
                {
                    PrescriptionLayer = comPrescriptionUse.PrescriptionLayer,
                    _LookAhead = _variableNumberRepresentationMapper.Map(comPrescriptionUse.LookAheadTime),
                    _Multiplier = _variableNumberRepresentationMapper.Map(comPrescriptionUse.RateMultiplier),
                    CropInputRef = comPrescriptionUse.CropInputRef
                };
        }
    }
}
