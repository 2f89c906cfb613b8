/*
 * Maps a column ID to the domain ID of a defined representation and resolves that representation
 * on demand.
 */
using RallaRia.Representation.RepresentationSystem;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public class DefinedTypeColumn
    {
        private string _columnId = string.Empty;
        private string _representationDomainId = string.Empty;

        public DefinedTypeColumn() {}

        public DefinedTypeColumn(string columnId, string representationDomainId)
        {
            ColumnId = columnId;
            RepresentationDomainId = representationDomainId;
        }

        public string ColumnId
        {
            get { return _columnId; }
            set
            {
                // Null and empty are both rejected, and the two-argument constructor goes through
                // this setter, so it throws too. The parameterless constructor leaves the ID as an
                // empty string.
                if (String.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("value");
                }
                _columnId = value;
            }
        }

        public string RepresentationDomainId
        {
            get { return _representationDomainId; }
            set
            {
                // No check here: any value, null included, is stored.
                _representationDomainId = value;
            }
        }

        public DefinedRepresentation DefinedRepresentation
        {
            // The lookup runs on every read. The "as" cast yields null when the representation
            // found is not a DefinedRepresentation.
            get { return RepresentationManager.Instance.Representations[RepresentationDomainId] as DefinedRepresentation;}
        }
    }
}
