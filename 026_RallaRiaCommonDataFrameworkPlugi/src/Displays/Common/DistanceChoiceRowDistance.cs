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
    using MyNamespaceType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IRowDistance;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:Setup")]
    public class DistanceChoiceRowDistance : RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IRowDistance, IEntityProcessor
    {
        private const int EquipmentWidthRowsRepTag = 97;
        private const int RowWidthRepTag = 88;
        private const int TrackRowWidthRepTag = 144;
        private const int TrackSpacingRowsRepTag = 96;
        public VariableRepresentationValueType vrNumberOfRows;
        public VariableRepresentationValueType vrRowWidth;
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.Representation.RepresentationSystem.VariableNumber NumberOfRows {
            get {
                return ModelUtil.CreateVariableNum(vrNumberOfRows);
            }
            set {
                ModelUtil.VerifyNotNull(value, "NumRows");
                ModelUtil.VerifyRepresentation(value,new int[] {
                                EquipmentWidthRowsRepTag,
                                TrackSpacingRowsRepTag}, "NumberOfRows");
                ModelUtil.SetType(ref vrNumberOfRows, value);
            }
        }

        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.Representation.RepresentationSystem.VariableNumber RowWidth {
            get {
                return ModelUtil.CreateVariableNum(vrRowWidth);
            }
            set {
                ModelUtil.VerifyNotNull(value, "RowWidth");
                ModelUtil.VerifyRepresentation(value,new int[] {
                                RowWidthRepTag,
                                TrackRowWidthRepTag}, "RowWidth");
                ModelUtil.SetType(ref vrRowWidth, value);
            }
        }

        public void SetReferences()
        {
            ModelUtil.ClearNamespace(this.vrNumberOfRows);
            ModelUtil.ClearNamespace(this.vrRowWidth);
        }
        public bool ValidateReferences(System.Collections.Generic.ICollection<string> errors)
        {
            if ((this.NumberOfRows == null)) {
                errors.Add(ModelUtil.FormValidationError("IRowDistance", string.Format(Strings.ParamIsNullErrorFmt, nameof(this.NumberOfRows))));
            }
            if ((this.RowWidth == null)) {
                errors.Add(ModelUtil.FormValidationError("IRowDistance", string.Format(Strings.ParamIsNullErrorFmt, nameof(this.RowWidth))));
            }
            return (errors.Count == 0);
        }

        internal static DistanceChoiceRowDistance Create(MyNamespaceType dist)
        {
            return ((DistanceChoiceRowDistance)((DistanceChoiceRowDistance)dist).MemberwiseClone());
        }
    }
}
