using System;
using System.Collections.Generic;
using System.ComponentModel;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using OperationTypeValue = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.OperationType;
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.42")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class SwathLookAheadTimes : ILookAheadTimes, IEntityProcessor
    {
        #region Fields

        public VariableRepresentationValueType vrLookAheadOnTime;

        public VariableRepresentationValueType vrLookAheadOffTime;

        public DefinedTypeRepresentationValue dtOperationClass;

        private string _isoName;
        private string _tankName;
        private string _configName;

        #endregion

        private const int LookAheadTimeTag = 305;
        private const string Vrlookaheadtime = "vrLookAheadTime";
        private const string LookAheaTimeSec = "sec";

        #region Properties

        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public VariableNumber OnTime
        {
            get
            {
                return ModelUtil.CreateVariableNum(vrLookAheadOnTime);
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "OnTime");
                ModelUtil.VerifyRepresentation(value, LookAheadTimeTag, "OnTime");
                ModelUtil.VerifyRepresentationRange(value, "OnTime");
                ModelUtil.SetType(ref vrLookAheadOnTime, value);
            }
        }

        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public VariableNumber OffTime
        {
            get
            {
                return ModelUtil.CreateVariableNum(vrLookAheadOffTime);
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "OffTime");
                ModelUtil.VerifyRepresentation(value, LookAheadTimeTag, "OffTime");
                ModelUtil.VerifyRepresentationRange(value, "OffTime");
                ModelUtil.SetType(ref vrLookAheadOffTime, value);
            }
        }

        [XmlIgnore]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.OperationType OperationType
        {
            get
            {
                if (dtOperationClass != null)
                {
                    return OperationTypeConverter.GetOpType(dtOperationClass.value);
                }

                return OperationTypeValue.unknown;
            }

            set
            {
                var operation = OperationTypeConverter.GetOpTypeName(value);

                dtOperationClass = new DefinedTypeRepresentationValue()
                {
                    value = operation,
                    definedTypeRepresentation = RepresentationInstanceList.dtOperationClass.DomainId
                };
            }
        }

        [XmlAttribute("ISOName")]
        public string _ISOName;

        [XmlIgnore]
        public string ISOName
        {
            get
            {
                return _isoName;
            }
            set
            {
                _isoName = value;
                _ISOName = value;
            }
        }

        [XmlAttribute("TankName")]
        public string _TankName;

        [XmlIgnore]
        public string TankName
        {
            get
            {
                return _tankName;
            }
            set
            {
                _tankName = value;
                _TankName = value;
            }
        }

        [XmlAttribute("ConfigName")]
        public string _ConfigName;

        [XmlIgnore]
        public string ConfigName
        {
            get
            {
                return _configName;
            }
            set
            {
                _configName = value;
                _ConfigName = value;
            }
        }

        #endregion

        #region Methods

        public void SetReferences()
        {
            ModelUtil.ClearNamespace(vrLookAheadOffTime);
            ModelUtil.ClearNamespace(vrLookAheadOnTime);
            ModelUtil.ClearNamespace(dtOperationClass);

            _isoName = _ISOName;
            _tankName = _TankName;
            _configName = _ConfigName;
        }

        public bool ValidateReferences(ICollection<string> errors)
        {
            if (vrLookAheadOnTime == null)
            {
                errors.Add(ModelUtil.FormValidationError("SwathLookAheadTimes", String.Format(Strings.ParamIsNullErrorFmt, "OnTime")));
            }

            if (vrLookAheadOffTime == null)
            {
                errors.Add(ModelUtil.FormValidationError("SwathLookAheadTimes", String.Format(Strings.ParamIsNullErrorFmt, "OffTime")));
            }

            if (dtOperationClass == null)
            {
                errors.Add(ModelUtil.FormValidationError("SwathLookAheadTimes", String.Format(Strings.ParamIsNullErrorFmt, "OperationType")));
            }

            return errors.Count == 0;
        }

        public static ILookAheadTimes Create(double onTime, double offTime, OperationTypeValue operationType)
        {
            var onTimeVar = ModelUtil.CreateVariableNum(Vrlookaheadtime, LookAheaTimeSec, onTime);
            var offTimeVar = ModelUtil.CreateVariableNum(Vrlookaheadtime, LookAheaTimeSec, offTime);

            if (!onTimeVar.ValueIsInDefaultRange() || !offTimeVar.ValueIsInDefaultRange())
                throw new ArgumentOutOfRangeException();

            return new SwathLookAheadTimes()
            {
                OnTime = onTimeVar,
                OffTime = offTimeVar,
                OperationType = operationType
            };
        }

        internal static SwathLookAheadTimes Create(ILookAheadTimes lookAheadTimes)
        {
            return (((SwathLookAheadTimes)lookAheadTimes).MemberwiseClone()) as SwathLookAheadTimes;
        }

        #endregion
    }
}
