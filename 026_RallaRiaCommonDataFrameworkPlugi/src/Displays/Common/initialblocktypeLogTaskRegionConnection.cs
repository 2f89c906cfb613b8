namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
   using System.CodeDom.Compiler;
   using System.Xml.Serialization;
   using System.ComponentModel;
   using System;
   using System.Collections.Generic;
   using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
   using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
   using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
   using RallaRia.Representation.RepresentationSystem;
   using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
   using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath;
   using RallaRia.CommonDataFramework.Plugins.RCD.Models;

   [Serializable()]
   [GeneratedCode("xsd", "2.0.50727.3038")]
   [DesignerCategory("code")]
   [XmlType(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
   [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
   public class InitialBlockTypeLogTaskRegionConnection : IConnection, IEntityProcessor {
      [XmlAttribute]
      public string fromConnectorRef;
      [XmlAttribute]
      public string toConnectorRef;
      private IConnector _to;
      private IConnector _from;

      public InitialBlockTypeLogTaskRegionConnection()
      { }

      public InitialBlockTypeLogTaskRegionConnection(IConnector to, IConnector from)
      {
         ModelUtil.VerifyNotNull(to, "to");
         ModelUtil.VerifyNotNull(from, "from");

         _to = to;
         _from = from;
      }

      [XmlIgnore()]
      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
	  [DisplayName("To Connector")]
      public IConnector To
      {
         get { return _to; }
      }

      [XmlIgnore()]
      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
	  [DisplayName("From Connector")]
      public IConnector From
      {
         get { return _from; }
      }

      #region IEntityProcessor Members

      /// <summary>
      /// This method will be called automatically by the serializer after binding this instance to XML data.
      /// All class references that were managed through xsi:idref will be resolved, 
      /// instead of having to deal with them manually.
      /// </summary>
      public void SetReferences()
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// This method will be called automatically by the serializer after binding this instance to XML data.
      /// All class references that were managed through xsi:idref will be resolved, 
      /// instead of having to deal with them manually. Equipment configurations are sent as a
      /// reference because references to Connectors were stored that way.
      /// </summary>
      /// <param name="equipConfigs">List of equipment configurations</param>
      public void SetReferences(IList<IEquipmentConfiguration> equipConfigs)
      {
         foreach (IEquipmentConfiguration equipConfig in equipConfigs)
         {
            foreach (IConnector connector in equipConfig.Connectors)
            {
               if (connector.ID == new Guid(toConnectorRef))
               {
                  _to = connector;
                  if (_from != null)
                     return;
               }
               else if (connector.ID == new Guid(fromConnectorRef))
               {
                  _from = connector;
                  if (_to != null)
                     return;
               }
            }
         }
      }

      /// <summary>
      /// This method will be called automatically by the serializer after binding this instance to XML data.
      /// All class references that were managed through xsi:idref will be resolved, 
      /// instead of having to deal with them manually.
      /// </summary>
      /// <returns>True if no errors were found</returns>
      public bool ValidateReferences(ICollection<string> errors)
      {
         // No errors on references
         return true;
      }

      #endregion
   }

   [Serializable()]
   [GeneratedCode("xsd", "2.0.50727.3038")]
   [DesignerCategory("code")]
   [XmlType(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
   [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
   public class InitialBlockTypeLogTaskRegionOperation : RecordedOperationType, ILogOperation, ILocalEntity, IEntityProcessor {
      private readonly List<IMeter> _meters = new List<IMeter>();
      private readonly List<IPrescriptionUse> _rxUses = new List<IPrescriptionUse>();
      private readonly List<IUserDefinedTypeInstance> _udtInstances = new List<IUserDefinedTypeInstance>();
      private readonly List<DefinedTypeValue> _dtInstances = new List<DefinedTypeValue>();
      private readonly List<string> _lotNumbers = new List<string>();
      [XmlAttribute]
      public int id;
      [XmlAttribute]
      public int operationGroupID;
      private Guid _tfcSessionId;
      private Guid _tfcTankId;
      private ICrop _crop;
      private ICropVariety _variety;
      private ILoad _legacyLoad;
      private IProduct _product;
      private IProductMixUse _productMixUse;
      private RecordedOperationTypeProductInfo _productInfoUse;
      private IUserDefinedTypeInstance _inoculantDosingHigh;
      private IUserDefinedTypeInstance _inoculantDosingLow;

      [XmlIgnore]
      public int ID
      {
         get { return id; }
         set
         {
            if (value < 0)
               throw new ArgumentOutOfRangeException("value");

            id = value;
         }
      }

      [XmlIgnore]
      public int GroupID
      {
         get { return operationGroupID; }
      }

      [XmlIgnore]
      public Guid TankFillCalculatorSessionID
      {
         get { return _tfcSessionId; }
      }

      [XmlIgnore]
      public Guid TankFillCalculatorTankID
      {
         get { return _tfcTankId; }
      }

      [XmlIgnore]
      public string ModuleID
      {
         get { return _Module == null ? "" : _Module.moduleID; }
      }

      [XmlIgnore]
      public DefinedTypeValue OperationClass
      {
         get { return ModelUtil.CreateDefinedTypeVal(dtOperationClass); }
      }

      [XmlIgnore]
      public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.OperationType Type
      {
         get { return OperationType.GetOpType(dtOperationClass, _meters); }
      }

      [XmlIgnore]
      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      public ICrop Crop
      {
         get { return _crop; }
      }

      [XmlIgnore]
      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      public ILoad Load
      {
         get { return _LoadIdentityRef ?? _legacyLoad; }
      }

      [XmlIgnore]
      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      public IUserDefinedTypeInstance InoculantDosingHigh
      {
         get { return _inoculantDosingHigh; }
      }

      [XmlIgnore]
      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      public IUserDefinedTypeInstance InoculantDosingLow
      {
         get { return _inoculantDosingLow; }
      }

      [XmlIgnore]
      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      public ICropVariety CropVariety
      {
         get { return _variety; }
      }

      [XmlIgnore]
      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      public IProduct Product
      {
         get { return _product; }
      }

      [XmlIgnore]
      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      public IProductMixUse ProductMixUse
      {
         get { return _productMixUse; }
      }

      [XmlIgnore]
      [TypeConverter(typeof(CollectionConverter<IMeter>))]
      public IList<IMeter> Meters
      {
         get { return _meters.AsReadOnly(); }
      }

      [XmlIgnore]
      [TypeConverter(typeof(CollectionConverter<IPrescriptionUse>))]
      public IList<IPrescriptionUse> PrescriptionUses
      {
         get { return _rxUses.AsReadOnly(); }
      }

      [XmlIgnore]
      [TypeConverter(typeof(CollectionConverter<IUserDefinedTypeInstance>))]
      public IList<IUserDefinedTypeInstance> UserDefinedTypeInstances
      {
         get { return _udtInstances.AsReadOnly(); }
      }

      [XmlIgnore]
      [TypeConverter(typeof(CollectionConverter<DefinedTypeValue>))]
      public IList<DefinedTypeValue> DefinedTypeInstances
      {
         get { return _dtInstances.AsReadOnly(); }
      }

      [XmlIgnore]
      [TypeConverter(typeof(CollectionConverter<string>))]
      public IList<string> LotNumbers
      {
         get { return _lotNumbers.AsReadOnly(); }
      }

      [XmlIgnore]
      public int TankNumber
      {
         get { return (int)this._TankNumber; }
      }

      [XmlIgnore]
      [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
      public IProductInfoUse ProductInfoUse
      {
         get { return _productInfoUse; }
      }

      #region IEntityProcessor Members

      /// <summary>
      /// This method will be called automatically by the serializer after binding this instance to XML data.
      /// All class references that were managed through xsi:idref will be resolved, 
      /// instead of having to deal with them manually.
      /// </summary>
      public void SetReferences()
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// This method will be called automatically by the serializer after binding this instance to XML data.
      /// All class references that were managed through xsi:idref will be resolved, 
      /// instead of having to deal with them manually.
      /// </summary>
      /// <param name="cardPath">File system path to the card</param>
      /// <param name="cardModelType">Type of card data to be parsed</param>
      /// <param name="setup">Machine setup</param>
      /// <param name="xpathUtil">Xpath Util to use when saving info</param>
      /// <param name="taskRegionId">ID of the parent TaskRegion</param>
      /// <param name="equipConfigs">Equipment Configurations in activity</param>
      /// <param name="isContractorDocRestricted">Contractor doc is restricted</param>
      public void SetReferences(string cardPath, CardModelType cardModelType, LogXpathUtil xpathUtil, Guid taskRegionId, ISetup setup, IList<IEquipmentConfiguration> equipConfigs, bool isContractorDocRestricted)
      {
         ModelUtil.VerifyNotNull(setup, "setup");

         SetTankFillCalculatorReferences();
         SetMiscellaneousReferences(setup, equipConfigs);
         SetProductReferences(setup);
         SetInoculantReferences(setup);
         SetLotReferences();
         SetLoadReferences(cardPath, cardModelType, xpathUtil, taskRegionId);

         // remove "rcd" namespace element
         ModelUtil.ClearNamespace(dtOperationClass);
      }

      private void SetInoculantReferences(ISetup setup)
      {
         if (_InoculantDosingHighRef != null)
            _inoculantDosingHigh = FindInoculantInstance(setup, _InoculantDosingHighRef);

         if (_InoculantDosingLowRef != null)
            _inoculantDosingLow = FindInoculantInstance(setup, _InoculantDosingLowRef);
      }

      private static IUserDefinedTypeInstance FindInoculantInstance(ISetup setup, EntityReplicationRefType inoculantRef)
      {
         return setup.FindUserDefinedTypeInstance(new Guid(inoculantRef.eridRef));
      }

      private void SetLoadReferences(string cardPath, CardModelType cardModelType, LogXpathUtil xpathUtil, Guid taskRegionId)
      {
         if (_LoadIdentityRef != null)
         {
            _LoadIdentityRef.SetReferences(cardPath, cardModelType);
         }
         else if (xpathUtil != null)
         {
            _legacyLoad = (ILoad)xpathUtil.GetLegacyLoadInfo(taskRegionId, ID);
         }
      }

      private void SetLotReferences()
      {
         if (_Lot != null)
         {
            foreach (var lot in _Lot)
               _lotNumbers.Add(lot.lotNumber);
         }
      }

      private void SetMiscellaneousReferences(ISetup setup, IList<IEquipmentConfiguration> equipConfigs)
      {
         if (_Items != null)
         {
            foreach (object item in _Items)
            {
               if (item is DefinedTypeRepresentationValue)
               {
                  DefinedTypeRepresentationValue dtVal = (DefinedTypeRepresentationValue)item;
                  ModelUtil.ClearNamespace(dtVal);
                  _dtInstances.Add(ModelUtil.CreateDefinedTypeVal(item as DefinedTypeRepresentationValue));
               }
               else if (item is RecordedOperationTypeMeterRef)
               {
                  ModelUtil.AddMeterIfFound((item as RecordedOperationTypeMeterRef).idRef, _meters, equipConfigs, this);
               }
               else if (item is RecordedOperationTypePrescriptionUse)
               {
                  ((RecordedOperationTypePrescriptionUse)item).SetReferences(equipConfigs);
                  _rxUses.Add((RecordedOperationTypePrescriptionUse)item);
               }
               else if (item is EntityReplicationRefType)
               {
                  Guid udtInstanceRef = new Guid((item as EntityReplicationRefType).eridRef);
                  foreach (IUserDefinedType udt in setup.UserDefinedTypes)
                  {
                     foreach (IUserDefinedTypeInstance udti in udt.Instances)
                     {
                        if (udtInstanceRef == udti.ID)
                        {
                           _udtInstances.Add(udti);
                           break;
                        }
                     }
                  }
               }
            }
         }
      }

      private void SetProductReferences(ISetup setup)
      {
         if (_Item != null)
         {
            if (_Item is EntityDefinedRefType)
            {
               _crop = setup.FindCrop(((EntityDefinedRefType)_Item).idRef);
            }
            else if (_Item is ProductMixUseType)
            {
               _productMixUse = _Item as ProductMixUseType;
               ((ProductMixUseType)_productMixUse).SetReferences(setup);
            }
            else if (_Item is EntityReplicationRefType)
            {
               Guid varietyRef = new Guid(((EntityReplicationRefType)_Item).eridRef);
               foreach (ICrop c in setup.Crops)
               {
                  foreach (ICropVariety cv in c.Varieties)
                  {
                     if (varietyRef == cv.ID)
                     {
                        _variety = cv;
                        _crop = c;
                        break;
                     }
                  }

                  if (_variety != null)
                     break;
               }

               if (_variety == null)
                  _product = setup.FindProduct(varietyRef);
            }
            else if (_Item is RecordedOperationTypeProductInfo)
            {
               _productInfoUse = (RecordedOperationTypeProductInfo)_Item;
               _productInfoUse.SetReferences(setup, Meters);
               _variety = _productInfoUse.Product as ICropVariety;
               _crop = setup.FindCrop(_variety);
            }
         }
      }

      private void SetTankFillCalculatorReferences()
      {
         if (_TankFillCalculatorRef != null)
         {
            _tfcSessionId = new Guid(_TankFillCalculatorRef._SessionRef.eridRef);
            _tfcTankId = new Guid(_TankFillCalculatorRef._TankRef.eridRef);
         }
      }

      /// <summary>
      /// This method will be called automatically by the serializer after binding this instance to XML data.
      /// All class references that were managed through xsi:idref will be resolved, 
      /// instead of having to deal with them manually.
      /// </summary>
      /// <returns>True if no errors were found</returns>
      public bool ValidateReferences(ICollection<string> errors)
      {
         // No errors on references
         return true;
      }

      #endregion
   }
}
