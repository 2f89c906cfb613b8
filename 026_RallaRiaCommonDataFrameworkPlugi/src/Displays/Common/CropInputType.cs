using System;
using System.ComponentModel;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [XmlInclude(typeof(CropInputComponentType))]
    [XmlInclude(typeof(CropVarietyType))]
    [XmlInclude(typeof(ProductType))]
    [XmlInclude(typeof(FertilizerType))]
    [XmlInclude(typeof(ChemicalType))]
    [XmlInclude(typeof(ProductMixType))]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    public abstract class CropInputType : EntityReplicationNamedStateType
    {
        #region Constructors

        protected CropInputType()
        {
        }

        protected CropInputType(Guid id, Guid hostID)
            : base(id, hostID)
        {
        }
        #endregion
    }
}
