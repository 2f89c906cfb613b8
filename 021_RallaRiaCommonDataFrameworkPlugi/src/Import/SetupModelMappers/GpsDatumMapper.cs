/*
 * Converts a source GPS datum record into the object-model GPSDatum. Each representation-valued
 * field is delegated to one of three injected mappers, and the identifier fields are copied. Those
 * mappers are the only state, and the parameterless constructor builds default instances of them.
 * The optional horizontal and vertical uncertainties are copied only when their source Specified
 * flag is set.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class GpsDatumMapper : IGpsDatumMapper
    {

        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly IThreeDPointMapper _threeDPointMapper;

        /// <summary>
        /// Default wiring; the second constructor lets other mapper implementations be supplied.
        /// </summary>
        public GpsDatumMapper() : this(
            new DefinedValueRepresentationMapper(),
            new VariableNumberRepresentationMapper(),
            new ThreeDPointMapper())
        { }

        public GpsDatumMapper(
            IDefinedValueRepresentationMapper definedValueRepresentationMapper,
            IVariableNumberRepresentationMapper variableNumberRepresentationMapper,
            IThreeDPointMapper threeDPointMapper)
        {
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _threeDPointMapper = threeDPointMapper;
        }

        public ObjectModel.Setup.GPSDatum Map(GPSDatum gen4GpsDatum)
        {
            // A missing datum maps to null, so a datum reference with no datum ends up with a null
            // GPSDatum.
            if (gen4GpsDatum == null)
            {
                return null;
            }

            // Datum names and status go through the defined-value mapper, epoch and creation times
            // through the variable-number mapper, and both 3D positions through the three-D point
            // mapper. DatumUuid is passed through GuidUtility.RemoveBraces, and SerialNumber is
            // copied as is.
            var comGpsDatum = new ObjectModel.Setup.GPSDatum
            {
                CurrentActiveDatum = _definedValueRepresentationMapper.Map(gen4GpsDatum._CurrentActiveDatum),
                CurrentActiveEpochTime = _variableNumberRepresentationMapper.Map(gen4GpsDatum._CurrentActiveEpochTime),
                BaseLocation = _threeDPointMapper.Map(gen4GpsDatum.BaseLocation),
                Status = _definedValueRepresentationMapper.Map(gen4GpsDatum._Status),
                ReferenceDatum = _definedValueRepresentationMapper.Map(gen4GpsDatum._ReferenceDatum),
                ReferenceEpochTime = _variableNumberRepresentationMapper.Map(gen4GpsDatum._ReferenceEpochTime),
                ReferencePositionOffsets = _threeDPointMapper.Map(gen4GpsDatum.ReferencePositionOffsets),
                DatumCreationTime = _variableNumberRepresentationMapper.Map(gen4GpsDatum._DatumCreationTime),
                DatumUuid = GuidUtility.RemoveBraces(gen4GpsDatum.DatumUuid),
                SerialNumber = gen4GpsDatum.SerialNumber
            };

            // Each uncertainty is copied only when its source flag says it was specified.
            // Otherwise the target flag is set false and the millimetre value is left unset, so
            // readers must check the flag before using the value.
            if (gen4GpsDatum.HorizontalUncertainty_mmSpecified)
            {
                comGpsDatum.HorizontalUncertaintyMM = gen4GpsDatum.HorizontalUncertainty_mm;
                comGpsDatum.HorizontalUncertaintyMMSpecified = true;
            }
            else
            {
                comGpsDatum.HorizontalUncertaintyMMSpecified = false;
            }

            if (gen4GpsDatum.VerticalUncertainty_mmSpecified)
            {
                comGpsDatum.VerticalUncertaintyMM = gen4GpsDatum.VerticalUncertainty_mm;
                comGpsDatum.VerticalUncertaintyMMSpecified = true;
            }
            else
            {
                comGpsDatum.VerticalUncertaintyMMSpecified = false;
            }

            return comGpsDatum;
        }

    }
}
