/*
 * Moves the Setup and FlagSessionLayer elements of a field flag catalog into the field flags
 * namespace, but only those parsed in no namespace, by writing that URI as their xmlns attribute.
 * Their children are not touched, and no text pre- or post-processing runs.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.XmlConverter
{
	public class FieldFlagCatalogConverter : XmlConverter
	{
		private const string _nsURI = "urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldFlags";
		private static readonly List<string> _nodesToChange;


		static FieldFlagCatalogConverter()
		{
			_nodesToChange = new List<string>();
			_nodesToChange.Add("Setup");
			_nodesToChange.Add("FlagSessionLayer");
		}


		public FieldFlagCatalogConverter(string filePath) : base(filePath)
		{
			// Nothing to do
		}


		protected override object DoConversion(XmlDocument doc)
		{
			ChangeElementsNamespace(doc, _nodesToChange, string.Empty, _nsURI);
			return null;
		}
	}
}
