namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS
{
	/// <summary>
	/// Default spatial extents are used to set a background 
	/// map until valid shapes are defined in the Shapefile.
	/// There are separate defaults for applications that use 
	/// the Apex Map Object Interface and those that use the
	/// Tatuk(tm) Map Server Object Interface.
	/// </summary>
	public enum GisDefaultExtent
	{
		/// <summary>
		/// The Apex members all share 0, so Enum.ToString on any of them cannot tell them apart.
		/// </summary>
		ApexMinLat = 0,
		ApexMinLon = 0,

		ApexMaxLat = 0,
		ApexMaxLon = 0,

		/// <summary>
		/// The Tatuk minimums are 1 and the maximums -1, so min exceeds max until real shapes
		/// replace this extent.
		/// </summary>
		TatukMinLat = 1,
		TatukMinLon = 1,

		TatukMaxLat = -1,
		TatukMaxLon = -1
	};

	/// <summary>
	/// Shape types supported by the ShapeFile reader and writer.
	/// </summary>
	public enum ShapeFileShapeType
	{
		/// <summary>
		/// Values are the shapefile type codes: Null is 0 and Point 1 implicitly. They are stored
		/// in the file, so never renumber them.
		/// </summary>
		Null,
		Point,
		PolyLine = 3,
		Polygon = 5,
		Multipoint = 8,

		PointZ = 11,
		PolyLineZ = 13,
		PolygonZ = 15,
		MultiPointZ = 18,

		PointM = 21,
		PolyLineM = 23,
		PolygonM = 25,
		MultiPointM = 28,

		MultiPatch = 31
	};

	public delegate byte RcdColorIndexRetriever(byte red, byte green, byte blue);
}
