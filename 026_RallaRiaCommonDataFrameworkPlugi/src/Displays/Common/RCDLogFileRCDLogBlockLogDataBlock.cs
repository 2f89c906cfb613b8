using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using DFModels = RallaRia.CommonDataFramework.Plugins.RCD.Models;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
	/// <remarks/>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[global::System.SerializableAttribute()]
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
	[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
	public class RCDLogFileRCDLogBlockLogDataBlock : LogDataBlockType, DFModels.RCD.Log.ILogDataBlock
	{
		/// <summary>
		/// Exposes the logDataProcessor attribute; the raw block content stays in _Any as an
		/// unparsed XML element.
		/// </summary>
		[XmlIgnore]
		public String Processor
		{
			get
			{
				// An absent attribute is shown as an empty string, so callers never receive null.
				return (logDataProcessor ?? "");
			}
		}

		/// <summary>Sets the reference objects for this log data block; it has none.</summary>
		public void SetReferences()
		{
		}

		/// <summary>Validates references that have been set to other entities.</summary>
		/// <param name="errors">The collection to store error messages.</param>
		/// <returns>Always true.</returns>
		public Boolean ValidateReferences(System.Collections.Generic.ICollection<string> errors)
		{
			// A raw log data block holds no references to other entities, so there is nothing that
			// could fail validation.
			return true;
		}
	}

	/// <remarks/>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[global::System.SerializableAttribute()]
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
	public class LogDataBlockType
	{
		/// <remarks/>
		[global::System.Xml.Serialization.XmlAnyElementAttribute()]
		public XmlElement _Any;

		/// <remarks/>
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public string logDataProcessor;
	}
}
