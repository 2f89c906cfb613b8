using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using SpatialDefinedTypeColumn = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.DefinedTypeColumn;
using SpatialVariableRepresentationColumn = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn;
using ISignalTypeRepresentation = RallaRia.Representation.RepresentationSystem.DefinedRepresentation;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:LogFile")]
    [DesignerCategory("code")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class InitialBlockTypeEquipmentConfigurationNavigationReference 
        : EquipmentReferencePointType
        , INavigationReference
    {
        private readonly NavigationReferenceBase _navReferencesBase = new NavigationReferenceBase();

        public VariableRepresentationColumn vrLatitude;

        public VariableRepresentationColumn vrLongitude;

        public VariableRepresentationColumn vrHeading;

        public VariableRepresentationColumn vrDeltaDistance;

        public VariableRepresentationColumn vrElevation;

        public DefinedTypeRepresentationValue dtNavigationType;

        public DefinedTypeRepresentationColumn dtSignalType;

        public VariableRepresentationColumn vrGPSAccuracy;

        public VariableRepresentationColumn vrGPSVerticalAccuracy;

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Navigation Type")]
        [XmlIgnore]
        public DefinedTypeValue NavigationType
        {
            get { return _navReferencesBase.NavigationType; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Signal Type")]
        [XmlIgnore]
        public SpatialDefinedTypeColumn SignalTypeColumn
        {
            get { return _navReferencesBase.SignalTypeColumn; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public SpatialVariableRepresentationColumn LatitudeColumn
        {
            get { return _navReferencesBase.LatitudeColumn; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public SpatialVariableRepresentationColumn LongitudeColumn
        {
            get { return _navReferencesBase.LongitudeColumn; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public SpatialVariableRepresentationColumn HeadingColumn
        {
            get { return _navReferencesBase.HeadingColumn; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Delta Distance")]
        [XmlIgnore]
        public SpatialVariableRepresentationColumn DeltaDistanceColumn
        {
            get { return _navReferencesBase.DeltaDistanceColumn; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public SpatialVariableRepresentationColumn ElevationColumn
        {
            get { return _navReferencesBase.ElevationColumn; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("GPS Accuracy")]
        [XmlIgnore]
        public SpatialVariableRepresentationColumn GPSAccuracyColumn
        {
            get { return _navReferencesBase.GpsAccuracyColumn; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("GPS Vertical Accuracy")]
        [XmlIgnore]
        public SpatialVariableRepresentationColumn GPSVerticalAccuracyColumn
        {
            get { return _navReferencesBase.GpsVerticalAccuracyColumn; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Signal Type Represenation")]
        [XmlIgnore]
        public ISignalTypeRepresentation SignalTypeRepresentation
        {
            get { return _navReferencesBase.SignalTypeRepresentation; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Latitude Represenation")]
        [XmlIgnore]
        public VariableRepresentation LatitudeRepresentation
        {
            get { return _navReferencesBase.LatitudeRepresentation; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Longitude Representation")]
        [XmlIgnore]
        public VariableRepresentation LongitudeRepresentation
        {
            get { return _navReferencesBase.LongitudeRepresentation; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Heading Representation")]
        [XmlIgnore]
        public VariableRepresentation HeadingRepresentation
        {
            get { return _navReferencesBase.HeadingRepresentation; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Delta Distance Representation")]
        [XmlIgnore]
        public VariableRepresentation DeltaDistanceRepresentation
        {
            get { return _navReferencesBase.DeltaDistanceRepresentation; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        [DisplayName("Elevation Representation")]
        public VariableRepresentation ElevationRepresentation
        {
            get { return _navReferencesBase.ElevationRepresentation; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("GPS Accuracy Representation")]
        [XmlIgnore]
        public VariableRepresentation GPSAccuracyRepresentation
        {
            get { return _navReferencesBase.GpsAccuracyRepresentation; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("GPS Vertical Accuracy Representation")]
        [XmlIgnore]
        public VariableRepresentation GPSVerticalAccuracyRepresentation
        {
            get { return _navReferencesBase.GpsVerticalAccuracyRepresentation; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Signal Type Spatial Value")]
        [XmlIgnore]
        public ISpatialValueDefinedType SignalType
        {
            get { return _navReferencesBase.SignalType; }
            set { _navReferencesBase.SignalType = value; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Latitude Spatial Value")]
        [XmlIgnore]
        public ISpatialValueRepresentationNumber Latitude
        {
            get { return _navReferencesBase.Latitude; }
            set { _navReferencesBase.Latitude = value; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Longitude Spatial Value")]
        [XmlIgnore]
        public ISpatialValueRepresentationNumber Longitude
        {
            get { return _navReferencesBase.Longitude; }
            set { _navReferencesBase.Longitude = value; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Heading Spatial Value")]
        [XmlIgnore]
        public ISpatialValueRepresentationNumber Heading
        {
            get { return _navReferencesBase.Heading; }
            set { _navReferencesBase.Heading = value; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Delta Distance Spatial Value")]
        [XmlIgnore]
        public ISpatialValueRepresentationNumber DeltaDistance
        {
            get { return _navReferencesBase.DeltaDistance; }
            set { _navReferencesBase.DeltaDistance = value; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Delta Time Spatial Value")]
        [XmlIgnore]
        public ISpatialValueNumber DeltaTime
        {
            get { return _navReferencesBase.DeltaTime; }
            set { _navReferencesBase.DeltaTime = value; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Elevation Spatial Value")]
        [XmlIgnore]
        public ISpatialValueRepresentationNumber Elevation
        {
            get { return _navReferencesBase.Elevation; }
            set { _navReferencesBase.Elevation = value; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("GPS Accuracy Spatial Value")]
        [XmlIgnore]
        public ISpatialValueRepresentationNumber GPSAccuracy
        {
            get { return _navReferencesBase.GpsAccuracy; }
            set { _navReferencesBase.GpsAccuracy = value; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("GPS Vertical Accuracy Spatial Value")]
        [XmlIgnore]
        public ISpatialValueRepresentationNumber GPSVerticalAccuracy
        {
            get { return _navReferencesBase.GpsVerticalAccuracy; }
            set { _navReferencesBase.GpsVerticalAccuracy = value; }
        }

        public override void SetReferences()
        {
            base.SetReferences();
            _navReferencesBase.SetReferences(
                vrLatitude, vrLongitude, vrHeading, vrDeltaDistance, vrElevation,
                dtNavigationType, dtSignalType, vrGPSAccuracy, vrGPSVerticalAccuracy);
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            return base.ValidateReferences(errors);
        }

        public void Release()
        {
            DeltaDistance = null;
            DeltaTime = null;
            Elevation = null;
            GPSAccuracy = null;
            GPSVerticalAccuracy = null;
            Heading = null;
            Latitude = null;
            Longitude = null;
            SignalType = null;
        }
    }
}
