// Written for 026 (xsd.exe's classes for these elements are missing): the field AB-curve catalog's
// SpatialItems, and a boundary's interior attributes (NameIDPair) and headland lookups.
namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExport")]
    [DesignerCategory("code")]
    public class SpatialCatalogSpatialItems
    {
        [XmlElement("ABCurve", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ABCurveType[] _ABCurve;

        [XmlAttribute]
        public string eridFieldRef;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExport")]
    [DesignerCategory("code")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class SpatialCatalogSpatialItemsBoundaryNameIDPair : IBoundaryAttribute
    {
        [XmlAttribute("ID")]
        public sbyte _ID;

        [XmlAttribute("name")]
        public string _name;

        [XmlAttribute("passable")]
        public bool _passable;

        [XmlAttribute("drivenHeadland")]
        public bool _drivenHeadland;

        [XmlAttribute("exterior")]
        public bool _exterior;

        public SpatialCatalogSpatialItemsBoundaryNameIDPair() { }

        public SpatialCatalogSpatialItemsBoundaryNameIDPair(bool isExterior)
        {
            _exterior = isExterior;
        }

        /// <summary>From -128 to 127: the value of the boundary's ID column that names this part.</summary>
        [XmlIgnore]
        public int ID
        {
            get { return _ID; }
            set
            {
                if (value > sbyte.MaxValue || value < sbyte.MinValue)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                _ID = (sbyte)value;
            }
        }

        [XmlIgnore]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [XmlIgnore]
        public bool IsPassable
        {
            get { return _passable; }
            set { _passable = value; }
        }

        [XmlIgnore]
        public bool IsDrivenHeadland
        {
            get { return _drivenHeadland; }
            set { _drivenHeadland = value; }
        }

        [XmlIgnore]
        public bool IsExterior
        {
            get { return _exterior; }
        }

        internal static SpatialCatalogSpatialItemsBoundaryNameIDPair Create(IBoundaryAttribute entity)
        {
            var pair = entity as SpatialCatalogSpatialItemsBoundaryNameIDPair;
            return pair != null
                ? (SpatialCatalogSpatialItemsBoundaryNameIDPair)pair.MemberwiseClone()
                : new SpatialCatalogSpatialItemsBoundaryNameIDPair { ID = entity.ID, Name = entity.Name, IsPassable = entity.IsPassable, IsDrivenHeadland = entity.IsDrivenHeadland };
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [XmlType(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExport")]
    [DesignerCategory("code")]
    public class SpatialCatalogSpatialItemsBoundaryHeadlandLookup
    {
        /// <summary>The value of the boundary's headland lookup column.</summary>
        [XmlAttribute("ID")]
        public byte _ID;

        /// <summary>The headland group's erid.</summary>
        [XmlAttribute]
        public string eridRef;

        [XmlIgnore]
        public IHeadlandGroup Headland;

        public IHeadlandGroup GetHeadland()
        {
            return Headland;
        }

        public void SetReferences(IList<IHeadlandGroup> headlandGroups)
        {
            Guid id = string.IsNullOrEmpty(eridRef) ? Guid.Empty : new Guid(eridRef);
            Headland = headlandGroups == null ? null : headlandGroups.FirstOrDefault(group => group.ID == id);
        }

        public bool ValidateReferences(ICollection<string> errors)
        {
            if (Headland == null)
            {
                errors.Add(ModelUtil.FormValidationError(eridRef, "IHeadlandGroup", string.Format(Strings.MissingHeadlandLookupErrorFmt, _ID)));
                return false;
            }
            return true;
        }
    }
}
