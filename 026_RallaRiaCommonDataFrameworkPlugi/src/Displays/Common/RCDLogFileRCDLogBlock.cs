using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath;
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
	public class RCDLogFileRCDLogBlock : ILogBlock, IEntityProcessor 
    {
        [XmlElement("ConfigBlock")]
        public InitialBlockType _ConfigBlock;
        [XmlElement("LogDataBlock")]
        public RCDLogFileRCDLogBlockLogDataBlock _LogDataBlock;
        
        [XmlIgnore, TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ILogConfigurationBlock ConfigBlock
	    {
            get { return _ConfigBlock; }
        }

        [XmlIgnore, TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ILogDataBlock DataBlock
        {
            get { return _LogDataBlock; }
        }

        public void SetReferences()
        {
            throw new NotSupportedException();
        }

        public void SetReferences(string cardPath, CardModelType cardModelType, LogXpathUtil xpathUtil,
                                  bool isContractorDocRestricted)
        {
            if (_ConfigBlock != null)
                _ConfigBlock.SetReferences(cardPath, cardModelType, xpathUtil, isContractorDocRestricted);
            if (_LogDataBlock != null)
                _LogDataBlock.SetReferences();
        }

        public bool ValidateReferences(
            ICollection<string> errors)
        {
            if (ConfigBlock != null)
                ((IEntityProcessor) ConfigBlock).ValidateReferences(errors);
            return errors.Count == 0;
        }
    }
}
