namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using RallaRia.CommonDataFramework.Plugins.RCD.Core;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD;
    using RallaRia.Representation.UnitSystem;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldFlags")]
    [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
    public class SpatialCatalogSpatialItemsFlagSessionLayer : RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common.SpatialItem, IFlagSessionLayer
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string eridFlagTypeRef;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string session;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SpatialCatalogSpatialItemsFlagSessionLayerFlagMode flagMode;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string widthDataPlaneID;
        private ISpatialValueNumber _width;
        private IFlag _namedFlagType;

        public SpatialCatalogSpatialItemsFlagSessionLayer()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpatialCatalogSpatialItemsFlagSessionLayer"/> class.
        /// </summary>
        /// <param name="cardPath">The transfer card path.</param>
        /// <param name="displayInfo">Information about what to show onscreen.</param>
        /// <param name="id">The unique ID of the file.</param>
        /// <param name="hostId">The unique ID of the host.</param>
        /// <param name="fieldId">The unique ID of the field.</param>
        /// <param name="mbr">The minimum bounding rectangle of the shapes in this flag.</param>
        public SpatialCatalogSpatialItemsFlagSessionLayer(
            string cardPath,
            DisplayInfo displayInfo,
            Guid id,
            Guid hostId,
            Guid fieldId,
            IMBR mbr)
            : base(cardPath, displayInfo, id, hostId, string.Empty, mbr)
        {
            this.FileName = CreateFileName(this.ID);
            this.FieldID = fieldId;
        }

        /// <summary>
        /// Gets or sets the named flag.
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public IFlag NamedFlag
        {
            get
            {
                return _namedFlagType;
            }

            set
            {
                ModelUtil.VerifyNotNull(value, "NamedFlag");
                _namedFlagType = value;
                this.eridFlagTypeRef = ModelUtil.ConvertGuid(_namedFlagType.ID);
            }
        }

        /// <summary>
        /// Gets or sets the session.
        /// </summary>
        [XmlIgnore]
        public Guid Session
        {
            get
            {
                return string.IsNullOrEmpty(this.session) ? Guid.Empty : new Guid(this.session);
            }

            set
            {
                this.session = ModelUtil.ConvertGuid(value);
            }
        }

        /// <summary>
        /// Gets or sets the type of the flag.
        /// </summary>
        /// <value>
        /// The type of the flag.
        /// </value>
        [XmlIgnore]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.FlagType FlagType
        {
            get
            {
                return GetFlagType(this.flagMode);
            }

            set
            {
                switch (value)
                {
                    case Models.RCD.Enums.FlagType.Area:
                        this.flagMode = SpatialCatalogSpatialItemsFlagSessionLayerFlagMode.area;
                        break;
                    case Models.RCD.Enums.FlagType.Line:
                        this.flagMode = SpatialCatalogSpatialItemsFlagSessionLayerFlagMode.line;
                        break;
                    case Models.RCD.Enums.FlagType.Point:
                        this.flagMode = SpatialCatalogSpatialItemsFlagSessionLayerFlagMode.point;
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Gets or sets the width data plane ID.
        /// </summary>
        /// <value>
        /// The width data plane ID.
        /// </value>
        [XmlIgnore]
        public string WidthDataPlaneID
        {
            get
            {
                return this.widthDataPlaneID;
            }

            set
            {
                this.widthDataPlaneID = value;
            }
        }

        /// <summary>
        /// Gets or sets the default flag width.
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public ISpatialValueNumber Width
        {
            get
            {
                return this._width;
            }

            set
            {
                ModelUtil.VerifyNotNull(value, "Width");
                this._width = value;
            }
        }

        /// <summary>
        /// Gets or sets the shape layer which contains geometries which are associated with
        /// this field flag.
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.ExpandableObjectWithoutDisplayConverter))]
        public ISpatialShapeLayer ShapeLayer
        {
            get
            {
                return SpatialLayer as ISpatialShapeLayer;
            }

            set
            {
                ModelUtil.VerifyNotNull(value, "ShapeLayer");
                SpatialLayer = value;
            }
        }

        /// <summary>
        /// Imports the spatial layer from the spatial directory.
        /// </summary>
        public override void ImportSpatialLayer()
        {
            ISpatialValueDouble defaultSlopeTol = null;

            // read the field flags
            var spatialFilePath = this.GetSpatialFilePath();

            if (!IsValidSpatialFile(spatialFilePath + ShapeFileExtension))
            {
                return;
            }

            // gather info about this field's data planes
            DataPlaneDefinition[] defs = null;
            if (this.FlagType == Models.RCD.Enums.FlagType.Area)
            {
                if (!string.IsNullOrEmpty(this.widthDataPlaneID))
                {
                    defs = new DataPlaneDefinition[1];
                    defs[0] = new DataPlaneDefinitionNumber(
                        this.widthDataPlaneID,
                        UnitSystemManager.Instance.UnitOfMeasures["m"],
                        UnitSystemManager.Instance.UnitOfMeasures["m"]);
                }
            }

            if (this.FlagType == Models.RCD.Enums.FlagType.Line || this.FlagType == Models.RCD.Enums.FlagType.Area)
            {
                this.ShapeLayer = RCDSpatialLayerImporter.ImportShapeLayer(
                    spatialFilePath,
                    defs,
                    SpatialShapeLayerType.UnknownType,
                    false,
                    ref defaultSlopeTol);

                if (defs != null && defs.Length > 0 && this.FlagType == Models.RCD.Enums.FlagType.Area)
                {
                   // get the spatial values
                   // for now assume area width is the first data plane
                   _width = defs[0].SpatialValue as ISpatialValueNumber;
                }
            }
            else
            {
                // if flag is point then import as regular points and not shape points
                this.ShapeLayer = RCDSpatialLayerImporter.ImportShapeLayer(
                    spatialFilePath,
                    defs,
                    SpatialShapeLayerType.Point,
                    true,
                    ref defaultSlopeTol);
            }
        }

        /// <summary>
        /// Exports the spatial layer from the spatial directory.
        /// </summary>
        public override void ExportSpatialLayer()
        {
            // write the field flags
            var spatialFilePath = this.GetSpatialFilePath();

            if (!IsValidSpatialDir(spatialFilePath))
            {
                return;
            }

            // default slope tolerance to set
            ISpatialValueDouble defaultSlopeTol = null;

            // export shape layer based on layer type
            switch (this.FlagType)
            {
                case Models.RCD.Enums.FlagType.Point:
                    RCDSpatialLayerExporter.ExportShapeAsPoints(spatialFilePath, this.ShapeLayer, ref defaultSlopeTol);
                    break;
                case Models.RCD.Enums.FlagType.Line:
                case Models.RCD.Enums.FlagType.Area:
                    ExportAreaOrLineFlag(spatialFilePath, null, defaultSlopeTol);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Exports an area or line fllag.
        /// </summary>
        /// <param name="spatialFilePath">The spatial directory path.</param>
        /// <param name="dataPlaneDefinitions">The data plane definitions.</param>
        /// <param name="slope">The slope.</param>
        private void ExportAreaOrLineFlag(
           string spatialFilePath,
           DataPlaneDefinition[] dataPlaneDefinitions,
           ISpatialValueDouble slope)
        {
             if (!string.IsNullOrEmpty(this.widthDataPlaneID) && this._width != null)
             {
                if (this.FlagType == Models.RCD.Enums.FlagType.Area)
                {
                     dataPlaneDefinitions = new DataPlaneDefinition[1];
                     DataPlaneDefinitionNumber widthDef = new DataPlaneDefinitionNumber(
                         this.widthDataPlaneID,
                         UnitSystemManager.Instance.UnitOfMeasures["m"],
                         UnitSystemManager.Instance.UnitOfMeasures["m"]);

                     widthDef.SpatialValue = this._width;

                     dataPlaneDefinitions.SetValue(widthDef, 0);
                }
             }

             RCDSpatialLayerExporter.ExportShapeLayer(
                 spatialFilePath,
                 this.ShapeLayer,
                 dataPlaneDefinitions,
                 SpatialShapeLayerType.UnknownType,
                 false,
                 ref slope);
        }

        /// <summary>
        /// Sets the references.
        /// </summary>
        /// <param name="stream">The IFieldFlagStream stream.</param>
        /// <param name="setup">The setup.</param>
        public void SetReferences(IFieldFlagStream stream, SetupType setup)
        {
            base.SetReferences(stream as TargetStream);
            if (stream.Field != null)
            {
                this.FieldID = stream.Field.ID;
            }

            this._namedFlagType = setup.FindFlag(new Guid(this.eridFlagTypeRef));
        }

        /// <summary>
        /// Validates the references.
        /// </summary>
        /// <param name="errors">The errors.</param>
        /// <returns>Whether the references are valid.</returns>
        public override bool ValidateReferences(ICollection<string> errors)
        {
            bool valid = base.ValidateReferences(errors);

            if (this.FieldIdIsSet && this.FieldID == Guid.Empty)
            {
                errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), "IFlagSessionLayer", "Missing field."));
            }

            if (this._namedFlagType == null)
            {
                errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), "IFlagSessionLayer", 
                    string.Format(Strings.ParamIsNullErrorFmt, "NamedFlag")));
            }

            if (this.ShapeLayer == null)
            {
                errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), "IFlagSessionLayer", 
                    string.Format(Strings.ParamIsNullErrorFmt, "ShapeLayer")));
            }

            return errors.Count == 0;
        }

        /// <summary>
        /// Creates a SpatialCatalogSpatialItemsFlagSessionLayer from the specified flag session layer.  If the
        /// flag session layer passed in is already a SpatialCatalogSpatialItemsFlagSessionLayer then a shallow copy
        /// of the layer is returned.
        /// </summary>
        /// <param name="layer">The flag session layer to base the new layer on.</param>
        /// <returns>
        /// A new SpatialCatalogSpatialItemsFlagSessionLayer.
        /// </returns>
        internal static SpatialCatalogSpatialItemsFlagSessionLayer Create(IFlagSessionLayer layer)
        {
            if (!(layer is SpatialCatalogSpatialItemsFlagSessionLayer))
            {                
                return ModelUtil.CreateShallowCopy<SpatialCatalogSpatialItemsFlagSessionLayer>(layer);
            }
            else
            {
                return (SpatialCatalogSpatialItemsFlagSessionLayer)((SpatialCatalogSpatialItemsFlagSessionLayer)layer).MemberwiseClone();
            }
        }

        /// <summary>
        /// Creates the name of the file.
        /// </summary>
        /// <param name="fieldId">The field id.</param>
        /// <returns>The generated file name.</returns>
        private static string CreateFileName(Guid fieldId)
        {
            return string.Format("Flag{0}", ModelUtil.ConvertGuid(fieldId, true));
        }

        /// <summary>
        /// Returns the files associated w/ a field flag.
        /// </summary>
        /// <returns>The files associated w/ a field flag.</returns>
        public override FileInfo[] GetAssociatedFiles()
        {
            // don't include sli for point flags because sli is handled separtely
            if (this.FlagType != Models.RCD.Enums.FlagType.Area)
            {
                return new FileInfo[] { base.GetAssociatedFiles()[1] };
            }
            else
            {
                return base.GetAssociatedFiles();
            }
        }

        /// <summary>
        /// Gets the type of the flag.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <returns>The spatial flag type</returns>
        /// <exception cref="System.NotSupportedException"></exception>
        private static Models.RCD.Enums.FlagType GetFlagType(SpatialCatalogSpatialItemsFlagSessionLayerFlagMode mode)
        {
            switch (mode)
            {
                case SpatialCatalogSpatialItemsFlagSessionLayerFlagMode.area:
                    return Models.RCD.Enums.FlagType.Area;
                case SpatialCatalogSpatialItemsFlagSessionLayerFlagMode.line:
                    return Models.RCD.Enums.FlagType.Line;
                case SpatialCatalogSpatialItemsFlagSessionLayerFlagMode.point:
                    return Models.RCD.Enums.FlagType.Point;
                default:
                    throw new NotSupportedException(mode.ToString());
            }
        }

        /// <summary>
        /// Validates that the mounted shape layer is valid
        /// </summary>
        /// <exception cref="RallaRia.CommonDataFramework.Plugins.RCD.Models.TargetStreamException"> Shape layer does not exist
        /// or no part of the shape layer contains points </exception>
        internal void ValidateShapeLayer ()
        {
            ISpatialShapeLayer layer = ShapeLayer;
            if (layer != null)
            {
                bool hasPoints = false;
                layer.ResetShapeCursor();
                while (layer.MoveToNextShape())
                {
                    IShape shape = layer.CurrentShape;
                    shape.ResetPartCursor();
                    while (shape.MoveToNextPart())
                    {
                        if (shape.CurrentPart.Count > 0)
                        {
                            hasPoints = true;
                            break;
                        }
                    }
                }

                if (!hasPoints)
                {
                    throw new TargetStreamException(Strings.ShapeLayerWithoutPoints, new InvalidDataException(Strings.ShapeLayerWithoutPoints));
                }
            }
        }
    }
}
