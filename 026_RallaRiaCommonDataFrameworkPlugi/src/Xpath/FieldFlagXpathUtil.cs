namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath
{
	using System.IO;
	using System.Xml.XPath;
	using System.Xml;

	using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;

	/// <summary>
	/// Reads the field reference and the client, farm and field names from a flag file in the
	/// SpatialCatalog4 namespace.
	/// </summary>
	public class FieldFlagXpathUtil : RcdXpathUtil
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
		/// Builds the shared query strings once per type. The leading slash anchors each query at
		/// the document root.
		/// </summary>
		static FieldFlagXpathUtil()
		{
			FieldIdQuery = string.Format("/{0}:SpatialCatalog/{0}:SpatialItems/@eridFieldRef", SpatialCatalog4.Namespace);
			CommonQuery = string.Format("/{0}:SpatialCatalog/{0}:Setup", SpatialCatalog4.Namespace);
			// All three name queries hang off the prefixed Setup element, so a change to
			// CommonQuery moves them all.
			ClientQuery = string.Format("{0}/{1}:Participant/{1}:Client/@name", CommonQuery,
				SetupFile.Prefix);
			FarmQuery = string.Format("{0}/{1}:Farm/@name", CommonQuery, SetupFile.Prefix);
			FieldQuery = string.Format("{0}/{1}:Field/@name", CommonQuery, SetupFile.Prefix);
		}

		/// <summary>
		/// Instantiate the Xpath wrapper with the specified Xml string.
		/// </summary>
		/// <param name="xml">RCD Xml string</param>
		public FieldFlagXpathUtil(string xml)
			: base(xml, SpatialCatalog4.QualifiedNamespaces)
		{
		}

		/// <summary>
		/// Instantiate the Xpath wrapper with the specified input stream.
		/// </summary>
		/// <param name="stream">Input stream</param>
		public FieldFlagXpathUtil(Stream stream)
			: this(stream, false)
		{
		}

		/// <summary>
		/// Instantiate the Xpath wrapper with the specified input stream.
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="resetStream">If true, reset stream to begin and after reading</param>
		public FieldFlagXpathUtil(Stream stream, bool resetStream)
			: base(stream, resetStream, SpatialCatalog4.QualifiedNamespaces)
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
