namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
using System.Xml;
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.ObjectModel;
    using System;
    using System.ComponentModel;
    
	[Serializable()]
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:Setup")]
	public class Inputs
	{
        [XmlElementAttribute("Products")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public virtual Products Products { get; set; }

        [XmlElementAttribute("ProductMix")]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<ProductMix>))]
        public virtual List<ProductMix> ProductMix { get; set; }

        [XmlAnyAttribute()]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.CollectionConverter<XmlAttribute>))]
		public virtual List<XmlAttribute> AnyAttr { get; set; }
	}
}
