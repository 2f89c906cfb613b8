/*
 * Holds a fixed set of units of measure as static readonly fields. Each field is fetched once from
 * the shared unit system manager by its code string, when the class is first used. Callers read
 * these fields instead of repeating the string lookups, so each unit code is written only once.
 * The fields are set in the order written and do not change after that.
 */
using RallaRia.Representation.UnitSystem;
using System.Diagnostics.CodeAnalysis;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers
{
    /// <summary>
    /// This is not an exhaustive list
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1600:ElementsMustBeDocumented", Justification = "Reviewed.")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1304:NonPrivateReadonlyFieldsMustBeginWithUpperCaseLetter", Justification = "Reviewed.")]
    public static class KnownUnitOfMeasures
    {
        /// <summary>
        /// Every field is resolved during static initialization. If any lookup throws, the type
        /// initializer fails, and every later access to any field of this class throws
        /// TypeInitializationException, not just access to the field with the bad code.
        /// </summary>
        public static readonly UnitOfMeasure MeterUom = UnitSystemManager.Instance.UnitOfMeasures["m"];
        public static readonly UnitOfMeasure MillimeterUom = UnitSystemManager.Instance.UnitOfMeasures["mm"];
        public static readonly UnitOfMeasure PercentUom = UnitSystemManager.Instance.UnitOfMeasures["prcnt"];
        public static readonly UnitOfMeasure KilometerPerHourUom = UnitSystemManager.Instance.UnitOfMeasures["km1hr-1"];
        public static readonly UnitOfMeasure KilogramPerSecondUom = UnitSystemManager.Instance.UnitOfMeasures["kg1sec-1"];
        public static readonly UnitOfMeasure ArcDegreeUom = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];
        public static readonly UnitOfMeasure ArcDegreePerSecondUom = UnitSystemManager.Instance.UnitOfMeasures["arcdeg1sec-1"];
        public static readonly UnitOfMeasure KilogramUom = UnitSystemManager.Instance.UnitOfMeasures["kg"];
        public static readonly UnitOfMeasure SecondsUom = UnitSystemManager.Instance.UnitOfMeasures["sec"];
        public static readonly UnitOfMeasure DeltaKelvinUom = UnitSystemManager.Instance.UnitOfMeasures["dlK"];
        public static readonly UnitOfMeasure DeltaCelciusUom = UnitSystemManager.Instance.UnitOfMeasures["dlC"];
        public static readonly UnitOfMeasure DeltaFerenheitUom = UnitSystemManager.Instance.UnitOfMeasures["dlF"];
        public static readonly UnitOfMeasure UnitlessUom = UnitSystemManager.Instance.UnitOfMeasures["unitless"];
        /// <summary>
        /// Compound units are each looked up by one composite key string. They are not built from
        /// the simpler fields above.
        /// </summary>
        public static readonly UnitOfMeasure SeedsPerMeterSquaredUom = UnitSystemManager.Instance.UnitOfMeasures["seeds1[m2]-1"];
        public static readonly UnitOfMeasure MilligramsPerSecondUom = UnitSystemManager.Instance.UnitOfMeasures["mg1sec-1"];
        public static readonly UnitOfMeasure InchUom = UnitSystemManager.Instance.UnitOfMeasures["in"];
        public static readonly UnitOfMeasure FeetUom = UnitSystemManager.Instance.UnitOfMeasures["ft"];
        public static readonly UnitOfMeasure RowUom = UnitSystemManager.Instance.UnitOfMeasures["row"];
        public static readonly UnitOfMeasure MeterSquaredUom = UnitSystemManager.Instance.UnitOfMeasures["m2"];
        public static readonly UnitOfMeasure LiterUom = UnitSystemManager.Instance.UnitOfMeasures["l"];
        public static readonly UnitOfMeasure AcreUom = UnitSystemManager.Instance.UnitOfMeasures["ac"];
        public static readonly UnitOfMeasure MeterPerSecondUom = UnitSystemManager.Instance.UnitOfMeasures["m1sec-1"];
        public static readonly UnitOfMeasure HourUom = UnitSystemManager.Instance.UnitOfMeasures["hr"];
        public static readonly UnitOfMeasure LiterPerSecondUom = UnitSystemManager.Instance.UnitOfMeasures["l1sec-1"];
        /// <summary>
        /// To add a unit, append a field with its code string; it takes part in the same one-time
        /// initialization as the others.
        /// </summary>
        public static readonly UnitOfMeasure GallonPerSecondUom = UnitSystemManager.Instance.UnitOfMeasures["gal1sec-1"];
    }
}
