// This code was auto-generated and must not be modified
namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System.Xml.Serialization;
    using System.Collections;
    using System.Xml.Schema;
    using System.ComponentModel;
    using System;
    using System.Collections.Generic;
    using RallaRia.Representation.RepresentationSystem;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using MyNamespaceType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IDistanceChoice;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
    public class DistanceChoice : RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IDistanceChoice, IEntityProcessor
    {
        private const int EquipmentWidthRepTag = 20;
        private const int TrackSpacingRepTag = 21;

        [System.Xml.Serialization.XmlElementAttribute("RowDistance", typeof(DistanceChoiceRowDistance))]
        [System.Xml.Serialization.XmlElementAttribute("vrDistance", typeof(VariableRepresentationValueType))]
        public object _Item;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool useRows;

        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.Representation.RepresentationSystem.VariableNumber Distance {
            get {
                return ModelUtil.CreateVariableNum((this._Item as VariableRepresentationValueType));
            }
            set {
                ModelUtil.VerifyNotNull(value, "Distance");
                ModelUtil.VerifyRepresentation(value,new int[] {
                                EquipmentWidthRepTag,
                                TrackSpacingRepTag}, "Distance");
                this._Item = ModelUtil.CreateVariableVal(value);
                this.useRows = false;
            }
        }

        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IRowDistance RowDistance {
            get {
                return (this._Item as DistanceChoiceRowDistance);
            }
            set {
                ModelUtil.VerifyNotNull(value, nameof(this.RowDistance));
                this._Item = DistanceChoiceRowDistance.Create(value);
                this.useRows = true;
            }
        }

        [XmlIgnore]
        public bool UseRowDistance {
            get {
                return this.useRows;
            }
        }

        internal static void Set(DistanceChoice toSet, DistanceChoice toCopy)
        {
            if (toCopy.useRows) {
                toSet.RowDistance = toCopy.RowDistance;
            }
            else {
                toSet.Distance = toCopy.Distance;
            }
            toSet.useRows = toCopy.useRows;
        }

        internal static DistanceChoice Create(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IDistanceChoice dist)
        {
            DistanceChoice result = new DistanceChoice();
            DistanceChoice.Set(result, ((DistanceChoice)dist));
            return result;
        }
        public void SetReferences()
        {
            if ((this._Item != null)) {
                if (this.useRows) {
                    DistanceChoiceRowDistance rowDist = ((DistanceChoiceRowDistance)(this._Item));
                    rowDist.SetReferences();
                    return;
                }
                VariableRepresentationValueType valueType = (this._Item as VariableRepresentationValueType);
                if ((valueType != null)) {
                    ModelUtil.ClearNamespace(valueType);
                    this._Item = valueType;
                }
            }
        }
        public bool ValidateReferences(System.Collections.Generic.ICollection<string> errors)
        {
            if (this.useRows) {
                if ((this.RowDistance == null)) {
                    errors.Add(ModelUtil.FormValidationError("IDistanceChoice", string.Format(Strings.ParamIsNullErrorFmt, nameof(this.RowDistance))));
                }
                else {
                    return ((DistanceChoiceRowDistance)(this.RowDistance)).ValidateReferences(errors);
                }
            }
            else {
                if ((this.Distance == null)) {
                    errors.Add(ModelUtil.FormValidationError("IDistanceChoice", string.Format(Strings.ParamIsNullErrorFmt, nameof(this.Distance))));
                }
            }
            return (errors.Count == 0);
        }
    }
}
