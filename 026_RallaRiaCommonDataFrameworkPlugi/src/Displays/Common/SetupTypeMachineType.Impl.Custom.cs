using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = RcdUtility.SetupNameSpace)]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class SetupTypeMachineType : EntityReplicationNamedStateType, IMachineType, IReferenceID
    {
      [XmlElement("ImplementTypeRef")]
      public EntityReplicationRefType[] _ImplementTypeRef;

      [XmlAttribute]
      public int refID;

      [XmlIgnore]
      public bool refIDSpecified;

      private List<IImplementType> _compatibles = new List<IImplementType>();

      [DisplayName("Reference ID")]
      [XmlIgnore]
      [SuppressMessage("Microsoft.Style", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
      public int RefID
      {
          get { return this.refIDSpecified ? this.refID : -1; }
          set
          {
              this.refID = value;
              this.refIDSpecified = (value != -1);
          }
      }

      [TypeConverter(typeof(CollectionConverter<IImplementType>))]
      [DisplayName("Compatible Implement Types")]
      [XmlIgnore]
      public IList<IImplementType> CompatibleImplementTypes
      {
          get { return this._compatibles; }
          set
          {
              ModelUtil.VerifyNotNull(value, "CompatibleImplementTypes");
              this.SetCompatibleImplementTypes(value);
          }
      }

      public void SetReferences(IList<IImplementType> implementTypes)
      {
          if (_ImplementTypeRef != null)
          {
              foreach (EntityReplicationRefType reference in _ImplementTypeRef)
              {
                  Guid refID = new Guid(reference.eridRef);
                  foreach (IImplementType item in implementTypes)
                  {
                      if (refID == item.ID)
                      {
                          this._compatibles.Add(item);
                      }
                  }
              }
          }
      }

      public override bool ValidateReferences(ICollection<string> errors)
      {
          if (!base.ValidateReferences(errors))
          {
              return false;
          }
          if (_ImplementTypeRef != null && _ImplementTypeRef.Length != this._compatibles.Count)
          {
              errors.Add(ModelUtil.FormValidationError(ID.ToString(), "IMachineType", "Missing compatible implement type."));
              return false;
          }
          return true;
      }

      internal void SetCompatibleImplementTypes(IList<IImplementType> compatibles)
      {
          this._compatibles = new List<IImplementType>(compatibles);
          EntityReplicationRefType[] refs = new EntityReplicationRefType[compatibles.Count];
          for (int i = 0; i < compatibles.Count; i++)
          {
              refs[i] = EntityReplicationRefType.Create(compatibles[i]);
          }
          _ImplementTypeRef = refs;
      }

      internal static SetupTypeMachineType Create(IMachineType entity)
      {
          return (SetupTypeMachineType)((SetupTypeMachineType)entity).MemberwiseClone();
      }

      /// <summary>
      /// Default constructor.
      /// </summary>
      public SetupTypeMachineType()
      { }

      /// <summary>
      /// Constructor with IDs
      /// </summary>
      /// <param name="id">Unique identifier</param>
      /// <param name="hostId">Host identifier</param>
      public SetupTypeMachineType(Guid id, Guid hostID) :
          base(id, hostID)
      { }
    }
}
