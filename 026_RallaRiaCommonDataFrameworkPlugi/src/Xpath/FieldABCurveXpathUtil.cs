namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath
{
	using System.IO;
	using System.Xml;

	using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;

	/// <summary>
	/// Reads the field reference and the client, farm and field names from an AB curve file in the
	/// SpatialCatalog2 namespace. The base class runs the name queries that the overrides below
	/// return.
	/// </summary>
	public class FieldABCurveXpathUtil : RcdXpathUtil
	{
		#region Constants

		private static readonly string FieldIdQuery;
		private static readonly string CommonQuery;
		private static readonly string ClientQuery;
		private static readonly string FarmQuery;
		private static readonly string FieldQuery;

		#endregion

		#region Con(De)structors

		/// <summary>
		/// Builds the query strings once per type from the namespace and setup prefixes. All
		/// instances share them, and they never change after the type is loaded.
		/// </summary>
		static FieldABCurveXpathUtil()
		{
			FieldIdQuery = string.Format("{0}:SpatialCatalog/SpatialItems/@eridFieldRef", SpatialCatalog2.Namespace);
			CommonQuery = string.Format("/{0}:SpatialCatalog/Setup", SpatialCatalog2.Namespace);
			// Client, farm and field names all sit under the catalog's Setup element, so a change
			// to CommonQuery moves all three queries.
			ClientQuery = string.Format("{0}/{1}:Participant/{1}:Client/@name", CommonQuery,
				SetupFile.Prefix);
			FarmQuery = string.Format("{0}/{1}:Farm/@name", CommonQuery, SetupFile.Prefix);
			FieldQuery = string.Format("{0}/{1}:Field/@name", CommonQuery, SetupFile.Prefix);
		}
		/// <summary>
		/// Instantiate the Xpath wrapper with the specified Xml string.
		/// </summary>
		/// <param name="xml">RCD Xml string</param>
		public FieldABCurveXpathUtil(string xml)
			: base(xml, SpatialCatalog2.QualifiedNamespaces)
		{
		}

		/// <summary>
		/// Instantiate the Xpath wrapper with the specified input stream.
		/// </summary>
		/// <param name="stream">Input stream</param>
		public FieldABCurveXpathUtil(Stream stream)
			: this(stream, false)
		{
		}

		/// <summary>
		/// Instantiate the Xpath wrapper with the specified input stream.
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="resetStream">If true, reset stream to begin and after reading</param>
		public FieldABCurveXpathUtil(Stream stream, bool resetStream)
			: base(stream, resetStream, SpatialCatalog2.QualifiedNamespaces)
		{
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Field erid
		/// </summary>
		public override string FieldID
		{
			get
			{
				// The value from GetFirstName is passed through ModelUtil.RemoveGuidBraces, so
				// callers get that form rather than the raw attribute text.
				return ModelUtil.RemoveGuidBraces(this.GetFirstName(FieldIdQuery));
			}
		}

		/// <summary>
		/// The name of the Client if this is an agronomy file
		/// </summary>
		protected override string ClientNameQuery
		{
			get
			{
				return ClientQuery;
			}
		}

		/// <summary>
		/// The name of the Farm if this is an agronomy file
		/// </summary>
		protected override string FarmNameQuery
		{
			get
			{
				return FarmQuery;
			}
		}

		/// <summary>
		/// The name of the Field if this is an agronomy file
		/// </summary>
		protected override string FieldNameQuery
		{
			get
			{
				return FieldQuery;
			}
		}

		#endregion
	}
}
