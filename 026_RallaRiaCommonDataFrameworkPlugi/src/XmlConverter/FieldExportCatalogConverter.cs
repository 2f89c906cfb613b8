/*
 * Puts SpatialCatalog elements that sit in no namespace into the field catalog namespace by
 * writing that URI as their xmlns declaration, after which the base class saves the file back to
 * its path.
 */
using System.Collections.Generic;
using System.Xml;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.XmlConverter
{
	public class FieldExportCatalogConverter : XmlConverter
	{
		private const string _nsURI = "urn:schemas-rallaria-com:RCD:SpatialCatalog:Field";
		private static readonly List<string> _nodesToChange;


		static FieldExportCatalogConverter()
		{
			_nodesToChange = new List<string>();
			_nodesToChange.Add("SpatialCatalog");
		}


		public FieldExportCatalogConverter(string filePath) : base(filePath)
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
