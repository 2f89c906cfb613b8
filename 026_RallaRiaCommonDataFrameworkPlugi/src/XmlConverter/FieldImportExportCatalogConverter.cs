/*
 * Normalises the namespaces in a field import/export catalog. DoConversion records whether every
 * SpatialCatalog element declares a default namespace, then re-prefixes and undeclares
 * SpatialCatalog and clears the namespace on the sections under the root. It puts chosen Setup,
 * SpatialItems and Boundary children into the setup, base or import/export namespaces. The
 * recorded flag becomes the conversion context, which the post-processor uses to decide whether to
 * strip the import/export declaration from the saved text.
 */
using System.Xml;
using System.Xml.XPath;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.XmlConverter
{
	public class FieldImportExportCatalogConverter : XmlConverter
	{
		private const string NsUri = "urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExport";
		private const string SetupNsUri = "urn:schemas-rallaria-com:RCD:Setup";
		private const string SpatialBaseUri = "urn:schemas-rallaria-com:RCD:SpatialCatalog:Base";


		public FieldImportExportCatalogConverter(string filePath) : base(filePath, null, PostProcessor)
		{
			// Nothing to do
		}


		protected override object DoConversion(XmlDocument doc)
		{
			// Taken before any change, because the next two calls alter the xmlns attributes on
			// SpatialCatalog.
			bool containsNamespace = ContainsNamespace(doc);

			ChangeElementsPrefix(doc, "SpatialCatalog", NsUri, SpatialCatalog7.Namespace);
			ChangeElementsNamespace(doc, "SpatialCatalog", NsUri, null);

			foreach (XmlNode rootElem in doc.ChildNodes)
			{
				foreach (XmlNode node in rootElem.ChildNodes)
				{
					if (node.Name == "FileSchemaVersion" ||
					    node.Name == "SourceApp")
					{
						ClearNamespace(node, containsNamespace);
					}
					else if (node.Name == "Setup")
					{
						ClearNamespace(node, containsNamespace);

						foreach (XmlNode childSetupNode in node.ChildNodes)
						{
							if (childSetupNode.Name == "FileSchemaVersion" ||
							    childSetupNode.Name == "Participant"       ||
							    childSetupNode.Name == "Farm"              ||
							    childSetupNode.Name == "Field")
							{
								ChangeNamespace(childSetupNode, SetupNsUri, false);
							}
						}
					}
					else if (node.Name == "SpatialItems")
					{
						ClearNamespace(node, containsNamespace);
						// Covers every SpatialProjection element in the whole document, not only
						// those under this node.
						UpdateAbLineSpatialProjection(doc);

						foreach(XmlNode childSpatialNode in node.ChildNodes)
						{
							if (childSpatialNode.Name == "HeadLand")
							{
								ChangeNamespace(childSpatialNode, NsUri, true);
							}
							else if (childSpatialNode.Name == "Boundary")
							{
								foreach(XmlNode childBoundaryNode in childSpatialNode.ChildNodes)
								{
									if (childBoundaryNode.Name == "NameIDPair" || 
									    childBoundaryNode.Name == "HeadlandLookup")
									{
										ChangeNamespace(childBoundaryNode, NsUri, false);
									}
								}
							}
						}
					}
				}
			}

			// Files that had no declaration get one on SpatialCatalog; the sections cleared above
			// carry xmlns="" and so stay outside it.
			if (!containsNamespace)
			{
				AddNamespace(doc);
			}

			return containsNamespace;
		}


		private static void UpdateAbLineSpatialProjection(XmlDocument doc)
		{
			foreach (XmlNode node in doc.GetElementsByTagName("SpatialProjection"))
			{
				ChangeNamespace(node, SpatialBaseUri, false);
			}
		}


		/// <summary>
		/// Returns false as soon as one SpatialCatalog element lacks an xmlns attribute, and true
		/// otherwise, including when there is none. Matching is by qualified name, so prefixed
		/// elements are not seen.
		/// </summary>
		private static bool ContainsNamespace(XmlDocument doc)
		{
			XmlNodeList nodes = doc.GetElementsByTagName("SpatialCatalog");

			foreach (XmlNode node in nodes)
			{
				if (node.Attributes != null && node.Attributes["xmlns"] == null)
				{
					return false;
				}
			}

			return true;
		}


		private static void AddNamespace(XmlDocument doc)
		{
			XmlNodeList nodes = doc.GetElementsByTagName("SpatialCatalog");

			foreach (XmlNode node in nodes)
			{
				if (node.Attributes != null && node.Attributes["xmlns"] == null)
				{
					XmlAttribute attr = doc.CreateAttribute("xmlns");
					attr.Value        = NsUri;
					node.Attributes.Append(attr);
				}
			}
		}


		/// <summary>
		/// With a declared namespace the xmlns attribute is removed. Without one it is set to an
		/// empty string, an explicit undeclaration that keeps the node out of the default namespace
		/// AddNamespace adds later.
		/// </summary>
		private static void ClearNamespace(XmlNode node, bool containsNamespace)
		{
			ChangeNamespace(node, containsNamespace ? null : string.Empty, false);
		}


		/// <summary>
		/// Any context that is not a bool counts as true. When true, every literal import/export
		/// xmlns declaration is removed from the saved text; when false the text comes back
		/// unchanged.
		/// </summary>
		private static string PostProcessor(string text, object context)
		{
			bool containsNamespace = true;

			if (context is bool)
			{
				containsNamespace = (bool)context;
			}

			return !containsNamespace ? text : RemoveAllInstances(text, string.Format("xmlns=\"{0}\"", NsUri));
		}
	}
}
