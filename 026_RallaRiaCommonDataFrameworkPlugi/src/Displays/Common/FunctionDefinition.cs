using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.Representation.RepresentationSystem;
using RepresentationSystem = RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    /// <summary>
    /// This configuration element defines a function of the connection. 
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.ComponentModel.DesignerCategory("code")]
    public abstract class FunctionDefinition
        : IEntityProcessor
    {
        #region Private Data Members
        // These are the possible tags used with a defined_type_representation_value for the 
        // FunctionAction element.
        private static readonly int[] FnValueRepTags = { 159, 207, 276 };
        private static readonly int[] FnActionRepTags = { 1020, 1021, 1022, 1023, 1024, 1029, 1041 };
        private const int FnTypeRepTag = 1019;
        #endregion
        #region XML Serialized Members

        /// <summary>
        /// Return/Set the FunctionType property
        /// </summary>
        public DefinedTypeRepresentationValue dtFunctionType;

        /// <summary>
        /// The Value/Action
        /// </summary>
        [XmlElement("dtFunctionAction", typeof(DefinedTypeRepresentationValue))]
        [XmlElement("vrFunctionValue", typeof(VariableRepresentationValueType))]
        public object _Item;
        #endregion

        #region public methods

        #region properties
        /// <summary>
        /// Return the DefinedTypeValue of the FunctionType property
        /// </summary>
        [XmlIgnore]
        public RepresentationSystem.DefinedTypeValue FunctionType
        {
            get
            {
                return ModelUtil.CreateDefinedTypeVal(dtFunctionType);
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "FunctionType");
                ModelUtil.VerifyRepresentation(value, FnTypeRepTag, "FunctionType");

                ModelUtil.SetType(ref dtFunctionType, value);
            }
        }

        /// <summary>
        /// Return the DefinedTypeValue associated with the FunctionAction property
        /// </summary>
        [XmlIgnore]
        public RepresentationSystem.DefinedTypeValue FunctionAction
        {
            get
            {
                return ModelUtil.CreateDefinedTypeVal(_Item as DefinedTypeRepresentationValue);
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "FunctionAction");
                ModelUtil.VerifyRepresentation(value, FnActionRepTags, "FunctionAction");
                SetFunctionValue(value);
            }
        }

        /// <summary>
        /// Return the VariableNumber associated with the FunctionValue property
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RepresentationSystem.VariableNumber FunctionValue
        {
            get
            {
                return ModelUtil.CreateVariableNum(_Item as VariableRepresentationValueType);
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "FunctionValue");
                ModelUtil.VerifyRepresentation(value, FnValueRepTags, "FunctionValue");
                SetFunctionValue(value);
            }
        }
        #endregion

        #region Import
        /// <summary>
        /// Set references for the function
        /// </summary>
        public virtual void SetReferences()
        {
            if (_Item != null)
            {
                if (_Item is VariableRepresentationValueType)
                {
                    _Item = ModelUtil.CreateVariableVal(this.FunctionValue);  
                }
                else
                {
                    _Item = ModelUtil.CreateDefinedTypeVal(this.FunctionAction);
                }
            }
            ModelUtil.ClearNamespace(dtFunctionType);
        }
        #endregion

        #region Export

        /// <summary>
        /// Add any needed references to the given errors collection.
        /// </summary>
        /// <remarks>
        /// Return true if no errors.  Otherwise return false and add the
        ///  validation error found to the given collection.
        /// </remarks>
        /// <param name="errors">A list of the entity name and reference value of all unresolved validation issues</param>
        public virtual bool ValidateReferences(ICollection<string> errors)
        {
            if (dtFunctionType == null)
            {
                errors.Add(ModelUtil.FormValidationError("IFunctionDefinition", string.Format(Strings.ParamIsNullErrorFmt, "FunctionType")));
                return false;
            }
            if (_Item == null)
            {
                errors.Add(ModelUtil.FormValidationError("IFunctionDefinition", string.Format(Strings.ParamIsNullErrorFmt, "FunctionAction/FunctionValue")));
                return false;
            }
            if (!ModelUtil.RepresentationMatches(FunctionType, FnTypeRepTag))
            {
                errors.Add(ModelUtil.FormValidationError("IFunctionDefinition.FunctionType",
                    string.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(FunctionType), ModelUtil.GetRepDomainId(FnTypeRepTag))));
                return false;
            }
            if (_Item is VariableRepresentationValueType && !ModelUtil.RepresentationMatches(FunctionValue, FnValueRepTags))
            {
                errors.Add(ModelUtil.FormValidationError("IFunctionDefinition.FunctionValue",
                    string.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(FunctionValue), ModelUtil.GetRepDomainIDs(FnValueRepTags, '/'))));
                return false;
            }
            if (_Item is DefinedTypeRepresentationValue && !ModelUtil.RepresentationMatches(FunctionAction, FnActionRepTags))
            {
                errors.Add(ModelUtil.FormValidationError("IFunctionDefinition.FunctionAction",
                    string.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(FunctionAction), ModelUtil.GetRepDomainIDs(FnActionRepTags, '/'))));
                return false;
            }
            return true;
        }
        #endregion
        #endregion

        #region Protected functions
        /// <summary>
        /// Set the function value to the XML structure
        /// </summary>
        protected void SetFunctionValue(object value)
        {
            if (value is VariableNumber)
            {
                _Item = ModelUtil.CreateVariableVal((VariableNumber)value);
            }
            else
            {
                _Item = ModelUtil.CreateDefinedTypeVal((DefinedTypeValue)value);
            }
        }
        #endregion
    }
}
