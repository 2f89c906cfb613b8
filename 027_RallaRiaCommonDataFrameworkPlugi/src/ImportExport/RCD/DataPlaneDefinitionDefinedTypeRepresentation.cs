/*
 * Stores an enumerated spatial value in a one-byte column by its member's DomainTag and rebuilds
 * it on import by matching that tag against the representation's members. Writing puts an invalid
 * value down as 255 and a valid one as its member's DomainTag. It throws if a valid value carries
 * no member object. Shape import scans the value's own DefinedRepresentation for a matching
 * member. Raster import is not supported and throws.
 */
using System;
using System.Globalization;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD
{
    public class DataPlaneDefinitionDefinedTypeRepresentation : DataPlaneDefinition
    {
        /// <summary>
        /// Set from the constructor argument. ImportShapeData reads the representation carried by
        /// the value, not this field.
        /// </summary>
        private DefinedRepresentation _definedRepresentation;

        public DataPlaneDefinitionDefinedTypeRepresentation(string columnName,
            DefinedRepresentation definedRepresentation)
            : base(columnName)
        {
            DefinedRepresentation = definedRepresentation;
        }

        protected override void ValidateSpatialValue()
        {
            if (null != InternalSpatialValue && !(InternalSpatialValue is ISpatialValueDefinedType))
                throw new ApplicationException(string.Format(CultureInfo.CurrentCulture, SpatialTools.UnexpectedType,
                    "ISpatialValueRepresentationNumber", InternalSpatialValue.GetType()));
        }

        public override void WriteShapeValue(ColumnWriter writer)
        {
            ValidateSpatialValue();
            // Stays 255 when the value is invalid. It also stays 255 when the value is not an
            // ISpatialValueDefinedType, because the as-cast then gives null.
            var iDataValue = 255;
            if (SpatialValue.IsValid())
            {
                var v = SpatialValue as ISpatialValueDefinedType;
                if (null != v)
                {
                    // A value reported valid that holds no DefinedTypeValue is raised as a range
                    // error.
                    if (null == v.Value)
                        throw new NotImplementedException(SpatialTools.RangeError);
                    // The tag is cast to int and placed in the 32-bit field, so for tag 7 the
                    // record holds 7.
                    iDataValue = (int)v.Value.EnumerationMember.DomainTag;
                }
            }
            var data = new SpatialRowValue();
            data.UInt32_T_Val = iDataValue;

            writer.WriteRow(data);
        }

        public override void ImportRasterData(ColumnReader columnReader, SpatialRasterGridLayer spatialRasterGridLayer,
            DefRasterGridLayer spatialRasterLayer)
        {
            throw new NotImplementedException(string.Format(CultureInfo.CurrentCulture,
                SpatialTools.MethodNotSupported,
                "ImportRasterData", "DefinedTypes"));
        }

        /// <summary>
        /// The stored byte is matched against the low byte of each member's DomainTag, which is what
        /// this one-byte column keeps of the tag written. A byte matching no member, such as the 255
        /// written for an invalid value, or a null row, marks the value invalid.
        /// </summary>
        public override bool ImportShapeData(ColumnReader columnReader)
        {
            var v = (ISpatialValueDefinedType)SpatialValue;
            var data = columnReader.ReadRow();
            if (null != data)
            {
                // Members are tried in enumeration order, and the first whose tag's low byte
                // matches wins. Tags 3 and 259 would both match byte 3.
                foreach (var member in v.DefinedRepresentation.EnumerationMembers)
                {
                    if ((byte)member.DomainTag == data.UInt8_T_Val)
                    {
                        v.Value = new DefinedTypeValue(v.DefinedRepresentation, member);
                        return true;
                    }
                }
                // Returning true tells the caller a record was consumed even though no member
                // matched. False comes only from a null row.
                v.SetInvalid();
                return true;
            }
            
            v.SetInvalid();
            return false;
        }

        public DefinedRepresentation DefinedRepresentation
        {
            get { return _definedRepresentation; }
            set { _definedRepresentation = value; }
        }

        public override SpatialColumnType SpatialColumnType
        {
            get { return SpatialColumnType.CT_U1; }
        }
    }
}
