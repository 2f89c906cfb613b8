using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = RcdUtility.SetupNameSpace)]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class SetupTypeImplementType : EntityReplicationNamedStateType, IImplementType, IReferenceID
    {
        [XmlAttribute]
        public int refID;

        [XmlIgnore]
        public bool refIDSpecified;

        [DisplayName("Reference ID")]
        [XmlIgnore]
        [SuppressMessage("Microsoft.Style", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
        public int RefID
        {
            get { return this.refIDSpecified ? this.refID : -1; }
            set
            {
                this.refID = value;
                this.refIDSpecified = (value != -1);
            }
        }

        internal static SetupTypeImplementType Create(IImplementType entity)
        {
            return (SetupTypeImplementType)((SetupTypeImplementType)entity).MemberwiseClone();
        }
        
        public override void SetReferences()
        {
            base.SetReferences();
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            return true;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SetupTypeImplementType()
        { }

        /// <summary>
        /// Constructor with IDs
        /// </summary>
        /// <param name="id">Unique identifier</param>
        /// <param name="hostId">Host identifier</param>
        public SetupTypeImplementType(Guid id, Guid hostID) :
            base(id, hostID)
        { }
    }
}
