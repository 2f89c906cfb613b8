using System;
using System.Collections.Generic;

using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    #region Auto-Generated Code Below

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class TankFillCalculatorMixType : EntityReplicationType, ITankFillCalculatorMix {

        #region Auto-Generated Methods and Properties

        [System.Xml.Serialization.XmlElement("ProductMixRef")]
        public EntityReplicationRefType _ProductMixRef;

        public VariableRepresentationValueType vrPlannedArea;

        public VariableRepresentationValueType vrPlannedTargetRate;

        public VariableRepresentationValueType vrPlannedTankSize;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool active;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool activeSpecified;
        #endregion Auto-Generated Methods and Properties

        #region Extra Methods and Properties

        public TankFillCalculatorMixType()
        {
        }

        public TankFillCalculatorMixType(Guid id, Guid hostID) : base(id, hostID) { }

        [System.Xml.Serialization.XmlIgnore]
        public bool Active
        {
            get
            {
                return active;
            }
            set
            {
                active = value;
            }
        }

        private const int PlannedAreaRepTag = 242;

        private VariableNumber _plannedArea;

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public VariableNumber PlannedArea
        {
            get
            {
                return _plannedArea;
            }
            set
            {
                ModelUtil.VerifyRepresentation(value, PlannedAreaRepTag, "PlannedArea");
                _plannedArea = value;
                ModelUtil.SetType(ref vrPlannedArea, value);
            }
        }

        private static readonly int[] PlannedRateRepTag = { 47, 51 };

        private VariableNumber _plannedRate;

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public VariableNumber PlannedRate
        {
            get
            {
                return _plannedRate;
            }
            set
            {
                ModelUtil.VerifyRepresentation(value, PlannedRateRepTag, "PlannedRate");
                _plannedRate = value;
                ModelUtil.SetType(ref vrPlannedTargetRate, value);
            }
        }

        private const int PlannedTankSizeRepTag = 243;

        private VariableNumber _plannedTankSize;

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public VariableNumber PlannedTankSize
        {
            get
            {
                return _plannedTankSize;
            }
            set
            {
                ModelUtil.VerifyRepresentation(value, PlannedTankSizeRepTag, "PlannedTankSize");
                _plannedTankSize = value;
                ModelUtil.SetType(ref vrPlannedTankSize, value);
            }
        }

        private IProductMix _productMix;

        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IProductMix ProductMix
        {
            get
            {
                return _productMix;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "Product Mix");
                _productMix = value;
                EntityReplicationRefType.Set(ref _ProductMixRef, value as EntityReplicationType);
            }
        }
        #endregion Extra Methods and Properties

        #region IRcdEntityProcessor Members

        public override void SetReferences(ISetup setup)
        {
            base.SetReferences(setup);
            _plannedArea = ModelUtil.CreateVariableNum(vrPlannedArea);
            _plannedRate = ModelUtil.CreateVariableNum(vrPlannedTargetRate);
            _plannedTankSize = ModelUtil.CreateVariableNum(vrPlannedTankSize);
            _productMix = _ProductMixRef != null ? setup.FindProductMix(new Guid(_ProductMixRef.eridRef)) : null;
            ClearNamespaces();
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            if (_ProductMixRef != null && ProductMix == null)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "ITankFillCalculatorMix", "Missing product mix."));
            }
            if (!ModelUtil.RepresentationMatches(PlannedArea, PlannedAreaRepTag))
            {
                errors.Add(ModelUtil.FormValidationError("ITankFillCalculatorMix.PlannedArea", string.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(PlannedArea), ModelUtil.GetRepDomainId(PlannedAreaRepTag))));
            }
            if (!ModelUtil.RepresentationMatches(PlannedRate, PlannedRateRepTag))
            {
                errors.Add(ModelUtil.FormValidationError("ITankFillCalculatorMix.PlannedRate", string.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(PlannedRate), ModelUtil.GetRepDomainIDs(PlannedRateRepTag, '/'))));
            }
            if (!ModelUtil.RepresentationMatches(PlannedTankSize, PlannedTankSizeRepTag))
            {
                errors.Add(ModelUtil.FormValidationError("ITankFillCalculatorMix.PlannedTankSize", string.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(PlannedTankSize), ModelUtil.GetRepDomainId(PlannedTankSizeRepTag))));
            }
            return errors.Count == 0;
        }
        #endregion

        #region Inner Class Helpers

        internal static TankFillCalculatorMixType Create(ITankFillCalculatorMix entity)
        {
            return (TankFillCalculatorMixType)(entity as TankFillCalculatorMixType).MemberwiseClone();
        }

        /// <summary>
        /// Removes any namespace from the representation values.
        /// </summary>
        private void ClearNamespaces()
        {
            ModelUtil.ClearNamespace(vrPlannedArea);
            ModelUtil.ClearNamespace(vrPlannedTankSize);
            ModelUtil.ClearNamespace(vrPlannedTargetRate);
        }

        #endregion Inner class helpers
    }
    #endregion
}
