using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {

  using Enums = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;

  [Serializable]
  [GeneratedCode("xsd", "2.0.50727.3038")]
  [DesignerCategory("code")]
  [XmlType(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:Setup")]
  [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
  public class OperationTypeOperationalValue : IOperationalValue, IRcdEntityProcessor, IEntityProcessor {

    #region Constants

    #region Operation Values
      public static readonly List<int> ValidApplicationOperationValues = new List<int>(
        new[] { 46, 47, 50, 51, 52 });
      public static readonly List<int> ValidSeedingOperationValues = new List<int>(
        new[] { 56, 57, 60, 61, 62 });
      public static readonly List<int> ValidTillageOperationValues = new List<int>(
        new[] { 53 });
      #endregion

    #endregion

    [XmlElement("UserDefinedTypeInstanceRef", typeof(EntityReplicationRefType))]
    [XmlElement(
        "DefinedTypeRepresentationValue",
        typeof(DefinedTypeRepresentationValue1),
        Namespace = "urn:schemas-rallaria-com:Representation" )]
    [XmlElement(
        "VariableRepresentationValue",
        typeof(VariableRepresentationValueType),
        Namespace = "urn:schemas-rallaria-com:Representation")]
    public object _Item;

    private IUserDefinedTypeInstance _instance;

    #region Properties

    [XmlIgnore]
    [DisplayName("VR Value?")]
    public bool IsVariable {
      get { return _Item is VariableRepresentationValueType; }
    }

    [XmlIgnore]
    [DisplayName("DT Value?")]
    public bool IsDefinedType {
      get { return _Item is DefinedTypeRepresentationValue1; }
    }

    [XmlIgnore]
    [DisplayName("User DT Instance?")]
    public bool IsUserDefinedTypeInstance {
      get { return _Item is EntityReplicationRefType ; }
    }

    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [XmlIgnore]
    [DisplayName("VR Value")]
    public VariableNumber VariableValue {
      get { return ModelUtil.CreateVariableNum(_Item as VariableRepresentationValueType); }

      set {
        ModelUtil.VerifyNotNull(value, "VariableValue");
        SetOperationValue(value);
      }
    }

    [XmlIgnore]
    [DisplayName("DT Value")]
    public DefinedTypeValue DefinedTypeValue {
      get { return ModelUtil.CreateDefinedTypeVal(_Item as DefinedTypeRepresentationValue1); }

      set {
        ModelUtil.VerifyNotNull(value, "DefinedTypeValue");
        SetOperationValue(value);
      }
    }

    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [XmlIgnore]
    [DisplayName("User DT Instance")]
    public IUserDefinedTypeInstance UserDefinedTypeInstance {
      get { return _instance; }

      set {
        ModelUtil.VerifyNotNull(value, "UserDefinedTypeInstance");
        _instance = value;
        _Item = new EntityReplicationRefType() { eridRef = ModelUtil.ConvertGuid(_instance.ID) };
      }
    }

    #endregion

    #region Public Methods

    public virtual void SetReferences(ISetup setup) {
      if (_Item != null && _Item is EntityReplicationRefType) {
        EntityReplicationRefType instanceReference = (EntityReplicationRefType) _Item;

        foreach (IUserDefinedType userDefinedType in setup.UserDefinedTypes) {
          _instance = setup.FindUserDefinedTypeInstance(new Guid(instanceReference.eridRef));
          if (_instance != null) {
            break;
          }
        }
      }
      ModelUtil.ClearNamespace(_Item as VariableRepresentationValueType);
    }

    public virtual void SetReferences() {
      throw new NotSupportedException();
    }

    public virtual bool ValidateReferences(
        Enums.OperationType type, ICollection<string> errors) {
      if (_Item != null && _Item is EntityReplicationRefType && _instance == null) {
        errors.Add(
            ModelUtil.FormValidationError(
                "IOperationalInfo", "Missing user-defined type instance."));
        return false;
      }

      if (IsVariable) {
        IList<int> validOperationValues = null;

        switch (type) {
          case Enums.OperationType.Application:
            validOperationValues = ValidApplicationOperationValues;
            break;
          case Enums.OperationType.Seeding:
            validOperationValues = ValidSeedingOperationValues;
            break;
          case Enums.OperationType.Tillage:
            validOperationValues = ValidTillageOperationValues;
            break;
        }

        if (validOperationValues != null &&
            !validOperationValues.Contains(
                (int)VariableValue.Representation.DomainTag)) {
          errors.Add(
              ModelUtil.FormValidationError(
                  "IOperationalValue",
                  string.Format(
                      "OperationalValue {0} not valid for OperationType: {1}.",
                      VariableValue.Representation.DomainId,
                      type)));
        }
      }

      return errors.Count == 0;
    }

    public virtual bool ValidateReferences(ICollection<string> errors) {
      throw new NotSupportedException(string.Format("OperationTypeOperationalValue.ValidateReferences(ICollection<string> errors) not supported. {0}",
          "Use OperationTypeOperationalValue.ValidateReferences(OperationTypeEnum type, ICollection<string> errors) instead."));
    }

    protected void SetOperationValue(object value) {
      _instance = null;
      if (value is VariableNumber) {
        ModelUtil.ClearNamespace(_Item as VariableRepresentationValueType);

        _Item = new VariableRepresentationValueType {
          value = ((VariableNumber) value).SourceValue,
          sourceUOM = ((VariableNumber) value).SourceUnitOfMeasure.DomainID,
          variableRepresentation = ((VariableNumber) value).Representation.DomainId
        };
      } else if (value is DefinedTypeValue) {
        ModelUtil.ClearNamespace(_Item as DefinedTypeRepresentationValue);

        _Item = new DefinedTypeRepresentationValue1 {
          value = ((DefinedTypeValue) value).EnumerationMember.DomainId,
          definedTypeRepresentation = ((DefinedTypeValue) value).Representation.DomainId
        };
      }
    }

    #endregion


    #region Static Helpers

    internal static void Set(
        OperationTypeOperationalValue toSet, OperationTypeOperationalValue toCopy) {
      toSet._instance = toCopy._instance;
      toSet._Item = toCopy._Item;
    }

    internal static OperationTypeOperationalValue Create(
        IOperationalValue operationInfo) {
      OperationTypeOperationalValue toCreate = new OperationTypeOperationalValue();
      Set(toCreate, (OperationTypeOperationalValue)operationInfo);
      return toCreate;
    }

    #endregion
  }
}
