// This code was auto-generated and must not be modified
namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System.Xml.Serialization;
    using System.Collections;
    using System.Xml.Schema;
    using System.ComponentModel;
    using System;
    using RallaRia.Representation.RepresentationSystem;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using MyNamespaceType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.ISeedWeight;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:Setup")]
    public class DefaultLotTypeSeedWeight : RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.ISeedWeight, IEntityProcessor
    {
        private const int SeedMassRepTag = 30;
        private const int MassPer1000SeedsRepTag = 17;
        public VariableRepresentationValueType vrSeedsPerContainer;
        public VariableRepresentationValueType vrSeedsPerWeight;
        public VariableRepresentationValueType vrWeightPerContainer;
        public VariableRepresentationValueType vrWeightPer1000Seed;
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.Representation.RepresentationSystem.VariableNumber SeedsPerContainer {
            get {
                return ModelUtil.CreateVariableNum(vrSeedsPerContainer);
            }
            set {
                if ((value != null)) {
                    if ((value.Representation.DomainId == "vrSeedsPerBag")) {
                        ModelUtil.VerifyRepresentation(value,((int)(RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrSeedsPerBag.DomainTag)), "SeedsPerContainer");
                    }
                    else {
                        if ((value.Representation.DomainId == "vrSeedsPerSack")) {
                            ModelUtil.VerifyRepresentation(value,((int)(RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrSeedsPerSack.DomainTag)), "SeedsPerContainer");
                        }
                        else {
                            ModelUtil.VerifyRepresentation(value,((int)(RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrSeedsPerContainer.DomainTag)), "SeedsPerContainer");
                        }
                    }
                }
                ModelUtil.SetType(ref vrSeedsPerContainer, value);
            }
        }

        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.Representation.RepresentationSystem.VariableNumber SeedsPerWeight {
            get {
                return ModelUtil.CreateVariableNum(vrSeedsPerWeight);
            }
            set {
                if ((value != null)) {
                    ModelUtil.VerifyRepresentation(value,SeedMassRepTag, "SeedsPerWeight");
                }
                ModelUtil.SetType(ref vrSeedsPerWeight, value);
            }
        }

        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.Representation.RepresentationSystem.VariableNumber WeightPerThousandSeeds {
            get {
                return ModelUtil.CreateVariableNum(vrWeightPer1000Seed);
            }
            set {
                if ((value != null)) {
                    ModelUtil.VerifyRepresentation(value,MassPer1000SeedsRepTag, "WeightPerThousandSeeds");
                }
                ModelUtil.SetType(ref vrWeightPer1000Seed, value);
            }
        }

        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.Representation.RepresentationSystem.VariableNumber WeightPerContainer {
            get {
                return ModelUtil.CreateVariableNum(vrWeightPerContainer);
            }
            set {
                if ((value != null)) {
                    if ((value.Representation.DomainId == "vrMassPerSack")) {
                        ModelUtil.VerifyRepresentation(value,((int)(RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrMassPerSack.DomainTag)), "WeightPerContainer");
                    }
                    else {
                        if ((value.Representation.DomainId == "vrMassPerBag")) {
                            ModelUtil.VerifyRepresentation(value,((int)(RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrMassPerBag.DomainTag)), "WeightPerContainer");
                        }
                        else {
                            ModelUtil.VerifyRepresentation(value,((int)(RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrMassPerContainer.DomainTag)), "WeightPerContainer");
                        }
                    }
                }
                ModelUtil.SetType(ref vrWeightPerContainer, value);
            }
        }

        public void SetReferences()
        {
            ModelUtil.ClearNamespace(this.vrSeedsPerContainer);
            ModelUtil.ClearNamespace(this.vrSeedsPerWeight);
            ModelUtil.ClearNamespace(this.vrWeightPer1000Seed);
            ModelUtil.ClearNamespace(this.vrWeightPerContainer);
        }

        public bool ValidateReferences(System.Collections.Generic.ICollection<string> errors)
        {
            if (((vrSeedsPerWeight != null) 
                        && !ModelUtil.RepresentationMatches(SeedsPerWeight,SeedMassRepTag))) {
                errors.Add(ModelUtil.FormValidationError("ISeedWeight.SeedsPerWeight", string.Format(Strings.InvalidRepDomainIdErrorFmt,ModelUtil.GetRepDomainId(SeedsPerWeight), ModelUtil.GetRepDomainId(SeedMassRepTag))));
            }
            if (((vrWeightPer1000Seed != null) 
                        && !ModelUtil.RepresentationMatches(WeightPerThousandSeeds,MassPer1000SeedsRepTag))) {
                errors.Add(ModelUtil.FormValidationError("ISeedWeight.WeightPerThousandSeeds", string.Format(Strings.InvalidRepDomainIdErrorFmt,ModelUtil.GetRepDomainId(WeightPerThousandSeeds), ModelUtil.GetRepDomainId(MassPer1000SeedsRepTag))));
            }
            if (((vrSeedsPerContainer != null) 
                        && !ModelUtil.RepresentationMatches(SeedsPerContainer,29))) {
                errors.Add(ModelUtil.FormValidationError("ISeedWeight.SeedsPerContainer", string.Format(Strings.DomainIdNotInGroupErrorFmt,ModelUtil.GetRepDomainId(SeedsPerContainer), RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrSeedsPerContainer.DomainId)));
            }
            if (((vrWeightPerContainer != null) 
                        && !ModelUtil.RepresentationMatches(WeightPerContainer,18))) {
                errors.Add(ModelUtil.FormValidationError("ISeedWeight.WeightPerContainer", string.Format(Strings.DomainIdNotInGroupErrorFmt,ModelUtil.GetRepDomainId(WeightPerContainer), RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrMassPerContainer.DomainId)));
            }
            return (errors.Count == 0);
        }

        internal static DefaultLotTypeSeedWeight Create(MyNamespaceType entity)
        {
            return ((DefaultLotTypeSeedWeight)((DefaultLotTypeSeedWeight)entity).MemberwiseClone());
        }
    }
}
