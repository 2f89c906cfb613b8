namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:Base")]
    public class ABLineTypeSpatialProjection : RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IABLineSpatialProjection
    {
        public DefinedTypeRepresentationValue dtProjectionType;

        [System.Xml.Serialization.XmlElementAttribute("ReferencePoint")]
        public ABLineTypeSpatialProjectionReferencePoint _ReferencePoint;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.ISpatialProjectionReferencePoint ReferencePoint
        {
            get { return this._ReferencePoint; }
            set { this._ReferencePoint = ABLineTypeSpatialProjectionReferencePoint.Create(value); }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.ProjectionType ProjectionType
        {
            get { return this.MapProjectionTypeToEnum(this.dtProjectionType); }
            set { MapProjectionTypeToDt(value); }
        }
        
        private void MapProjectionTypeToDt(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.ProjectionType projectionType)
        {
            var representation = 
                projectionType == RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.ProjectionType.NonRallaRia1 ? "dtiNonRallaRia1" :
                projectionType == RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.ProjectionType.NonRallaRia2 ? "dtiNonRallaRia2" :
                projectionType == RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.ProjectionType.NonRallaRia3 ? "dtiNonRallaRia3" :
                projectionType == RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.ProjectionType.RallaRia ? "dtiProjectionWelvelia" : null;

            var rep = ModelUtil.CreateDefinedTypeVal("dtProjectionType", representation);
            ModelUtil.SetType(ref dtProjectionType, rep);
        }

        private RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.ProjectionType MapProjectionTypeToEnum(DefinedTypeRepresentationValue projectionType)
        {
            switch(projectionType.value)
            {
                    case "dtiNonRallaRia1":
                        return RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.ProjectionType.NonRallaRia1;
                    case "dtiNonRallaRia2":
                        return RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.ProjectionType.NonRallaRia2;
                    case "dtiNonRallaRia3":
                        return RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.ProjectionType.NonRallaRia3;
                    case "dtiProjectionWelvelia":
                        return RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.ProjectionType.RallaRia;
                    default:
                        throw new NotSupportedException();
            }
        }

        internal static ABLineTypeSpatialProjection Create(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IABLineSpatialProjection abLineSpatialProjection)
        {
            if (abLineSpatialProjection is ABLineTypeSpatialProjection)
            {
                return (ABLineTypeSpatialProjection)((ABLineTypeSpatialProjection)abLineSpatialProjection).MemberwiseClone();
            }

            return ModelUtil.CreateShallowCopy<ABLineTypeSpatialProjection>(abLineSpatialProjection);
        }
    }
}
