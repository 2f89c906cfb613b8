#pragma warning disable 1591

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
    using RallaRia.Representation.RepresentationSystem;
    using RallaRia.Representation.UnitSystem;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using System.ComponentModel;

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:BasicTypes")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [XmlIncludeAttribute(typeof(ProductDetails))]
    [XmlIncludeAttribute(typeof(UserDefinedBaseType))]
    [XmlIncludeAttribute(typeof(ParticipantType))]
    [XmlIncludeAttribute(typeof(OperatorType))]
    [XmlIncludeAttribute(typeof(FlagType))]
    [XmlIncludeAttribute(typeof(EquipmentType))]
    [XmlIncludeAttribute(typeof(CropInputType))]
    [XmlIncludeAttribute(typeof(CropInputComponentType))]
    [XmlIncludeAttribute(typeof(CropVarietyType))]
    [XmlIncludeAttribute(typeof(ProductType))]
    [XmlIncludeAttribute(typeof(FertilizerType))]
    [XmlIncludeAttribute(typeof(ChemicalType))]
    [XmlIncludeAttribute(typeof(ProductMixType))]
    [XmlIncludeAttribute(typeof(BenchmarkDataType))]
    [XmlIncludeAttribute(typeof(CircleType))]
    [XmlIncludeAttribute(typeof(ABLineType))]
    public abstract class EntityReplicationNamedStateType : EntityReplicationNamedType, INamedStateEntity<System.Guid>
    {
        [XmlAttributeAttribute()]
        [DefaultValueAttribute(true)]
        public bool active;

        protected EntityReplicationNamedStateType(System.Guid id, System.Guid hostID)
            : base(id, hostID)
        {
            active = true;
        }

        [XmlIgnore]
        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        public EntityReplicationNamedStateType()
        {
            this.active = true;
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:BasicTypes")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [XmlIncludeAttribute(typeof(SequenceDefinition))]
    [XmlIncludeAttribute(typeof(PhoneType))]
    [XmlIncludeAttribute(typeof(LandUnitType))]
    [XmlIncludeAttribute(typeof(SubFieldType))]
    [XmlIncludeAttribute(typeof(FieldType))]
    [XmlIncludeAttribute(typeof(TaskBaseType))]
    [XmlIncludeAttribute(typeof(JobType))]
    [XmlIncludeAttribute(typeof(AddressType))]
    [XmlIncludeAttribute(typeof(EntityReplicationNamedStateType))]
    [XmlIncludeAttribute(typeof(ProductDetails))]
    [XmlIncludeAttribute(typeof(UserDefinedBaseType))]
    [XmlIncludeAttribute(typeof(ParticipantType))]
    [XmlIncludeAttribute(typeof(OperatorType))]
    [XmlIncludeAttribute(typeof(FlagType))]
    [XmlIncludeAttribute(typeof(EquipmentType))]
    [XmlIncludeAttribute(typeof(CropInputType))]
    [XmlIncludeAttribute(typeof(CropInputComponentType))]
    [XmlIncludeAttribute(typeof(CropVarietyType))]
    [XmlIncludeAttribute(typeof(ProductType))]
    [XmlIncludeAttribute(typeof(FertilizerType))]
    [XmlIncludeAttribute(typeof(ChemicalType))]
    [XmlIncludeAttribute(typeof(ProductMixType))]
    [XmlIncludeAttribute(typeof(BenchmarkDataType))]
    [XmlIncludeAttribute(typeof(CircleType))]
    [XmlIncludeAttribute(typeof(ABLineType))]
    public abstract class EntityReplicationNamedType : EntityReplicationType, INamedEntity<System.Guid>
    {
        [XmlAttributeAttribute()]
        public string name;
      
        protected EntityReplicationNamedType()
        {
        }

        protected EntityReplicationNamedType(System.Guid id, System.Guid hostID)
            : base(id, hostID)
        {
        }

        [XmlIgnore]
        public string Name
        {
            get
            {
                return name ?? string.Empty;
            }
            set
            {
                ModelUtil.VerifyName(value);
                name = value;
            }
        }        
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:BasicTypes")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [XmlIncludeAttribute(typeof(JobFieldRefType))]
    public class EntityReplicationRefType
    {
        [XmlAttributeAttribute()]
        public string eridRef;
        
        public static System.Guid ExtractID(EntityReplicationRefType type)
        {
            if (type == null || type.eridRef == null)
            {
                return System.Guid.Empty;
            }

            return new System.Guid(type.eridRef);
        }

        internal static void Set(ref EntityReplicationRefType toSet, EntityReplicationType toCopy)
        {
            if (toCopy != null)
            {
                if (toSet == null)
                {
                    toSet = new EntityReplicationRefType();
                }

                toSet.eridRef = toCopy.erid;
            }
            else
            {
                toSet = null;
            }
        }

        internal static EntityReplicationRefType Create(INamedEntity<System.Guid> entity)
        {
            // PRE: entity is not null
            return new EntityReplicationRefType()
            {
                eridRef = ModelUtil.ConvertGuid(entity.ID)
            };
        }
      
   }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:BasicTypes")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [XmlIncludeAttribute(typeof(TransportTicketType))]
    [XmlIncludeAttribute(typeof(SpatialDataLayerReferenceType1))]
    [XmlIncludeAttribute(typeof(SeedLotType))]
    [XmlIncludeAttribute(typeof(TankFillCalculatorMixType))]
    [XmlIncludeAttribute(typeof(SectionDefinitionType))]
    [XmlIncludeAttribute(typeof(SpatialItem))]
    [XmlIncludeAttribute(typeof(DepressionMapDataType))]
    [XmlIncludeAttribute(typeof(DrainageMapDataType))]
    [XmlIncludeAttribute(typeof(SurveyDataType))]
    [XmlIncludeAttribute(typeof(ElevationDataType))]
    [XmlIncludeAttribute(typeof(DitchDataType))]
    [XmlIncludeAttribute(typeof(DrainDesignType))]
    [XmlIncludeAttribute(typeof(FlowDirectionDataType))]
    [XmlIncludeAttribute(typeof(ContourDataType))]
    [XmlIncludeAttribute(typeof(LeveeTrackType))]
    [XmlIncludeAttribute(typeof(DitchTrackType))]
    [XmlIncludeAttribute(typeof(ABCurveType))]
    [XmlIncludeAttribute(typeof(CurvedTrackLineType))]
    [XmlIncludeAttribute(typeof(SpatialDataLayerReferenceType))]
    [XmlIncludeAttribute(typeof(JobNoteType))]
    [XmlIncludeAttribute(typeof(EntityReplicationNamedType))]
    [XmlIncludeAttribute(typeof(SequenceDefinition))]
    [XmlIncludeAttribute(typeof(PhoneType))]
    [XmlIncludeAttribute(typeof(LandUnitType))]
    [XmlIncludeAttribute(typeof(SubFieldType))]
    [XmlIncludeAttribute(typeof(FieldType))]
    [XmlIncludeAttribute(typeof(TaskBaseType))]
    [XmlIncludeAttribute(typeof(JobType))]
    [XmlIncludeAttribute(typeof(AddressType))]
    [XmlIncludeAttribute(typeof(EntityReplicationNamedStateType))]
    [XmlIncludeAttribute(typeof(ProductDetails))]
    [XmlIncludeAttribute(typeof(UserDefinedBaseType))]
    [XmlIncludeAttribute(typeof(ParticipantType))]
    [XmlIncludeAttribute(typeof(OperatorType))]
    [XmlIncludeAttribute(typeof(FlagType))]
    [XmlIncludeAttribute(typeof(EquipmentType))]
    [XmlIncludeAttribute(typeof(CropInputType))]
    [XmlIncludeAttribute(typeof(CropInputComponentType))]
    [XmlIncludeAttribute(typeof(CropVarietyType))]
    [XmlIncludeAttribute(typeof(ProductType))]
    [XmlIncludeAttribute(typeof(FertilizerType))]
    [XmlIncludeAttribute(typeof(ChemicalType))]
    [XmlIncludeAttribute(typeof(ProductMixType))]
    [XmlIncludeAttribute(typeof(BenchmarkDataType))]
    [XmlIncludeAttribute(typeof(CircleType))]
    [XmlIncludeAttribute(typeof(ABLineType))]
    public abstract class EntityReplicationType : EntityVersionType, IEntity<System.Guid>, IRcdEntityProcessor
    {
        [XmlAttributeAttribute()]
        public string erid;

        private bool _cachedVariablesInitialized;
        private Guid _id = Guid.Empty;
        private Guid _hostID = Guid.Empty;

        protected EntityReplicationType()
        {
            _cachedVariablesInitialized = false;
        }

        protected EntityReplicationType(System.Guid id, System.Guid hostID)
        {
            _cachedVariablesInitialized = false;
            erid = ModelUtil.ConvertGuid(id);
            sourceNode = ModelUtil.ConvertGuid(hostID);
            InitCachedVariables();
        }

        [XmlIgnore]
        public System.Guid ID
        {
            get
            {
                if (!_cachedVariablesInitialized)
                {
                    InitCachedVariables();
                }

                return _id;
            }
            set
            {
                _id = value;
                erid = ModelUtil.ConvertGuid(value);
            }
        }

        [XmlIgnore]
        public System.Guid HostID
        {
            get
            {
                if (!_cachedVariablesInitialized)
                {
                    InitCachedVariables();
                }

                return _hostID;
            }
            set
            {
                _hostID = value;
                sourceNode = ModelUtil.ConvertGuid(value);
            }
        }

        [XmlIgnore]
        public System.DateTime LastModified
        {
            get { return lastModified; }
            set { lastModified = value; }
        }

        public virtual void SetReferences()
        {
            InitCachedVariables();
        }

        public virtual void SetReferences(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup.ISetup setup)
        {
            SetReferences();
        }

        public virtual bool ValidateReferences(System.Collections.Generic.ICollection<string> errors)
        {
            return true;
        }
 
        private void InitCachedVariables()
        {
            _id = !string.IsNullOrEmpty(erid) ? new System.Guid(erid) : System.Guid.Empty;
            _hostID = !string.IsNullOrEmpty(sourceNode) ? new System.Guid(sourceNode) : System.Guid.Empty;
            _cachedVariablesInitialized = true;
        }
   }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public abstract class EquipmentElement : EquipmentElementBase
    {
        [XmlElementAttribute("DefinedTypeColumn", typeof(DefinedTypeRepresentationColumn))]
        [XmlElementAttribute("VariableNumberColumn", typeof(VariableRepresentationColumn))]
        public object _Item;

        public VariableRepresentationValueType vrLatency;
        
        public override void SetReferences()
        {
            SetReferences(this._Item, this.vrLatency);
            ModelUtil.ClearNamespace(this.vrLatency);

       }
        
        public override bool ValidateReferences(System.Collections.Generic.ICollection<string> errors)
        {
            return true;
        }
        
        protected EquipmentElement()
        {
        }
    
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(TypeName="EquipmentElement", Namespace="urn:schemas-rallaria-com:RCD:TransportLogFile")]
    public class EquipmentElement1 : EquipmentElementBase
    {
        [XmlElementAttribute("DefinedTypeColumn", typeof(DefinedTypeRepresentationColumn))]
        [XmlElementAttribute("VariableNumberColumn", typeof(VariableRepresentationColumn))]
        public object _Item;

        public VariableRepresentationValueType vrLatency;
        
        public override void SetReferences()
        {
            this.SetReferences(this._Item, this.vrLatency);
            ModelUtil.ClearNamespace(this.vrLatency);

       }
        
        public override bool ValidateReferences(System.Collections.Generic.ICollection<string> errors)
        {
            return true;
        }
    }

    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class EquipmentElementBase : IEquipmentElement, IEntityProcessor
    {
        private ISpatialColumn _spatialColumn;
        private DefinedTypeColumn _dtColumn;
        private RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn _vrColumn;
        private object _elementItem;
        private VariableNumber _latency;

        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public VariableNumber Latency
        {
            get { return _latency; }
            set { ModelUtil.VerifyNotNull(value, "Latency"); _latency = value; this.ApplyLatency(); }
        }

        [XmlIgnore]
        public bool IsVRColumn
        {
            get { return this._vrColumn != null; }
        }
        [XmlIgnore]
        public bool IsDTColumn
        {
            get { return this._dtColumn != null; }
        }

        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public ISpatialColumn SpatialColumn
        {
            get { return this._spatialColumn; }
            set { this._spatialColumn = value; }
        }
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn VRColumn
        {
            get { return this._vrColumn; }
        }
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public DefinedTypeColumn DTColumn
        {
            get { return this._dtColumn; }
        }
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public VariableRepresentationSpatialColumn VRSpatialColumn
        {
            get
            {
                return this._spatialColumn as VariableRepresentationSpatialColumn;
            }
        }
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public DefinedTypeSpatialColumn DTSpatialColumn
        {
            get
            {
                return this._spatialColumn as DefinedTypeSpatialColumn;
            }
        }

        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public Representation Representation
        {
            get
            {
                if (this.IsDTColumn)
                {
                    return RepresentationManager.Instance.Representations[((DefinedTypeRepresentationColumn)this._elementItem).definedTypeRepresentation];
                }
                else if (this.IsVRColumn)
                {
                    return RepresentationManager.Instance.Representations[((VariableRepresentationColumn)this._elementItem).variableRepresentation];
                }
                else
                {
                    return null;
                }
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public virtual EquipmentElementBase Parent { get; set; }

        [Browsable(false)]
        [XmlIgnore]
        internal bool IsValid
        {
            get
            {
                return this.Representation != null && (this.IsDTColumn || this.VRColumn.SourceUnitOfMeasure != null);
            }
        }

        internal void ApplyLatency()
        {
        }

        internal static bool IsMatch(EquipmentElementBase prev, EquipmentElementBase curr)
        {
            if (prev == curr)
            {
                return true;
            }
            else if (prev != null && curr != null)
            {
                if (prev.IsDTColumn && curr.IsDTColumn)
                {
                    if (prev.DTColumn.DefinedRepresentation != null && curr.DTColumn.DefinedRepresentation != null)
                    {
                        return prev.DTColumn.DefinedRepresentation.DomainTag == curr.DTColumn.DefinedRepresentation.DomainTag;
                    }
                }

                if (prev.IsVRColumn && curr.IsVRColumn)
                {
                    if (prev.VRColumn.VariableRepresentation != null && curr.VRColumn.VariableRepresentation != null)
                    {
                        return prev.VRColumn.VariableRepresentation.DomainTag == curr.VRColumn.VariableRepresentation.DomainTag;
                    }
              }
            }

            return false;
        }

        internal void UseHarvestDataFilter(ICrop crop)
        {
            this.SetCropFilter(crop);
        }

        public virtual void SetReferences()
        {
            throw new NotSupportedException();
        }

        public void SetReferences(object item, VariableRepresentationValueType vrLatency)
        {
            this._latency = ModelUtil.CreateVariableNum(vrLatency);

            this._elementItem = item;
            if (item is DefinedTypeRepresentationColumn)
            {
                var column = item as DefinedTypeRepresentationColumn;

                this._dtColumn = ModelUtil.CreateDefinedTypeCol(column);

                this._spatialColumn = new DefinedTypeSpatialColumn(column.columnID, column.definedTypeRepresentation);

                ModelUtil.ClearNamespace((DefinedTypeRepresentationColumn)item);
            }
            else if (item is VariableRepresentationColumn)
            {
                var column = item as VariableRepresentationColumn;

                this._vrColumn = ModelUtil.CreateVariableCol(column);

                this._spatialColumn = new VariableRepresentationSpatialColumn(column.columnID, column.sourceUOM, column.variableRepresentation);

                ModelUtil.ClearNamespace((VariableRepresentationColumn)item);
            }

            ModelUtil.ClearNamespace(vrLatency);
        }

        public virtual bool ValidateReferences(ICollection<string> errors)
        {
            return true;
        }

        private void SetCropFilter(ICrop crop)
        {
            CropFilter original = new CropFilter(crop.ID, crop.Name, crop.MaxYield, crop.MinYield, crop.MaxMoisture, crop.MinMoisture, crop.Weight, crop.StandardPayableMoisture);
            CropFilter overridden = new CropFilter();
            overridden.OverrideFrom(original);

            VariableNumber maxYield = overridden.MaximumYield;

            if (maxYield != null && maxYield.SourceUnitOfMeasure.DomainID != "utMassPerArea" && overridden.CropWeight != null)
            {
                // We only want to convert the max yield if it is not already in mass per area.
                maxYield = maxYield.Multiply(overridden.CropWeight, overridden.CropWeight.Representation);
            }
        }
        private static readonly UnitOfMeasure SecUom = UnitSystemManager.Instance.UnitOfMeasures["sec"];

        public void ApplyLatency(double newDelayInSeconds)
        {
            this.Latency = new VariableNumber(RepresentationInstanceList.vrLatency.DomainId, SecUom.DomainID, newDelayInSeconds);
        }
    }

    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class EquipmentReferencePointType : RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log.IEquipmentReferencePoint, ICloneable, IEntityProcessor
    {
        public VariableRepresentationValueType vrInlineOffset;
        
        public VariableRepresentationValueType vrLateralOffset;
        
        public VariableRepresentationValueType vrVerticalOffset;
        
        public EquipmentReferencePointType()
        {
        }

        public EquipmentReferencePointType(VariableNumber inlineOffset, VariableNumber lateralOffset)
        {
            ModelUtil.VerifyNotNull(inlineOffset, "inlineOffset");
            ModelUtil.VerifyNotNull(lateralOffset, "lateralOffset");

            this.InlineOffset = inlineOffset;
            this.LateralOffset = lateralOffset;
        }

        public EquipmentReferencePointType(VariableNumber inlineOffset, VariableNumber lateralOffset, VariableNumber verticalOffset)
        {
            ModelUtil.VerifyNotNull(inlineOffset, "inlineOffset");
            ModelUtil.VerifyNotNull(lateralOffset, "lateralOffset");

            this.InlineOffset = inlineOffset;
            this.LateralOffset = lateralOffset;
            this.VerticalOffset = verticalOffset;
        }

        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public VariableNumber InlineOffset
        {
            get
            {
                return ModelUtil.CreateVariableNum(this.vrInlineOffset);
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "InlineOffset");

                ModelUtil.SetType(ref this.vrInlineOffset, value);
            }
        }
        
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public VariableNumber LateralOffset
        {
            get
            {
                return ModelUtil.CreateVariableNum(this.vrLateralOffset);
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "LateralOffset");

                ModelUtil.SetType(ref this.vrLateralOffset, value);
            }
        }
        
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public VariableNumber VerticalOffset
        {
            get
            {
                return ModelUtil.CreateVariableNum(this.vrVerticalOffset);
            }
            set
            {
                ModelUtil.SetType(ref this.vrVerticalOffset, value);
            }
        }

        internal static EquipmentReferencePointType Create(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log.IEquipmentReferencePoint point)
        {
            if (point is EquipmentReferencePointType)
            {
                // This is quick, so use it instead of the shallow copy utility
                return (EquipmentReferencePointType)(((EquipmentReferencePointType)point).MemberwiseClone());
            }
            else
            {
                return ModelUtil.CreateShallowCopy<EquipmentReferencePointType>(point);
            }
        }         

        public virtual void SetReferences()
        {
            ModelUtil.ClearNamespace(this.vrInlineOffset);
            ModelUtil.ClearNamespace(this.vrLateralOffset);
            ModelUtil.ClearNamespace(this.vrVerticalOffset);
        }
         
        public virtual bool ValidateReferences(System.Collections.Generic.ICollection<string> errors)
        {
            return true;
        }

        public Object Clone() 
        { 
		    return MemberwiseClone(); 
	    }
    }
}

#pragma warning restore 1591
