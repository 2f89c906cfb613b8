/*
 * Declares two conversions: three ADAPT numeric values into an offset receiver point, or an ADAPT
 * equipment reference point into a ReferencePoint.
 */
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IReferencePointMapper
    {
        /// <summary>
        /// Order is z offset, inline, lateral; all three share one type, so a swap still compiles.
        /// </summary>
        ImplementOffsetReceiverPoint MapToOffsetReceiverPoint(AdaptApplicationDataModel.Representations.NumericRepresentationValue gpsReceiverZOffset,
            AdaptApplicationDataModel.Representations.NumericRepresentationValue inlineOffset,
            AdaptApplicationDataModel.Representations.NumericRepresentationValue lateralOffset);
        ReferencePoint Map(AdaptApplicationDataModel.Equipment.ReferencePoint referencePoint);
    }
}
