using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;

using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TransportOtherTransportType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TransportProductTransportType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    [Serializable]
    public class TransportBaseType : ITransport, IRcdEntityProcessor
    {
        #region Transport Type
        protected enum TransportType
        {
            Product, Other
        }
        private TransportType _transportType;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string machineNote;

        protected TransportType Type
        {
            set
            {
                _transportType = value;
            }
        }
        #endregion Transport Type

        #region ITransport Members

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsProductTransport
        {
            get
            {
                return _transportType == TransportType.Product;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsOtherTransport
        {
            get
            {
                return _transportType == TransportType.Other;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string MachineNote
        {
            get
            {
                return machineNote;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "MachineNote");
                if (value.Length > 254)
                {
                    throw new System.ArgumentOutOfRangeException("value", string.Format(Strings.StringTooBigErrorFmt, "Content", 254));
                }
                machineNote = value;
            }
        }

        #endregion

        #region IRcdEntityProcessor Members

        public virtual void SetReferences()
        {
            throw new NotSupportedException();
        }

        public virtual void SetReferences(ISetup setup)
        {
        }

        public virtual bool ValidateReferences(ICollection<string> errors)
        {
            return true;
        }

        #endregion
    }
}
