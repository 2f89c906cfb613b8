using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = RcdUtility.SetupNameSpace)]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class SetupTypeProductsCrop : EntityDefinedNamedStateType, ICrop
    {
        [XmlElement("CropWeight")]
        public SetupTypeProductsCropCropWeight _CropWeight;

        [XmlElement("StandardPayableMoisture")]
        public SetupTypeProductsCropStandardPayableMoisture _StandardPayableMoisture;

        [XmlElement("CropVariety")]
        public SetupTypeProductsCropCropVariety[] _CropVariety;

        [XmlElement("MinimumMoisture")]
        public SetupTypeProductsCropMinimumMoisture _MinimumMoisture;

        [XmlElement("MaximumMoisture")]
        public SetupTypeProductsCropMaximumMoisture _MaximumMoisture;

        [XmlElement("MinimumYield")]
        public SetupTypeProductsCropMinimumYield _MinimumYield;

        [XmlElement("MaximumYield")]
        public SetupTypeProductsCropMaximumYield _MaximumYield;

        [XmlAttribute]
        public int legacyId;

        [XmlIgnore]
        public bool legacyIdSpecified;

        [XmlIgnore]
        public int LegacyTag
        {
            get { return legacyId; }
            set
            {
                if (value < -1)
                    throw new ArgumentOutOfRangeException("value");
                legacyId = value;
                legacyIdSpecified = value != -1;
            }
        }

        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public VariableNumber MaxYield
        {
            get { return ModelUtil.CreateVariableNum(_MaximumYield); }
            set
            {
                if (value == null)
                {
                    _MaximumYield = null;
                    return;
                }
                ModelUtil.VerifyRepresentation(value, new int[] { YieldBalePerAreaRepTag, YieldWetMassPerAreaRepTag, YieldWetVolumePerAreaRepTag }, "MaxYield");
                _MaximumYield = new SetupTypeProductsCropMaximumYield();
                ModelUtil.SetType(_MaximumYield, value);
            }
        }

        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public VariableNumber MinYield
        {
            get { return ModelUtil.CreateVariableNum(_MinimumYield); }
            set
            {
                if (value == null)
                {
                    _MinimumYield = null;
                    return;
                }
                ModelUtil.VerifyRepresentation(value, new int[] { YieldBalePerAreaRepTag, YieldWetMassPerAreaRepTag, YieldWetVolumePerAreaRepTag }, "MinYield");
                _MinimumYield = new SetupTypeProductsCropMinimumYield();
                ModelUtil.SetType(_MinimumYield, value);
            }
        }

        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public VariableNumber MaxMoisture
        {
            get { return ModelUtil.CreateVariableNum(_MaximumMoisture); }
            set
            {
                if (value == null)
                {
                    _MaximumMoisture = null;
                    return;
                }
                ModelUtil.VerifyRepresentation(value, HarvestMoistureRepTag, "MaxMoisture");
                _MaximumMoisture = new SetupTypeProductsCropMaximumMoisture();
                ModelUtil.SetType(_MaximumMoisture, value);
            }
        }

        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public VariableNumber MinMoisture
        {
            get { return ModelUtil.CreateVariableNum(_MinimumMoisture); }
            set
            {
                if (value == null)
                {
                    _MinimumMoisture = null;
                    return;
                }
                ModelUtil.VerifyRepresentation(value, HarvestMoistureRepTag, "MinMoisture");
                _MinimumMoisture = new SetupTypeProductsCropMinimumMoisture();
                ModelUtil.SetType(_MinimumMoisture, value);
            }
        }

        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public VariableNumber Weight
        {
            get { return ModelUtil.CreateVariableNum(_CropWeight); }
            set
            {
                ModelUtil.VerifyNotNull(value, "Weight");
                ModelUtil.VerifyRepresentation(value, new int[] { CropWeightBaleRepTag, CropWeightVolume }, "Weight");
                _CropWeight = new SetupTypeProductsCropCropWeight();
                ModelUtil.SetType(_CropWeight, value);
            }
        }

        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public VariableNumber StandardPayableMoisture
        {
            get { return ModelUtil.CreateVariableNum(_StandardPayableMoisture); }
            set
            {
                if (value == null)
                {
                    _StandardPayableMoisture = null;
                    return;
                }
                ModelUtil.VerifyRepresentation(value, SpMoistureRepTag, "StandardPayableMoisture");
                _StandardPayableMoisture = new SetupTypeProductsCropStandardPayableMoisture();
                ModelUtil.SetType(_StandardPayableMoisture, value);
            }
        }

        [TypeConverter(typeof(CollectionConverter<ICropVariety>))]
        [XmlIgnore]
        public IList<ICropVariety> Varieties
        {
            get { return _varieties; }
            set
            {
                ModelUtil.VerifyNotNull(value, "Varieties");
                SetVarieties(value);
            }
        }

        private const int YieldBalePerAreaRepTag = 35;
        private const int YieldWetMassPerAreaRepTag = 37;
        private const int YieldWetVolumePerAreaRepTag = 39;
        private const int HarvestMoistureRepTag = 6;
        private const int SpMoistureRepTag = 75;
        private const int CropWeightBaleRepTag = 7;
        private const int CropWeightVolume = 8;
        private List<ICropVariety> _varieties = new List<ICropVariety>();

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SetupTypeProductsCrop()
        { }

        /// <summary>
        /// Constructor with IDs
        /// </summary>
        /// <param name="id">Unique identifier</param>
        /// <param name="hostId">Host identifier</param>
        public SetupTypeProductsCrop(int id, Guid hostId) :
            base(id, hostId)
        {
            legacyId = -1;
            legacyIdSpecified = false;
        }

        public override void SetReferences(ISetup setup)
        {
            base.SetReferences(setup);
            IRcdEntityProcessor[] processors = _CropVariety;
            ModelUtil.SetReferences(processors, setup);
            this._varieties = ModelUtil.CreateList<ICropVariety>(_CropVariety);

            ModelUtil.ClearNamespace(_CropWeight);
            ModelUtil.ClearNamespace(_MaximumMoisture);
            ModelUtil.ClearNamespace(_MinimumMoisture);
            ModelUtil.ClearNamespace(_MaximumYield);
            ModelUtil.ClearNamespace(_MinimumYield);
            ModelUtil.ClearNamespace(_StandardPayableMoisture);
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            base.ValidateReferences(errors);

            IEntityProcessor[] processors = _CropVariety;
            ModelUtil.ValidateReferences(processors, errors);
            if (Weight == null)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "ICrop", String.Format(Strings.ParamIsNullErrorFmt, "Weight")));
            }
            if (!ModelUtil.RepresentationMatches(Weight, CropWeightBaleRepTag) && !ModelUtil.RepresentationMatches(Weight, CropWeightVolume))
            {
              errors.Add(ModelUtil.FormValidationError(ID.ToString(), "ICrop.Weight", String.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(Weight), ModelUtil.GetRepDomainIDs(new int[] { CropWeightBaleRepTag, CropWeightVolume }, '/'))));
            }
            if (_MaximumYield != null && !ModelUtil.RepresentationMatches(MaxYield, YieldBalePerAreaRepTag) && !ModelUtil.RepresentationMatches(MaxYield, YieldWetMassPerAreaRepTag) && !ModelUtil.RepresentationMatches(MaxYield, YieldWetVolumePerAreaRepTag))
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "ICrop.MaxYield", String.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(MaxYield), ModelUtil.GetRepDomainIDs(new int[] { YieldBalePerAreaRepTag, YieldWetMassPerAreaRepTag, YieldWetVolumePerAreaRepTag }, '/'))));
            }
            if (_MinimumYield != null && !ModelUtil.RepresentationMatches(MinYield, YieldBalePerAreaRepTag) && !ModelUtil.RepresentationMatches(MinYield, YieldWetMassPerAreaRepTag) && !ModelUtil.RepresentationMatches(MinYield, YieldWetVolumePerAreaRepTag))
            {
              errors.Add(ModelUtil.FormValidationError(ID.ToString(), "ICrop.MinYield", String.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(MinYield), ModelUtil.GetRepDomainIDs(new int[] { YieldBalePerAreaRepTag, YieldWetMassPerAreaRepTag, YieldWetVolumePerAreaRepTag }, '/'))));
            }
            if (_MaximumMoisture != null && !ModelUtil.RepresentationMatches(MaxMoisture, HarvestMoistureRepTag))
            {
              errors.Add(ModelUtil.FormValidationError(ID.ToString(), "ICrop.MaxMoisture", String.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(MaxMoisture), ModelUtil.GetRepDomainId(HarvestMoistureRepTag))));
            }
            if (_MinimumMoisture != null && !ModelUtil.RepresentationMatches(MinMoisture, HarvestMoistureRepTag))
            {
              errors.Add(ModelUtil.FormValidationError(ID.ToString(), "ICrop.MinMoisture", String.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(MinMoisture), ModelUtil.GetRepDomainId(HarvestMoistureRepTag))));
            }
            if (_StandardPayableMoisture != null && !ModelUtil.RepresentationMatches(StandardPayableMoisture, SpMoistureRepTag))
            {
              errors.Add(ModelUtil.FormValidationError(ID.ToString(), "ICrop.StandardPayableMoisture", String.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(StandardPayableMoisture), ModelUtil.GetRepDomainId(SpMoistureRepTag))));
            }

            return errors.Count == 0;
        }

        public void AddVariety(ICropVariety variety)
        {
            if (!ContainsVariety(variety))
            {
                List<ICropVariety> newVarieties = new List<ICropVariety>(Varieties);
                newVarieties.Add(variety);
                Varieties = newVarieties;
            }
        }

        public void RemoveVariety(ICropVariety variety)
        {
            ICropVariety foundVariety = null;

            if (ContainsVariety(variety, out foundVariety))
            {
                List<ICropVariety> newVarieties = new List<ICropVariety>(Varieties);
                newVarieties.Remove(foundVariety);
                Varieties = newVarieties;
            }
        }

        public bool ContainsVariety(ICropVariety variety)
        {
            ICropVariety foundVariety = null;
            return ContainsVariety(variety, out foundVariety);
        }

        internal void SetVarieties(IList<ICropVariety> cropVarieties)
        {
            this._varieties = new List<ICropVariety>(cropVarieties);
            ModelUtil.CopyToArray(ref _CropVariety, _varieties, SetupTypeProductsCropCropVariety.Create, true);
        }

        internal static SetupTypeProductsCrop Create(ICrop entity)
        {
            return (SetupTypeProductsCrop)((SetupTypeProductsCrop)entity).MemberwiseClone();
        }

        private bool ContainsVariety(INamedEntity<Guid> variety, out ICropVariety foundVariety)
        {
            foundVariety = null;
            if (variety != null)
            {
                foreach (ICropVariety svar in Varieties)
                {
                    if (variety.ID == svar.ID && variety.Name == svar.Name)
                    {
                        foundVariety = svar;
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
