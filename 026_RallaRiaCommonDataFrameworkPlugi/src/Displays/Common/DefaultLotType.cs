using System;
using System.Collections.Generic;
using System.ComponentModel;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    public class DefaultLotType : IDefaultSeedLot, IEntityProcessor
    {
        [XmlElement("SeedWeight")]
        public DefaultLotTypeSeedWeight _SeedWeight;

        #region SeedWeight
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Seed Weight")]
        [XmlIgnore]
        public ISeedWeight SeedWeight
        {
            get
            {
                return _SeedWeight;
            }
            set
            {
                if (value == null)
                {
                    _SeedWeight = null;
                }
                else
                {
                    _SeedWeight = DefaultLotTypeSeedWeight.Create(value);
                }
            }
        }
        #endregion

        #region IEntityProcessor methods
        public void SetReferences()
        {
            if (_SeedWeight != null)
            {
                _SeedWeight.SetReferences();
            }
        }

        public Boolean ValidateReferences(System.Collections.Generic.ICollection<string> errors)
        {
            if (_SeedWeight != null)
            {
                if (!_SeedWeight.ValidateReferences(errors))
                {
                    return(false);
                }
            }
            return(true);
        }
        #endregion

        #region Designer serialization
        internal static void Set(DefaultLotType toSet, DefaultLotType toCopy)
        {
            toSet.SeedWeight = toCopy.SeedWeight;
        }

        internal static DefaultLotType Create(IDefaultSeedLot entity)
        {
            DefaultLotType dt = new DefaultLotType();
            dt.SeedWeight = entity.SeedWeight;
            return dt;
        }
        #endregion
    }
}
