using System;
using System.Globalization;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    /// <summary>
    /// Represents a spatial value, which is a number represented in one unit of measure
    /// </summary>
    public class SpatialValueNumber : ISpatialValueNumber, ISpatialValueUomNumber, ISpatialValueType
    {
        readonly IDataColumn _dataColumn;
        readonly DefShapeLayerBase _spatialLayer;

        /// <summary>
        /// Constructor takes the spatial layer and data column
        /// The assumption is that there is a 1:1 mapping between spatial values and these value objects which wrap them 
        /// The unit of measure is passed for parameter checking purposes, it is attached to each spatial value placed in the spatial data column
        /// </summary>
        public SpatialValueNumber(DefShapeLayerBase spatialLayer, IDataColumn dataColumn, UnitOfMeasure uomSource, UnitOfMeasure uomTarget)
        {
            if (spatialLayer == null)
                throw new ArgumentException(SpatialTools.SpatialLayer);

            if (dataColumn == null)
                throw new ArgumentNullException(SpatialTools.DataColumn);

            if (null == uomSource)
                throw new ArgumentNullException(SpatialTools.SourceUnitOfMeasure);

            if (null == uomTarget)
                throw new ArgumentNullException(SpatialTools.TargetUnitOfMeasure);


            _dataColumn = dataColumn;
            SourceUnitOfMeasure = uomSource;
            TargetUnitOfMeasure = uomTarget;
            _spatialLayer = spatialLayer;

        }


        /// <summary>
        /// Get/Set the spatial value - note it cannot be NULL when getting it
        /// </summary>
        public BaseNumber Value
        {
            get
            {
                // Uses "as", so a missing value (DBNull) or a non-BaseNumber cell comes back as
                // null instead of throwing.
                return _spatialLayer.CurrentRow[_dataColumn.Ordinal] as BaseNumber;
            }
            set
            {
                // Assigning null marks the cell missing rather than storing null, keeping IsValid
                // consistent.
                if (value != null)
                {
                    //if the unit of measure isn't implicitly converted in get or set, set the uom to the source value 
                    if (null == TargetUnitOfMeasure || SourceUnitOfMeasure != TargetUnitOfMeasure)
                    {
                        // The target unit is forced to equal the source unit on every non-null
                        // write, so no conversion is implied on later reads.
                        TargetUnitOfMeasure = SourceUnitOfMeasure;
                    }

                    // Only values already expressed in the column's source unit are accepted; a
                    // number in another unit is rejected instead of converted.
                    if (SourceUnitOfMeasure != value.SourceUnitOfMeasure)
                        throw new ApplicationException(String.Format(System.Globalization.CultureInfo.CurrentCulture, SpatialTools.InvalidUnitType, SourceUnitOfMeasure.DomainID, value.SourceUnitOfMeasure.DomainID));

                    // The same object is stored without a copy, so later changes to it show up in
                    // the row.
                    _spatialLayer.CurrentRow[_dataColumn.Ordinal] = value;
                }
                else
                {
                    SetInvalid();
                }
            }
        }

        public UnitOfMeasure SourceUnitOfMeasure { get; set; }

        /// <summary>
        /// The target unit of measure, used to set value via ISpatialValueUomNumber, or accessed via property
        /// </summary>
        public UnitOfMeasure TargetUnitOfMeasure { get; set; }


        public INumber Number
        {
            get { return Value; }
            set
            {
                if (null != value)
                {
                    // Checked here before the cast so that a mismatched unit reports the unit
                    // error rather than failing deeper in Value.
                    if (SourceUnitOfMeasure != value.SourceUnitOfMeasure)
                        throw new ApplicationException(String.Format(System.Globalization.CultureInfo.CurrentCulture, SpatialTools.InvalidUnitType, SourceUnitOfMeasure.DomainID, value.SourceUnitOfMeasure.DomainID));

                    // The cast throws if the INumber is not a BaseNumber.
                    Value = (BaseNumber)value;
                }
                else
                {
                    SetInvalid();
                }
            }
        }

        public object ValueType
        {
            get { return Value; }
            set
            {
                if (value != null)
                {
                    // Only VariableNumber is checked here; other INumber types are checked by the
                    // Value setter after rewrapping.
                    if (value is VariableNumber && SourceUnitOfMeasure != ((VariableNumber)value).SourceUnitOfMeasure)
                        throw new ApplicationException(String.Format(System.Globalization.CultureInfo.CurrentCulture, SpatialTools.InvalidUnitType, SourceUnitOfMeasure.DomainID, ((VariableNumber)value).SourceUnitOfMeasure.DomainID));

                    if (value is INumber)
                    {
                        var number = value as INumber;
                        // A new BaseNumber is built from the source unit and value, so any
                        // representation carried by the input is dropped.
                        Value = new BaseNumber(number.SourceUnitOfMeasure, number.SourceValue);
                    }
                    else
                        throw new ArgumentException(SpatialTools.ExpectedVariableNumber, SpatialTools.value);
                }
                else
                {
                    SetInvalid();
                }
            }
        }


        /// <summary>
        /// Checks if the value being wrapped for spatial layer is valid
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // Missing values are marked only by DBNull, so a stored null counts as valid.
            return DBNull.Value != _spatialLayer.CurrentRow[_dataColumn.Ordinal];
        }


        /// <summary>
        /// Sets the value being wrapped invalid, means it is missing in the spatial layer
        /// </summary>
        public void SetInvalid()
        {
            _spatialLayer.CurrentRow[_dataColumn.Ordinal] = DBNull.Value;
        }

        /// <summary>
        /// Gets the value being wrapped at row for spatial layer
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public BaseNumber GetValueAt(int row)
        {
            // Reads any row without moving the current row; a missing or non-BaseNumber cell gives
            // null.
            return _spatialLayer.GetValueAt(row, _dataColumn.Ordinal) as BaseNumber;
        }

    }

}
