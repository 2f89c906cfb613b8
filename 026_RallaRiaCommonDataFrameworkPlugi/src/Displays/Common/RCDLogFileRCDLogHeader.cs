using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[DesignerCategory("code")]
	[XmlType(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:LogFile")]
	[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
	public class RCDLogFileRCDLogHeader : IEntityProcessor
	{
        [XmlElement("FileSchemaVersion")]
        public FileSchemaContentVersionInfoType _FileSchemaVersion;
        [XmlElement("SourceApp")]
        public SourceAppVersionInfoType _SourceApp;
        [XmlElement("FieldRef")]
        public EntityReplicationRefType _FieldRef;
        [XmlElement("TaskRef")]
        public EntityReplicationRefType _TaskRef;

        [XmlIgnore, TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter)), DisplayName("File Schema Version")]
	    public IFileSchemaVersion FileSchemaVersion
	    {
	        get { return _FileSchemaVersion; }
	    }

        [XmlIgnore, TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter)), DisplayName("Host Application Version")]
	    public ISourceAppVersionInfo SourceAppVersion
	    {
            get { return _SourceApp; }
	    }

        [XmlIgnore, DisplayName("Field ID")]
        public Guid FieldID
        {
            get { return _FieldRef == null ? Guid.Empty : new Guid(_FieldRef.eridRef); }
        }

        [XmlIgnore, DisplayName("Task ID")]
        public Guid TaskID
        {
            get { return _TaskRef == null ? Guid.Empty : new Guid(_TaskRef.eridRef); }
        }

        public void SetReferences()
        {
        }

        public bool ValidateReferences(ICollection<string> errors)
        {
            return true;
        }
    }
}
