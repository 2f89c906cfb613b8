namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
   using System.CodeDom.Compiler;
   using System.ComponentModel;
   using System.Xml.Serialization;
   using System;
   using System.Collections.Generic;
   using RallaRia.CommonDataFramework.Plugins.RCD.Models;
   using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
   using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
   using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;


      [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
      [SerializableAttribute()]
      [DesignerCategoryAttribute("code")]
      [XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
      public class RecordedOperationType {
      
      public RecordedOperationTypeDtOperationClass dtOperationClass;
      
      [XmlElementAttribute("CropRef", typeof(EntityDefinedRefType))]
      [XmlElementAttribute("ProductInfo", typeof(RecordedOperationTypeProductInfo))]
      [XmlElementAttribute("ProductMix", typeof(ProductMixUseType))]
      [XmlElementAttribute("ProductRef", typeof(EntityReplicationRefType))]
      public object _Item;
      
      [XmlElementAttribute("DefinedTypeInstanceRef", typeof(DefinedTypeRepresentationValue))]
      [XmlElementAttribute("MeterRef", typeof(RecordedOperationTypeMeterRef))]
      [XmlElementAttribute("PrescriptionUse", typeof(RecordedOperationTypePrescriptionUse))]
      [XmlElementAttribute("UserDefinedTypeInstanceRef", typeof(EntityReplicationRefType))]
      public object[] _Items;
      
      [XmlElementAttribute("InoculantDosingHighRef")]
      public EntityReplicationRefType _InoculantDosingHighRef;
      
      [XmlElementAttribute("InoculantDosingLowRef")]
      public EntityReplicationRefType _InoculantDosingLowRef;
      
      [XmlElementAttribute("LoadIdentityRef")]
      public RecordedOperationTypeLoadIdentityRef _LoadIdentityRef;
      
      [XmlElementAttribute("Lot")]
      public RecordedOperationTypeLot[] _Lot;
      
      [XmlElementAttribute("Module")]
      public RecordedOperationTypeModule _Module;
      
      [XmlElementAttribute("TankFillCalculatorRef")]
      public RecordedOperationTypeTankFillCalculatorRef _TankFillCalculatorRef;
      
      [XmlElementAttribute("TankNumber")]
      public uint _TankNumber;
      
      [XmlIgnoreAttribute()]
      public bool _TankNumberSpecified;

      [XmlElementAttribute("EquipmentTypeRef")]
      public RecordedOperationTypeEquipmentTypeRef _EquipmentTypeRef;
   }

   [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
   [SerializableAttribute()]
   [DesignerCategoryAttribute("code")]
   [XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
   public class RecordedOperationTypeDtOperationClass : DefinedTypeRepresentationValue {
   }

   [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
   [SerializableAttribute()]
   [DesignerCategoryAttribute("code")]
   [XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:BasicTypes")]
   public class EntityDefinedRefType {
      
      [XmlAttributeAttribute()]
      public int idRef;
   }

   [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
   [SerializableAttribute()]
   [DesignerCategoryAttribute("code")]
   [XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
   [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
   public class RecordedOperationTypeProductInfo : RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log.IProductInfoUse {
      
      [XmlElementAttribute("SectionRef")]
      public RecordedOperationTypeProductInfoSectionRef[] _SectionRef;
      
      [XmlAttributeAttribute()]
      public string eridRef;
      
      [XmlAttributeAttribute()]
      public byte color;

      private IBrandedEntity _product;
      private List<ISection> _sections = new List<ISection>();

      /// <summary>
      /// Is this Task using an input product today.
      /// </summary>
      public bool IsInUse
      {
         get { return _product != null; }
      }

      [XmlIgnore]
      public IList<ISection> Sections
      {
         get { return _sections.AsReadOnly(); }
      }

      public bool HasMapColor
      {
         get { return MapColor != null; }
      }

      [XmlIgnore]
      public RcdColor MapColor
      {
         get { return RcdColorTable.GetColor(this.color); }
      }
      [XmlIgnore]
      public IBrandedEntity Product
      {
         get { return _product; }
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
      /// <param name="setup">Machine setup</param>
      /// <param name="meters">All meters in this task region</param>
      public void SetReferences(ISetup setup, IList<IMeter> meters)
      {
         Guid productRef = new Guid(this.eridRef);
         _product = setup.FindCropVariety(productRef);
         if (_product == null)
            _product = setup.FindProduct(productRef);

         if (this._SectionRef != null)
         foreach (RecordedOperationTypeProductInfoSectionRef sectionRef in this._SectionRef)
         {
            // Find a meter whose sections contain this id
            foreach (IMeter meter in meters)
            {
               bool found = false;
               foreach (ISection section in meter.Sections)
               {
                  if (section.ID == sectionRef.idRef)
                  {
                     _sections.Add(section);
                     found = true;
                     break;
                  }
               }

               if (found)
                  break;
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
         // No references other than direct fields.
         return errors.Count == 0;
      }

      #endregion
   }

   [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
   [SerializableAttribute()]
   [DesignerCategoryAttribute("code")]
   [XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
   public class RecordedOperationTypeProductInfoSectionRef {
      
      [XmlAttributeAttribute()]
      public int idRef;
   }
}
