using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
  using Enums = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
  using Representation = RallaRia.Representation.RepresentationSystem.Representation;

  [Serializable]
  [GeneratedCode("xsd", "2.0.50727.3038")]
  [DesignerCategory("code")]
  [XmlType(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
  [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
  public abstract class OperationType : IRcdEntityProcessor, IEntityProcessor {

    #region Data Members

    public OperationTypeDtOperationClass dtOperationClass;

    [XmlElement("OperationalValue")]
    public OperationTypeOperationalValue[] _OperationalValue;

    [XmlElement("ProductUse")]
    public OperationTypeProductUse _ProductUse;

    [XmlAttribute]
    public int id;

    private ProductVerifier _productVerifier;
    private List<IOperationalValue> _operationalValues = new List<IOperationalValue>();

    #endregion

    #region Constructors

    protected OperationType() {}

    protected OperationType(int taskID, DefinedTypeValue operationClass) {
      if (taskID < 0) {
        throw new ArgumentOutOfRangeException("taskID");
      }
      if (operationClass == null) {
        throw new ArgumentNullException("operationClass");
      }
      id = taskID;
      dtOperationClass = new OperationTypeDtOperationClass {
        value = operationClass.EnumerationMember.DomainId,
        definedTypeRepresentation = operationClass.Representation.DomainId
      };
    }

    #endregion

    #region Properties

    [XmlIgnore]
    public int ID {
      get { return id; }
      set {
        if (value < 0) {
          throw new ArgumentOutOfRangeException("value");
        }
        id = value;
      }
    }

    [XmlIgnore]
    public Enums.OperationType Type {
      get { return GetOpType(dtOperationClass); }
    }

    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [XmlIgnore]
    public DefinedTypeValue OperationClass {
      get { return ModelUtil.CreateDefinedTypeVal(dtOperationClass); }
    }

    [TypeConverter(typeof(CollectionConverter<IOperationalValue>))]
    [XmlIgnore]
    public IList<IOperationalValue> OperationalValues {
      get { return _operationalValues; }

      set {
        ModelUtil.VerifyNotNull(value, "OperationType");
        SetOperationalValues(value);
      }
    }

    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [XmlIgnore]
    public Guid ProductID {
      get {
        if (_ProductUse == null) {
          return Guid.Empty;
        }
        return _ProductUse.ProductID;
      }

      set {
        if (_ProductUse == null) {
          _ProductUse = new OperationTypeProductUse();
        }
        _ProductUse.ProductID = value;
      }
    }

    [XmlIgnore]
    public bool HasProductID {
      get { return _ProductUse != null && _ProductUse.HasProductID; }
    }

    [XmlIgnore]
    public bool HasProductInfo {
      get { return _ProductUse != null && _ProductUse.HasProductInfo; }
    }

    [XmlIgnore]
    public IProductInfo ProductInfo {
      get {
        if (_ProductUse == null) {
          return null;
        }
        return _ProductUse.ProductInfo;
      }

      set {
        if (_ProductUse == null) {
          _ProductUse = new OperationTypeProductUse();
        }
        _ProductUse.ProductInfo = value;
      }
    }

    [Browsable(false)]
    [XmlIgnore]
    internal ProductVerifier ProductVerifier {
      get { return _productVerifier; }
      set { _productVerifier = value; }
    }

    #endregion

    #region Public Methods

    public virtual void SetReferences(ISetup setup) {
      if (_ProductUse != null && _ProductUse._Item == null) {
        _ProductUse = null;
      }
      ModelUtil.SetReferences(_OperationalValue, setup);
      ModelUtil.ClearNamespace(dtOperationClass);

      _operationalValues = ModelUtil.CreateList<IOperationalValue>(_OperationalValue);
      ModelUtil.SetReferences(_ProductUse);
    }

    public virtual void SetReferences() {}

    public virtual bool ValidateReferences(ICollection<string> errors) {
      // Validate product info
      Guid productID = ProductID;
      if (productID != Guid.Empty && !ProductExists(productID)) {
        errors.Add(
            ModelUtil.FormValidationError(
                ID.ToString(),
                "IOperation",
                string.Format("Missing product in setup with ID of {0}.", productID)));
      }

      // Validate all operational values
      if (_OperationalValue != null) {
        foreach (OperationTypeOperationalValue operationalInfo in _OperationalValue) {
          operationalInfo.ValidateReferences(Type, errors);
        }
      }

      // Validate product use
      ModelUtil.ValidateReferences(_ProductUse, errors);

      return errors.Count == 0;
    }

    internal void SetOperationalValues(IList<IOperationalValue> operationalValues) {
      ModelUtil.CopyToArray(
          ref _OperationalValue,
          operationalValues,
          OperationTypeOperationalValue.Create);
      _operationalValues = new List<IOperationalValue>(operationalValues);
    }

    #endregion

    #region Static Helpers

    // Get the operation type given the operation class
    public static Enums.OperationType GetOpType(OperationTypeDtOperationClass opClass) {
      return GetOpType(opClass.value, new List<IMeter>());
    }

    // Get the operation type given the operation class
    internal static Enums.OperationType GetOpType(
        OperationTypeDtOperationClass opClass,
        IList<IMeter> meters) {
      return GetOpType(opClass.value, meters);
    }

    // Get the operation type given the recorded operation class
    internal static Enums.OperationType GetOpType(RecordedOperationTypeDtOperationClass opClass) {
      return GetOpType(opClass.value, new List<IMeter>());
    }

    // Get the operation type given the recorded operation class
    internal static Enums.OperationType GetOpType(
        RecordedOperationTypeDtOperationClass opClass,
        IList<IMeter> meters) {
      return GetOpType(opClass.value, meters);
    }

    // Get the appication operation type given the equipmentElements
    private static Enums.OperationType GetApplicationOpType(
        IEnumerable<Representation> representations) {
      Enums.OperationType result = Enums.OperationType.Application;
      foreach (Representation representation in representations) {
        switch (representation.DomainTag) {
        case 44:
        case 45:
        case 46:
        case 47:
          result |= Enums.OperationType.LiquidApplication;
          break;
        case 48:
        case 49:
        case 50:
        case 51:
          result |= Enums.OperationType.SolidApplication;
          break;
        }
      }

      return result;
    }

    // Get the harvest operation type given the equipmentElements
    private static Enums.OperationType GetHarvestOpType(
        IEnumerable<Representation> representations) {
      Enums.OperationType result = Enums.OperationType.Harvest;
      foreach (Representation representation in representations) {
        switch (representation.DomainTag) {
        case 36:
          result |= Enums.OperationType.CottonHarvest;
          break;
        case 40:
          result |= Enums.OperationType.CropHarvest;
          break;
        case 186:
        case 195:
          result |= Enums.OperationType.FruitHarvest;
          break;
        case 385:
        case 386:
        case 387:
        case 388:
          result |= Enums.OperationType.GrainHarvest;
          break;
        case 391:
        case 392:
          result |= Enums.OperationType.VegetableHarvest;
          break;
        }
      }

      return result;
    }

    // Get the seeding/planting operation type given the equipmentElements
    private static Enums.OperationType GetSeedingOpType(
        IEnumerable<Representation> representations) {
      Enums.OperationType result = Enums.OperationType.Seeding;
      foreach (Representation representation in representations) {
        switch (representation.DomainTag) {
        case 54:
        case 55:
        case 56:
        case 57:
          result |= Enums.OperationType.LiquidSeeding;
          break;
        case 58:
        case 59:
        case 60:
        case 61:
          result |= Enums.OperationType.SolidSeeding;
          break;
        }
      }

      return result;
    }

    private bool ProductExists(Guid productID) {
      return _productVerifier != null && _productVerifier(productID);
    }

    #endregion

    // Creates the operation type out of the string if applicable, used for generic operations 
    public static Enums.OperationType GetOpType(
        String opClassValue, IEnumerable<Representation> representations) {
      switch (opClassValue) {
      case "dtiApplication":
        return GetApplicationOpType(representations);

      case "dtiHarvest":
        return GetHarvestOpType(representations);

      case "dtiOther":
        return Enums.OperationType.Other;

      case "dtiSeeding":
        return GetSeedingOpType(representations);
      case "dtiSurfaceWaterManagement":
        return Enums.OperationType.SurfaceWaterManagement;

      case "dtiTillage":
        return Enums.OperationType.Tillage;

      default:
        return Enums.OperationType.Unknown;
      }
    }

    // Creates the operation type out of the string if applicable, used for generic operations 
    public static Enums.OperationType GetOpType(
        String opClassValue, IEnumerable<IMeter> meters) {
      List<Representation> representations = new List<Representation>();
      foreach (IMeter meter in meters) {
        if (meter.HasRates) {
          IEquipmentElement element = meter.MeasuredElement ??
                                      (meter.MeteredElement ??
                                       (meter.ControlElement ?? meter.TargetElement));
          representations.Add(element.Representation);
        }
      }

      return GetOpType(opClassValue, representations);
    }
  }
}
