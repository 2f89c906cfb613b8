using System;
using System.ComponentModel;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RepresentationSystem = RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    /// <summary>
    /// Fertilizer is an application product, and has all of the attributes of said product.  However when used in a 
    /// Prescription it references a specific Fertilizer-Type.  Fertilizer-Type is our proprietary set of fertilizers.  
    /// We will support multiple fertilizer types.
    /// </summary>
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.ComponentModel.DesignerCategory("code")]
    public abstract class FertilizerType
        : ProductType
    {
        /// <remarks/>
        [XmlAttribute]
        public string fertilizerTypeRef;

        /// <remarks/>
        protected FertilizerType() : base()
        {
        }

        /// <remarks/>
        protected FertilizerType(Guid id, Guid hostID, IProductType prodType) : base(id, hostID, prodType)
        {
        }
    }
}
