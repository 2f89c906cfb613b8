using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:LogFile")]
	[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
	public class InitialBlockTypeEquipmentConfiguration : IEquipmentConfiguration, IEntityProcessor
    {
        [XmlElement("Meter")]
        public InitialBlockTypeEquipmentConfigurationMeter[] _Meter;
        [XmlElement("Section")]
        public InitialBlockTypeEquipmentConfigurationSection[] _Section;
        [XmlElement("Connector")]
        public InitialBlockTypeEquipmentConfigurationConnector[] _Connector;
        [XmlElement("NavigationReference")]
        public InitialBlockTypeEquipmentConfigurationNavigationReference[] _NavigationReference;
        public InitialBlockTypeEquipmentConfigurationDtHitchType dtHitchType;
        [XmlAttribute]
        public string equipmentRef;

        [XmlIgnore]
        public bool IsEquipmentDefined
        {
            get { return IsImplement || IsMachine; }
        }
        
        [XmlIgnore]
        public bool IsImplement
        {
            get { return Implement != null; }
        }

        [XmlIgnore, TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IImplement Implement { get; private set; }

        [XmlIgnore]
        public bool IsMachine
        {
            get { return Machine != null; }
        }

        [XmlIgnore, TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IMachine Machine { get; private set; }

        [XmlIgnore]
        public DefinedTypeValue HitchType
        {
            get { return ModelUtil.CreateDefinedTypeVal(dtHitchType); }
        }

        [XmlIgnore, TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public INavigationReference ActiveNavigationReference { get { return GetActiveNavigationReference(); } }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<IMeter>))]
        public IList<IMeter> Meters
        {
            get
            {
                IMeter[] list = _Meter;
                return ModelUtil.CreateReadOnlyList(list);
            }
        }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<ISection>))]
        public IList<ISection> Sections
        {
            get
            {
                ISection[] list = _Section;
                return ModelUtil.CreateReadOnlyList(list);
            }
        }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<IConnector>))]
        public IList<IConnector> Connectors
        {
            get
            {
                IConnector[] list = _Connector;
                return ModelUtil.CreateReadOnlyList(list);
            }
        }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<INavigationReference>))]
        public IList<INavigationReference> NavigationReferences
        {
            get
            {
                INavigationReference[] list = _NavigationReference;
                return ModelUtil.CreateReadOnlyList(list);
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        internal InitialBlockTypeEquipmentConfiguration Parent { get; set; }

        public void SetReferences()
        {
            throw new NotSupportedException();
        }

        public void SetReferences(ISetup setup, IList<ISection> allSections)
        {
            InitializeEquipment(setup);
            ModelUtil.SetReferences(_Section);
            SetMeterReferences(allSections);
            ModelUtil.SetReferences(_Connector);
            ModelUtil.SetReferences(_NavigationReference);
            ModelUtil.ClearNamespace(dtHitchType);
        }

        public bool ValidateReferences(ICollection<string> errors)
        {
            if (Meters.Count == 0) errors.Add("No meters available.");
            return errors.Count == 0;
        }

        internal bool Matches(InitialBlockTypeEquipmentConfiguration prev, out int score)
        {
            return IsMatch(this, prev, out score);
        }

        private static bool IsMatch(InitialBlockTypeEquipmentConfiguration curr, InitialBlockTypeEquipmentConfiguration prev, out int score)
        {
            score = 0;
            if (prev != null && curr != null)
            {
                if (JDMath.IsEqual(prev.HitchType, curr.HitchType)) score += 5;

                INavigationReference currAltRef = curr.GetActiveNavigationReference();
                INavigationReference prevAltRef = prev.GetActiveNavigationReference();
                if (prevAltRef != null && currAltRef != null)
                {
                    score += 5;
                    if (currAltRef.DeltaDistanceColumn != null && prevAltRef.DeltaDistanceColumn != null)
                    {
                        if (ModelUtil.AreEqual(prevAltRef.DeltaDistanceColumn.ColumnId,
                                               currAltRef.DeltaDistanceColumn.ColumnId, true)) score += 5;
                        if (ModelUtil.AreEqual(prevAltRef.DeltaDistanceColumn.RepresentationDomainId,
                                               currAltRef.DeltaDistanceColumn.RepresentationDomainId,
                                               true)) score += 5;
                        if (ModelUtil.AreEqual(prevAltRef.DeltaDistanceColumn.SourceUnitOfMeasureDomainId,
                                               currAltRef.DeltaDistanceColumn.SourceUnitOfMeasureDomainId,
                                               true)) score += 2;
                    }
                    else if (currAltRef.DeltaDistanceColumn == null) score += 5;
                }
                else if (currAltRef == null)
                {
                    score += 10;
                }

                if (prev.equipmentRef == curr.equipmentRef)
                {
                    score += 10;
                }
                else if (curr.Machine == null && curr.Implement == null)
                {
                    score += 5;
                }
            }
            return (score == 32);
        }

        private INavigationReference GetActiveNavigationReference()
        {
            if (_NavigationReference != null)
            {
                foreach (InitialBlockTypeEquipmentConfigurationNavigationReference altRef in _NavigationReference)
                {
                    if (altRef.NavigationType != null &&
                        altRef.NavigationType.EnumerationMember.DomainTag == 5141L)
                    {
                        return altRef;
                    }
                }

                return _NavigationReference.Length == 0 ? null : _NavigationReference[0];
            }

            return null;
        }

        private void SetMeterReferences(IList<ISection> allSections)
        {
            if (_Meter != null)
            {
                List<InitialBlockTypeEquipmentConfigurationMeter> filt = new List<InitialBlockTypeEquipmentConfigurationMeter>();
                foreach (InitialBlockTypeEquipmentConfigurationMeter meter in _Meter)
                {
                    meter.SetReferences(allSections);
                    if (meter.HasRates)
                    {
                        filt.Add(meter);
                    }
                }
                _Meter = filt.ToArray();
            }
        }

        private void InitializeEquipment(ISetup setup)
        {
            if (!string.IsNullOrEmpty(equipmentRef))
            {
                Guid tmp = new Guid(equipmentRef);
                // First, check implements...
                Implement = setup.FindImplement(tmp);
                if (Implement == null) Machine = setup.FindMachine(tmp);
            }
        }
    }
}
