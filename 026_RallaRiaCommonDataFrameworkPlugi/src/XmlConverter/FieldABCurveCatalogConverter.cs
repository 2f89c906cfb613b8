/*
 * Rewrites an AB-curve field catalog file in place so that it uses the field import/export
 * namespace. The pre-processor swaps the old default namespace declaration for the import/export
 * one in the raw text before parsing. The listed elements are then found under that namespace, and
 * DoConversion gives each an empty xmlns declaration; no post-processing runs.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.XmlConverter
{
	public class FieldABCurveCatalogConverter : XmlConverter
	{
		private const string _nsURI = "urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExport";
		private const string _invalidNsURI = "urn:schemas-rallaria-com:RCD:SpatialCatalog:ABCurveFieldImportExport";


		/// <summary>
		/// Local names of the elements that DoConversion takes out of the default namespace.
		/// </summary>
		private static readonly List<string> _nodesToChange;


		static FieldABCurveCatalogConverter()
		{
			_nodesToChange = new List<string>();
			_nodesToChange.Add("FileSchemaVersion");
			_nodesToChange.Add("SourceApp");
			_nodesToChange.Add("Setup");
			_nodesToChange.Add("SpatialItems");
			_nodesToChange.Add("ABCurve");
		}


		public FieldABCurveCatalogConverter(string filePath) : base(filePath, PreProcessor, null)
		{
			// Nothing to do
		}


		protected override object DoConversion(XmlDocument doc)
		{
			ChangeElementsNamespace(doc, _nodesToChange, _nsURI, string.Empty);
			return null;
		}


		#region Helper Methods

		private static string PreProcessor(string text, object context)
		{
			string findValue = string.Format("xmlns=\"{0}\"", _invalidNsURI);
			string replaceValue = string.Format("xmlns=\"{0}\"", _nsURI);

			// The search text is used as a regex pattern, but it holds no metacharacters, so every
			// literal occurrence is replaced.
			return Regex.Replace(text, findValue, replaceValue);
		}

		#endregion
	}
}
