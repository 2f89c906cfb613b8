using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;

using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:TransportLogFile")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    [Serializable()]
    public class TransportTicketTypeLocation : IRcdEntityProcessor
    {
        #region Generic Properties
        [System.Xml.Serialization.XmlElement("GPSPosition", typeof(Point))]
        [System.Xml.Serialization.XmlElement("UserDefinedLocation", typeof(TransportTicketTypeLocationUserDefinedLocation))]
        public object _Item;
        #endregion Generic Properties

        #region GPS Position Model
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsGPSPosition
        {
            get
            {
                return GPSPosition != null;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ISpatialPoint GPSPosition
        {
            get;
            private set;
        }
        #endregion GPS Position Model

        #region User Defined Location
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUserDefinedLocation
        {
            get
            {
                return UserDefinedLocation != null;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ITransportUserDefinedLocation UserDefinedLocation
        {
            get;
            private set;
        }
        #endregion User Defined Location

        #region IRcdEntityProcessor Members

        public void SetReferences()
        {
            throw new NotSupportedException();
        }

        public void SetReferences(ISetup setup)
        {
            if (_Item is Point)
            {
                ModelUtil.SetReferences((Point)_Item);
                GPSPosition = _Item as Point;
            }
            else if (_Item is TransportTicketTypeLocationUserDefinedLocation)
            {
                ModelUtil.SetReferences((TransportTicketTypeLocationUserDefinedLocation)_Item, setup);
                UserDefinedLocation = _Item as TransportTicketTypeLocationUserDefinedLocation;
            }
        }

        public bool ValidateReferences(ICollection<string> errors)
        {
            return true;
        }
        #endregion

    }
}
