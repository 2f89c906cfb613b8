using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;

using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:TransportLogFile")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    [Serializable()]
    public class TransportTicketTypeLocationUserDefinedLocation : ITransportUserDefinedLocation, IRcdEntityProcessor
    {
        #region Generic Properties
        [System.Xml.Serialization.XmlElement("CustomLocation", typeof(string))]
        [System.Xml.Serialization.XmlElement("FieldRef", typeof(EntityReplicationRefType))]
        [System.Xml.Serialization.XmlElement("LoadDestinationRef", typeof(EntityReplicationRefType))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("_ItemElementName")]
        public object _Item;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType1 _ItemElementName;
        #endregion Generic Properties

        #region Field Model
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsField
        {
            get
            {
                return _field != null;
            }
        }

        private IField _field;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IField Field
        {
            get
            {
                return _field;
            }
        }
        #endregion Field Model

        #region Load Desctination
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsLoadDestination
        {
            get
            {
                return _loadDestination != null;
            }
        }

        private IUserDefinedTypeInstance _loadDestination;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IUserDefinedTypeInstance LoadDestination
        {
            get
            {
                return _loadDestination;
            }
        }
        #endregion Load Desctination

        #region Custom Location
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsCustomLocation
        {
            get
            {
                return !String.IsNullOrEmpty(_customLocation);
            }
        }

        private string _customLocation;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string CustomLocation
        {
            get
            {
                return _customLocation;
            }
        }
        #endregion Custom Location

        #region IRcdEntityProcessor Members

        public void SetReferences()
        {
            throw new NotSupportedException();
        }

        public void SetReferences(ISetup setup)
        {
            switch (_ItemElementName)
            {
                case ItemChoiceType1.CustomLocation:
                    _customLocation = _Item as String;
                    break;
                case ItemChoiceType1.FieldRef:
                    _field = setup.FindField(new Guid(((EntityReplicationRefType)_Item).eridRef));
                    break;
                case ItemChoiceType1.LoadDestinationRef:
                    _loadDestination = setup.FindUserDefinedTypeInstance(new Guid(((EntityReplicationRefType)_Item).eridRef));
                    break;
                default:
                    break;
            }
        }

        public bool ValidateReferences(ICollection<string> errors)
        {
            return true;
        }
        #endregion
    }
}
