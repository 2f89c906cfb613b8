namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {

    using System.Xml.Serialization;
    using System.Collections.Generic;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
    using RallaRia.Representation.RepresentationSystem;
    using RallaRia.Representation.UnitSystem;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:Field")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SpatialCatalogSpatialItemsPrescriptionLayerPrescriptionDataValue : SpatialItemDataPlane, IPrescriptionData {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CropInputRef")]
        public EntityReplicationRefType _CropInputRef;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ValueLookup")]
        public SpatialCatalogSpatialItemsPrescriptionLayerPrescriptionDataValueValueLookup[] _ValueLookup;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OutOfFieldRate")]
        public VariableRepresentationValueType _OutOfFieldRate;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LossOfGPSRate")]
        public VariableRepresentationValueType _LossOfGPSRate;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MinimumRate")]
        public VariableRepresentationValueType _MinimumRate;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MaximumRate")]
        public VariableRepresentationValueType _MaximumRate;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sourceUOM;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string targetUOM;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string variableRepresentation;
        
        /// <summary>
        /// System imposed maximum allowed Rx Rates
        /// </summary>
        public const byte MaxRateCount = 254;
        private List<double> _rates = new List<double>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SpatialCatalogSpatialItemsPrescriptionLayerPrescriptionDataValue"/> class.
        /// </summary>
        public SpatialCatalogSpatialItemsPrescriptionLayerPrescriptionDataValue()
        {
            SetMinMaxRates();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpatialCatalogSpatialItemsPrescriptionLayerPrescriptionDataValue"/> class.
        /// </summary>
        /// <param name="planeID">Data Plane ID for the data value</param>
        /// <param name="entityID">ID for the Crop Input or Variety</param>
        /// <param name="type">Prescription type</param>
        public SpatialCatalogSpatialItemsPrescriptionLayerPrescriptionDataValue(string planeID, System.Guid entityID, PrescriptionType type)
            : base(planeID)
        {
            _CropInputRef = new EntityReplicationRefType { eridRef = ModelUtil.ConvertGuid(entityID) };

            switch (type) 
            {
            case PrescriptionType.ControlledRelease:
                sourceUOM = "lb1ac-1";
                targetUOM = "lb1ac-1";
                variableRepresentation = "vrAppRateMassControl";
                break;

            case PrescriptionType.FreeFlow:
                sourceUOM = "gal1ac-1";
                targetUOM = "gal1ac-1";
                variableRepresentation = "vrAppRateVolumeControl";
                break;

            case PrescriptionType.NewController:
                sourceUOM = "lb1ac-1";
                targetUOM = "lb1ac-1";
                variableRepresentation = "vrSeedRateMassControl";
                break;

            case PrescriptionType.TraditionalController:
                sourceUOM = "seeds1ac-1";
                targetUOM = "seeds1ac-1";
                variableRepresentation = "vrSeedRateSeedsControl";
                break;

            default:
                throw new System.NotSupportedException(string.Format("Prescription type not supported: {0}.", type));
            }

            SetMinMaxRates();
        }
        
        /// <summary>
        /// Gets the product identifier.
        /// </summary>
        /// <value>
        /// The product identifier.
        /// </value>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Guid ProductID 
        {
            get
            {
                if (_CropInputRef == null) 
                {
                    return System.Guid.Empty;
                }

                return new System.Guid(_CropInputRef.eridRef);
            }
        }

        /// <summary>
        /// Gets or sets the source UOM.
        /// </summary>
        /// <value>
        /// The source UOM.
        /// </value>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string SourceUOM 
        {
            get
            {
                return sourceUOM;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "SourceUOM");
                sourceUOM = value;
            }
        }

        /// <summary>
        /// Gets or sets the target UOM.
        /// </summary>
        /// <value>
        /// The target UOM.
        /// </value>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string TargetUOM 
        {
            get
            {
                return targetUOM;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "TargetUOM");
                targetUOM = value;
            }
        }

        /// <summary>
        /// Gets the variable representation.
        /// </summary>
        /// <value>
        /// The variable representation.
        /// </value>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string VariableRepresentation 
        {
            get
            {
                return variableRepresentation ?? "";
            }
        }

        /// <summary>
        /// Gets or sets the Out of Field Rx Rate.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public VariableNumber OutOfFieldRxRate
        {
            get
            {
                return ModelUtil.CreateVariableNum(_OutOfFieldRate);
            }
            set
            {
                ModelUtil.SetType(ref _OutOfFieldRate, value);
            }
        }

        /// <summary>
        /// Gets or sets the Loss of GPS Rx Rate.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public VariableNumber LossOfGpsRxRate
        {
            get
            {
                return ModelUtil.CreateVariableNum(_LossOfGPSRate);
            }
            set
            {
                ModelUtil.SetType(ref _LossOfGPSRate, value);
            }
        }

        /// <summary>
        /// Gets or sets the Minimum recommended Rx Rate.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public VariableNumber MinRxRate
        {
            get
            {
                return ModelUtil.CreateVariableNum(_MinimumRate);
            }
            set
            {
                ModelUtil.SetType(ref _MinimumRate, value);
            }
        }

        /// <summary>
        /// Gets or sets the Maximum recommended Rx Rate.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public VariableNumber MaxRxRate
        {
            get
            {
                return ModelUtil.CreateVariableNum(_MaximumRate);
            }
            set
            {
                ModelUtil.SetType(ref _MaximumRate, value);
            }
        }

        /// <summary>
        /// Gets or sets the rx rates.
        /// </summary>
        /// <value>
        /// The rates.
        /// </value>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IList<double> RxRates 
        {
            get
            {
                return _rates;
            }
            set
            {                
                ModelUtil.VerifyNotNull(value, "RxRates");
                if (value.Count > MaxRateCount) 
                {
                    throw new System.ArgumentOutOfRangeException("value");
                }

                SetRxRates(value);
            }
        }
        
        /// <summary>
        /// Sets the references.
        /// </summary>
        public override void SetReferences()
        {
            SetRatesFromValueLookup();
            base.SetReferences();
        }

        private void SetRatesFromValueLookup() 
        {
            _rates = new List<double>();
            if (_ValueLookup == null) 
            {
                return;
            }

            for (int i = 0; i < _ValueLookup.Length; i++) 
            {
                _rates.Add(_ValueLookup[i].value);
            }
        }

        /// <summary>
        /// Validates the references.
        /// </summary>
        /// <param name="errors"></param>
        /// <returns></returns>
        public override bool ValidateReferences(ICollection<string> errors)
        {
            base.ValidateReferences(errors);
            return errors.Count == 0;
        }

        /// <summary>
        /// Creates an Rx Rate from an Rx Value.
        /// </summary>
        /// <param name="rxValue">>Value to use; should be in terms of the source UOM</param>
        /// <returns>VariableNumber with value in terms of the source UOM</returns>
        public VariableNumber CreateRxRate(double rxValue)
        {
            return new VariableNumber(variableRepresentation, UnitSystemManager.Instance.UnitOfMeasures[sourceUOM].DomainID, rxValue);
        }
        
        internal void SetRxRates(IList<double> value) 
        {
            _rates = new List<double>(value);
            SetMinMaxRates();

            if (_rates.Count > 0) 
            {
                _ValueLookup = new SpatialCatalogSpatialItemsPrescriptionLayerPrescriptionDataValueValueLookup[_rates.Count];
                for (int i = 0; i < _rates.Count; i++) 
                {
                    _ValueLookup[i] =
                        new SpatialCatalogSpatialItemsPrescriptionLayerPrescriptionDataValueValueLookup
                            {encodedValue = (byte) i, value = _rates[i]};
                }
            }
            else 
            {
                _ValueLookup = null;
            }
        }
        
        internal static SpatialCatalogSpatialItemsPrescriptionLayerPrescriptionDataValue Create(IPrescriptionData data)
        {
            if (!(data is SpatialCatalogSpatialItemsPrescriptionLayerPrescriptionDataValue))
            {
                return ModelUtil.CreateShallowCopy<SpatialCatalogSpatialItemsPrescriptionLayerPrescriptionDataValue>(data);
            }
            
            return (SpatialCatalogSpatialItemsPrescriptionLayerPrescriptionDataValue)((SpatialCatalogSpatialItemsPrescriptionLayerPrescriptionDataValue)data).MemberwiseClone();
        }
        
        private void SetMinMaxRates() 
        {
            // Get the Min/Max rates
            if (_rates.Count > 0) 
            {
                double minRate = _rates[0], maxRate = minRate;
                for (int i = 1; i < _rates.Count; ++i) 
                {
                    if (_rates[i] < minRate) 
                    {
                        minRate = _rates[i];
                    }
                    else if (_rates[i] > maxRate) 
                    {
                        maxRate = _rates[i];
                    }
                }

                MinRxRate = new VariableNumber(VariableRepresentation, 
                    UnitSystemManager.Instance.UnitOfMeasures[SourceUOM].DomainID, 
                    minRate);
                MaxRxRate = new VariableNumber(VariableRepresentation, 
                    UnitSystemManager.Instance.UnitOfMeasures[SourceUOM].DomainID, 
                    maxRate);
            }
            else 
            {
                MinRxRate = null;
                MaxRxRate = null;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:Field")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SpatialCatalogSpatialItemsPrescriptionLayerPrescriptionDataValueValueLookup {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double value;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte encodedValue;
    }
}
