/*
 * Moves the type, action and value children of each prefixed FunctionDefinition element in a log
 * file into the setup namespace by writing an xmlns attribute on them.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.XmlConverter
{
	public class LogFileConverter : XmlConverter
	{
		private const string _setupNsURI = "urn:schemas-rallaria-com:RCD:Setup";
		private readonly string _nsSetupPrefix;

		public LogFileConverter(string filePath, string nsSetupPrefix) : base(filePath)
		{
			_nsSetupPrefix = nsSetupPrefix;
		}

		protected override object DoConversion(System.Xml.XmlDocument doc)
		{
			// GetElementsByTagName matches the qualified name, so this prefix must equal the one
			// in the file; with "s" the search is for "s:FunctionDefinition".
			string nodeName = _nsSetupPrefix + ":FunctionDefinition";

			// Search all FunctionDefinition nodes, and within them update the function type, action and value to the new namespace
			foreach (System.Xml.XmlNode node in doc.GetElementsByTagName(nodeName))
			{
				foreach (System.Xml.XmlNode childNode in node.ChildNodes)
				{
					if (childNode.Name == "dtFunctionType"   ||
					    childNode.Name == "dtFunctionAction" ||
					    childNode.Name == "vrFunctionValue")
					{
						ChangeNamespace(childNode, _setupNsURI, false);
					}
				}
			}

			return null;
		}
	}
}
