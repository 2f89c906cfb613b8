using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class MachineSettings : IMachineSettings, IEntityProcessor
    {
        public DefinedTypeRepresentationValue dtHitchType;

        [System.Xml.Serialization.XmlElementAttribute("Offsets")]
        public MachineOffsets _Offsets;

        const int HitchTypeRepTag = 1009;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DefinedTypeValue HitchType
        {
            get
            {
                return ModelUtil.CreateDefinedTypeVal(dtHitchType);
            }
            set
            {
                if (value != null)
                {
                    ModelUtil.VerifyRepresentation(value, HitchTypeRepTag, "HitchType");
                }
                ModelUtil.SetType(ref dtHitchType, value);
            }
        }

        [XmlIgnore(), TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IMachineOffsets Offsets
        {
            get
            {
                return _Offsets;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "MachineOffsets");
                _Offsets = MachineOffsets.Create(value);
            }
        }

        internal static MachineSettings Create(IMachineSettings settings)
        {
            return (MachineSettings)((MachineSettings)settings).MemberwiseClone();
        }

        public void SetReferences()
        {
            if (_Offsets != null)
            {
                this._Offsets.SetReferences();
            }
            ModelUtil.ClearNamespace(this.dtHitchType);
        }

        public bool ValidateReferences(ICollection<string> errors)
        {
            if (dtHitchType != null && !ModelUtil.RepresentationMatches(HitchType, HitchTypeRepTag))
            {
                errors.Add(ModelUtil.FormValidationError("IMachineSettings.HitchType", String.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(HitchType), ModelUtil.GetRepDomainId(HitchTypeRepTag))));
                return false;
            }
            return true;
        }
    }
}
