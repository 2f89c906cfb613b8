namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log;

#if !__MonoCS__
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
#else
	[Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
#endif
    public class InitialBlockTypeEquipmentConfigurationMeter : IMeter, IEntityProcessor
    {
        private InitialBlockTypeEquipmentConfigurationMeter _parent;

        [System.Xml.Serialization.XmlElementAttribute("ControlElement")]
        public InitialBlockTypeEquipmentConfigurationMeterControlElement _ControlElement;

        [System.Xml.Serialization.XmlElementAttribute("TargetElement")]
        public InitialBlockTypeEquipmentConfigurationMeterTargetElement _TargetElement;

        [System.Xml.Serialization.XmlElementAttribute("MeasuredElement")]
        public InitialBlockTypeEquipmentConfigurationMeterMeasuredElement _MeasuredElement;

        [System.Xml.Serialization.XmlElementAttribute("MeteredElement")]
        public InitialBlockTypeEquipmentConfigurationMeterMeteredElement _MeteredElement;

        [System.Xml.Serialization.XmlElementAttribute("SectionRef")]
        public InitialBlockTypeEquipmentConfigurationMeterSectionRef[] _SectionRef;

        public DefinedTypeRepresentationColumn dtSensorStatus;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int id;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string harvestCalibrationId;

        private readonly List<ISection> _sections = new List<ISection>();
        private ILogOperation _logOperation;

        [XmlIgnore]
        public int ID
        {
            get
            {
                return id;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                id = value;
            }
        }

        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IEquipmentElement ControlElement
        {
            get
            {
                return _ControlElement;
            }
        }

        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IEquipmentElement TargetElement
        {
            get
            {
                return _TargetElement;
            }
        }

        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IMeasuredElement MeasuredElement
        {
            get
            {
                return _MeasuredElement;
            }
        }

        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IEquipmentElement MeteredElement
        {
            get
            {
                return _MeteredElement;
            }
        }

        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [Browsable(false)]
        internal IEquipmentElement FirstRateElement
        {
            get
            {
                return
                    MeasuredElement  ??
                    MeteredElement   ??
                    ControlElement   ??
                    TargetElement;
            }
        }

        [XmlIgnore]
        [TypeConverter(typeof(CollectionConverter<IEquipmentElement>))]
        [Browsable(false)]
        internal IList<IEquipmentElement> RateElements
        {
            get
            {
                List<IEquipmentElement> elements = new List<IEquipmentElement>();
                AddNonNullElement(elements, ControlElement);
                AddNonNullElement(elements, MeasuredElement);
                AddNonNullElement(elements, MeteredElement);
                AddNonNullElement(elements, TargetElement);

                return elements;
            }
        }

        [XmlIgnore]
        [TypeConverter(typeof(CollectionConverter<ISection>))]
        public IList<ISection> Sections
        {
            get { return _sections.AsReadOnly(); }
        }

        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public DefinedTypeColumn SensorStatus
        {
            get { return ModelUtil.CreateDefinedTypeCol(dtSensorStatus); }
        }

        [XmlIgnore]
        public bool HasRates { get; private set; }

        [Browsable(false)]
        [XmlIgnore]
        internal InitialBlockTypeEquipmentConfigurationMeter Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public void SetReferences()
        {
            throw new NotSupportedException();
        }

        public void SetReferences(IList<ISection> sections)
        {
            if (_SectionRef != null)
            {
                foreach (var secRef in _SectionRef)
                {
                    foreach (var s in sections)
                    {
                        if (secRef.idRef == s.ID)
                        {
                            ((InitialBlockTypeEquipmentConfigurationSection)s).AddMeter(this);
                            _sections.Add(s);
                            break;
                        }
                    }
                }
            }

            if (_ControlElement != null)  { _ControlElement.SetReferences(); }
            if (_MeasuredElement != null) { _MeasuredElement.SetReferences(); }
            if (_MeteredElement != null)  { _MeteredElement.SetReferences(); }
            if (_TargetElement != null)   { _TargetElement.SetReferences(); }

            HasRates = HasValidRates();
            ModelUtil.ClearNamespace(dtSensorStatus);
        }

        public bool ValidateReferences(ICollection<string> errors)
        {
            return true;
        }

        internal bool Matches(InitialBlockTypeEquipmentConfigurationMeter prev, out int score)
        {
            return IsMatch(this, prev, out score);
        }

        internal void AttachBinary(LogBlockDefRow defRow, InitialBlockTypeLogTaskRegion taskRegion,
            Dictionary<string, SpatialValueMap> spatialMap)
        {

            AddSpatialValue(_ControlElement,  defRow, taskRegion, GetControlSpatialValue(_parent), spatialMap);
            AddSpatialValue(_MeasuredElement, defRow, taskRegion, GetMeasuredSpatialValue(_parent), spatialMap);
            AddSpatialValue(_MeteredElement,  defRow, taskRegion, GetMeteredSpatialValue(_parent), spatialMap);
            AddSpatialValue(_TargetElement,   defRow, taskRegion, GetTargetSpatialValue(_parent), spatialMap);
        }

        /// <summary>
        /// This can be null in the case where the meter configuration message wasn't in the log binary.
        /// </summary>
        [XmlIgnore]
        internal ILogOperation LogOperation
        {
            get { return _logOperation; }
            set { _logOperation = value; }
        }
        #region Utility methods
        private bool HasValidRates()
        {
            foreach (EquipmentElementBase elem in RateElements)
            {
                if (!elem.IsValid)
                {
                    return false;
                }
            }

            return true;
        }

        private static bool IsMatch(InitialBlockTypeEquipmentConfigurationMeter curr,
            InitialBlockTypeEquipmentConfigurationMeter prev, out int score)
        {
            score = 0;

            if (EquipmentElementBase.IsMatch(prev._ControlElement, curr._ControlElement))
            {
                score += 1;
            }
            else
            {
                score = 0;
                return false;
            }

            if (EquipmentElementBase.IsMatch(prev._MeasuredElement, curr._MeasuredElement))
            {
                score += 2;
            }
            else
            {
                score = 0;
                return false;
            }

            if (EquipmentElementBase.IsMatch(prev._MeteredElement, curr._MeteredElement))
            {
                score += 2;
            }
            else
            {
                score = 0;
                return false;
            }

            if (EquipmentElementBase.IsMatch(prev._TargetElement, curr._TargetElement))
            {
                score += 2;
            }
            else
            {
                score = 0;
                return false;
            }

            if (prev.ID == curr.ID)
            {
                score += 5;
            }

            return score == 12;
        }

        private static void AddSpatialValue(EquipmentElementBase elem, LogBlockDefRow defRow,
            ILogTaskRegion taskRegion, ISpatialValue parentSpatialValue, IDictionary<string, SpatialValueMap> spatialMap)
        {
            if (elem == null)
            {
                return;
            }

            LogBlockDefCol col;
            DefinedTypeColumn dtCol = null;
            RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn vrCol = null;

            if (elem.IsVRColumn)
            {
                vrCol = elem.VRColumn;
                col = defRow[vrCol.ColumnId];
            }
            else
            {
                dtCol = elem.DTColumn;
                col = defRow[dtCol.ColumnId];
            }

            if (col != null && !spatialMap.ContainsKey(col.Name))
            {
                if (vrCol != null)
                {
                    var uom = ModelUtil.GetUom(vrCol);
                    var vr = ModelUtil.GetVr(vrCol);
                    if (uom != null && vr != null)
                    {
                        elem.SpatialColumn = new VariableRepresentationSpatialColumn(col.Name,
                            vrCol.SourceUnitOfMeasureDomainId, vrCol.RepresentationDomainId);

                        var vrVal = taskRegion.SpatialLayer
                            .AddSpatialValueRepresentationNumber(vr, uom, uom, parentSpatialValue);
                        ((VariableRepresentationSpatialColumn)elem.SpatialColumn).Value = vrVal;
                    }
                }
                else
                {
                    var dr = ModelUtil.GetDr(dtCol);
                    if (dr != null)
                    {
                        elem.SpatialColumn = new DefinedTypeSpatialColumn(col.Name, dtCol.RepresentationDomainId);
                        var dtVal = taskRegion.SpatialLayer.AddSpatialValueDefinedType(dr, parentSpatialValue);
                        ((DefinedTypeSpatialColumn)elem.SpatialColumn).Value = dtVal;
                    }
                }

                if (elem.SpatialColumn.Value != null)
                {
                    elem.ApplyLatency();
                    spatialMap.Add(col.Name, new SpatialValueMap(col.Name, elem.SpatialColumn.Value));
                }
            }
        }

        public static ISpatialValue GetControlSpatialValue(InitialBlockTypeEquipmentConfigurationMeter meter)
        {
            if (meter == null)
            {
                return null;
            }
            return GetSpatialValue(meter._ControlElement);
        }

        public static ISpatialValue GetMeasuredSpatialValue(InitialBlockTypeEquipmentConfigurationMeter meter)
        {
            if (meter == null)
            {
                return null;
            }
            return GetSpatialValue(meter._MeasuredElement);
        }

        public static ISpatialValue GetMeteredSpatialValue(InitialBlockTypeEquipmentConfigurationMeter meter)
        {
            if (meter == null)
            {
                return null;
            }
            return GetSpatialValue(meter._MeteredElement);
        }

        public static ISpatialValue GetTargetSpatialValue(InitialBlockTypeEquipmentConfigurationMeter meter)
        {
            if (meter == null)
            {
                return null;
            }
            return GetSpatialValue(meter._TargetElement);
        }

        private static ISpatialValue GetSpatialValue(IEquipmentElement elem)
        {
            ISpatialValue val = null;
            if (elem != null)
            {
                val = elem.SpatialColumn.Value;
            }

            return val;
        }

        private static void AddNonNullElement(ICollection<IEquipmentElement> elements, IEquipmentElement element)
        {
            if (element != null) 
            { 
                elements.Add(element); 
            } 
        }
        #endregion
    }
#if !__MonoCS__
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:LogFile")]
#else
	#pragma warning disable 1591

	[Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
#endif
    public class InitialBlockTypeEquipmentConfigurationMeterControlElement : EquipmentElement
    {
    }
#if !__MonoCS__
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:LogFile")]
#else
	[Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
#endif
    public class InitialBlockTypeEquipmentConfigurationMeterTargetElement : EquipmentElement
    {
    }
#if !__MonoCS__
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:LogFile")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
#else
	[Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
#endif
    public class InitialBlockTypeEquipmentConfigurationMeterMeasuredElement : EquipmentElement, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log.IMeasuredElement
    {
        [System.Xml.Serialization.XmlElementAttribute("Turnout")]
        public VariableRepresentationValueType _Turnout;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double calibration;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool calibrationSpecified;

        private RallaRia.Representation.RepresentationSystem.VariableNumber _turnout;

        #region Properties

        [XmlIgnore]
        public double Calibration
        {
            get { return calibration; }
        }

        [XmlIgnore]
        [DisplayName("Turnout Value")]
        public RallaRia.Representation.RepresentationSystem.VariableNumber Turnout
        {
            get { return _turnout; }
        }
        #endregion

        #region Public Methods
        public override void SetReferences()
        {
            base.SetReferences();
            _turnout = ModelUtil.CreateVariableNum(_Turnout);
            ModelUtil.ClearNamespace(_Turnout);
        }
        #endregion
    }
#if !__MonoCS__
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:LogFile")]
#else
	[Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
#endif
    public class InitialBlockTypeEquipmentConfigurationMeterMeteredElement : EquipmentElement
    {
    }
#if !__MonoCS__
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:LogFile")]
#else
	[Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
#endif
    public class InitialBlockTypeEquipmentConfigurationMeterSectionRef
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int idRef;
    }

#if __MonoCS__
	#pragma warning restore 1591
#endif
}
