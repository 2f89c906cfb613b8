#pragma warning disable 1591

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    
    
    /// <summary>
    ///<para xml:lang="en" business_use="field_data">CHEMICAL TYPE DERIVED TYPE. &lt;br&gt; 
    ///FOR INTERNAL USE ONLY</para>
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    public abstract class ChemicalType : ProductType {
        /// <summary>
        ///<para xml:lang="en">Identifies as a restricted use chemical</para>
        ///</summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool restrictedUse;
        /// <summary>
        ///<para xml:lang="en">One use it to reference an instance of a chemicalType.&lt;br/&gt;
        ///It is an entity reference and may only be used in serialization.&lt;br/&gt;
        ///For internal use not visible in model</para>
        ///</summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string chemicalTypeRef;
        protected ChemicalType(System.Guid id, System.Guid hostID, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IProductType prodType) : 
                base(id, hostID, prodType) {
        }
        public ChemicalType() {
            this.restrictedUse = false;
        }
        /// <summary>
        ///<para xml:lang="en" business_use="field_data">Is this item a restricted use chemical</para>
        ///<para business_use="field_data">Is this item a restricted use chemical</para>
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.DisplayNameAttribute("Restricted Use")]
        public bool RestrictedUse {
            get {
                return this.restrictedUse;
            }
            set {
                this.restrictedUse = value;
            }
        }
    }
}
#pragma warning restore 1591
