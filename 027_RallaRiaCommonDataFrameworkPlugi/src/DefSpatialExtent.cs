namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    using System;
    using Interfaces;
    using Representation.RepresentationSystem;
    using Representation.UnitSystem;

    /// <summary>
    ///     Implements an ISpatialExtent interface.
    /// </summary>
    public class DefSpatialExtent : ISpatialExtent
    {
        /// <summary>
        /// All four bounds start as null, so a new default instance reports IsNull as true.
        /// </summary>
        private VariableNumber _south;
        private VariableNumber _north;
        private VariableNumber _east;
        private VariableNumber _west;
        private UnitOfMeasure _uomTarget;

        #region constructor ...

        /// <summary>
        /// <c>DefSpatialExtent</c> Implements a definition of a Spatial Extent - ISpatialExtent using default values.
        /// </summary>
        public DefSpatialExtent()
        {
        }


        /// <summary>
        ///     <c>DefSpatialExtent</c> constructor that takes the user defined official interface
        ///     intialize a spatial extent with values configured in the passed interface instance assuming
        ///     such data is available. 
        /// </summary>
        /// <param name="extent">Provides valid spatial extent interface reference</param>
        public DefSpatialExtent(ISpatialExtent extent)
        {
            // copy provided definition
            _south = extent.South;
            // Only references are copied, so this extent and the source share the same
            // VariableNumber objects. SetTarget calls made later through either one affect both.
            _north = extent.North;
            _east = extent.East;
            _west = extent.West;

            // update target unit
            _uomTarget = _south.TargetUnitOfMeasure;
        }

        #endregion

        #region ISpatialExtent interface members ...

        /// <summary>
        /// 	<c>North</c> Gets or sets a boundary point in a north position. This typically is 
        /// defined as a VariableNumber representing a latitude location.
        /// </summary>
        /// <value>Gets or Sets VariableNumber that defined the latitude with units</value>
        public VariableNumber North
        {
            // Each read re-applies the extent's target unit to the stored number, which changes
            // the shared instance rather than a copy. With no target set, the number is returned
            // as it was stored.
            get
            {
                // check for special case if target is set on the spatial extent
                if (null != _uomTarget && null != _north)
                {
                    // apply the extent's target to North
                    _north.SetTarget(_uomTarget);
                }
                return _north;
            }
            set
            {
                // The first non-null bound assigned fixes the extent's target unit. It uses the
                // bound's target unit if that is set, otherwise its source unit, and later
                // assignments do not change it.
                _north = value;
                // if current target is not valid
                if (null == _uomTarget && null != _north)
                {
                    if (null != _north.TargetUnitOfMeasure)
                    {
                        _uomTarget = _north.TargetUnitOfMeasure;
                    }
                    else
                    {
                        _uomTarget = _north.SourceUnitOfMeasure;
                    }
                }
            }
        }

        /// <summary>
        /// 	<c>South</c> Gets or sets a boundary point in a South position. This typically is 
        /// defined as a VariableNumber representing a latitude location.
        /// </summary>
        /// <value>Gets or Sets VariableNumber that defines the latitude with units</value>
        public VariableNumber South
        {
            get
            {
                // check for special case if target is set on the spatial extent
                if (null != _uomTarget && null != _south)
                {
                    // apply the extent's target to South
                    _south.SetTarget(_uomTarget);
                }
                return _south;
            }
            set
            {
                _south = value;
                // if current target is not valid
                if (null == _uomTarget && null != _south)
                {
                    if (null != _south.TargetUnitOfMeasure)
                    {
                        _uomTarget = _south.TargetUnitOfMeasure;
                    }
                    else
                    {
                        _uomTarget = _south.SourceUnitOfMeasure;
                    }
                }
            }
        }

        /// <summary>
        /// 	<c>East</c> Gets or sets a boundary point in a East position. This typically is 
        /// defined as a VariableNumber representing a longitude location.
        /// </summary>
        /// <value>Gets or Sets VariableNumber that defined the longitude with units</value>
        public VariableNumber East
        {
            get
            {
                // check for special case if target is set on the spatial extent
                if (null != _uomTarget && null != _east)
                {
                    // apply the extent's target to East
                    _east.SetTarget(_uomTarget);
                }
                return _east;
            }
            set
            {
                _east = value;
                // if current target is not valid
                if (null == _uomTarget && null != _east)
                {
                    if (null != _east.TargetUnitOfMeasure)
                    {
                        _uomTarget = _east.TargetUnitOfMeasure;
                    }
                    else
                    {
                        _uomTarget = _east.SourceUnitOfMeasure;
                    }
                }
            }
        }

        /// <summary>
        /// 	<c>West</c> Gets or sets a boundary point in a West position. This typically is 
        /// defined as a VariableNumber representing a longitude location.
        /// </summary>
        /// <value>Gets or Sets VariableNumber that defines the longitude with units</value>
        public VariableNumber West
        {
            get
            {
                // check for special case if target is set on the spatial extent
                if (null != _uomTarget && null != _west)
                {
                    // apply the extent's target to West
                    _west.SetTarget(_uomTarget);
                }
                return _west;
            }
            set
            {
                _west = value;
                // if current target is not valid
                if (null == _uomTarget && null != _west)
                {
                    if (null != _west.TargetUnitOfMeasure)
                    {
                        _uomTarget = _west.TargetUnitOfMeasure;
                    }
                    else
                    {
                        _uomTarget = _west.SourceUnitOfMeasure;
                    }
                }
            }
        }

        /// <summary>
        /// 	<c>SouthWest</c> gets a Point corresponding to the South-West corner of the SpatialExtent, or null if SetNull() has been called.
        /// </summary>
        /// <value>The layer of this factory should match the layers returned by getSpatialExtent().getNorthEast().getLayer().</value>
        public IPoint SouthWest
        {
            // Returns null rather than a partial point if any of the four bounds is missing.
            get
            {
                DefPointStandAlone point = null;

                if (!IsNull())
                {
                    point = new DefPointStandAlone(_west, _south);
                }

                return point;
            }
        }

        /// <summary>
        /// 	<c>NorthEast</c> gets a Point corresponding to the North-East corner of the SpatialExtent, or null if SetNull() has been called.
        /// </summary>
        /// <value>The layer of this factory should match the layers returned by getSpatialExtent().getSouthWest().getLayer().</value>
        public IPoint NorthEast
        {
            get
            {
                DefPointStandAlone point = null;

                if (!IsNull())
                {
                    point = new DefPointStandAlone(_east, _north);
                }

                return point;
            }
        }

        /// <summary>
        /// <c>IsNull</c> Verify if any of the bounding box points definition is null. 
        /// </summary>
        /// <returns>boolean value, true, if any of the bounding box points is null.</returns>
        public bool IsNull()
        {
            // A single missing bound is enough to make the whole extent count as null.
            return (_west == null) || (_east == null) || (_south == null) || (_north == null);
        }

        /// <summary>
        ///     Sets all of the bounding box points to <c>null.</c>
        /// <p></p>
        ///     This method is used to set the spatial extent to a <c>null</c> state. If a method to this
        ///     object cannot initialize or compute proper values from the Spatial Values, the defined extent
        ///     can set to <c>null</c> to flag a failure due to incompatibility of Spatial Value arrays or invalid
        ///     Coordinate Reference Systems.
        /// <p></p>
        ///     This state represents an invalid extent and <c>method IsNull()</c> can be used to test for it.
        /// </summary>
        public void SetNull()
        {
            _west = null;
            _east = null;
            _north = null;
            _south = null;
        }


        /// <summary>
        ///     <c>Width</c> Computes and returns the width of the area enclosed by the spatial extent.  
        ///     The computation subtracts the <c>West</c> point's longitude value from the <c>East</c>
        ///     point's longitude value..
        /// </summary>
        public VariableNumber Width
        {
            // Returns null while any bound is missing. Otherwise the result is East minus West in
            // the extent's target unit. For example, East 10 and West 4 give 6.
            get
            {
                if (IsNull())
                {
                    return null;
                }

                var variableNumber = _east.Subtract(_west);
                variableNumber.SetTarget(_uomTarget);

                return variableNumber;
            }
        }

        /// <summary>
        /// <c>Height</c> Computes and returns the height of the area enclosed by the spatial extent.  
        /// The computation subtracts the <c>South</c> point's latitude value from the <c>North</c>
        /// point's latitude value.
        /// </summary>
        public VariableNumber Height
        {
            // Returns null while any bound is missing. Otherwise the result is North minus South
            // in the target unit. For example, North 52 and South 50 give 2.
            get
            {
                if (IsNull())
                {
                    return null;
                }

                var variableNumber = _north.Subtract(_south);
                variableNumber.SetTarget(_uomTarget);

                return variableNumber;
            }
        }

        /// <summary>
        ///     <c>Set</c> Allows setting of the 4 variables defining the spatial extent.<br/>
        ///     
        ///     The measure type for each of the four SpatialExtent points should be Latitude/Longitude 
        ///     with West &lt; East and South &lt; North.
        /// </summary>
        /// <param name="north">The North Latitude value</param>
        /// <param name="south">The South Latitude value</param>
        /// <param name="east">The East Longitude value</param>
        /// <param name="west">The West Longitude value</param>
        public void Set(VariableNumber north, VariableNumber south, VariableNumber east, VariableNumber west)
        {
            // Assigns the fields directly, bypassing the property setters, so this method never
            // sets the target unit.
            _north = north;
            _south = south;
            _east = east;
            _west = west;
        }

        /// <summary>
        /// <c>TargetUnitOfMeasure</c> returns the TargetUnitOfMeasure for quantities associated with this Spatial Extent.
        /// </summary>
        public UnitOfMeasure TargetUnitOfMeasure
        {
            // Changing the target unit here affects the next read of every bound and the next
            // Width and Height.
            set { _uomTarget = value; }
            get { return _uomTarget; }
        }

        #endregion

        /// <summary>
        /// <c>CopyFrom</c> Copies the definition of ISpatialExtent to this extent .<br/>
        /// 
        ///     This method is used to avoid replacing a previously defined instance of a spatial 
        ///     extent. It provides a way to update and existing instance. 
        /// </summary>
        /// <param name="extent">A user supplied spatial extend to copy from.</param>
        public void CopyFrom(ISpatialExtent extent)
        {
            if (null == extent)
            {
                throw new ArgumentNullException(SpatialTools.Extent);
            }

            // All four bounds must share the East bound's source unit, and mixed units are
            // rejected before any field changes. The comparison is by reference equality as
            // declared for UnitOfMeasure.
            if ((extent.East.SourceUnitOfMeasure != extent.West.SourceUnitOfMeasure) ||
                (extent.East.SourceUnitOfMeasure != extent.North.SourceUnitOfMeasure) ||
                (extent.East.SourceUnitOfMeasure != extent.South.SourceUnitOfMeasure))
            {
                throw new ArgumentException(SpatialTools.UnitTypesDontMatch);
            }

            // Assigns the fields directly, so the current target unit is kept rather than taken
            // from the source extent.
            _west = extent.West;
            _east = extent.East;
            _north = extent.North;
            _south = extent.South;
        }
    }
}
