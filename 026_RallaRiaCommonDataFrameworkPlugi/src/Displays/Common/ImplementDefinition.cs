
namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ImplementDefinition : RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IImplementDefinition, IEntityProcessor {
        [System.Xml.Serialization.XmlElementAttribute("ImplementSettings")]
        public ImplementSettings _ImplementSettings;
        
        [System.Xml.Serialization.XmlElementAttribute("ImplementAutomationSettings")]
        public ImplementDefinitionImplementAutomationSettings _ImplementAutomationSettings;

        [System.Xml.Serialization.XmlElementAttribute("ImplementSwathSettings")]
        public ImplementSwathSettings _ImplementSwathSettings;

        private const int _minLookAheadTimes = 1;
        private ImplementSwathSettings _implementSwathSettings;
        private const string _swathlookaheadtimes = "SwathLookAheadTimes";


        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [System.Xml.Serialization.XmlIgnore]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IImplementAutomationSettings
            AutomationSettings {
            get {
                return
                    _ImplementAutomationSettings;
            }
            set {
                _ImplementAutomationSettings =
                    value != null
                        ? ImplementDefinitionImplementAutomationSettings.
                              Create(value)
                        : null;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IImplementSettings
            ImplementSettings {
            get {
                return _ImplementSettings;
            }
            set {
                _ImplementSettings =
                    value != null
                        ? RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.
                              RCD.Displays.Common.ImplementSettings.Create(value)
                        : null;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(CollectionConverter<RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.ILookAheadTimes>))]
        public System.Collections.Generic.IList
            <RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.ILookAheadTimes>
            SwathLookAheadTimes {
            get {
                if (_implementSwathSettings == null)
                {
                    return null;
                }
                return _implementSwathSettings.LookAheadTimes;
            }
            set {
                ModelUtil.VerifyNotNull(value, _swathlookaheadtimes);
                VerifyValuesNotOutOfRange(value, _swathlookaheadtimes);
                if (_implementSwathSettings == null)
                    _ImplementSwathSettings = _implementSwathSettings = new ImplementSwathSettings();
                _implementSwathSettings.LookAheadTimes = value;
            }
        }

        #region IEntityProcessor Members

        public void SetReferences() {
            throw new System.NotSupportedException();
        }

        public bool ValidateReferences(System.Collections.Generic.ICollection<string> errors) {
            if (_ImplementSettings != null) {
                if (!_ImplementSettings.ValidateReferences(errors)) {
                    return false; 
                }
            }
            if (_ImplementAutomationSettings != null) {
                if (!_ImplementAutomationSettings.ValidateReferences(errors)) {
                    return false; 
                }
            }
            return true;
        }

        private static void VerifyValuesNotOutOfRange(System.Collections.Generic.IList<RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.ILookAheadTimes> value, string paramName) {
            if (value.Count < _minLookAheadTimes) {
                throw new System.ArgumentOutOfRangeException(paramName);
            }
        }
        #endregion

        internal static ImplementDefinition
            Create(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.
                       IImplementDefinition entity) {
            return (ImplementDefinition)(entity);
        }

        public virtual void SetReferences(
            RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.ISetup setup) {
            if (_ImplementSettings != null)
                _ImplementSettings.SetReferences();
            if (_ImplementAutomationSettings != null)
                _ImplementAutomationSettings.SetReferences(setup);
            if (_ImplementSwathSettings != null)
                _ImplementSwathSettings.SetReferences();
            _implementSwathSettings = _ImplementSwathSettings;
        }
    }
}
