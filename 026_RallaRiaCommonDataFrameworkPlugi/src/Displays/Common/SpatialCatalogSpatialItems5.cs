namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System;
    using System.ComponentModel;
    using System.Xml.Schema;
    using System.Collections.Generic;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
    using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl;
    using RallaRia.Representation.RepresentationSystem;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;



    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExport")]
    public class SpatialCatalogSpatialItems5
    {
        
        [System.Xml.Serialization.XmlElementAttribute("ABLine", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ABLineType[] _ABLine;
        
        [System.Xml.Serialization.XmlElementAttribute("CurvedTrackLine", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CurvedTrackLineType[] _CurvedTrackLine;
        
        [System.Xml.Serialization.XmlElementAttribute("HeadLand", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SpatialCatalogSpatialItemsHeadLand[] _HeadLand;
        
        [System.Xml.Serialization.XmlElementAttribute("Boundary", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SpatialCatalogSpatialItemsBoundary _Boundary;
        
        [System.Xml.Serialization.XmlElementAttribute("CircleTrack", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CircleType[] _CircleTrack;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string eridFieldRef;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExport")]
    public class SpatialCatalogSpatialItemsHeadLand : EntityReplicationNamedType, IHeadlandGroup
    {

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VariableRepresentationValueType vrHeadlandOffset;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VariableRepresentationValueType vrInteriorHeadlandOffset;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool useAsTurnPredictor;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool useDrivenExteriorHeadland;

        private const int HeadlandRepTag = 14;
        private const int InteriorHeadlandRepTag = 162;

        public SpatialCatalogSpatialItemsHeadLand()
        {
            useDrivenExteriorHeadland = false;
        }

        public SpatialCatalogSpatialItemsHeadLand(Guid id, Guid hostID)
            : base(id, hostID)
        {
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsTurnPredictor
        {
            get
            {
                return useAsTurnPredictor;
            }
            set
            {
                useAsTurnPredictor = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDrivenExterior
        {
            get
            {
                return useDrivenExteriorHeadland;
            }
            set
            {
                useDrivenExteriorHeadland = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public VariableNumber ExteriorOffset
        {
            get
            {
                return ModelUtil.CreateVariableNum(vrHeadlandOffset);
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "ExteriorOffset");
                ModelUtil.VerifyRepresentation(value, HeadlandRepTag, "ExteriorOffset");
                ModelUtil.SetType(ref vrHeadlandOffset, value);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public VariableNumber InteriorOffset
        {
            get
            {
                return ModelUtil.CreateVariableNum(vrInteriorHeadlandOffset);
            }
            set
            {
                if (value != null)
                {
                    ModelUtil.VerifyRepresentation(value, InteriorHeadlandRepTag, "InteriorOffset");
                }
                ModelUtil.SetType(ref vrInteriorHeadlandOffset, value);
            }
        }

        internal static SpatialCatalogSpatialItemsHeadLand Create(IHeadlandGroup entity)
        {
            return (SpatialCatalogSpatialItemsHeadLand)((SpatialCatalogSpatialItemsHeadLand)entity).MemberwiseClone();
        }
        public override void SetReferences()
        {
            base.SetReferences();
            ModelUtil.ClearNamespace(this.vrHeadlandOffset);
            ModelUtil.ClearNamespace(this.vrInteriorHeadlandOffset);
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            base.ValidateReferences(errors);
            if (vrHeadlandOffset == null)
            {
                errors.Add(ModelUtil.FormValidationError("IHeadland", string.Format(Strings.ParamIsNullErrorFmt, "ExteriorOffset")));
                return false;
            }
            if (!ModelUtil.RepresentationMatches(ExteriorOffset, HeadlandRepTag))
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "IHeadland.ExteriorOffset", string.Format(Strings.InvalidRepDomainIdErrorFmt,
                    ModelUtil.GetRepDomainId(ExteriorOffset), ModelUtil.GetRepDomainId(HeadlandRepTag))));
                return false;
            }
            if (vrInteriorHeadlandOffset != null && !ModelUtil.RepresentationMatches(InteriorOffset, InteriorHeadlandRepTag))
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "IHeadland.InteriorOffset", string.Format(Strings.InvalidRepDomainIdErrorFmt,
                    ModelUtil.GetRepDomainId(InteriorOffset), ModelUtil.GetRepDomainId(InteriorHeadlandRepTag))));
                return false;
            }
            return errors.Count == 0;
        }
    }
}
