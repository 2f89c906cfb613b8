using System;
using System.ComponentModel;
using System.Xml.Serialization;
using DFModels = RallaRia.CommonDataFramework.Plugins.RCD.Models;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
/// <remarks/>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[global::System.SerializableAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
public class RecordedOperationTypeTankFillCalculatorRef
	{
		
		/// <remarks/>
		[global::System.Xml.Serialization.XmlElementAttribute("SessionRef")]
		public EntityReplicationRefType _SessionRef;
		
		/// <remarks/>
		[global::System.Xml.Serialization.XmlElementAttribute("TankRef")]
		public EntityReplicationRefType _TankRef;
	}
}
