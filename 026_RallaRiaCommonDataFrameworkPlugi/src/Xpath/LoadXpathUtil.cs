namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath
{
	using System.IO;
	using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;

	/// <summary>
	/// Reads crop year, load number, load name and destination from an RCDLoadFile. A load has no
	/// field, so FieldID and the client, farm and field queries return null.
	/// </summary>
	public class LoadXpathUtil : RcdXpathUtil
	{
		#region Constants

		private static readonly string CommonQuery;
		private static readonly string CropSeasonQuery;
		private static readonly string LoadNameEridQuery;
		private static readonly string LoadDetailNameFetchQuery;
		private static readonly string LoadDestinationEridQuery;
		private static readonly string LoadNumberQuery;

		#endregion

		#region Con(De)structors

		/// <summary>
		/// The extra "/" placed before CommonQuery, which already starts with "/", yields "//".
		/// This lets the user-defined instances be found at any depth.
		/// </summary>
		static LoadXpathUtil()
		{
			CommonQuery = string.Format("/{0}:RCDLoadFile/{0}:Setup", RCDLoadFile.Prefix);
			CropSeasonQuery = string.Format("/{0}:RCDLoadFile/{0}:LoadIdentity/@cropYear", RCDLoadFile.Prefix);
			LoadNumberQuery = string.Format("/{0}:RCDLoadFile/{0}:LoadIdentity/@loadNumber", RCDLoadFile.Prefix);
			LoadDetailNameFetchQuery = string.Format("/{0}/{1}:UserDefinedType/{1}:UserDefinedTypeInstance", CommonQuery, SetupFile.Prefix);
			LoadNameEridQuery = string.Format("/{0}:RCDLoadFile/{0}:LoadIdentity/@loadNameRef", RCDLoadFile.Prefix);
			LoadDestinationEridQuery = string.Format("/{0}:RCDLoadFile/{0}:LoadIdentity/@loadDestinationRef", RCDLoadFile.Prefix);
		}

		/// <summary>
		/// Instantiate the Xpath wrapper with the specified Xml string.
		/// </summary>
		/// <param name="xml">RCD Xml string</param>
		public LoadXpathUtil(string xml)
			: base(xml, RCDLoadFile.QualifiedNamespaces)
		{
		}

		/// <summary>
		/// Instantiate the Xpath wrapper with the specified input stream.
		/// </summary>
		/// <param name="stream">Input stream</param>
		public LoadXpathUtil(Stream stream)
			: this(stream, false)
		{
		}

		/// <summary>
		/// Instantiate the Xpath wrapper with the specified input stream.
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="resetStream">If true, reset stream to begin and after reading</param>
		public LoadXpathUtil(Stream stream, bool resetStream)
			: base(stream, resetStream, RCDLoadFile.QualifiedNamespaces)
		{
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Is this a valid RcdXpathUtil load
		/// </summary>
		public override bool IsValid
		{
			get
			{
				// Validity rests only on a non-empty cropYear in LoadIdentity.
				return !string.IsNullOrEmpty(this.CropSeason);
			}
		}

		/// <summary>
		/// FileID of the load file
		/// </summary>
		public override string FieldID
		{
			get
			{
				// Callers must handle null here because a load file carries no field reference.
				return null;
			}
		}

		/// <summary>
		/// Crop Season of the load file
		/// </summary>
		public string CropSeason
		{
			get
			{
				return this.GetFirstName(CropSeasonQuery);
			}
		}

		/// <summary>
		/// Load number of the load file
		/// </summary>
		public string LoadNumber
		{
			get
			{
				return this.GetFirstName(LoadNumberQuery);
			}
		}

		/// <summary>
		/// Load name of the load file
		/// </summary>
		public string LoadName
		{
			get
			{
				return this.GetReferencingLoadDetailName(LoadNameEridQuery, LoadDetailNameFetchQuery);
			}
		}

		/// <summary>
		/// Load destination of the load file
		/// </summary>
		public string LoadDestination
		{
			get
			{
				return this.GetReferencingLoadDetailName(LoadDestinationEridQuery, LoadDetailNameFetchQuery);
			}
		}

		/// <summary>
		/// The name of the Client if this is an agronomy file
		/// </summary>
		protected override string ClientNameQuery
		{
			get
			{
				// No client, farm or field name is read from a load file, so these return null
				// rather than a query.
				return null;
			}
		}

		/// <summary>
		/// The name of the Farm if this is an agronomy file
		/// </summary>
		protected override string FarmNameQuery
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// The name of the Field if this is an agronomy file
		/// </summary>
		protected override string FieldNameQuery
		{
			get
			{
				return null;
			}
		}

		private string GetReferencingLoadDetailName(string eridQuery, string fetchQuery)
		{
			var xpathQuery = string.Format("{0}[@erid='{1}']/@name", fetchQuery, this.GetFirstName(eridQuery));

			return this.GetFirstName(xpathQuery);
		}

		#endregion
	}
}
