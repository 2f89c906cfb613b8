using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[DesignerCategory("code")]
	[XmlType(Namespace = "urn:schemas-rallaria-com:RCD:LogFile")]
	[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
	public class InitialBlockType : ILogConfigurationBlock, IEntityProcessor 
    {
        [XmlElement("Setup")]
        public SetupType _Setup;
        [XmlElement("EquipmentConfiguration")]
        public InitialBlockTypeEquipmentConfiguration[] _EquipmentConfiguration;
        [XmlElement("LogTaskRegion")]
        public InitialBlockTypeLogTaskRegion _LogTaskRegion;
        
        [XmlIgnore, TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ISetup Setup
        {
            get { return _Setup; }
        }

        [XmlIgnore, TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ILogTaskRegion TaskRegion
        {
            get { return _LogTaskRegion; }
        }

        [XmlIgnore, TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public INavigationReference ActiveNavigationReference { get; private set; }

        [XmlIgnore, TypeConverter(typeof(CollectionConverter<IEquipmentConfiguration>))]
        public IList<IEquipmentConfiguration> EquipmentConfigurations
        {
            get
            {
                IEquipmentConfiguration[] configList = _EquipmentConfiguration;
                return ModelUtil.CreateReadOnlyList(configList);
            }
        }

        [XmlIgnore, TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public VariableNumber EquipmentWidth { get; private set; }

        [Browsable(false)]
        [XmlIgnore]
        internal InitialBlockType Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
            }
        }

        public IMeter GetMeter(int id)
        {
            if (_EquipmentConfiguration == null) return null;
            foreach (InitialBlockTypeEquipmentConfiguration config in _EquipmentConfiguration)
            {
                if (config._Meter != null)
                {
                    foreach (IMeter m in config._Meter)
                    {
                        if (m.ID == id) return m;
                    }
                }
            }
            return null;
        }

        public ISection GetSection(int id)
        {
            if (_EquipmentConfiguration == null) return null;
            foreach (InitialBlockTypeEquipmentConfiguration config in _EquipmentConfiguration)
            {
                if (config._Section != null)
                {
                    foreach (ISection m in config._Section)
                    {
                        if (m.ID == id) return m;
                    }
                }
            }
            return null;
        }

        public IConnector GetConnector(Guid id)
        {
            if (_EquipmentConfiguration == null) return null;
            foreach (InitialBlockTypeEquipmentConfiguration config in _EquipmentConfiguration)
            {
                if (config._Connector != null)
                {
                    foreach (IConnector c in config._Connector)
                    {
                        if (c.ID == id) return c;
                    }
                }
            }
            return null;
        }

        public void SetReferences()
        {
            throw new NotSupportedException();
        }

        public void SetReferences(string cardPath, CardModelType cardModelType, LogXpathUtil xpathUtil,
                                  bool isContractorDocRestricted)
        {
            if (_Setup != null)
            {
                _Setup.SetReferences();
            }

            if (_EquipmentConfiguration != null)
            {
                List<ISection> allSections = new List<ISection>();
                foreach (InitialBlockTypeEquipmentConfiguration config in _EquipmentConfiguration)
                {
                    if (config._Section != null)
                    {
                        foreach (InitialBlockTypeEquipmentConfigurationSection section in config._Section)
                        {
                            if (!allSections.Contains(section)) allSections.Add(section);
                        }
                    }
                }
                foreach (InitialBlockTypeEquipmentConfiguration config in _EquipmentConfiguration)
                {
                    config.SetReferences(_Setup, allSections);
                }
            }

            if (_LogTaskRegion != null)
            {
                _LogTaskRegion.SetReferences(cardPath, cardModelType, xpathUtil, this, isContractorDocRestricted);
            }

            EquipmentWidth = CalculateEquipmentWidth();
            ActiveNavigationReference = GetActiveNavigationReference();
        }

        public bool ValidateReferences(ICollection<string> errors)
        {
            foreach (var equipmentConfiguration in EquipmentConfigurations)
            {
                ((IEntityProcessor) equipmentConfiguration).ValidateReferences(errors);
            }
            return errors.Count == 0;
        }

        private INavigationReference GetActiveNavigationReference()
        {
            if (_EquipmentConfiguration == null) return null;
            foreach (InitialBlockTypeEquipmentConfiguration config in _EquipmentConfiguration)
            {
                INavigationReference altRef = config.ActiveNavigationReference;
                if (altRef != null) return altRef;
            }
            return null;
        }


        private static readonly UnitOfMeasure FtUom = UnitSystemManager.Instance.UnitOfMeasures["ft"];

        private VariableNumber CalculateEquipmentWidth()
        {
            SectionExtent ex = new SectionExtent();
            if (_LogTaskRegion != null && _LogTaskRegion._Operation != null)
            {
                foreach (var operationData in _LogTaskRegion._Operation)
                {
                    foreach (var meter in ((ILogOperation) operationData).Meters)
                    {
                        foreach (var section in meter.Sections)
                        {
                            ex.AddSection(section);
                        }
                    }
                }
            }
            if (ex.Width != null)
            {
                return new VariableNumber(RepresentationInstanceList.vrEquipmentWidth,
                                          ex.Width.SourceUnitOfMeasure,
                                          ex.Width.SourceValue);
            }
            
           return new VariableNumber(RepresentationInstanceList.vrEquipmentWidth, FtUom, 0.0);
        }

        private InitialBlockType _parent;
    }
}
