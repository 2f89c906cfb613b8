/*
 * Rewrites decimal commas as periods in the value attributes of the direct children of each
 * OperationalValue element in a setup file.
 */
using System;
using System.Xml;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.XmlConverter
{
	public class SetupFileConverter : XmlConverter
	{
		private const string _nsURI = "urn:schemas-rallaria-com:RCD:Setup";


		static SetupFileConverter()
		{
			// Nothing to do
		}


		public SetupFileConverter(string filePath) : base(filePath)
		{
			// Nothing to do
		}


		protected override object DoConversion(XmlDocument doc)
		{
			foreach (XmlNode rootNode in doc.GetElementsByTagName("OperationalValue"))
			{	// Search all OperationalValues, and change comma (if any) to period
				foreach (XmlNode childNode in rootNode.ChildNodes)
				{
					if (childNode.Attributes == null)
						continue;
					foreach (XmlAttribute attr in childNode.Attributes)
					{
						if (attr.Name == "value")
						{
							string val = attr.Value;
							// Every comma is replaced, so "1,5" becomes "1.5" and "1,234,5"
							// becomes "1.234.5". Empty values and values without commas are left
							// untouched.
							if (!string.IsNullOrEmpty(val) && val.Contains(","))
							{
								val = val.Replace(",", ".");
								attr.Value = val;
							}
						}
					}
				}
			}
			return null;
		}
	}
}
