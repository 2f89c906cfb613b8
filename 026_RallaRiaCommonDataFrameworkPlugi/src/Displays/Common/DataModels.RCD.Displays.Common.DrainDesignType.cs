namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using RallaRia.Representation.RepresentationSystem;
    using Models.RCD.Spatial;
    using Representation.Registry;
    using Representation.UnitSystem;
    using SpatialTools.Interfaces;
    using SpatialTools.ImportExport.RCD;

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExportWaterManagment")]
    [TypeConverter( typeof( ExpandableObjectWithoutDisplayConverter ) )]
    public partial class DrainDesignType : 
        DitchDataType, IDrainDesign
    {
        
        private const int LinearFitDrainOffsetRepTag            = 238;
        private const int LinearFitDrainSlopeRepTag             = 216;
        private const int MaxBestFitDrainCutDepthRepTag         = 217;
        private const int MaxBestFitDrainSlopeRepTag            = 236;
        private const int MinBestFitDrainCutDepthRepTag         = 218;
        private const int MinBestFitDrainSlopeRepTag            = 237;
        private const int EquipmentWidthRepTag                  = 20;
        private const int CutVolumeRepTag                       = 235;
        private const int DrainTypeRepTag                       = 1035;       // drainTypeClass

        //Private Variables.
        private ISpatialValueDouble _slope;

        // RCD Array indices.
        private const int MinBestFitDrainCutDepthIndex          = 0;
        private const int MaxBestFitDrainCutDepthIndex          = 1;
        private const int MinBestFitDrainSlopeIndex             = 2;
        private const int MaxBestFitDrainSlopeIndex             = 3;

        private const int LinearFitDrainOffsetIndex             = 1;
        private const int LinearFitDrainSlopeIndex              = 0;


        /// <remarks/>
        [XmlElement("vrLinearFitDrainOffset", typeof(VariableRepresentationValueType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlElement("vrLinearFitDrainSlope", typeof(VariableRepresentationValueType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlElement("vrMaxBestFitDrainCutDepth", typeof(VariableRepresentationValueType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlElement("vrMaxBestFitDrainSlope", typeof(VariableRepresentationValueType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlElement("vrMinBestFitDrainCutDepth", typeof(VariableRepresentationValueType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlElement("vrMinBestFitDrainSlope", typeof(VariableRepresentationValueType), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [XmlChoiceIdentifierAttribute( "_ItemsElementName" )]
        public VariableRepresentationValueType[] _Items;
        
        /// <remarks/>
        [XmlElement("ItemsElementName")]
        [XmlIgnoreAttribute()]
        public ItemsChoiceType[] _ItemsElementName;
        
        /// <remarks/>
        [XmlElement("vrEquipmentWidth", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VariableRepresentationValueType vrEquipmentWidth;
        
        /// <remarks/>
        [XmlElement("vrCutVolume", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VariableRepresentationValueType vrCutVolume;
        
        /// <remarks/>
        [XmlElement(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DefinedTypeRepresentationValue dtDrainType;
        
        /// <remarks/>
        [XmlAttribute()]
        public string ditchDataRef;
        
        #region IDrainDesign Members
        public DrainDesignType() {}
        
        public DrainDesignType(string cardPath, Models.DisplayInfo displayInfo, Guid id, Guid hostID, 
                               DefinedTypeValue drainType,
                               IDitchData ditchData, Guid ditchTrackID)
            : this(cardPath, displayInfo, id, hostID, drainType, ditchData.ID, ditchTrackID) { }

        public DrainDesignType(string cardPath, Models.DisplayInfo displayInfo, Guid id, Guid hostID, 
                               DefinedTypeValue drainType,
                               Guid ditchDataID, Guid ditchTrackID) : 
            base(cardPath, displayInfo, id, hostID)
        {
            string domainId = ((Representation)drainType.EnumerationMember).DomainId;
            if (domainId == "dtiDrainTypeBestFit")
            {
                _Items = new VariableRepresentationValueType[4];
                _ItemsElementName = new ItemsChoiceType[4];
            }
            else
            {
                _Items = new VariableRepresentationValueType[2];
                _ItemsElementName = new ItemsChoiceType[2];
            }
            ModelUtil.SetType(ref this.dtDrainType, drainType);
            ditchDataRef = ModelUtil.ConvertGuid(ditchDataID);
            trackRef = ModelUtil.ConvertGuid(ditchTrackID);
            FileName = CreateFileName("DrainDesign");
        }

        /// <remarks/>
        [XmlIgnore()]
        [TypeConverter( typeof( ExpandableObjectWithoutDisplayConverter ) )]
		public VariableNumber EquipmentWidth
		{
			get
			{
				return ModelUtil.CreateVariableNum(this.vrEquipmentWidth);

			}
			set
			{
				ModelUtil.VerifyNotNull(value, "EquipmentWidth");
				ModelUtil.VerifyRepresentation(value, EquipmentWidthRepTag, "EquipmentWidth");
				ModelUtil.SetType(ref this.vrEquipmentWidth, value);
			}
		}

        /// <remarks/>
        [XmlIgnore()]
        [TypeConverter( typeof( ExpandableObjectWithoutDisplayConverter ) )]
		public VariableNumber CutVolume
		{
			get
			{
                return ModelUtil.CreateVariableNum(vrCutVolume);
			}
			set
			{
                ModelUtil.VerifyNotNull(value, "CutVolume");
                ModelUtil.VerifyRepresentation(value, CutVolumeRepTag, "CutVolume");
				ModelUtil.SetType(ref this.vrCutVolume, value);
			}
		}

        /// <remarks/>
        [XmlIgnore()]
		public DefinedTypeValue DrainType
		{
			get
			{
                return ModelUtil.CreateDefinedTypeVal(dtDrainType);
			}
			set
			{
                ModelUtil.VerifyNotNull(value, "DrainType");
                ModelUtil.VerifyRepresentation(value, DrainTypeRepTag, "DrainType");
				ModelUtil.SetType(ref this.dtDrainType, value);
			}
		}

        /// <remarks/>
        [XmlIgnore()]
		public VariableNumber LinearFitDrainOffset
		{
			get
			{
                if (dtDrainType.value == "dtiDrainTypeLinear")
                {
                    return ModelUtil.CreateVariableNum(_Items[LinearFitDrainOffsetIndex]);
                }
                return null;
			}
			set
			{
                if (dtDrainType.value == "dtiDrainTypeLinear")
                {
                    ModelUtil.VerifyNotNull(value, "LinearFitDrainOffset");
                    ModelUtil.VerifyRepresentation(value, LinearFitDrainOffsetRepTag, "LinearFitDrainOffset");
                    ModelUtil.SetType(ref this._Items[LinearFitDrainOffsetIndex], value);
                    _ItemsElementName[LinearFitDrainOffsetIndex] = ItemsChoiceType.vrLinearFitDrainOffset;
                }
			}
		}

        /// <remarks/>
        [XmlIgnore()]
		public VariableNumber LinearFitDrainSlope
		{
			get
			{
                if (dtDrainType.value == "dtiDrainTypeLinear")
                {
                    return ModelUtil.CreateVariableNum(_Items[LinearFitDrainSlopeIndex]);
                }
                return null;
			}
			set
			{
                if (dtDrainType.value == "dtiDrainTypeLinear")
                {
                    ModelUtil.VerifyNotNull(value, "LinearFitDrainSlope");
                    ModelUtil.VerifyRepresentation(value, LinearFitDrainSlopeRepTag, "LinearFitDrainSlope");
                    ModelUtil.SetType(ref this._Items[LinearFitDrainSlopeIndex], value);
                    _ItemsElementName[LinearFitDrainSlopeIndex] = ItemsChoiceType.vrLinearFitDrainSlope;
                }
			}
		}

        /// <remarks/>
        [XmlIgnore()]
		public VariableNumber MaxBestFitDrainCutDepth
		{
			get
			{
                if (dtDrainType.value == "dtiDrainTypeBestFit")
                {
                    return ModelUtil.CreateVariableNum(_Items[MaxBestFitDrainCutDepthIndex]);
                }
                return null;
			}
			set
			{
                if (dtDrainType.value == "dtiDrainTypeBestFit")
                {
                    ModelUtil.VerifyNotNull(value, "MaxBestFitDrainCutDepth");
                    ModelUtil.VerifyRepresentation(value, MaxBestFitDrainCutDepthRepTag, "MaxBestFitDrainCutDepth");
                    ModelUtil.SetType(ref this._Items[MaxBestFitDrainCutDepthIndex], value);
                    _ItemsElementName[MaxBestFitDrainCutDepthIndex] = ItemsChoiceType.vrMaxBestFitDrainCutDepth;
                }
			}
		}

        /// <remarks/>
        [XmlIgnore()]
		public VariableNumber MaxBestFitDrainSlope
		{
			get
			{
                if (dtDrainType.value == "dtiDrainTypeBestFit")
                {
                    return ModelUtil.CreateVariableNum(_Items[MaxBestFitDrainSlopeIndex]);
                }
                return null;
			}
			set
			{
                if (dtDrainType.value == "dtiDrainTypeBestFit")
                {
                    ModelUtil.VerifyNotNull(value, "MaxBestFitDrainSlope");
                    ModelUtil.VerifyRepresentation(value, MaxBestFitDrainSlopeRepTag, "MaxBestFitDrainSlope");
                    ModelUtil.SetType(ref this._Items[MaxBestFitDrainSlopeIndex], value);
                    _ItemsElementName[MaxBestFitDrainSlopeIndex] = ItemsChoiceType.vrMaxBestFitDrainSlope;
                }
			}
		}

        /// <remarks/>
        [XmlIgnore()]
		public VariableNumber MinBestFitDrainCutDepth
		{
			get
			{
                if (dtDrainType.value == "dtiDrainTypeBestFit")
                {
                    return ModelUtil.CreateVariableNum(_Items[MinBestFitDrainCutDepthIndex]);
                }
                return null;
			}
			set
			{
                if (dtDrainType.value == "dtiDrainTypeBestFit")
                {
                    ModelUtil.VerifyNotNull(value, "MinBestFitDrainCutDepth");
                    ModelUtil.VerifyRepresentation(value, MinBestFitDrainCutDepthRepTag, "MinBestFitDrainCutDepth");
                    ModelUtil.SetType(ref this._Items[MinBestFitDrainCutDepthIndex], value);
                    _ItemsElementName[MinBestFitDrainCutDepthIndex] = ItemsChoiceType.vrMinBestFitDrainCutDepth;
                }
			}
		}

        /// <remarks/>
        [XmlIgnore()]
		public VariableNumber MinBestFitDrainSlope
		{
			get
			{
                if (dtDrainType.value == "dtiDrainTypeBestFit")
                {
                    return ModelUtil.CreateVariableNum(_Items[MinBestFitDrainSlopeIndex]);
                }
                return null;
			}
			set
			{
                if (dtDrainType.value == "dtiDrainTypeBestFit")
                {
                    ModelUtil.VerifyNotNull(value, "MinBestFitDrainSlope");
                    ModelUtil.VerifyRepresentation(value, MinBestFitDrainSlopeRepTag, "MinBestFitDrainSlope");
                    ModelUtil.SetType(ref this._Items[MinBestFitDrainSlopeIndex], value);
                    _ItemsElementName[MinBestFitDrainSlopeIndex] = ItemsChoiceType.vrMinBestFitDrainSlope;
                }
			}
		}

        /// <remarks/>
        [XmlIgnore()]
		public Guid DitchDataID
		{
            get
            {
                if (!string.IsNullOrEmpty(ditchDataRef))
                {
                    return new Guid(ditchDataRef);
                }
                return Guid.Empty;
            }
		}
        #endregion

        #region SpatialItemType overloads
        public override void ExportSpatialLayer()
        {
            string layerPath = GetSpatialFilePath();
            if( !IsValidSpatialDir( layerPath ) )
            {
                return;
            }

            List<DataPlaneDefinition> dataPlaneDefinitions = new List<DataPlaneDefinition>();

            DataPlaneDefinition definition = new DataPlaneDefinitionVariableRepresentation(
                        ElevationColumn.ColumnId,
                        UnitSystemManager.Instance.UnitOfMeasures[ElevationColumn.SourceUnitOfMeasure.DomainID],
                        UnitSystemManager.Instance.UnitOfMeasures[ElevationColumn.SourceUnitOfMeasure.DomainID],
                        RepresentationManager.Instance.Representations[ElevationColumn.VariableRepresentation.DomainId] as VariableRepresentation )
            {
                SpatialValue = ElevationSpatialValue
            };
            dataPlaneDefinitions.Add( definition );

            definition = new DataPlaneDefinitionDefinedTypeRepresentation(
                        SignalTypeColumn.ColumnId, SignalTypeColumn.DefinedRepresentation )
            {
                SpatialValue = SignalTypeSpatialValue
            };
            dataPlaneDefinitions.Add( definition ); 

            RCDSpatialLayerExporter.ExportShapeLayer(
                layerPath,               // spatial path for output files           
                ShapeLayer,              // Value shape layer from which to deconstruct the file
                dataPlaneDefinitions.ToArray(),                   
                SpatialTools.Interfaces.SpatialShapeLayerType.GeneralPolygon,       
                false,
                ref _slope );  
        }
        #endregion
        #region IRcdEntityProcessor Members
        public override void SetReferences( ISurfaceWaterManagementStream stream )
        {
            base.SetReferences (stream);

            if ( ( stream as SpatialCatalog5 )._SpatialItems != null )
            {
                DitchDataType[] ditches = ( stream as SpatialCatalog5 )._SpatialItems._DitchData;
                if (ditches != null)
                {
                    foreach (DitchDataType ditch in ditches)
                    {
                        if (ditch.ID == new Guid(ditchDataRef) )
                        {
                            break;
                        }
                    }
                }
            }

			ModelUtil.ClearNamespace(this.vrEquipmentWidth);
			ModelUtil.ClearNamespace(this.vrCutVolume);
			ModelUtil.ClearNamespace(this.dtDrainType);
        }

        public override bool ValidateReferences( ICollection<string> errors )
        {
            base.ValidateReferences( errors );

            // Check ditchDataRef for values
            if (string.IsNullOrEmpty(ditchDataRef))
            {
                errors.Add(ModelUtil.FormValidationError("IDrainDesign", "Ditch data is missing."));
            }

            //Check Ditch Track id for empty GUID
            if (DitchTrackID == Guid.Empty)
            {
                errors.Add(ModelUtil.FormValidationError("IDrainDesign", "Ditch track reference is missing."));
            }

            // Check EquipmentWidth for NULL
			if (vrEquipmentWidth == null)
			{
                errors.Add(ModelUtil.FormValidationError("IDrainDesign", String.Format(Strings.ParamIsNullErrorFmt, "EquipmentWidth")));
			}

            // Check CutVolume for NULL
            if (vrCutVolume == null)
            {
                errors.Add(ModelUtil.FormValidationError("IDrainDesign", String.Format(Strings.ParamIsNullErrorFmt, "CutVolume")));
            }

            // Check DrainType for NULL
            if (dtDrainType == null)
            {
                errors.Add(ModelUtil.FormValidationError("IDrainDesign", String.Format(Strings.ParamIsNullErrorFmt, "DrainType")));
              }

            // Check representations
            if (!ModelUtil.RepresentationMatches(EquipmentWidth, EquipmentWidthRepTag))
            {
                errors.Add(ModelUtil.FormValidationError("IDrainDesign.EquipmentWidth", String.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(EquipmentWidth), ModelUtil.GetRepDomainId(EquipmentWidthRepTag))));
            }

            if (!ModelUtil.RepresentationMatches(CutVolume, CutVolumeRepTag))
            {
                errors.Add(ModelUtil.FormValidationError("IDrainDesign.CutVolume", String.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(CutVolume), ModelUtil.GetRepDomainId(CutVolumeRepTag))));
            }

            if (!ModelUtil.RepresentationMatches(DrainType, DrainTypeRepTag))
            {
                errors.Add(ModelUtil.FormValidationError("IDrainDesign.DrainType", String.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(DrainType), ModelUtil.GetRepDomainId(DrainTypeRepTag))));
            }

            return errors.Count == 0;
        }
        #endregion
        internal static DrainDesignType Create(IDrainDesign entity)
        {
            return (entity is DrainDesignType)
                ? (DrainDesignType)((DrainDesignType)entity).MemberwiseClone()
                : ModelUtil.CreateShallowCopy<DrainDesignType>( entity );
        }
    }
}
