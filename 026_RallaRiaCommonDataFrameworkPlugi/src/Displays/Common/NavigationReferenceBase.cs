using System;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
	/// <summary>
	/// Provides base functionality for the navigation reference models.
	/// </summary>
	public class NavigationReferenceBase : ICloneable
	{
		#region Private Data Members
		/// <summary>
		/// These raw representation references are set only through SetReferences; the public
		/// column and representation properties build their results from them through ModelUtil on
		/// every read.
		/// </summary>
		private VariableRepresentationColumn _vrLatitude;
		private VariableRepresentationColumn _vrLongitude;
		private VariableRepresentationColumn _vrHeading;
		private VariableRepresentationColumn _vrDeltaDistance;
		private VariableRepresentationColumn _vrElevation;
		/// <summary>
		/// Unlike the other references this holds a single value rather than a column, so
		/// NavigationType is derived from it once, in SetReferences, instead of on each read.
		/// </summary>
		private DefinedTypeRepresentationValue _dtNavigationType;
		private DefinedTypeRepresentationColumn _dtSignalType;
		private VariableRepresentationColumn _vrGpsAccuracy;
		private VariableRepresentationColumn _vrGpsVerticalAccuracy;

		/// <summary>
		/// Stays null until SetReferences runs; it is the ModelUtil value built from
		/// _dtNavigationType at that time.
		/// </summary>
		private DefinedTypeValue _navigationType;
		private ISpatialValueDefinedType _signalSv;
		/// <summary>
		/// Delta time is the only spatial value held as a plain number, with no representation
		/// column behind it.
		/// </summary>
		private ISpatialValueNumber _timeSv;
		/// <summary>
		/// The spatial values are independent of the reference columns above: they are assigned
		/// through their own setters and SetReferences leaves them unchanged.
		/// </summary>
		private ISpatialValueRepresentationNumber _latitudeSv;
		private ISpatialValueRepresentationNumber _longitudeSv;
		private ISpatialValueRepresentationNumber _headingSv;
		private ISpatialValueRepresentationNumber _distanceSv;
		private ISpatialValueRepresentationNumber _elevationSv;
		private ISpatialValueRepresentationNumber _gpsAccuracySv;
		private ISpatialValueRepresentationNumber _gpsVerticalAccuracySv;
		#endregion

		#region Public Interface
		/// <summary>
		/// The navigation type representation value for this set of reference data.
		/// </summary>
		public DefinedTypeValue NavigationType
		{
			// Returns the value cached by SetReferences, so it does not change if the navigation
			// type representation is altered later.
			get { return _navigationType; }
		}

		/// <summary>
		/// Gets the definite type column for this set of navigation reference data.
		/// </summary>
		public DefinedTypeColumn SignalTypeColumn
		{ get { return ModelUtil.CreateDefinedTypeCol(_dtSignalType); } }
		
		/// <summary>
		/// Gets the variable representation column for latitude units of this set of navigation reference data.
		/// </summary>
		public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn LatitudeColumn
		{ get { return ModelUtil.CreateVariableCol(_vrLatitude); } }

		/// <summary>
		/// Gets the variable representation column for longitude units of this set of navigation reference data.
		/// </summary>
		public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn LongitudeColumn
		{ get { return ModelUtil.CreateVariableCol(_vrLongitude); } }		
 
		/// <summary>
		/// Gets the variable representation column for heading units of this set of navigation reference data.
		/// </summary>
		public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn HeadingColumn
		{ get { return ModelUtil.CreateVariableCol(_vrHeading); } }

		/// <summary>
		/// Gets the variable representation column for distance units of this set of navigation reference data.
		/// </summary>
		public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn DeltaDistanceColumn
		{ get { return ModelUtil.CreateVariableCol(_vrDeltaDistance); } }

		/// <summary>
		/// Gets the variable representation column for elevation units of this set of navigation reference data.
		/// </summary>
		public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn ElevationColumn
		{ get { return ModelUtil.CreateVariableCol(_vrElevation); } }

		/// <summary>
		/// Gets the variable representation column for GPS accuracy units of this set of navigation reference data.
		/// </summary>
		public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn GpsAccuracyColumn
		{ get { return ModelUtil.CreateVariableCol(_vrGpsAccuracy); } }

		/// <summary>
		/// Gets the variable representation column for GPS vertical accuracy units of this set of navigation reference data.
		/// </summary>
		public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn GpsVerticalAccuracyColumn
		{ get { return ModelUtil.CreateVariableCol(_vrGpsVerticalAccuracy); } }
		/// <summary>
		/// Gets the signal type defined representation for this set of navigation reference data.
		/// </summary>
		public DefinedRepresentation SignalTypeRepresentation
		{ get { return ModelUtil.GetDr(_dtSignalType); } }
		/// <summary>
		/// Gets the latitude variable representation for this set of navigation reference data.
		/// </summary>
		public VariableRepresentation LatitudeRepresentation
		{ get { return ModelUtil.GetVr(_vrLatitude); } }

		/// <summary>
		/// Gets the longitude variable representation for this set of navigation reference data.
		/// </summary>
		public VariableRepresentation LongitudeRepresentation
		{ get { return ModelUtil.GetVr(_vrLongitude); } }

		/// <summary>
		/// Gets the heading variable representation for this set of navigation reference data.
		/// </summary>
		public VariableRepresentation HeadingRepresentation
		{ get { return ModelUtil.GetVr(_vrHeading); } }

		/// <summary>
		/// Gets the distance variable representation for this set of navigation reference data.
		/// </summary>
		public VariableRepresentation DeltaDistanceRepresentation
		{ get { return ModelUtil.GetVr(_vrDeltaDistance); } }

		/// <summary>
		/// Gets the elevation variable representation for this set of navigation reference data.
		/// </summary>
		public VariableRepresentation ElevationRepresentation
		{ get { return ModelUtil.GetVr(_vrElevation); } }

		/// <summary>
		/// Gets the GPS accuracy variable representation for this set of navigation reference data.
		/// </summary>
		public VariableRepresentation GpsAccuracyRepresentation
		{ get { return ModelUtil.GetVr(_vrGpsAccuracy); } }

		/// <summary>
		/// Gets the GPS vertical accuracy variable representation for this set of navigation reference data.
		/// </summary>
		public VariableRepresentation GpsVerticalAccuracyRepresentation
		{ get { return ModelUtil.GetVr(_vrGpsVerticalAccuracy); } }

		/// <summary>
		/// Gets the signal type defined spatial value for this set of navigation reference data.
		/// </summary>
		public ISpatialValueDefinedType SignalType
		{
			// No check is made that the assigned value matches SignalTypeColumn or
			// SignalTypeRepresentation; pairing them is left to the caller.
			get { return _signalSv; }
			set { _signalSv = value; }
		}

		/// <summary>
		/// Gets the latitude variable representation spatial value for this set of navigation reference data.
		/// </summary>
		public ISpatialValueRepresentationNumber Latitude
		{
			get { return _latitudeSv; }
			set { _latitudeSv = value; }
		}

		/// <summary>
		/// Gets the longitude variable representation spatial value for this set of navigation reference data.
		/// </summary>
		public ISpatialValueRepresentationNumber Longitude
		{
			get { return _longitudeSv; }
			set { _longitudeSv = value; }
		}

		/// <summary>
		/// Gets the heading variable representation spatial value for this set of navigation reference data.
		/// </summary>
		public ISpatialValueRepresentationNumber Heading
		{
			get { return _headingSv; }
			set { _headingSv = value; }
		}

		/// <summary>
		/// Gets the distance variable representation spatial value for this set of navigation reference data.
		/// </summary>
		public ISpatialValueRepresentationNumber DeltaDistance
		{
			get { return _distanceSv; }
			set { _distanceSv = value; }
		}

		/// <summary>
		/// Gets the delta time spatial value for this set of navigation reference data.
		/// </summary>
		public ISpatialValueNumber DeltaTime
		{
			// No DeltaTime column or representation exists, so this value carries no unit
			// reference from this class.
			get { return _timeSv; }
			set { _timeSv = value; }
		}

		/// <summary>
		/// Gets the elevation variable representation spatial value for this set of navigation reference data.
		/// </summary>
		public ISpatialValueRepresentationNumber Elevation
		{
			get { return _elevationSv; }
			set { _elevationSv = value; }
		}

		/// <summary>
		/// Gets the GPS accuracy variable representation spatial value for this set of navigation reference data.
		/// </summary>
		public ISpatialValueRepresentationNumber GpsAccuracy
		{
			get { return _gpsAccuracySv; }
			set { _gpsAccuracySv = value; }
		}

		/// <summary>
		/// Gets the GPS vertical accuracy variable representation spatial value for this set of navigation reference data.
		/// </summary>
		public ISpatialValueRepresentationNumber GpsVerticalAccuracy
		{
			get { return _gpsVerticalAccuracySv; }
			set { _gpsVerticalAccuracySv = value; }
		}

		/// <summary>
		/// Sets the internal references to the specified representation data.
		/// </summary>
		/// <param name="vrLatitude">The latitude variable representation column.</param>
		/// <param name="vrLongitude">The longitude variable representation column.</param>
		/// <param name="vrHeading">The heading variable representation column.</param>
		/// <param name="vrDeltaDistance">The delta distance variable representation column.</param>
		/// <param name="vrElevation">The elevation variable representation column.</param>
		/// <param name="dtNavigationType">The navigation type representation.</param>
		/// <param name="dtSignalType">The signal type representation column.</param>
		/// <param name="vrGpsAccuracy">The gps accuracy variable representation column.</param>
		/// <param name="vrGpsVerticalAccuracy">
		/// The gps vertical accuracy variable representation column.
		/// </param>
		public void SetReferences(
			VariableRepresentationColumn vrLatitude,
			VariableRepresentationColumn vrLongitude,
			VariableRepresentationColumn vrHeading,
			VariableRepresentationColumn vrDeltaDistance,
			VariableRepresentationColumn vrElevation,
			DefinedTypeRepresentationValue dtNavigationType,
			DefinedTypeRepresentationColumn dtSignalType,
			VariableRepresentationColumn vrGpsAccuracy,
			VariableRepresentationColumn vrGpsVerticalAccuracy)
		{
			// Every reference is overwritten, including with null, so a caller must pass the full
			// set each time rather than only the changed ones.
			_vrLatitude = vrLatitude;
			_vrLongitude = vrLongitude;
			_vrHeading = vrHeading;
			_vrDeltaDistance = vrDeltaDistance;
			_vrElevation = vrElevation;
			_dtNavigationType = dtNavigationType;
			_dtSignalType = dtSignalType;
			_vrGpsAccuracy = vrGpsAccuracy;
			_vrGpsVerticalAccuracy = vrGpsVerticalAccuracy;
            // The navigation type value has to be built before the namespaces are cleared, because
            // the clearing changes the same representation objects that were just stored and
            // passed in.
            _navigationType = ModelUtil.CreateDefinedTypeVal(_dtNavigationType);
            // Each ClearNamespace call acts on the caller's objects, which are also the stored
            // references, so the caller sees the change as well.
            ModelUtil.ClearNamespace(dtNavigationType);
            ModelUtil.ClearNamespace(dtSignalType);
            ModelUtil.ClearNamespace(vrDeltaDistance);
            ModelUtil.ClearNamespace(vrElevation);
            ModelUtil.ClearNamespace(vrGpsAccuracy);
            ModelUtil.ClearNamespace(vrGpsVerticalAccuracy);
            ModelUtil.ClearNamespace(vrHeading);
            ModelUtil.ClearNamespace(vrLatitude);
            ModelUtil.ClearNamespace(vrLongitude);

        }
        #endregion

        /// <summary>
        /// Creates and returns a clone of the current object.
        /// </summary>
        /// <returns>The cloned object.</returns>
        public object Clone()
        {
            // A shallow copy: both instances share the same reference, representation and spatial
            // value objects, so changing one of those objects is seen through both.
            return new NavigationReferenceBase
            {
                _distanceSv = _distanceSv,
                _dtNavigationType = _dtNavigationType,
                _dtSignalType = _dtSignalType,
                _elevationSv = _elevationSv,
                _gpsAccuracySv = _gpsAccuracySv,
                _gpsVerticalAccuracySv = _gpsVerticalAccuracySv,
                _headingSv = _headingSv,
                _latitudeSv = _latitudeSv,
                _longitudeSv = _longitudeSv,
                _navigationType = _navigationType,
                _signalSv = _signalSv,
                _timeSv = _timeSv,
                _vrDeltaDistance = _vrDeltaDistance,
                _vrElevation = _vrElevation,
                _vrGpsAccuracy = _vrGpsAccuracy,
                _vrGpsVerticalAccuracy = _vrGpsVerticalAccuracy,
                _vrHeading = _vrHeading,
                _vrLatitude = _vrLatitude,
                _vrLongitude = _vrLongitude
            };
        }
    }
}
