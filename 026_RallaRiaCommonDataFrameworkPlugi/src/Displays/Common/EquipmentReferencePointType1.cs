using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation;
using RepresentationSystem = RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:RCD:TransportLogFile", TypeName = "EquipmentReferencePointType")]
    [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.ComponentModel.DesignerCategory("code")]
    public class EquipmentReferencePointType1 : INavigationReference, IEquipmentReferencePoint, IReferencePoint, IEntityProcessor, ICloneable
    {
        private NavigationReferenceBase _navReferencesBase = new NavigationReferenceBase();
        private EquipmentReferencePointType _equipmentRefPointType;

        public VariableRepresentationValueType vrInlineOffset;
        public VariableRepresentationValueType vrLateralOffset;
        public VariableRepresentationValueType vrVerticalOffset;

        public VariableRepresentationColumn vrLatitude;
        public VariableRepresentationColumn vrLongitude;
        public VariableRepresentationColumn vrHeading;
        public VariableRepresentationColumn vrDeltaDistance;
        public VariableRepresentationColumn vrElevation;
        public DefinedTypeRepresentationValue dtNavigationType;
        public DefinedTypeRepresentationColumn dtSignalType;
        public VariableRepresentationColumn vrGPSAccuracy;
        public VariableRepresentationColumn vrGPSVerticalAccuracy;

        /// <summary>
        /// Optional.  This is the information about a reference point associated with a piece of equipment 
        /// - Manditory = "True"
        /// </summary>
        [XmlIgnore]
        [DisplayName("Navigation Type")]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.Representation.RepresentationSystem.DefinedTypeValue NavigationType
        {
            get
            {
                return _navReferencesBase.NavigationType;
            }
        }

        /// <remarks/>
        [DisplayName("Signal Type")]
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public DefinedTypeColumn SignalTypeColumn
        {
            get
            {
                return _navReferencesBase.SignalTypeColumn;
            }
        }

        /// <summary>
        /// Optional.  This is the latitude of the referene point.
        /// - Manditory = "True"
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn LatitudeColumn
        {
            get
            {
                return _navReferencesBase.LatitudeColumn;
            }
        }

        /// <summary>
        /// Optional.  This is the longitude of the referene point.
        /// - Manditory = "True"
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn LongitudeColumn
        {
            get
            {
                return _navReferencesBase.LongitudeColumn;
            }
        }

        /// <summary>
        /// Optional.  This is the heading of the referene point based on orientation; measured clockwise from true north to 
        /// east [0,360].
        /// - Manditory = "True"
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn HeadingColumn
        {
            get
            {
                return _navReferencesBase.HeadingColumn;
            }
        }

        /// <summary>
        /// Optional.  This is the signed distance travelled between one navigation point within the TransportLogMessageGroup, 
        /// hence for consecutive transport log messages, and the next begining with the previous point when O=0.
        /// - Manditory = "False"
        /// </summary>
        [XmlIgnore]
        [DisplayName("Delta Distance")]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn DeltaDistanceColumn
        {
            get
            {
                return _navReferencesBase.DeltaDistanceColumn;
            }
        }

        /// <summary>
        /// Optional.  This is the height of the telemetry device above sea level.
        /// - Manditory = "False"
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn ElevationColumn
        {
            get
            {
                return _navReferencesBase.ElevationColumn;
            }
        }

        /// <summary>
        /// Optional.  This is the Global Positioning Accuracy position measurement
        /// - Manditory = "False"
        /// </summary>
        [XmlIgnore]
        [DisplayName("GPS Accuracy")]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn GPSAccuracyColumn
        {
            get
            {
                return _navReferencesBase.GpsAccuracyColumn;
            }
        }

        /// <summary>
        /// Optional.  This is the Global Positioning Accuracy Vertical Position measurement
        /// - Manditory = "False"
        /// </summary>
        [XmlIgnore]
        [DisplayName("GPS Vertical Accuracy")]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn GPSVerticalAccuracyColumn
        {
            get
            {
                return _navReferencesBase.GpsVerticalAccuracyColumn;
            }
        }

        /// <summary>
        /// Optional.  This is the information about the navigation signal type.
        /// - Manditory = "True"
        /// </summary>
        [XmlIgnore]
        [DisplayName("Signal Type Represenation")]       
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RepresentationSystem.DefinedRepresentation SignalTypeRepresentation
        {
            get
            {
                return _navReferencesBase.SignalTypeRepresentation;
            }
        }

        /// <summary>
        /// Optional.  This is the Latitude information if it is available.
        /// - Manditory = "True"
        /// </summary>
        [XmlIgnore]
        [DisplayName("Latitude Represenation")]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RepresentationSystem.VariableRepresentation LatitudeRepresentation
        {
            get
            {
                return _navReferencesBase.LatitudeRepresentation;
            }
        }

        /// <summary>
        /// Optional.  This is the Longitude information if it is available.
        /// - Manditory = "True"
        /// </summary>
        [XmlIgnore]
        [DisplayName("Longitude Representation")]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RepresentationSystem.VariableRepresentation LongitudeRepresentation
        {
            get
            {
                return _navReferencesBase.LongitudeRepresentation;
            }
        }

        /// <summary>
        /// This is the Heading information if it is available
        /// </summary>
        [XmlIgnore]
        [DisplayName("Heading Representation")]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.Representation.RepresentationSystem.VariableRepresentation HeadingRepresentation
        {
            get
            {
                return _navReferencesBase.HeadingRepresentation;
            }
        }

        /// <summary>
        /// Optional.  This is the Delta Distance information if it is available.
        /// - Manditory = "False"        
        /// </summary>
        [XmlIgnore]
        [DisplayName("Delta Distance Representation")]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RepresentationSystem.VariableRepresentation DeltaDistanceRepresentation
        {
            get
            {
                return _navReferencesBase.DeltaDistanceRepresentation;
            }
        }

        /// <summary>
        /// This is the Elevation information if it is available.
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Elevation Representation")]
        public RallaRia.Representation.RepresentationSystem.VariableRepresentation ElevationRepresentation
        {
            get
            {
                return _navReferencesBase.ElevationRepresentation;
            }
        }

        /// <summary>
        /// This is the GPS Accuracy information if it is available
        /// </summary>
        [DisplayName("GPS Accuracy Representation")]
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.Representation.RepresentationSystem.VariableRepresentation GPSAccuracyRepresentation
        {
            get
            {
                return _navReferencesBase.GpsAccuracyRepresentation;
            }
        }

        /// <summary>
        /// This is the GPS Accuracy Vertical if it is available
        /// </summary>
        [XmlIgnore]
        [DisplayName("GPS Vertical Accuracy Representation")]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public RallaRia.Representation.RepresentationSystem.VariableRepresentation GPSVerticalAccuracyRepresentation
        {
            get
            {
                return _navReferencesBase.GpsVerticalAccuracyRepresentation;
            }
        }

        /// <summary>
        /// Object for the Signal Type from a Average
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Signal Type Spatial Value")]
        public ISpatialValueDefinedType SignalType
        {
            get
            {
                return _navReferencesBase.SignalType;
            }

            set
            {
                _navReferencesBase.SignalType = value;
            }
        }

        /// <summary>
        /// Object for the latitude information from a Average
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Latitude Spatial Value")]
        public ISpatialValueRepresentationNumber Latitude
        {
            get
            {
                return _navReferencesBase.Latitude;
            }

            set
            {
                _navReferencesBase.Latitude = value;
            }
        }

        /// <summary>
        /// Object for the longitude information from a Average
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Longitude Spatial Value")]
        public ISpatialValueRepresentationNumber Longitude
        {
            get
            {
                return _navReferencesBase.Longitude;
            }

            set
            {
                _navReferencesBase.Longitude = value;
            }
        }

        /// <summary>
        /// Object for the heading information from a Average
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Heading Spatial Value")]
        public ISpatialValueRepresentationNumber Heading
        {
            get
            {
                return _navReferencesBase.Heading;
            }

            set
            {
                _navReferencesBase.Heading = value;
            }
        }

        /// <summary>
        /// Object for the Delta Distance information from a Average
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Delta Distance Spatial Value")]
        public ISpatialValueRepresentationNumber DeltaDistance
        {
            get
            {
                return _navReferencesBase.DeltaDistance;
            }

            set
            {
                _navReferencesBase.DeltaDistance = value;
            }
        }

        /// <summary>
        /// Object for the Delta Time information from a Average
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Delta Time Spatial Value")]
        public ISpatialValueNumber DeltaTime
        {
            get
            {
                return _navReferencesBase.DeltaTime;
            }

            set
            {
                _navReferencesBase.DeltaTime = value;
            }
        }

        /// <summary>
        /// Object for the Elevation information from a Average
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Elevation Spatial Value")]
        public ISpatialValueRepresentationNumber Elevation
        {
            get
            {
                return _navReferencesBase.Elevation;
            }

            set
            {
                _navReferencesBase.Elevation = value;
            }
        }

        /// <summary>
        /// Object for the GPSAccuracy information from a Average
        /// </summary>
        [XmlIgnore]
        [DisplayName("GPS Accuracy Spatial Value")]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ISpatialValueRepresentationNumber GPSAccuracy
        {
            get
            {
                return _navReferencesBase.GpsAccuracy;
            }

            set
            {
                _navReferencesBase.GpsAccuracy = value;
            }
        }

        /// <summary>
        /// Object for the GPS Vertical Accuracy information from a Average
        /// </summary>
        [XmlIgnore]
        [DisplayName("GPS Vertical Accuracy Spatial Value")]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ISpatialValueRepresentationNumber GPSVerticalAccuracy
        {
            get
            {
                return _navReferencesBase.GpsVerticalAccuracy;
            }

            set
            {
                _navReferencesBase.GpsVerticalAccuracy = value;
            }
        }

        /// <summary>
        /// Return the inlineOffset
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Inline Offset")]
        public RepresentationSystem.VariableNumber InlineOffset
        {
            get
            {
                return _equipmentRefPointType.InlineOffset;
            }

            set
            {
                _equipmentRefPointType.InlineOffset = value;
            }

        }

        /// <summary>
        /// Return the lateralOffset
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Lateral Offset")]
        public RepresentationSystem.VariableNumber LateralOffset
        {
            get
            {
                return _equipmentRefPointType.LateralOffset;
            }

            set
            {
                _equipmentRefPointType.LateralOffset = value;
            }
        }

        /// <summary>
        /// Return the verticalOffset
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Vertical Offset")]
        public RepresentationSystem.VariableNumber VerticalOffset
        {
            get
            {
                return _equipmentRefPointType.VerticalOffset;
            }

            set
            {
                _equipmentRefPointType.VerticalOffset = value;
            }
        }

        public void SetReferences()
        {
            // Set references for attributes
            _navReferencesBase.SetReferences(this.vrLatitude, this.vrLongitude, this.vrHeading, this.vrDeltaDistance, this.vrElevation, this.dtNavigationType, this.dtSignalType, this.vrGPSAccuracy, this.vrGPSVerticalAccuracy);

            _equipmentRefPointType = new EquipmentReferencePointType(ModelUtil.CreateVariableNum(vrInlineOffset), ModelUtil.CreateVariableNum(vrLateralOffset), ModelUtil.CreateVariableNum(vrVerticalOffset));

            ModelUtil.ClearNamespace(vrInlineOffset);
            ModelUtil.ClearNamespace(vrLateralOffset);
            ModelUtil.ClearNamespace(vrVerticalOffset);
        }

        public bool ValidateReferences(ICollection<string> errors)
        {
            return true;
        }

        public object Clone()
        {
            return new EquipmentReferencePointType1()
            {
                _navReferencesBase = (NavigationReferenceBase)_navReferencesBase.Clone(),
                _equipmentRefPointType = (EquipmentReferencePointType)_equipmentRefPointType.Clone(),
            };
        }
    }
}
