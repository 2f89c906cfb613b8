/*
 * Describes GeoJSON documents for guidance curves, field boundaries and flags as data-contract
 * classes whose lowercase property names serve as the JSON keys. Each top-level class pairs a type
 * string with either a geometry or a list of features, and each feature nests a properties object
 * and a GuidanceMultilineString geometry. Members marked IsRequired make data-contract
 * deserialization fail when their key is absent. EmitDefaultValue = false leaves null optional
 * lists and numbers out of the written output. Feature works out its boundary-kind flags by
 * comparing the boundarytype string against the BoundaryType values.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson
{
    /// <summary>
    /// Feature collection of guidance curves, each feature tagged through properties.curvetype.
    /// </summary>
    [DataContract]
    public class GeoJsonABCurve
    {
        [DataMember(IsRequired = true)]
        public string type { get; set; }

        [DataMember(IsRequired = true)]
        public List<ABCurveFeature> features { get; set; }
    }

    [DataContract]
    public class ABCurveFeature
    {
        [DataMember(IsRequired = true)]
        public string type { get; set; }

        [DataMember(IsRequired = true)]
        public Property properties { get; set; }

        [DataMember(IsRequired = true)]
        public GuidanceMultilineString geometry { get; set; }
    }

    [DataContract]
    public class GuidanceMultilineString
    {
        [DataMember(IsRequired = true)]
        public string type { get; set; }

        /// <summary>
        /// Nests as in a GeoJSON MultiLineString: lines, then positions within a line, then the
        /// numbers of one position, so [[[1.0,2.0],[3.0,4.0]]] is one line of two points.
        /// </summary>
        [DataMember(IsRequired = true)]
        public List<List<List<double>>> coordinates { get; set; }
    }

    [DataContract]
    public class Property
    {
        [DataMember(IsRequired = true)]
        public string curvetype { get; set; }
    }

    [DataContract]
    public class GeoJsonAdaptiveCurve
    {
        [DataMember(IsRequired = true)]
        public string type { get; set; }

        [DataMember(IsRequired = true)]
        public GuidanceMultilineString geometry { get; set; }
    }

	[DataContract]
	public class GeoJsonBoundary
	{
		[DataMember(IsRequired = true)]
		public string type { get; set; }

		[DataMember(IsRequired = true)]
		public List<Feature> features { get; set; }
	}

	[DataContract]
	public class Feature
	{
		[DataMember(IsRequired = true)]
		public string type { get; set; }
        
        [DataMember(IsRequired = true)]
        public int id { get; set; }

        [DataMember(IsRequired = true)]
        public GuidanceMultilineString geometry { get; set; }

        [DataMember(IsRequired = true)]
        public BoundaryAttributes properties { get; set; }

        /// <summary>
        /// Pattern matching makes every flag false when properties or boundarytype is null. The
        /// comparisons are exact and case-sensitive, so "exterior" matches nothing. A headland type
        /// counts on two axes: DrivenInteriorHeadland makes IsHeadLand, IsDrivenHeadLand and
        /// IsInterior true and IsExterior false.
        /// </summary>
        [IgnoreDataMember]
        public bool IsHeadLand => ((properties?.boundarytype) is string boundaryType)
                                    && (boundaryType == BoundaryType.OffsetGeneratedExteriorHeadland
									|| boundaryType == BoundaryType.OffsetGeneratedInteriorHeadland
                                    || boundaryType == BoundaryType.DrivenExteriorHeadland
                                    || boundaryType == BoundaryType.DrivenInteriorHeadland);

        [IgnoreDataMember]
        public bool IsDrivenHeadLand => ((properties?.boundarytype) is string boundaryType)
                                    && (boundaryType == BoundaryType.DrivenExteriorHeadland
                                    || boundaryType == BoundaryType.DrivenInteriorHeadland);

        /// <summary>
        /// Plain Interior and both interior headland kinds count here, and the exterior set mirrors
        /// this, so no known boundarytype is both interior and exterior.
        /// </summary>
        [IgnoreDataMember]
        public bool IsInterior => ((properties?.boundarytype) is string boundaryType)
                                     && (boundaryType == BoundaryType.Interior
                                      || boundaryType == BoundaryType.OffsetGeneratedInteriorHeadland
                                      || boundaryType == BoundaryType.DrivenInteriorHeadland);

        [IgnoreDataMember]
        public bool IsExterior => ((properties?.boundarytype) is string boundaryType)
                                         && (boundaryType == BoundaryType.Exterior
                                          || boundaryType == BoundaryType.OffsetGeneratedExteriorHeadland
                                          || boundaryType == BoundaryType.DrivenExteriorHeadland);
	}

    [DataContract]
    public class BoundaryAttributes
    {
        [DataMember]
        public bool ispassable { get; set; }

        /// <summary>
        /// Null means never assigned; isactive then reads as true. When the key is absent from
        /// input, the setter is not called, and the boundary still counts as active.
        /// </summary>
        private bool? _active;
        [DataMember]
        public bool isactive
        {
            // Only an explicit false makes the boundary inactive. The getter never yields null, so
            // isactive is always written on output.
            get { return (_active == null) || (bool)_active; }
            set { _active = value; }
        }

        [DataMember(IsRequired = true)]
        public string boundarytype { get; set; }

        [DataMember]
        public string name { get; set; }

        [DataMember]
        public int? parent { get; set; }

        [DataMember]
        public int? offsetid { get; set; }

        [DataMember]
        public int signaltype { get; set; }

        /// <summary>
        /// Only written when non-null, so boundaries without this value serialize without the key.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public double? maxDistanceSnap_m { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public List<DatumRange> datums { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public List<LocationSourceRange> locationSources { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public List<SignalTypeRange> signalTypes { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public List<int> horizontalErrorEstimates_mm { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? creationMethod { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? simplificationAlgorithm { get; set; }
    }
    [DataContract]
    public class DatumRange
    {
        [DataMember(IsRequired = true)]
        public int datumId { get; set; }

        [DataMember(IsRequired = true)]
        public int startPointIndex { get; set; }

        [DataMember(IsRequired = true)]
        public int endPointIndex { get; set; }
    }

    [DataContract]
    public class LocationSourceRange
    {
        [DataMember(IsRequired = true)]
        public int startPointIndex { get; set; }

        [DataMember(IsRequired = true)]
        public int endPointIndex { get; set; }

        [DataMember(IsRequired = true)]
        public int locationSourceDomainTag { get; set; }
    }

    [DataContract]
    public class SignalTypeRange
    {
        [DataMember(IsRequired = true)]
        public int startPointIndex { get; set; }

        [DataMember(IsRequired = true)]
        public int endPointIndex { get; set; }

        [DataMember(IsRequired = true)]
        public int signalTypeDomainTag { get; set; }
    }

    /// <summary>
    /// The boundarytype strings that Feature's flags compare against, each equal to its own field
    /// name.
    /// </summary>
    public class BoundaryType
    {
        public static string Exterior = "Exterior";
        public static string Interior = "Interior";
        public static string OffsetGeneratedExteriorHeadland = "OffsetGeneratedExteriorHeadland";
	    public static string OffsetGeneratedInteriorHeadland = "OffsetGeneratedInteriorHeadland";
        public static string DrivenExteriorHeadland = "DrivenExteriorHeadland";
        public static string DrivenInteriorHeadland = "DrivenInteriorHeadland";
    }

    /// <summary>
    /// Generic flag wrapper; T sets the geometry shape that is read or written.
    /// </summary>
    [DataContract]
    public class GeoJsonFlag<T>
    {
        [DataMember(IsRequired = true)]
        public string type { get; set; }

        [DataMember(IsRequired = true)]
        public T geometry { get; set; }
    }

    /// <summary>
    /// The KnownType list lets the object-typed coordinates hold a single position, a list of
    /// positions or a list of position lists at run time.
    /// </summary>
    [DataContract]
    [KnownType(typeof(List<double>))]
    [KnownType(typeof(List<List<double>>))]
    [KnownType(typeof(List<List<List<double>>>))]
    public class FlagShape
    {
        [DataMember(IsRequired = true)]
        public string type { get; set; }

        [DataMember(IsRequired = true)]
        public object coordinates { get; set; }
    }
}
