using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;

using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;

using ISetupPlugin = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.ISetup;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    [Serializable]
    public abstract class JobFieldRefType : EntityReplicationRefType, IRcdEntityProcessor
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public JobFieldRefTypeStatus status;

        #region Field Methods and Properties

        private IField _field;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.DisplayName("Field")]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IField Field
        {
            get
            {
                return _field;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "Field");
                _field = value;
                eridRef = ModelUtil.ConvertGuid(_field.ID);
            }
        }
        #endregion Field Methods and Properties


        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.DisplayName("Job Status")]
        public JobStatus JobStatus
        {
            get
            {
                switch (status)
                {
                    case JobFieldRefTypeStatus.Planned:
                        return JobStatus.Planned;
                    case JobFieldRefTypeStatus.Started:
                        return JobStatus.Started;
                    case JobFieldRefTypeStatus.Interrupted:
                        return JobStatus.Interrupted;
                    case JobFieldRefTypeStatus.Completed:
                        return JobStatus.Completed;
                    default:
                        throw new NotSupportedException();
                }
            }
            set
            {
                switch (value)
                {
                    case JobStatus.Planned:
                        {
                            status = JobFieldRefTypeStatus.Planned;
                            break;
                        }
                    case JobStatus.Started:
                        {
                            status = JobFieldRefTypeStatus.Started;
                            break;
                        }
                    case JobStatus.Interrupted:
                        {
                            status = JobFieldRefTypeStatus.Interrupted;
                            break;
                        }
                    case JobStatus.Completed:
                        {
                            status = JobFieldRefTypeStatus.Completed;
                            break;
                        }
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        #region IRcdEntityProcessor implementation
        public void SetReferences()
        {
        }

        public virtual void SetReferences(ISetupPlugin setup)
        {
            // Field
            _field = setup.FindField(new Guid(eridRef));
        }

        public virtual bool ValidateReferences(ICollection<string> errors)
        {
            if (_field == null)
            {
                errors.Add(ModelUtil.FormValidationError("IJobFieldDefinition", "Missing Field"));
                return false;
            }
            return true;
        }
        #endregion IRcdEntityProcessor implementation
    }
}
