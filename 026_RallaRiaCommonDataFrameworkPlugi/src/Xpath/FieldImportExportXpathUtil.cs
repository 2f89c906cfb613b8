namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath
{
	using System.IO;
	using System.Xml;

	using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;

	/// <summary>
	/// Reads the field reference, the client, farm and field names, and headland offset presence
	/// from a field import or export file in the SpatialCatalog7 namespace.
	/// </summary>
	public class FieldImportExportXpathUtil : RcdXpathUtil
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
		/// Builds the shared query strings once per type from the namespace and setup prefixes.
		/// </summary>
		static FieldImportExportXpathUtil()
		{
			FieldIdQuery = string.Format("{0}:SpatialCatalog/SpatialItems/@eridFieldRef", SpatialCatalog7.Namespace);
			CommonQuery = string.Format("/{0}:SpatialCatalog/Setup", SpatialCatalog7.Namespace);
			// Client, farm and field names all sit under Setup, so a change to CommonQuery moves
			// all three.
			ClientQuery = string.Format("{0}/{1}:Participant/{1}:Client/@name", CommonQuery,
				SetupFile.Prefix);
			FarmQuery = string.Format("{0}/{1}:Farm/@name", CommonQuery, SetupFile.Prefix);
			FieldQuery = string.Format("{0}/{1}:Field/@name", CommonQuery, SetupFile.Prefix);
		}

		/// <summary>
		/// Instantiate the Xpath wrapper with the specified Xml string.
		/// </summary>
		/// <param name="xml">RCD Xml string</param>
		public FieldImportExportXpathUtil(string xml)
			: base(xml, SpatialCatalog7.QualifiedNamespaces)
		{
		}

		/// <summary>
		/// Instantiate the Xpath wrapper with the specified input stream.
		/// </summary>
		/// <param name="stream">Input stream</param>
		public FieldImportExportXpathUtil(Stream stream)
			: this(stream, false)
		{
		}

		/// <summary>
		/// Instantiate the Xpath wrapper with the specified input stream.
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="resetStream">If true, reset stream to begin and after reading</param>
		public FieldImportExportXpathUtil(Stream stream, bool resetStream)
			: base(stream, resetStream, SpatialCatalog7.QualifiedNamespaces)
		{
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Gets a value indicating whether exterior headland exterior offset exists in the file
		/// </summary>
		public bool ContainsExteriorHeadlandOffset
		{
			get
			{
				// This is a plain substring test on the navigator's inner markup. It matches the
				// text anywhere, whether in an element name, an attribute or a value, and it
				// rebuilds the markup string on every call.
				return this.Navigator.InnerXml.Contains("vrHeadlandOffset");
			}
		}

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
