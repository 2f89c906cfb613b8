namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Displays.Common.VersionInfoType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Displays.Common.SourceAppVersionInfoType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:BasicTypes")]
    public class BasicVersionInfoType : RallaRia.CommonDataFramework.Plugins.RCD.Models.IVersionInfo
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int major;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minor;
        
        public BasicVersionInfoType()
        {
        }
        
        public BasicVersionInfoType(int majorVersion, int minorVersion)
        {
            major = majorVersion;
            minor = minorVersion;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Major
        {
            get
            {
                return this.major;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Minor
        {
            get
            {
                return this.minor;
            }
        }
    }
}
