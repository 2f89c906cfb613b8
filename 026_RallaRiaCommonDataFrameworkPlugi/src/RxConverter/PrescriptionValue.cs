/*
 * Immutable holder that pairs a column name with a source and a target unit of measure, all fixed
 * at construction and exposed read-only.
 */
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.RxConverter
{
    public class PrescriptionValue
    {
        private readonly string _columnName;
        private readonly UnitOfMeasure _sourceUnitOfMeasure;
        private readonly UnitOfMeasure _targetUnitOfMeasure;

        /// <summary>
        /// No argument is checked, so a null name or unit is stored and later returned as given.
        /// </summary>
        public PrescriptionValue(string columnName, UnitOfMeasure sourceUnitOfMeasure, UnitOfMeasure targetUnitOfMeasure)
        {
            _columnName = columnName;
            _sourceUnitOfMeasure = sourceUnitOfMeasure;
            _targetUnitOfMeasure = targetUnitOfMeasure;
        }

        public string ColumnName
        {
            get { return _columnName; }
        }

        public UnitOfMeasure SourceUnitOfMeasure
        {
            get { return _sourceUnitOfMeasure; }
        }

        public UnitOfMeasure TargetUnitOfMeasure
        {
            get { return _targetUnitOfMeasure; }
        }
    }
}
