namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {

    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog:Field")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class SpatialCatalogSpatialItemsVarietyLocatorLayerVarietyDataValue : SpatialItemDataPlane, IVarietyData {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CropInputAlias")]
        public SpatialCatalogSpatialItemsVarietyLocatorLayerVarietyDataValueCropInputAlias[] _CropInputAlias;
        
        private Dictionary<System.Guid, byte> _cropInputAliasMap = new Dictionary<System.Guid, byte>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SpatialCatalogSpatialItemsVarietyLocatorLayerVarietyDataValue"/> class.
        /// </summary>
        public SpatialCatalogSpatialItemsVarietyLocatorLayerVarietyDataValue()
        {
        }

        /// <summary>
        /// Gets or sets the variety ID - crop Aliases key value pair.
        /// </summary>
        /// <value>
        /// The product alias map.
        /// </value>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IDictionary<System.Guid, byte> ProductAliasMap 
        {
            get
            {
                return _cropInputAliasMap;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "CropInputAliasMap");

                if (value.Count == 0)
                {
                    throw new System.ArgumentOutOfRangeException("value");
                }

                _cropInputAliasMap = new Dictionary<System.Guid, byte>(value);
                _CropInputAlias = new SpatialCatalogSpatialItemsVarietyLocatorLayerVarietyDataValueCropInputAlias[value.Count];

                int i = 0;
                foreach (System.Guid key in value.Keys)
                {
                    _CropInputAlias[i++] = new SpatialCatalogSpatialItemsVarietyLocatorLayerVarietyDataValueCropInputAlias
                        {
                            eridCropInputRef = ModelUtil.ConvertGuid(key), 
                            cropInputAlias = value[key]
                        };
                }
            }
        }
        
        /// <summary>
        /// Sets the references.
        /// </summary>
        public override void SetReferences()
        {
            base.SetReferences();
            if (_CropInputAlias == null)
            {
                return;
            }

            foreach (var productMap in _CropInputAlias)
            {
                System.Guid productId = System.Guid.Parse(productMap.eridCropInputRef);
                _cropInputAliasMap.Add(productId, productMap.cropInputAlias);
            }
        }        
        
        /// <summary>
        /// Internal method to create the Variety Locator Layer Value
        /// </summary>
        /// <param name="data">Data to create from</param>
        /// <returns>Created value</returns>
        internal static SpatialCatalogSpatialItemsVarietyLocatorLayerVarietyDataValue Create(IVarietyData data)
        {
            if (!(data is SpatialCatalogSpatialItemsVarietyLocatorLayerVarietyDataValue))
            {
                return ModelUtil.CreateShallowCopy<SpatialCatalogSpatialItemsVarietyLocatorLayerVarietyDataValue>(data);
            }

            return (SpatialCatalogSpatialItemsVarietyLocatorLayerVarietyDataValue)((SpatialCatalogSpatialItemsVarietyLocatorLayerVarietyDataValue)data).MemberwiseClone();
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog:Field")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SpatialCatalogSpatialItemsVarietyLocatorLayerVarietyDataValueCropInputAlias {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string eridCropInputRef;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte cropInputAlias;
    }
}
