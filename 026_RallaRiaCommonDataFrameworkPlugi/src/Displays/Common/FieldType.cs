using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ModelSetup = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RCDModels = RallaRia.CommonDataFramework.Plugins.RCD.Models;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    /// <summary>
    /// Field is a physical field on a Farm.  A Farm can have one or many fields.  The Farm owns one or many Fields.  The 
    /// Field can have an information layer information set, likely many.  It also has one or many Cards.
    /// </summary>
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.ComponentModel.DesignerCategory("code")]
    public abstract class FieldType
        : LandUnitType
    {
        ModelSetup.IFarm _farm;
        String _comment;

        /// <remarks/>
        [XmlAttribute]
        public string farmRef;

        /// <remarks/>
        [XmlElement("Comment")]
        public String _Comment;

        /// <remarks/>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool active;

        /// <remarks/>
        public FieldType()
        {
            this.active = true;
        }

        /// <remarks/>
        protected FieldType(Guid id, Guid hostID) : base(id, hostID)
        {
            this.active = true;
        }

        /// <summary>
        /// Return/Set the Active property
        /// </summary>
        [XmlIgnore]
        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        /// <summary>
        /// Return the Farm that this Field belongs to
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public ModelSetup.IFarm Farm
        {
            get
            {
                return _farm;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "Farm");
                _farm = value;
                farmRef = ModelUtil.ConvertGuid(value.ID);
            }
        }

        /// <summary>
        /// Return/Set the Eft Comment property
        /// </summary>
        [XmlIgnore]
        public String Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// Set References to the Farm
        /// </summary>
        /// <param name="setup"></param>
        public override void SetReferences(ModelSetup.ISetup setup)
        {
            // Set the comment string
            _comment = _Comment;

            base.SetReferences(setup);

            _farm = setup.FindFarm(new Guid(farmRef));
        }

        /// <summary>
        /// Add any needed references to the given errors collection.
        /// </summary>
        /// <remarks>
        /// Return true if no errors.  Otherwise return false and add any
        ///  validation errors found to the given collection.
        /// </remarks>
        /// <param name="errors">A list of the entity name and reference value of all unresolved validation issues
        /// </param>
        public override bool ValidateReferences(ICollection<string> errors)
        {
            base.ValidateReferences(errors);

            if (Farm == null)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "IField", string.Format(Strings.ParamIsNullErrorFmt, "Farm")));
            }

            return (errors.Count == 0);
        }
    }
}
