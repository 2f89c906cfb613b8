using System.Xml.Serialization;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class MachineDefinition : IMachineDefinition, IEntityProcessor
    {
        [System.Xml.Serialization.XmlElementAttribute("MachineSettings")]
        public MachineSettings _MachineSettings;

        [System.Xml.Serialization.XmlElementAttribute("MachineAutomationSettings")]
        public MachineDefinitionMachineAutomationSettings _MachineAutomationSettings;

        [XmlIgnore(), TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IMachineAutomationSettings AutomationSettings
        {
            get
            {
                return _MachineAutomationSettings;
            }
            set
            {
                _MachineAutomationSettings = value == null ? null : MachineDefinitionMachineAutomationSettings.Create(value);
            }
        }

        [XmlIgnore(), TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IMachineSettings MachineSettings
        {
            get
            {
                return this._MachineSettings;
            }
            set
            {
                _MachineSettings = value == null ? null : RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common.MachineSettings.Create(value);
            }
        }

        internal static void Set(MachineDefinition toSet, MachineDefinition toCopy)
        {
            toSet._MachineAutomationSettings = toCopy._MachineAutomationSettings;
            toSet.MachineSettings = toCopy.MachineSettings;
        }

        internal static MachineDefinition Create(IMachineDefinition def)
        {
            var result = new MachineDefinition();
            Set(result, (MachineDefinition)def);
            return result;
        }

        public void SetReferences()
        {
            if (_MachineSettings != null)
            {
                this._MachineSettings.SetReferences();
            }
            if (_MachineAutomationSettings != null)
            {
                this._MachineAutomationSettings.SetReferences();
            }
        }

        public bool ValidateReferences(ICollection<string> errors)
        {
            if (_MachineSettings != null && !this._MachineSettings.ValidateReferences(errors))
            {
                return false;
            }
            if (_MachineAutomationSettings != null && !this._MachineAutomationSettings.ValidateReferences(errors))
            {
                return false;
            }

            return true;
        }
    }
}
