namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:Base")]
    public class ABLineTypeSpatialProjectionReferencePoint : RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.ISpatialProjectionReferencePoint
    {
        public VariableRepresentationValueType vrElevation;
        
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		[System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.Representation.RepresentationSystem.VariableNumber Elevation
        {
            get { return ModelUtil.CreateVariableNum(this.vrElevation); }
            set { ModelUtil.SetType(ref vrElevation, value); }
        }

		internal static ABLineTypeSpatialProjectionReferencePoint Create(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.ISpatialProjectionReferencePoint spatialProjectionReferencePoint)
        {
            if (spatialProjectionReferencePoint is ABLineTypeSpatialProjectionReferencePoint)
            {
                return (ABLineTypeSpatialProjectionReferencePoint)((ABLineTypeSpatialProjectionReferencePoint)spatialProjectionReferencePoint).MemberwiseClone();
            }

            return ModelUtil.CreateShallowCopy<ABLineTypeSpatialProjectionReferencePoint>(spatialProjectionReferencePoint);
        }
    }
}
