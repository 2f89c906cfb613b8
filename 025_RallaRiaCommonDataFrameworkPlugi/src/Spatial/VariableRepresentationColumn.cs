/*
 * Maps a column ID to the domain IDs of a source unit of measure and of a variable representation.
 * Both are looked up in their global managers each time the matching property is read. Only
 * ColumnId is checked on assignment. The two domain IDs accept any string and are resolved only
 * when read.
 */
using System;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public class VariableRepresentationColumn
    {
        private string _columnId = string.Empty;
        private string _sourceUnitOfMeasureDomainId = string.Empty;
        private string _representationDomainId = string.Empty;

        public VariableRepresentationColumn() {}

        public VariableRepresentationColumn(string columnId, string sourceUnitOfMeasureDomainId, string representationDomainId)
        {
            ColumnId = columnId;
            SourceUnitOfMeasureDomainId = sourceUnitOfMeasureDomainId;
            RepresentationDomainId = representationDomainId;
        }

        public string ColumnId
        {
            get { return _columnId; }
            set
            {
                // Throws ArgumentException for null or empty. This setter is also the
                // constructor's first step, so that constructor fails before the other IDs are
                // set.
                if (String.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("value");
                }
                _columnId = value;
            }
        }

        public string SourceUnitOfMeasureDomainId
        {
            get { return _sourceUnitOfMeasureDomainId; }
            set
            {
                _sourceUnitOfMeasureDomainId = value;
            }
        }

        public string RepresentationDomainId
        {
            get { return _representationDomainId; }
            set
            {
                _representationDomainId = value;
            }
        }

        public UnitOfMeasure SourceUnitOfMeasure
        {
            // The direct cast throws InvalidCastException if the unit collection is not a
            // UnitCollection<UnitOfMeasure>.
            get { return ((UnitCollection<UnitOfMeasure>)UnitSystemManager.Instance.UnitOfMeasures)[SourceUnitOfMeasureDomainId]; }
        }

        public VariableRepresentation VariableRepresentation
        {
            // Returns null through "as" when the representation found is not a
            // VariableRepresentation.
            get { return RepresentationManager.Instance.Representations[RepresentationDomainId] as VariableRepresentation; }
        }
    }
}
