/*
 * Reads a prescription layer's settings from a key/value row once, during construction, and
 * exposes them read-only to subclasses. The caller's unit and representation are stored first. The
 * default and GPS-loss rates take their unit key and representation tag from them, so both rates
 * always share the layer's unit and representation.
 */
using System;
using System.Collections.Generic;
using RallaRia.Representation.UnitSystem;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.RxConverter
{
    internal class ShapeLayerBase
    {
        private DateTime _storedPrescriptionLayerLastModified;
        private string _storedPrescriptionLayerName;
        private Guid _storedPrescriptionFieldErid;
        private Guid _storedCropInputErid;
        private double _storedDefaultRateAmount;
        private string _storedDefaultRateUnit;
        private int _storedDefaultRateRepresentation;
        private double _storedGPSLossRateAmount;
        private string _storedGPSLossRateUnit;
        private int _storedGPSLossRateRepresentation;
        private PrescriptionValue _prescriptionValue;
        private VariableRepresentation _currentRepresentation;
        private UnitOfMeasure _currentUnitOfMeasure;

        #region Construction

        /// <summary>
        /// Both rep and uom must be non-null, because InitializeFromRow dereferences them.
        /// </summary>
        internal ShapeLayerBase(IDictionary<string, object> dataRow, UnitOfMeasure uom, VariableRepresentation rep)
        {
            // Must be set before InitializeFromRow, which reads both properties.
            CurrentRepresentation = rep;
            CurrentUnitOfMeasure = uom;
            InitializeFromRow(dataRow);
        }



        #endregion

        protected VariableRepresentation CurrentRepresentation
        {
            get
            {
                return _currentRepresentation;
            }

            set
            {
                _currentRepresentation = value;
            }
        }
       
        protected UnitOfMeasure CurrentUnitOfMeasure
        {
            get
            {
                return _currentUnitOfMeasure;
            }

            set
            {
                _currentUnitOfMeasure = value;
            }
        }
       
        private void InitializeFromRow(IDictionary<string, object> dataRow)
        {
            // The construction time in UTC, not a value taken from the row.
            _storedPrescriptionLayerLastModified = DateTime.UtcNow;
            // The row must contain the keys RxName, OutOfFieldRate, LossofGPSRate and RxColumn.
            // Under the generic IDictionary contract, a missing key makes the indexer throw
            // KeyNotFoundException.
            _storedPrescriptionLayerName = dataRow["RxName"].ToString();
            _storedPrescriptionFieldErid = new Guid("00000000-0000-0000-0000-000000000000");
            _storedCropInputErid = new Guid("00000000-0000-0000-0000-000000000000");
            // This is an unboxing cast, so the boxed value must be exactly a double. A boxed int
            // or decimal throws InvalidCastException.
            _storedDefaultRateAmount = (double)dataRow["OutOfFieldRate"];
            _storedDefaultRateUnit = CurrentUnitOfMeasure.DomainID;
            // Stored as an integer tag, with the unit stored as its DomainID string. ShapeLayer
            // uses these as keys to look them up again in RepresentationManager and
            // UnitSystemManager.
            _storedDefaultRateRepresentation = (int)CurrentRepresentation.DomainTag;
            _storedGPSLossRateAmount = (double)dataRow["LossofGPSRate"];
            _storedGPSLossRateUnit = CurrentUnitOfMeasure.DomainID;
            _storedGPSLossRateRepresentation = (int)CurrentRepresentation.DomainTag;
            // Takes the rate column name from RxColumn, with the current unit passed for both unit
            // arguments. ShapeRasterLayer.Start rejects an empty column name.
            _prescriptionValue = new PrescriptionValue(dataRow["RxColumn"].ToString(), CurrentUnitOfMeasure, CurrentUnitOfMeasure);
        }
        #region interface

        protected PrescriptionValue PrescriptionSpatialValue
        {
            get { return _prescriptionValue; }
        }

        /// <summary>
        /// Returns PrescriptionLayerLastModified
        /// </summary>
        protected DateTime PrescriptionLayerLastModified
        {
            get { return _storedPrescriptionLayerLastModified; }
        }

        /// <summary>
        /// Returns CropInputErid
        /// </summary>
        protected Guid CropInputErid
        {
            get { return _storedCropInputErid; }
        }

        protected double DefaultRateAmount
        {
            get { return _storedDefaultRateAmount; }
        }

        protected string DefaultRateUnit
        {
            get { return _storedDefaultRateUnit; }
        }

        protected int DefaultRateRepresentation
        {
            get { return _storedDefaultRateRepresentation; }
        }

        protected double GPSLossRateAmount
        {
            get { return _storedGPSLossRateAmount; }
        }

        protected string GPSLossRateUnit
        {
            get { return _storedGPSLossRateUnit; }
        }

        protected int GPSLossRateRepresentation
        {
            get { return _storedGPSLossRateRepresentation; }
        }

        protected string PrescriptionLayerName
        {
            get { return _storedPrescriptionLayerName; }
        }

        protected Guid FieldErid
        {
            get { return _storedPrescriptionFieldErid; }
        }
        #endregion
    }
}
