namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExport")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SpatialCatalogSpatialItemsBoundary : SpatialItem, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBoundary, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.ISpatialItem, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.IEntity<System.Guid> {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NameIDPair", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SpatialCatalogSpatialItemsBoundaryNameIDPair[] _NameIDPair;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("HeadlandLookup", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SpatialCatalogSpatialItemsBoundaryHeadlandLookup[] _HeadlandLookup;
        private const string BoundaryTypeColId = "BoundaryType";

        private const string BoundaryNameIdColId = "BoundaryNameID";

        private const string BoundaryParentIdColId = "ParentBoundaryID";

        private const string BoundaryHeadlandLookupIdColId = "HeadlandLookupID";

        private const string BoundarySignalTypeColId = "SignalType";

        private RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryType _type;

        private int _spatialColumnCount = System.Linq.Enumerable.Count(System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Cast<object>(System.Enum.GetValues(typeof(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType)))));

        private System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBoundaryAttribute> _interiorBoundaryAttributes = new System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBoundaryAttribute>();

        private System.Collections.Generic.Dictionary<int, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IHeadlandGroup> _headlandMap = new System.Collections.Generic.Dictionary<int, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IHeadlandGroup>();

        private System.Collections.Generic.Dictionary<RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType, RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueInt32> _spatialColumns = new System.Collections.Generic.Dictionary<RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType, RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueInt32>();

        public SpatialCatalogSpatialItemsBoundary() {
        }

        public SpatialCatalogSpatialItemsBoundary(string cardPath, RallaRia.CommonDataFramework.Plugins.RCD.Models.DisplayInfo displayInfo, System.Guid id, System.Guid hostId, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryType type, System.Guid fieldId, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IMBR mbr) : 
                base(cardPath, displayInfo, id, hostId, CreateFileName(fieldId), mbr) {
            this._type = type;
            this.FieldID = fieldId;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryType Type {
            get {
                return this._type;
            }
            set {
                this._type = value;
            }
        }

        [System.ComponentModel.TypeConverterAttribute(typeof(CollectionConverter<RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBoundaryAttribute>))]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Collections.Generic.IList<RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBoundaryAttribute> InteriorBoundaryAttributes {
            get {
                return this._interiorBoundaryAttributes;
            }
            set {
                ModelUtil.VerifyNotNull(value, "InteriorBoundaryAttributes");
                this.SetInteriorBoundaryAttributes(value);
            }
        }

        [System.ComponentModel.TypeConverterAttribute(typeof(CollectionConverter<RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IHeadlandGroup>))]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Collections.Generic.IDictionary<int, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IHeadlandGroup> DrivenHeadlandGroupLookups {
            get {
                return new System.Collections.Generic.Dictionary<int, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IHeadlandGroup>(this._headlandMap);
            }
            set {
                ModelUtil.VerifyNotNull(value, "DrivenHeadlandGroupLookups");
                if (((value.Count > 254) 
                            || (value.Count < 0))) {
                    throw new System.ArgumentOutOfRangeException("value");
                }
                this._headlandMap = new System.Collections.Generic.Dictionary<int, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IHeadlandGroup>(value);
                this._HeadlandLookup = new SpatialCatalogSpatialItemsBoundaryHeadlandLookup[value.Count];
                int i = 0;
                foreach (int headkey in this._headlandMap.Keys) {
                    this._HeadlandLookup[i] = new SpatialCatalogSpatialItemsBoundaryHeadlandLookup();
                    this._HeadlandLookup[i]._ID = ((byte)(headkey));
                    this._HeadlandLookup[i].Headland = this._headlandMap[headkey];
                    this._HeadlandLookup[i].eridRef = ModelUtil.ConvertGuid(this._headlandMap[headkey].ID);
                    i = (i + 1);
                }
            }
        }

        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialShapeLayer ShapeLayer {
            get {
                return (this.SpatialLayer as RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialShapeLayer);
            }
            set {
                ModelUtil.VerifyNotNull(value, "ShapeLayer");
                this.SpatialLayer = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Collections.Generic.IDictionary<RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType, RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueInt32> SpatialColumns {
            get {
                return this._spatialColumns;
            }
            set {
                ModelUtil.VerifyNotNull(value, "SpatialColumns");
                if ((value.Count != this._spatialColumnCount)) {
                    throw new System.ArgumentOutOfRangeException("value");
                }
                this._spatialColumns = new System.Collections.Generic.Dictionary<RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType, RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueInt32>(value);
            }
        }

        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBoundaryAttribute GetInteriorBoundaryAttribute(int id) {
            if (((id > 127) 
                        || (id < -128))) {
                throw new System.ArgumentOutOfRangeException("id");
            }
            SpatialCatalogSpatialItemsBoundaryNameIDPair[] namepairs = this._NameIDPair;
            if ((namepairs == null)) {
                return null;
            }
            int i = 0;
            for (i = 0; (i < namepairs.Length); i = (i + 1)) {
                if ((namepairs[i]._ID == ((sbyte)(id)))) {
                    return namepairs[i];
                }
            }
            return null;
        }

        public RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IHeadlandGroup GetHeadlandLookup(int id) {
            if ((this._headlandMap.ContainsKey(id) == false)) {
                return null;
            }
            return this._headlandMap[id];
        }

        public override void ImportSpatialLayer() {
            string spatialFilePath = this.GetSpatialFilePath();
            if (IsValidSpatialFile((spatialFilePath + DataFileExtension))) {
                RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueDouble progressUpdate = null;
                RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.DataPlaneDefinition[] dataPlanes = this.CreateDataPlanes();
                this.ShapeLayer = RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.RCDSpatialLayerImporter.ImportShapeLayer(spatialFilePath, dataPlanes, RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.SpatialShapeLayerType.Polygon, false, ref progressUpdate);
                this.SetSpatialColumns(dataPlanes);
            }
        }

        public override void ExportSpatialLayer() {
            string spatialFilePath = this.GetSpatialFilePath();
            if ((IsValidSpatialDir(spatialFilePath) == false)) {
                return;
            }
            RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueDouble progressUpdate = null;
            RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.DataPlaneDefinition[] dataPlanes = this.CreateDataPlanes();
            this.SetDataPlanes(dataPlanes);
            RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.RCDSpatialLayerExporter.ExportShapeLayer(spatialFilePath, this.ShapeLayer, dataPlanes, RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.SpatialShapeLayerType.Polygon, false, ref progressUpdate);
        }

        public void RemoveLandBridges() {
            RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialShapeLayer newShapeLayer = this.CreateNewShapeLayer();
            this.ShapeLayer.ResetShapeCursor();
            while (this.ShapeLayer.MoveToNextShape()) {
                this.ShapeLayer.CurrentShape.ResetPartCursor();
                while (this.ShapeLayer.CurrentShape.MoveToNextPart()) {
                    System.Collections.Generic.List<SimplePoint> points = this.ExtractPoints(this.ShapeLayer.CurrentShape.CurrentPart);
                    if ((points.Count < 3)) {
                        continue;
                    }
                    if ((((RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.DefPolygonShape)(this.ShapeLayer.CurrentShape)).BoundaryType != (int)RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryType.Exterior)) {
                        this.CreateShapeFromPoints(newShapeLayer, points);
                    }
                    else {
                        this.SplitShapes(newShapeLayer, points);
                    }
                }
            }
            this.SpatialLayer = newShapeLayer;
        }

        private System.Collections.Generic.IDictionary<RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType, RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueInt32> CreateSpatialColumns(RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.DefShapeLayerBase layer) {
            System.Collections.Generic.Dictionary<RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType, RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueInt32> newDataPlanes = new System.Collections.Generic.Dictionary<RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType, RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueInt32>();
            if (this._spatialColumns.ContainsKey(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.BoundaryType)) {
                newDataPlanes[RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.BoundaryType] = layer.AddSpatialValueInt32();
            }
            if (this._spatialColumns.ContainsKey(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.BoundaryNameID)) {
                newDataPlanes[RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.BoundaryNameID] = layer.AddSpatialValueInt32();
            }
            if (this._spatialColumns.ContainsKey(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.ParentBoundaryID)) {
                newDataPlanes[RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.ParentBoundaryID] = layer.AddSpatialICValueInt32();
            }
            if (this._spatialColumns.ContainsKey(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.HeadlandLookupID)) {
                newDataPlanes[RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.HeadlandLookupID] = layer.AddSpatialICValueInt32();
            }
            if (this._spatialColumns.ContainsKey(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.SignalType)) {
                newDataPlanes[RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.SignalType] = layer.AddSpatialICValueInt32();
            }
            return newDataPlanes;
        }

        private RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialShapeLayer CreateNewShapeLayer() {
            RallaRia.Representation.UnitSystem.UnitOfMeasure angleUnit = RallaRia.Representation.UnitSystem.UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];
            RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.DefPolygonShapeLayer boundarylayer = new RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.DefPolygonShapeLayer(angleUnit, angleUnit);
            boundarylayer.SourceProjection = new RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GeographicProjection();
            this.SpatialColumns = this.CreateSpatialColumns(boundarylayer);
            return boundarylayer;
        }

        private void SplitShapes(RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialShapeLayer layer, System.Collections.Generic.List<SimplePoint> points) {
            if ((points.Count < 3)) {
                return;
            }
            this.EnsurePointsFormClosedLoop(points);
            int[] landBridge = this.DetectLandBridge(points);
            if ((landBridge == null)) {
                this.CreateShapeFromPoints(layer, points);
                return;
            }
            System.Collections.Generic.List<SimplePoint> leftPoints = SpatialCatalogSpatialItemsBoundary.GetLeftPoints(points, landBridge);
            this.SplitShapes(layer, leftPoints);
            System.Collections.Generic.List<SimplePoint> rightPoints = SpatialCatalogSpatialItemsBoundary.GetRightPoints(points, landBridge);
            this.SplitShapes(layer, rightPoints);
        }

        private static System.Collections.Generic.List<SimplePoint> GetRightPoints(System.Collections.Generic.List<SimplePoint> points, int[] landBridge) {
            System.Collections.Generic.List<SimplePoint> result = new System.Collections.Generic.List<SimplePoint>();
            result.AddRange(points.GetRange((landBridge[0] + 1), ((landBridge[1] - landBridge[0]) 
                            - 1)));
            return result;
        }

        private static System.Collections.Generic.List<SimplePoint> GetLeftPoints(System.Collections.Generic.List<SimplePoint> points, int[] landBridge) {
            System.Collections.Generic.List<SimplePoint> result = new System.Collections.Generic.List<SimplePoint>();
            if ((landBridge[0] != 0)) {
                result.AddRange(points.GetRange(0, (landBridge[0] + 1)));
                result.AddRange(points.GetRange((landBridge[1] + 1), ((points.Count - landBridge[1]) 
                                - 1)));
            }
            else {
                result.AddRange(points.GetRange(landBridge[1], (points.Count - landBridge[1])));
            }
            return result;
        }

        private int[] DetectLandBridge(System.Collections.Generic.List<SimplePoint> points) {
            for (int firstIndex = 0; (firstIndex < (points.Count - 1)); firstIndex = (firstIndex + 1)) {
                for (int secondIndex = (firstIndex + 1); (secondIndex < points.Count); secondIndex = (secondIndex + 1)) {
                    if (((points[firstIndex] == points[secondIndex]) 
                                && (points[(firstIndex + 1)] == points[(secondIndex - 1)]))) {
                        return new int[] {
                                firstIndex,
                                secondIndex};
                    }
                }
            }
            return null;
        }

        private void EnsurePointsFormClosedLoop(System.Collections.Generic.List<SimplePoint> points) {
            if ((points[0] != points[(points.Count - 1)])) {
                points.Add(points[0]);
            }
        }

        private void CreateShapeFromPoints(RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialShapeLayer layer, System.Collections.Generic.List<SimplePoint> points) {
            RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.IPart part = layer.NewShape().NewPart();
            foreach (SimplePoint point in points) {
                part.NewPoint().SetXY(point.X, point.Y);
            }
            ((RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.DefPolygonShapeLayer)(layer)).CopySpatialDataForCurrentShape(((RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.DefPolygonShapeLayer)(this.SpatialLayer)));
        }

        private System.Collections.Generic.List<SimplePoint> ExtractPoints(RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.IPart part) {
            System.Collections.Generic.List<SimplePoint> points = new System.Collections.Generic.List<SimplePoint>();
            part.ResetPointCursor();
            while (part.MoveToNextPoint()) {
                points.Add(new SimplePoint() { X = part.CurrentPoint.X.SourceValue, Y = part.CurrentPoint.Y.SourceValue });
            }
            return points;
        }

        public void SetReferences(RallaRia.CommonDataFramework.Plugins.RCD.Models.IVersionInfo version, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IFieldImportExportStream stream) {
            base.SetReferences(stream as TargetStream);
            if (((version.Major == 1) 
                        && (version.Minor < 4))) {
                this._spatialColumnCount = 2;
            }
            if ((stream.Field != null)) {
                this.FieldID = stream.Field.ID;
            }
            if ((this._HeadlandLookup != null)) {
                SpatialCatalogSpatialItemsBoundaryHeadlandLookup[] lookups = this._HeadlandLookup;
                int i = 0;
                for (i = 0; (i < lookups.Length); i = (i + 1)) {
                    lookups[i].SetReferences(stream.HeadlandGroups);
                    if ((this._headlandMap.ContainsKey(((int)(lookups[i]._ID))) == false)) {
                        this._headlandMap.Add(((int)(lookups[i]._ID)), lookups[i].GetHeadland());
                    }
                }
            }
            this._interiorBoundaryAttributes = ModelUtil.CreateList<RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBoundaryAttribute>(this._NameIDPair);
        }

        public override bool ValidateReferences(System.Collections.Generic.ICollection<string> errors) {
            base.ValidateReferences(errors);
            if ((this.FieldID == System.Guid.Empty)) {
                errors.Add(ModelUtil.FormValidationError("IBoundary", "Missing field ID."));
            }
            if ((this.ShapeLayer == null)) {
                errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), "IBoundary", string.Format(Strings.ParamIsNullErrorFmt, "ShapeLayer")));
            }
            if ((this._HeadlandLookup != null)) {
                SpatialCatalogSpatialItemsBoundaryHeadlandLookup[] lookups = this._HeadlandLookup;
                int i = 0;
                for (i = 0; (i < lookups.Length); i = (i + 1)) {
                    lookups[i].ValidateReferences(errors);
                }
            }
            if ((this.ShapeLayer != null)) {
                this.VerifyBoundaries(errors);
            }
            return (errors.Count == 0);
        }

        internal void SetInteriorBoundaryAttributes(System.Collections.Generic.IList<RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBoundaryAttribute> interiorBoundaryAttributes) {
            ModelUtil.CopyToArray<SpatialCatalogSpatialItemsBoundaryNameIDPair, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBoundaryAttribute>(ref this._NameIDPair, interiorBoundaryAttributes, SpatialCatalogSpatialItemsBoundaryNameIDPair.Create);
            this._interiorBoundaryAttributes = new System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBoundaryAttribute>(interiorBoundaryAttributes);
        }

        internal static SpatialCatalogSpatialItemsBoundary Create(RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBoundary entity) {
            if ((entity is SpatialCatalogSpatialItemsBoundary)) {
                return ((SpatialCatalogSpatialItemsBoundary)(((SpatialCatalogSpatialItemsBoundary)(entity)).MemberwiseClone()));
            }
            return ModelUtil.CreateShallowCopy<SpatialCatalogSpatialItemsBoundary>(entity);
        }

        private RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.DataPlaneDefinition[] CreateDataPlanes() {
            System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.DataPlaneDefinition> dataPlanes = new System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.DataPlaneDefinition>() {
                    new RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.DataPlaneDefinitionInt32(BoundaryTypeColId),
                    new RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.DataPlaneDefinitionInt32(BoundaryNameIdColId)};
            if ((this._spatialColumnCount > 2)) {
                dataPlanes.Add(new RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.DataPlaneDefinitionInt32(BoundaryParentIdColId));
                dataPlanes.Add(new RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.DataPlaneDefinitionInt32(BoundaryHeadlandLookupIdColId));
                dataPlanes.Add(new RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.DataPlaneDefinitionInt64(BoundarySignalTypeColId));
            }
            return dataPlanes.ToArray();
        }

        private void SetDataPlanes(System.Collections.Generic.IList<RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.DataPlaneDefinition> dataPlanes) {
            dataPlanes[0].SpatialValue = this._spatialColumns[RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.BoundaryType];
            dataPlanes[1].SpatialValue = this._spatialColumns[RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.BoundaryNameID];
            if ((this._spatialColumnCount > 2)) {
                dataPlanes[2].SpatialValue = this._spatialColumns[RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.ParentBoundaryID];
                dataPlanes[3].SpatialValue = this._spatialColumns[RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.HeadlandLookupID];
                dataPlanes[4].SpatialValue = this._spatialColumns[RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.SignalType];
            }
        }

        private void SetSpatialColumns(System.Collections.Generic.ICollection<RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.DataPlaneDefinition> dataPlanes) {
            foreach (RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.DataPlaneDefinition dataPlane in dataPlanes) {
                switch (dataPlane.ColumnID) {
                    case BoundaryTypeColId:
                        this._spatialColumns[RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.BoundaryType] = ((RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueInt32)(dataPlane.SpatialValue));
                        break;
                    case BoundaryNameIdColId:
                        this._spatialColumns[RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.BoundaryNameID] = ((RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueInt32)(dataPlane.SpatialValue));
                        break;
                    case BoundaryParentIdColId:
                        this._spatialColumns[RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.ParentBoundaryID] = ((RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueInt32)(dataPlane.SpatialValue));
                        break;
                    case BoundaryHeadlandLookupIdColId:
                        this._spatialColumns[RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.HeadlandLookupID] = ((RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueInt32)(dataPlane.SpatialValue));
                        break;
                    case BoundarySignalTypeColId:
                        this._spatialColumns[RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.SignalType] = ((RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueInt32)(dataPlane.SpatialValue));
                        break;
                }
            }
        }

        private static string CreateFileName(System.Guid fieldId) {
            return string.Format("Boundary{0}", ModelUtil.ConvertGuid(fieldId, true));
        }

        private void VerifyBoundaries(System.Collections.Generic.ICollection<string> errors) {
            this.ShapeLayer.ResetShapeCursor();
            while (this.ShapeLayer.MoveToNextShape()) {
                RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryType boundaryType = ((RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryType)(((byte)(this.SpatialColumns[RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.BoundaryType].Value))));
                if ((((boundaryType != RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryType.Interior) 
                            && (boundaryType != RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryType.DrivenInterior)) 
                            && (boundaryType != RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryType.DrivenExterior))) {
                    continue;
                }
                if ((boundaryType == RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryType.Interior)) {
                    if ((this.InteriorBoundaryAttributes.Count <= 0)) {
                        continue;
                    }
                    int nameIdColumnValue = this.SpatialColumns[RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.BoundaryNameID].Value;
                    if (!InteriorBoundaryAttributeExists(nameIdColumnValue, this.InteriorBoundaryAttributes)) {
                        errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), "IBoundary", string.Format(Strings.MissingInteriorBoundaryAttributeErrorFmt, nameIdColumnValue)));
                    }
                    continue;
                }
                bool isDrivenExteriorHeadland = (boundaryType == RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryType.DrivenExterior);
                int headlandLookupIdColumnValue = this.SpatialColumns[RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryColumnType.HeadlandLookupID].Value;
                if (!DrivenHeadlandExists(headlandLookupIdColumnValue, isDrivenExteriorHeadland, this._HeadlandLookup, this.ID, errors)) {
                    errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), "IBoundary", string.Format(Strings.MissingHeadlandLookupErrorFmt, headlandLookupIdColumnValue)));
                }
            }
        }

        private static bool InteriorBoundaryAttributeExists(int nameId, System.Collections.Generic.IEnumerable<RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBoundaryAttribute> interiorBoundaryAttributes) {
            foreach (RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IBoundaryAttribute attribute in interiorBoundaryAttributes) {
                if ((attribute.ID == nameId)) {
                    return true;
                }
            }
            return false;
        }

        private static bool DrivenHeadlandExists(int headlandLookupId, bool isDrivenExteriorHeadland, System.Collections.Generic.IEnumerable<SpatialCatalogSpatialItemsBoundaryHeadlandLookup> headlandLookups, System.Guid boundaryId, System.Collections.Generic.ICollection<string> errors) {
            if ((headlandLookups != null)) {
                foreach (SpatialCatalogSpatialItemsBoundaryHeadlandLookup lookup in headlandLookups) {
                    if ((lookup._ID == headlandLookupId)) {
                        if ((isDrivenExteriorHeadland 
                                    && (lookup.Headland.IsDrivenExterior == false))) {
                            errors.Add(ModelUtil.FormValidationError(boundaryId.ToString(), "IBoundary", string.Format(Strings.DrivenExteriorHeadlandNotMarkedErrorFmt, headlandLookupId)));
                        }
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
