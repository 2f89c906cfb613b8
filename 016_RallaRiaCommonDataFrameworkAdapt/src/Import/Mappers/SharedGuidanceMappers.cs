/*
 * Static helpers that turn nullable ADAPT guidance inputs into unit-tagged framework values,
 * filling in a computed or default value when an input is missing. Heading is in arc degrees, and
 * the east and north shifts are in metres with a default of zero. Signal type falls back to the
 * unknown defined type when there is no GPS source. The methods share no state and can be called
 * in any order.
 */
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public static class SharedGuidanceMappers
    {
        /// <summary>
        /// The caller chooses the representation, so one method serves any heading variable. The ??
        /// operator evaluates its right side only when heading is null, so when a heading is given
        /// the points are never converted and the calculator is never called.
        /// </summary>
        public static VariableNumber GetHeading(IHeadingCalculator headingCalculator, double? heading, Point A, Point B, VariableRepresentation representation)
        {
            // The heading is calculated from A and B only when no logged heading is present.
            double value = heading ?? headingCalculator.Calculate(A.ToCdfPoint(), B.ToCdfPoint());

            return new VariableNumber(representation, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], value);
        }

        public static VariableNumber GetEastShiftComponent(double? eastShiftComponent)
        {
            // A missing shift becomes 0 m rather than being left out, so the result always carries
            // a number; null gives 0 m and 1.5 gives 1.5 m.
            double value = eastShiftComponent ?? 0;

            return new VariableNumber(RepresentationInstanceList.vrEastShiftComponent, UnitSystemManager.Instance.UnitOfMeasures["m"], value);
        }

        public static VariableNumber GetNorthShiftComponent(double? northShiftComponent)
        {
            double value = northShiftComponent ?? 0;

            return new VariableNumber(RepresentationInstanceList.vrNorthShiftComponent, UnitSystemManager.Instance.UnitOfMeasures["m"], value);
        }

        public static DefinedTypeValue GetSignalType(ISignalTypeConverter signalTypeConverter, GpsSource gpsSource)
        {
            // The converter is used only when a GPS source exists, so signalTypeConverter is not
            // touched when gpsSource is null.
            return gpsSource == null ? new DefinedTypeValue(RepresentationInstanceList.dtSignalType, DefinedTypeEnumerationInstanceList.dtiSignalTypeUnknown) : signalTypeConverter.Convert(gpsSource.SourceType);
        }
    }
}
