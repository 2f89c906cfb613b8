using System;
using System.ComponentModel;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:BasicTypes")]
    [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.ComponentModel.DesignerCategory("code")]
    public class FileSchemaContentVersionInfoType
        : IFileSchemaVersion
    {
        /// <remarks/>
        [XmlElement("FileSchemaContentVersion")]
        public BasicVersionInfoType _FileSchemaContentVersion;

        /// <remarks/>
        [XmlElement("UnitOfMeasureVersion")]
        public BasicVersionInfoType _UnitOfMeasureVersion;

        /// <remarks/>
        [XmlElement("RepresentationSystemVersion")]
        public BasicVersionInfoType _RepresentationSystemVersion;

        /// <remarks/>
        [XmlAttribute]
        public int nonProductionCode;

        /// <remarks/>
        public FileSchemaContentVersionInfoType()
        {
        }

        public FileSchemaContentVersionInfoType(BasicVersionInfoType fileSchemaVersionInfo, BasicVersionInfoType repSystemVersonInfo, BasicVersionInfoType unitOfMeasureVersionInfo)
        {
            ModelUtil.VerifyNotNull(fileSchemaVersionInfo, "fileSchemaVersionInfo");
            ModelUtil.VerifyNotNull(repSystemVersonInfo, "repSystemVersonInfo");
            ModelUtil.VerifyNotNull(unitOfMeasureVersionInfo, "unitOfMeasureVersionInfo");

            this._FileSchemaContentVersion = fileSchemaVersionInfo;
            this._RepresentationSystemVersion = repSystemVersonInfo;
            this._UnitOfMeasureVersion = unitOfMeasureVersionInfo;
        }

        /// <summary>
        /// Version of the file schema this file uses
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IVersionInfo ContentVersion
        {
            get
            {
                return _FileSchemaContentVersion;
            }
        }

        /// <summary>
        /// Version of the representation system this file uses
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IVersionInfo RepresentationSystemVersion
        {
            get
            {
                return _RepresentationSystemVersion;
            }
        }

        /// <summary>
        /// Version of the unit of measure this file uses
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IVersionInfo UnitOfMeasureVersion
        {
            get
            {
                return _UnitOfMeasureVersion;
            }
        }
    }
}
