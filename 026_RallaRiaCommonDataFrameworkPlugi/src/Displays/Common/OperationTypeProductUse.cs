using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
  
  [Serializable]
  [GeneratedCode("xsd", "2.0.50727.3038")]
  [DesignerCategory("code")]
  [XmlType(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:Setup")]
  public class OperationTypeProductUse : IEntityProcessor {

    #region Data Members

    [XmlElement("ProductInfo", typeof(OperationTypeProductUseProductInfo))]
    [XmlElement("ProductRef", typeof(EntityReplicationRefType))]
    public object _Item;

    private Guid _productId;
    private IProductInfo _productInfo;

    #endregion

    #region Properties

    [XmlIgnore]
    public bool HasProductID {
      get { return (ProductID != Guid.Empty); }
    }

    [XmlIgnore]
    public Guid ProductID {
      get { return _productId; }

      set {
        _productId = value;
        _Item = new EntityReplicationRefType() { eridRef = ModelUtil.ConvertGuid(value) };
        _productInfo = null;
      }
    }

    [XmlIgnore]
    public bool HasProductInfo {
      get { return (ProductInfo != null); }
    }

    [XmlIgnore]
    public IProductInfo ProductInfo {
      get { return _productInfo; }

      set {
        ModelUtil.VerifyNotNull(value, "ProductInfo");
        _productInfo = value;
        _Item = value;
        _productId = Guid.Empty;
      }
    }

    #endregion

    #region Public Interface

    public void SetReferences() {
      if (_Item is OperationTypeProductUseProductInfo) {
        _productInfo = _Item as OperationTypeProductUseProductInfo;
      } else if (_Item is EntityReplicationRefType) {
      _productId = new Guid(((EntityReplicationRefType)_Item).eridRef);

      }
    }

    public bool ValidateReferences(ICollection<string> errors) {
      if(_Item is OperationTypeProductUseProductInfo) {
        ModelUtil.ValidateReferences(_productInfo as OperationTypeProductUseProductInfo, errors);
      }
      return (errors.Count == 0);
    }

    #endregion
  }
}
