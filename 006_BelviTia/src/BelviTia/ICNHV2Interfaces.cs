/*
 * Declares a read-only object model for cards: a card exposes growers, farms, operators, products,
 * tags, tasks and markers, farms lead to fields, and a field leads to its tasks, prescriptions,
 * guidance lines, boundary and farm, while datasets carry GPS samples with attributes. The
 * collection interfaces pair Count and an indexer with an Entry or get_Entry method, and most add
 * an IsXInColl lookup that returns a found flag and hands the match back through a ref or out
 * parameter. ICNHV2ExportCard is the writing side, taking objects through Add methods and saving
 * with WriteCard. No property has a setter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BelviTia
{
    /// <summary>
    /// Value is returned as plain object, so callers cast it to the type they expect for this
    /// attribute's Type and can check IsValid before trusting it.
    /// </summary>
    public interface ICNHV2Attribute
    {
        /// <summary>
        /// The Description attributes are System.ComponentModel metadata, readable through
        /// reflection or TypeDescriptor; they change no behavior.
        /// </summary>
        [Description("Attribute Type")]
        CNHV2AttributeType Type { get; }

        [Description("Attribute Value")]
        object Value { get; }

        [Description("property IsValid")]
        bool IsValid { get; }
    }

    /// <summary>
    /// Only the non-generic IEnumerable is inherited, so foreach yields object and each element
    /// needs a cast to ICNHV2Attribute. The indexer and Entry count from different bases: in a
    /// collection of 3, this[1] and Entry(0) both return the first attribute.
    /// </summary>
    public interface ICNHV2AttributeColl : System.Collections.IEnumerable
    {
        [Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2Attribute this[int index] { get; }

        [Description("Returns the number of Items in the collection")]
        int Count { get; }

        [Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2Attribute Entry(int index);

        /// <summary>
        /// foundObj is ref, so the caller must assign it (null will do) before calling; read it
        /// only after a true return, since nothing here says what it holds otherwise.
        /// </summary>
        [Description("Finds the Attribute in the collection if it exists")]
        bool IsAttributeInColl(CNHV2AttributeType Type, ref ICNHV2Attribute foundObj);
    }

    /// <summary>
    /// Offers the boundary's shapes in two forms, named and typed BoundaryPolygon entries that each
    /// wrap a spatial polygon, and a plain SpatialPolygonCollection, plus a creation date and a
    /// Datum.
    /// </summary>
    public interface ICNHV2Boundary
    {
        ICNHV2BoundaryPolygonColl BoundaryPolygonCollection { get; }

        ICNHV2SpatialPolygonColl SpatialPolygonCollection { get; }

        DateTime DateCreated { get; }

        ICNHV2Datum Datum { get; }
    }

    public interface ICNHV2BoundaryPolygon
    {
        [Description("Name")]
        string Name { get; }

        [Description("SpatialPolygon")]
        ICNHV2SpatialPolygon SpatialPolygon { get; }

        /// <summary>
        /// Uses CNHV2BoundaryObstacleType, the same enum ICNHV2Obstacle returns from
        /// ObstacleSubType, so boundary and obstacle shapes share one classification.
        /// </summary>
        [Description("BoundaryType")]
        CNHV2BoundaryObstacleType BoundaryType { get; }
    }

    /// <summary>
    /// Has no lookup method, so finding a polygon by Name means iterating and comparing.
    /// </summary>
    public interface ICNHV2BoundaryPolygonColl : System.Collections.IEnumerable
    {
        [Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2BoundaryPolygon this[int index] { get; }

        [Description("Returns the number of Items in the collection")]
        int Count { get; }

        [Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2BoundaryPolygon Entry(int index);
    }

    /// <summary>
    /// Read-only view of a card: OpenCard takes the card's path and the collection properties
    /// expose the growers, farms, operators, products, tags, tasks and markers; unlike
    /// ICNHV2ExportCard it has no Add or save members.
    /// </summary>
    public interface ICNHV2Card
    {
        [Description("Open the card at the given path.")]
        void OpenCard(string card_path);

        [Description("Collection of Growers in this card")]
        ICNHV2GrowerColl GrowerCollection { get; }

        [Description("Collection of Farms in this card")]
        ICNHV2FarmColl FarmCollection { get; }

        [Description("Additional card properties, if any.")]
        ICNHV2PropertyColl AdditionalProperties { get; }

        [Description("Flag indicating the card has been read previously")]
        bool IsArchived { get; }

        [Description("property AdditionalObjectsCollection")]
        ICNHV2AdditionalObjectsColl AdditionalObjectsCollection { get; }

        [Description("property OperatorCollection")]
        ICNHV2OperatorColl OperatorCollection { get; }

        [Description("property ProductCollection")]
        ICNHV2ProductColl ProductCollection { get; }

        [Description("property TagCollection")]
        ICNHV2TagColl TagCollection { get; }

        /// <summary>
        /// Returns plain object chosen by interface_type, so the caller casts it to the interface
        /// it asked for, best with 'as' and a null check.
        /// </summary>
        [Description("method GetAdditionalInterface")]
        object GetAdditionalInterface(CNHV2DAdditionalInterface interface_type);

        [Description("property TaskCollection")]
        ICNHV2TaskColl TaskCollection { get; }

        [Description("property MarkerCollection")]
        ICNHV2MarkerColl MarkerCollection { get; }
    }

    /// <summary>
    /// Writing counterpart of ICNHV2Card: besides OpenCard and five read collections it has nine
    /// Add methods, WriteCard to save to disk, and GETCardPath returning the shared directory as a
    /// DirectoryInfo.
    /// </summary>
    public interface ICNHV2ExportCard
    {
        [Description("property FarmCollection")]
        ICNHV2FarmColl FarmCollection { get; }

        [Description("property TaskCollection")]
        ICNHV2TaskColl TaskCollection { get; }

        [Description("property PrescriptionCollection")]
        ICNHV2PrescriptionColl PrescriptionCollection { get; }

        [Description("property FieldCollection")]
        ICNHV2FieldColl FieldCollection { get; }

        [Description("property ProductCollection")]
        ICNHV2ProductColl ProductCollection { get; }

        [Description("Open the card at the given path.")]
        void OpenCard(string card_path);

        /// <summary>
        /// Each Add method reports its outcome only through the bool result, so callers that need
        /// to know an object was accepted must check it.
        /// </summary>
        [Description("method AddTask")]
        bool AddTask(ICNHV2Task task);

        [Description("method AddPrescription")]
        bool AddPrescription(ICNHV2Prescription prescription);

        [Description("method AddField")]
        bool AddField(ICNHV2Field field);

        [Description("method AddFarm")]
        bool AddFarm(ICNHV2Farm farm);

        [Description("method AddProduct")]
        bool AddProduct(ICNHV2Product product);

        [Description("method AddGrower")]
        bool AddGrower(ICNHV2Grower grower);

        [Description("method AddMarker")]
        bool AddMarker(ICNHV2Marker marker);

        [Description("method AddOperator")]
        bool AddOperator(ICNHV2Operator operatorRecord);

        [Description("method AddTag")]
        bool AddTag(ICNHV2Tag tag);

        /// <summary>
        /// Returns void, so it gives the caller no success flag to check.
        /// </summary>
        [Description("Save the card to the disk")]
        void WriteCard();

        [Description("Get the shared directory")]
        System.IO.DirectoryInfo GETCardPath();
    }

    public interface ICNHV2Dataset
    {
        [Description("Number of invalid or ignored samples in this dataset")]
        int BadSampleCount { get; }

        [Description("Collection of samples in this dataset, if any")]
        ICNHV2DatasetSampleColl DatasetSampleCollection { get; }

        [Description("Dataset ID")]
        int ID { get; }

        [Description("Collection of properties for this dataset")]
        ICNHV2PropertyColl PropertyCollection { get; }

        [Description("Dataset Type, one of CNHV2DatasetType")]
        CNHV2DatasetType Type { get; }

        [Description("method FreeSampleCollection")]
        void FreeSampleCollection();
    }

    /// <summary>
    /// Follows the attribute collection's bases: the indexer counts from 1 and get_Entry from 0, so
    /// this[1] and get_Entry(0) name the same dataset.
    /// </summary>
    public interface ICNHV2DatasetColl : System.Collections.IEnumerable
    {
        [Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2Dataset this[int Index] { get; }

        [Description("Returns the number of Items in the collection")]
        int Count { get; }

        [Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2Dataset get_Entry(int Index);

        /// <summary>
        /// Returns only the first dataset of the given type; when several share a type, iterate the
        /// collection to reach the rest.
        /// </summary>
        [Description("Finds and returns the first dataset (if any) of the given type.")]
        bool IsDatasetInColl(CNHV2DatasetType Type, ref ICNHV2Dataset foundObj);
    }

    /// <summary>
    /// One recorded position: a centre Latitude and Longitude, left and right edge coordinates and
    /// Width in meters, with heading, elevation, satellite count, fix status, work and guidance
    /// status, plus attribute, section and subsection collections for per-point values.
    /// </summary>
    public interface ICNHV2DatasetSample
    {
        [Description("Longitude")]
        double Longitude { get; }

        [Description("Latitude")]
        double Latitude { get; }

        [Description("Sampling Interval in seconds (s)")]
        double SamplingInterval { get; }

        [Description("Distance travelled in meters (m)")]
        double Distance { get; }

        [Description("Swath Width in meters (m)")]
        double Width { get; }

        /// <summary>
        /// An int of milliseconds reaches at most 2147483647, about 24.8 days, so this value cannot
        /// be an absolute time counted from a distant epoch.
        /// </summary>
        [Description("GPS Time UTC in milliseconds (ms)")]
        int UTC { get; }

        [Description("True Heading in degrees (deg)")]
        double Heading { get; }

        [Description("Elevation in meters (m)")]
        double Elevation { get; }

        [Description("Number of Satellites")]
        int NumSatellites { get; }

        [Description("GPS Fix Status, one of CNHV2GPSFixStatus")]
        CNHV2GPSFixStatus GPSFixStatus { get; }

        [Description("Collection of attributes for this sample")]
        ICNHV2AttributeColl AttributeCollection { get; }

        [Description("Work Status, one of CNHV2WorkStatusType")]
        CNHV2WorkStatusType WorkStatus { get; }

        /// <summary>
        /// As a uint the ID can range from 0 to 4294967295.
        /// </summary>
        [Description("ID")]
        uint ID { get; }

        [Description("Timestamp")]
        DateTime Timestamp { get; }

        /// <summary>
        /// Signed counterpart of ID: under an unchecked uint-to-int conversion, IDs above
        /// 2147483647 come out negative, e.g. 3000000000 becomes -1294967296.
        /// </summary>
        [Description("VB Version of ID using a signed long. This may result in negative ID values.")]
        int ID_VBSafe { get; }


        [Description("property SampleSectionCollection")]
        ICNHV2SampleSectionColl SampleSectionCollection { get; }

        [Description("Collection of all subsections for this point")]
        ICNHV2SampleSubSectionColl SampleSubSectionCollection { get; }

        [Description("Left Edge Latitude")]
        double LeftEdgeLatitude { get; }

        [Description("Left Edge Longitude")]
        double LeftEdgeLongitude { get; }

        [Description("Right Edge Latitude")]
        double RightEdgeLatitude { get; }

        [Description("Right Edge Longitude")]
        double RightEdgeLongitude { get; }

        [Description("Guidance status")]
        CNHV2GuidanceStatus GuidanceStatus { get; }

        [Description("method GetAdditionalInterface")]
        object GetAdditionalInterface(CNHV2DAdditionalInterface interface_type);
    }

    public interface ICNHV2DatasetSampleColl : System.Collections.IEnumerable
    {
        [Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2DatasetSample this[int index] { get; }

        [Description("Returns the number of Items in the collection")]
        int Count { get; }

        [Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2DatasetSample get_Entry(int index);

        /// <summary>
        /// Looks a sample up by its uint ID; foundObj is ref, so it must be assigned before the
        /// call.
        /// </summary>
        [Description("Finds and returns the sample if found.")]
        bool IsDatasetSampleInColl(uint ID, ref ICNHV2DatasetSample foundObj);

        /// <summary>
        /// Takes the signed form of the ID, e.g. -1294967296 for 3000000000, and uses out, so
        /// foundObj needs no value before the call.
        /// </summary>
        [Description("VB Version of IsDatasetSampleInColl using signed longs.")]
        bool IsDatasetSampleInCollVBSafe(int ID, out ICNHV2DatasetSample foundObj);
    }

    public interface ICNHV2Datum
    {
        [Description("property IsCRCValid")]
        bool IsCRCValid { get; }

        /// <summary>
        /// EPSG codes are whole numbers but arrive here as double, so convert to an integer before
        /// comparing rather than testing doubles for equality.
        /// </summary>
        [Description("property EPSG")]
        double EPSG { get; }

        [Description("property ReferenceDate")]
        DateTime ReferenceDate { get; }

        [Description("property ReferenceDateType")]
        CNHV2ReferenceDateType ReferenceDateType { get; }

        [Description("property IsRecorded")]
        bool IsRecorded { get; }
    }

    public interface ICNHV2EnumLinker
    {
        [Description("property UndefinedIdleReason")]
        CNHV2IdleReason UndefinedIdleReason { get; }


        /// <summary>
        /// Returns the uint-backed CNHV2UnloadAugerStatus, whose Undefined is 0xffff rather than
        /// the next value after NotApplicable.
        /// </summary>
        CNHV2UnloadAugerStatus LinkUnloadAugerStatus { get; }

        CNHV2ElevatorStatus LinkElevatorStatus { get; }

        CNHV2PowerSetting LinkPowerSetting { get; }

        CNHV2BaseCutterMode LinkBaseCutterMode { get; }
    }

    public interface ICNHV2Error
    {
        [Description("Error Type")]
        CNHV2ErrorType Type { get; }

        [Description("Error Text")]
        string Text { get; }
    }

    /// <summary>
    /// The bases here are the reverse of the attribute collection's: the indexer counts from 0 and
    /// get_Entry from 1, so with 3 errors this[0] and get_Entry(1) both return the first. There is
    /// no lookup method.
    /// </summary>
    public interface ICNHV2ErrorColl : System.Collections.IEnumerable
    {
        [Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2Error this[int Index] { get; }

        [Description("Returns the number of Items in the collection")]
        int Count { get; }

        [Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2Error get_Entry(int Index);
    }

    /// <summary>
    /// Holds its grower only as GrowerName and GrowerSUID strings, not as an object; to reach the
    /// ICNHV2Grower, pass GrowerSUID to the card's GrowerCollection.IsGrowerInColl.
    /// </summary>
    public interface ICNHV2Farm
    {
        [Description("Farm Name")]
        string Name { get; }

        [Description("Farm SUID")]
        string SUID { get; }

        [Description("Collection of fields linked to this farm")]
        ICNHV2FieldColl FieldCollection { get; }

        [Description("Collection of additional farm properties, if any")]
        ICNHV2PropertyColl AdditionalProperties { get; }

        [Description("Name of grower linked to this farm")]
        string GrowerName { get; }

        [Description("SUID of grower linked to this farm")]
        string GrowerSUID { get; }

        [Description("method GetAdditionalInterface")]
        object GetAdditionalInterface(CNHV2DAdditionalInterface interface_type);
    }

    /// <summary>
    /// The indexer counts from 0 and get_Entry from 1, the reverse of the grower and attribute
    /// collections, so check each collection's base before indexing.
    /// </summary>
    public interface ICNHV2FarmColl : System.Collections.IEnumerable
    {
        [Description("Returns the number of Items in the collection")]
        int Count { get; }

        [Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2Farm this[int Index] { get; }

        [Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2Farm get_Entry(int Index);

        /// <summary>
        /// SUID is passed by ref, so the argument must be a variable, not a literal or a property;
        /// the implementation may reassign it, so pass a copy if the caller's key must stay
        /// unchanged.
        /// </summary>
        [Description("Finds and returns the farm if found")]
        bool IsFarmInColl(ref string SUID, ref ICNHV2Farm foundObj);
    }

    /// <summary>
    /// Links both ways, down to tasks, prescriptions and guidance lines and back up to its Farm,
    /// while the farm lists it in FieldCollection. Area is in square meters, so 10000 equals one
    /// hectare.
    /// </summary>
    public interface ICNHV2Field
    {
        [Description("Field SUID")]
        string SUID { get; }

        [Description("Field Name")]
        string Name { get; }

        [Description("Field Area (m^2)")]
        double Area { get; }

        [Description("Collection of tasks performed in this field")]
        ICNHV2TaskColl TaskCollection { get; }

        [Description("Collection of additional field properties, if any")]
        ICNHV2PropertyColl AdditionalProperties { get; }

        [Description("property Boundary")]
        ICNHV2Boundary Boundary { get; }

        [Description("property PrescriptionCollection")]
        ICNHV2PrescriptionColl PrescriptionCollection { get; }

        [Description("property GuidanceCollection")]
        ICNHV2GuidanceColl GuidanceCollection { get; }

        [Description("property Farm")]
        ICNHV2Farm Farm { get; }

        [Description("method GetAdditionalInterface")]
        object GetAdditionalInterface(CNHV2DAdditionalInterface interface_type);

        [Description("property VarietyZones")]
        ICNHV2VarietyZones VarietyZones { get; }
    }

    /// <summary>
    /// Same bases as the farm collection: the indexer from 0, get_Entry from 1.
    /// </summary>
    public interface ICNHV2FieldColl : System.Collections.IEnumerable
    {
        [Description("Returns the number of Items in the collection")]
        int Count { get; }

        [Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2Field this[int Index] { get; }

        [Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2Field get_Entry(int Index);

        [Description("Finds and returns the field if found")]
        bool IsFieldInColl(ref string SUID, ref ICNHV2Field foundObj);
    }

    /// <summary>
    /// Weather and ground observations taken at ObservationTime. Temperature, Humidity and
    /// WindSpeed are doubles with no stated unit. WindDirection uses CNHV2WindDirection, so None,
    /// Unknown and Undefined can appear besides the eight compass points. Note1 to Note5 are
    /// free-text slots.
    /// </summary>
    public interface ICNHV2FieldNotes
    {
        [Description("Collection of additional field notes properties, if any")]
        ICNHV2PropertyColl AdditionalProperties { get; }

        [Description("method GetAdditionalInterface")]
        object GetAdditionalInterface(CNHV2DAdditionalInterface interface_type);

        [Description("property ObservationTime")]
        DateTime ObservationTime { get; }

        [Description("property CropResidue")]
        CNHV2CropResidue CropResidue { get; }

        [Description("property Humidity")]
        double Humidity { get; }

        [Description("property MoistureCondition")]
        CNHV2MoistureCondition MoistureCondition { get; }

        [Description("property Note1")]
        string Note1 { get; }

        [Description("property Note2")]
        string Note2 { get; }

        [Description("property Note3")]
        string Note3 { get; }

        [Description("property Note4")]
        string Note4 { get; }

        [Description("property Note5")]
        string Note5 { get; }

        [Description("property SkyCondition")]
        CNHV2SkyCondition SkyCondition { get; }

        [Description("property SoilCondition")]
        CNHV2SoilCondition SoilCondition { get; }

        [Description("property SoilTexture")]
        CNHV2SoilTexture SoilTexture { get; }

        [Description("property SprayTipName")]
        string SprayTipName { get; }

        [Description("property SprayTipSUID")]
        string SprayTipSUID { get; }

        [Description("property Temperature")]
        double Temperature { get; }

        [Description("property WindDirection")]
        CNHV2WindDirection WindDirection { get; }

        [Description("property WindSpeed")]
        double WindSpeed { get; }
    }

    public interface ICNHV2Grower
    {
        [Description("Collection of additional grower properties, if any")]
        ICNHV2PropertyColl AdditionalProperties { get; }

        string Name { get; }

        string SUID { get; }
    }

    /// <summary>
    /// The indexer counts from 1 and Entry from 0; the lookup matches by SUID, which is passed by
    /// ref.
    /// </summary>
    public interface ICNHV2GrowerColl : System.Collections.IEnumerable
    {
        [Description("Returns the number of Items in the collection")]
        int Count { get; }

        [Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2Grower this[int index] { get; }

        [Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2Grower Entry(int index);

        [Description("Finds the Attribute in the collection if it exists")]
        bool IsGrowerInColl(ref string SUID, ref ICNHV2Grower foundObj);
    }

    /// <summary>
    /// A guidance line whose shape comes from SwathType and whose points are in
    /// SpatialPointCollection; note that SwathType's Undefined is 10, not 0xffff.
    /// </summary>
    public interface ICNHV2Guidance
    {
        [Description("property Name")]
        string Name { get; }

        [Description("property SUID")]
        string SUID { get; }

        [Description("property SwathType")]
        CNHV2SwathType SwathType { get; }

        [Description("property DGPSType")]
        CNHV2DGPSType DGPSType { get; }

        [Description("property RemarkDistance")]
        double RemarkDistance { get; }

        [Description("property SpatialPointCollection")]
        ICNHV2SpatialPointColl SpatialPointCollection { get; }

        [Description("property DateCreated")]
        DateTime DateCreated { get; }

        [Description("property DateModified")]
        DateTime DateModified { get; }

        [Description("property Heading")]
        double Heading { get; }

        [Description("property CircleRadius")]
        double CircleRadius { get; }

        [Description("property SwathWidth")]
        double SwathWidth { get; }

        [Description("property NumberOfHeadlands")]
        int NumberOfHeadlands { get; }

        [Description("property SwathGroup")]
        string SwathGroup { get; }

        [Description("property SwathNumber")]
        int SwathNumber { get; }

        [Description("property MapTransformationType")]
        CNHV2MapTransformationType MapTransformationType { get; }

        ICNHV2Datum Datum { get; }
    }

    /// <summary>
    /// The indexer counts from 0 and get_Entry from 1; IsGuidanceInColl matches by SUID, which is
    /// passed by ref.
    /// </summary>
    public interface ICNHV2GuidanceColl : System.Collections.IEnumerable
    {
        [Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2Guidance this[int Index] { get; }

        [Description("Returns the number of Items in the collection")]
        int Count { get; }

        [Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2Guidance get_Entry(int Index);

        [Description("Finds and returns the Guidance if found")]
        bool IsGuidanceInColl(ref string SUID, ref ICNHV2Guidance foundObj);
    }

    public interface ICNHV2Marker
    {
        [Description("Collection of additional marker properties, if any")]
        ICNHV2PropertyColl AdditionalProperties { get; }

        string Name { get; }

        string SUID { get; }

        bool IsLatched { get; }
    }

    /// <summary>
    /// The indexer counts from 1 and Entry from 0, like the grower and operator collections.
    /// </summary>
    public interface ICNHV2MarkerColl : System.Collections.IEnumerable
    {
        [Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2Marker this[int index] { get; }

        [Description("Returns the number of Items in the collection")]
        int Count { get; }

        [Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2Marker Entry(int index);

        [Description("Finds the Attribute in the collection if it exists")]
        bool IsMarkerInColl(ref string SUID, ref ICNHV2Marker foundObj);
    }

    /// <summary>
    /// Constituents lists the constituent types present and NumConstituents gives their number.
    /// Call HasConstituent before PercentDry or PercentFresh, since the interface defines no result
    /// for an absent constituent.
    /// </summary>
    public interface ICNHV2NIRSensor
    {
        [Description("Number of constituents")]
        int NumConstituents { get; }

        [Description("List of available constituents")]
        IReadOnlyList<CNHV2NIRConstituentType> Constituents { get; }

        [Description("Check if constituent exists")]
        bool HasConstituent(CNHV2NIRConstituentType constituentType);

        [Description("Dry matter constituent percentage")]
        double PercentDry(CNHV2NIRConstituentType constituentType);

        [Description("Fresh constituent percentage")]
        double PercentFresh(CNHV2NIRConstituentType constituentType);
    }

    /// <summary>
    /// Carries two type fields: ObstacleType and ObstacleSubType, the latter sharing its enum with
    /// BoundaryPolygon.BoundaryType.
    /// </summary>
    public interface ICNHV2Obstacle
    {
        ICNHV2PropertyColl AdditionalProperties { get; }

        DateTime DateCreated { get; }

        string Name { get; }

        CNHV2BoundaryObstacleType ObstacleSubType { get; }

        CNHV2ObstacleType ObstacleType { get; }

        ICNHV2SpatialPolygon SpatialPolygon { get; }

        ICNHV2Datum Datum { get; }
    }

    /// <summary>
    /// The indexer counts from 1 and get_Entry from 0. There is no lookup by name, so callers
    /// search by iterating.
    /// </summary>
    public interface ICNHV2ObstacleColl : System.Collections.IEnumerable
    {
        [Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2Obstacle this[int Index] { get; }

        [Description("Returns the number of Items in the collection")]
        int Count { get; }

        [Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2Obstacle get_Entry(int index);
    }

    public interface ICNHV2Operator
    {
        ICNHV2PropertyColl AdditionalProperties { get; }

        string Name { get; }

        string SUID { get; }
    }

    /// <summary>
    /// The indexer counts from 1 and Entry from 0; IsOperatorInColl matches by SUID, which is
    /// passed by ref.
    /// </summary>
    public interface ICNHV2OperatorColl : System.Collections.IEnumerable
    {
        [Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2Operator this[int Index] { get; }

        [Description("Returns the number of Items in the collection")]
        int Count { get; }

        [Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2Operator Entry(int index);

        [Description("Finds and returns the operator if found")]
        bool IsOperatorInColl(ref string SUID, ref ICNHV2Operator foundObj);
    }

    /// <summary>
    /// Exposes both a polygon collection and a SpatialGrid along with PrescriptionType. It names
    /// its product only by ProductSUID, which can be passed to IsProductInColl to reach the
    /// product, and links back to its Field.
    /// </summary>
    public interface ICNHV2Prescription
    {
        ICNHV2SpatialPolygonColl SpatialPolygonCollection { get; }

        ICNHV2AttributeColl AttributeCollection { get; }

        string Name { get; }

        string SUID { get; }

        CNHV2ProductForm ProductForm { get; }

        double DefaultApplicationRate { get; }

        DateTime DateCreated { get; }

        string ProductSUID { get; }

        CNHV2PrescriptionType PrescriptionType { get; }

        ICNHV2SpatialGrid SpatialGrid { get; }

        ICNHV2Field Field { get; }
    }

    /// <summary>
    /// The indexer counts from 0 and get_Entry from 1; IsPrescriptionInColl matches by SUID, which
    /// is passed by ref.
    /// </summary>
    public interface ICNHV2PrescriptionColl : System.Collections.IEnumerable
    {
        [Description("Returns the number of Items in the collection")]
        int Count { get; }

        [Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2Prescription this[int Index] { get; }

        [Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2Prescription get_Entry(int Index);

        [Description("Finds and returns the Prescription if found")]
        bool IsPrescriptionInColl(ref string SUID, ref ICNHV2Prescription foundObj);
    }

    /// <summary>
    /// Besides the application-rate bounds (Minimum, Default, Maximum), a product flagged IsMix has
    /// MixTotalAmount and a ProductMixComponentCollection. Each component in that collection
    /// carries a SUID and an Amount.
    /// </summary>
    public interface ICNHV2Product
    {
        [Description("property SUID")]
        string SUID { get; }

        [Description("property Name")]
        string Name { get; }

        [Description("property Form")]
        CNHV2ProductForm Form { get; }

        [Description("property Usage")]
        CNHV2ProductUsage Usage { get; }

        [Description("property CropID")]
        int CropID { get; }

        [Description("property EPANumber")]
        string EPANumber { get; }

        [Description("property Manufacturer")]
        string Manufacturer { get; }

        [Description("property IsMix")]
        bool IsMix { get; }

        [Description("property IsFormula")]
        bool IsFormula { get; }

        [Description("property IsRestricted")]
        bool IsRestricted { get; }

        [Description("property IsNotificationRequired")]
        bool IsNotificationRequired { get; }

        [Description("property RequiredBufferDistance")]
        double RequiredBufferDistance { get; }

        [Description("property MaximumWindSpeed")]
        double MaximumWindSpeed { get; }

        [Description("property ProductDensity")]
        double ProductDensity { get; }

        [Description("property SeedPlantDensity")]
        double SeedPlantDensity { get; }

        [Description("property PackageSize")]
        double PackageSize { get; }

        [Description("property DefaultApplicationRate")]
        double DefaultApplicationRate { get; }

        [Description("property MinimumApplicationRate")]
        double MinimumApplicationRate { get; }

        [Description("property MaximumApplicationRate")]
        double MaximumApplicationRate { get; }

        [Description("property MixTotalAmount")]
        double MixTotalAmount { get; }

        [Description("property ProductMixComponentCollection")]
        ICNHV2ProductCompColl ProductMixComponentCollection { get; }
    }

    public interface ICNHV2ProductColl : System.Collections.IEnumerable
    {
        [Description("Returns the number of Items in the collection")]
        int Count { get; }

        [Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2Product this[int Index] { get; }

        [Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2Product get_Entry(int Index);

        /// <summary>
        /// Can resolve a prescription's ProductSUID or a mix component's SUID to a product; pass
        /// the key in a variable, since it is ref.
        /// </summary>
        [Description("Finds the Product object")]
        bool IsProductInColl(ref string SUID, ref ICNHV2Product foundObj);
    }

    public interface ICNHV2ProductComp
    {
        [Description("property SUID")]
        string SUID { get; }

        [Description("property Amount")]
        double Amount { get; }
    }

    /// <summary>
    /// The indexer counts from 0 and get_Entry from 1. There is no lookup, so finding a component
    /// means iterating and comparing SUIDs.
    /// </summary>
    public interface ICNHV2ProductCompColl : System.Collections.IEnumerable
    {
        [Description("Returns the item or entry in the collection based on the index (0-based)")]
        ICNHV2ProductComp this[int Index] { get; }

        [Description("Returns the number of Items in the collection")]
        int Count { get; }

        [Description("Returns the item or entry in the collection based on the index (1-based)")]
        ICNHV2ProductComp get_Entry(int Index);
    }
}
