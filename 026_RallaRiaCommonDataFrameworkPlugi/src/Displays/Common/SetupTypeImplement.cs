namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SetupTypeImplement : EquipmentType, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IImplement 
    {
        [System.Xml.Serialization.XmlElementAttribute("ImplementDefinition")]
        public ImplementDefinition _ImplementDefinition;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string implementTypeRef;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string implementModelRef;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string structureLabel;

        private RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IImplementType
            _type;
        private RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IImplementModel
            _model;
        private string _isoName;

        public SetupTypeImplement()
        {
        }

        public SetupTypeImplement(System.Guid id, System.Guid hostID, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IImplementType type)
            : base(id, hostID)
        {
            _type = type;
            implementTypeRef = ModelUtil.ConvertGuid(((RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.IEntity<System.Guid>)(type)).ID);
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.DisplayNameAttribute("Serial Number")]
        public System.String SerialNumber
        {
            get
            {
                return serialNumber;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "SerialNumber");
                serialNumber = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.DisplayNameAttribute("ISO Name")]
        public string ISOName
        {
            get { return _isoName; }
            set { _isoName = value; }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [System.ComponentModel.DisplayNameAttribute("Implement Model")]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IImplementModel
            EquipmentModel
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
                implementModelRef =
                    _model != null
                        ? ModelUtil.ConvertGuid(
                            ((RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.IEntity<System.Guid>)
                             (_model)).ID)
                        : null;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [System.ComponentModel.DisplayNameAttribute("Implement Type")]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IImplementType
            EquipmentType
        {
            get
            {
                return _type;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [System.ComponentModel.DisplayNameAttribute("Implement Definition")]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IImplementDefinition
            EquipmentDefinition
        {
            get
            {
                return _ImplementDefinition;
            }
            set
            {
                _ImplementDefinition =
                    value != null ? ImplementDefinition.Create(value) : null;
            }
        }

        internal static SetupTypeImplement
            Create(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.IImplement
                       entity)
        {
            return (SetupTypeImplement)((SetupTypeImplement)(entity)).MemberwiseClone();
        }

        public override void
            SetReferences(
            RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.ISetup setup)
        {
            _type = setup.FindImplementType(new System.Guid(implementTypeRef));
            if (implementModelRef != null)
            {
                _model = setup.FindImplementModel(new System.Guid(implementModelRef));
            }
            _isoName = _ISONAME;
            SetImplementDefinitionReference(setup);
        }

        protected virtual void SetImplementDefinitionReference(
            RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.ISetup setup)
        {
            if (_ImplementDefinition != null)
            {
                _ImplementDefinition.SetReferences(setup);
            }
        }

        public override bool ValidateReferences(System.Collections.Generic.ICollection
                                                    <string> errors)
        {
            base.ValidateReferences(errors);

            if (_type == null)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "IImplement",
                                                         "Missing implement type."));
            }
            if (implementModelRef != null && _model == null)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "IImplement",
                                                         "Missing implement model."));
            }
            if (_ImplementDefinition != null)
            {
                _ImplementDefinition.ValidateReferences(errors);
            }
            return errors.Count == 0;
        }
    }
}
