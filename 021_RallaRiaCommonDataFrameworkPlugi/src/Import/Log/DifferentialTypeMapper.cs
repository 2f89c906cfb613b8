/*
 * Translates the protobuf session's nullable EDifferentialType into two import-side forms: the
 * ObjectModel.Log.DifferentialType enumeration through Map, and a DefinedTypeValue on the
 * dtSignalType representation through MapValue. The two methods are separate switches with no
 * shared state, so a new protobuf value has to be added to each method for that method to
 * recognise it. In both methods, null input and any value without a case end at that method's
 * Unknown result.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    using ObjectModel.Setup;
    using Representation.RepresentationSystem;
    using System;
    using CardModel.Models.Protobuf.session;
    using ObjectModel.Log;

    /// <summary>
    /// Maps a differential type to a value on the SignalType representation.
    /// </summary>
    /// <seealso cref="RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.IDifferentialTypeMapper" />
    public class DifferentialTypeMapper : IDifferentialTypeMapper
    {
        /// <summary>
        /// Maps a DifferentialType from the Protobuf library to the Common Data Framework's enumerated DifferentialType.
        /// </summary>
        /// <param name="differentialType">Type of the differential.</param>
        /// <returns>The Common Data Framwork's enumerated DifferentialType.</returns>
        public DifferentialType Map(EDifferentialType? differentialType)
        {
            // A null input skips the switch and reaches the Unknown return below, giving the same
            // result as an unlisted enum value.
            if (differentialType != null)
            {
                // Each case returns directly, so nothing falls through. DT_UNKNOWN_DIFFERENTIAL
                // and DT_DIGITIZED have no case here and therefore map to Unknown, while MapValue
                // gives each of them its own instance.
                switch (differentialType.Value)
                {
                    case EDifferentialType.DT_JD_DIFFERENTIAL:
                        return ObjectModel.Log.DifferentialType.JDDifferential;

                    case EDifferentialType.DT_NONJD_DIFFERENTIAL:
                        return ObjectModel.Log.DifferentialType.NonJDDifferential;

                    case EDifferentialType.DT_NO_DIFFERENTIAL:
                        return ObjectModel.Log.DifferentialType.NoDifferential;

                    case EDifferentialType.DT_RTK:
                        return ObjectModel.Log.DifferentialType.RTK;

                    case EDifferentialType.DT_RTK_X:
                        return ObjectModel.Log.DifferentialType.RTKX;

                    case EDifferentialType.DT_SF1:
                        return ObjectModel.Log.DifferentialType.SF1;

                    case EDifferentialType.DT_SF2:
                        return ObjectModel.Log.DifferentialType.SF2;

                    case EDifferentialType.DT_SF3:
                        return ObjectModel.Log.DifferentialType.SF3;

                    // The combined WAAS/EGNOS protobuf value becomes the single WAAS member;
                    // MapValue does the same with dtiSignalTypeWAAS.
                    case EDifferentialType.DT_WAAS_EGNOS:
                        return ObjectModel.Log.DifferentialType.WAAS;

                    case EDifferentialType.DT_SF_RTK:
                        return ObjectModel.Log.DifferentialType.SFRTK;
                }
            }

            // Catch-all result for null and for every unmatched enum value, so an unexpected
            // protobuf value yields Unknown instead of an exception.
            return ObjectModel.Log.DifferentialType.Unknown;
        }

        /// <summary>
        /// Maps a DifferentialType from the Protobuf library to a defined type value.
        /// </summary>
        /// <param name="differentialType">Type of the differential.</param>
        /// <returns>The defined type value for the SignalType representation.</returns>
        public DefinedTypeValue MapValue(EDifferentialType? differentialType)
        {
            // Unlike Map, this switch also lists DT_UNKNOWN_DIFFERENTIAL and DT_DIGITIZED, so
            // twelve protobuf values each get their own enumeration instance.
            if (differentialType != null)
            {
                switch (differentialType.Value)
                {
                    case EDifferentialType.DT_JD_DIFFERENTIAL:
                        // Every result pairs the same dtSignalType representation with one
                        // enumeration instance, and each call builds a new DefinedTypeValue rather
                        // than reusing one.
                        return new DefinedTypeValue(
                            RepresentationInstanceList.dtSignalType, DefinedTypeEnumerationInstanceList.dtiSignalTypeJdDiff);

                    case EDifferentialType.DT_NONJD_DIFFERENTIAL:
                        return new DefinedTypeValue(
                            RepresentationInstanceList.dtSignalType, DefinedTypeEnumerationInstanceList.dtiSignalTypeNonJdDiff);

                    case EDifferentialType.DT_NO_DIFFERENTIAL:
                        return new DefinedTypeValue(
                            RepresentationInstanceList.dtSignalType, DefinedTypeEnumerationInstanceList.dtiSignalTypeNoDiff);

                    // An explicit DT_UNKNOWN_DIFFERENTIAL yields dtiSignalTypeUnknownDiff, which
                    // is a different instance from the dtiSignalTypeUnknown returned at the end
                    // for null or unmatched input.
                    case EDifferentialType.DT_UNKNOWN_DIFFERENTIAL:
                        return new DefinedTypeValue(
                            RepresentationInstanceList.dtSignalType, DefinedTypeEnumerationInstanceList.dtiSignalTypeUnknownDiff);

                    case EDifferentialType.DT_RTK:
                        return new DefinedTypeValue(
                            RepresentationInstanceList.dtSignalType, DefinedTypeEnumerationInstanceList.dtiSignalTypeRTK);

                    case EDifferentialType.DT_RTK_X:
                        return new DefinedTypeValue(
                            RepresentationInstanceList.dtSignalType, DefinedTypeEnumerationInstanceList.dtiSignalTypeRTKX);

                    case EDifferentialType.DT_SF1:
                        return new DefinedTypeValue(
                            RepresentationInstanceList.dtSignalType, DefinedTypeEnumerationInstanceList.dtiSignalTypeSF1);

                    case EDifferentialType.DT_SF2:
                        return new DefinedTypeValue(
                            RepresentationInstanceList.dtSignalType, DefinedTypeEnumerationInstanceList.dtiSignalTypeSF2);

                    case EDifferentialType.DT_SF3:
                        return new DefinedTypeValue(
                            RepresentationInstanceList.dtSignalType, DefinedTypeEnumerationInstanceList.dtiSignalTypeSF3);

                    case EDifferentialType.DT_WAAS_EGNOS:
                        return new DefinedTypeValue(
                            RepresentationInstanceList.dtSignalType, DefinedTypeEnumerationInstanceList.dtiSignalTypeWAAS);

                    case EDifferentialType.DT_DIGITIZED:
                        return new DefinedTypeValue(
                            RepresentationInstanceList.dtSignalType, DefinedTypeEnumerationInstanceList.dtiSignalTypeDigitized);

                    case EDifferentialType.DT_SF_RTK:
                        return new DefinedTypeValue(
                            RepresentationInstanceList.dtSignalType, DefinedTypeEnumerationInstanceList.dtiSignalTypeSFRTK);
                }
            }

            // Fallback for null and for any value added to the protobuf enum without a case above.
            return new DefinedTypeValue(
                RepresentationInstanceList.dtSignalType, DefinedTypeEnumerationInstanceList.dtiSignalTypeUnknown);
        }
    }
}
