// This code was auto-generated and must not be modified
namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System.Xml.Serialization;
    using System.Collections;
    using System.Xml.Schema;
    using System.ComponentModel;
    using System;
    using System.Collections.Generic;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
    using MyNamespaceType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IDepressionMap;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:SpatialCatalog:FieldImportExportWaterManagment")]
    public class DepressionMapDataType : SpatialItem , RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IDepressionMap
    {
        private ISpatialValueInt32 _class;

        private const string ClassColumnName = "Class";

        [System.Xml.Serialization.XmlElementAttribute("ClassColumn", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DepressionMapDataTypeClassColumn _ClassColumn;

        public DepressionMapDataType()
        {
        }

        public DepressionMapDataType(string cardPath, DisplayInfo displayInfo, System.Guid id, System.Guid hostId)
                    : 
                    base(cardPath, displayInfo, id, hostId)
        {
            this.FileName = CreateFileName("DepressionMap");
        }

        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ISpatialShapeLayer ShapeLayer {
            get {
                return (base.SpatialLayer as ISpatialShapeLayer);
            }
            set {
                ModelUtil.VerifyNotNull(value, nameof(this.ShapeLayer));
                base.SpatialLayer = value;
            }
        }

        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ISpatialValueInt32 DepressionClass {
            get {
                return this._class;
            }
            set {
                this._class = value;
            }
        }

        [XmlIgnore]
        public string DepressionClassColumnName
        {
            get {
                if ((this._ClassColumn == null)) {
                    return "";
                }
                return this._ClassColumn.columnID;
            }
            set {
                ModelUtil.VerifyNotNull(value, "ClassColumnName");
                this._ClassColumn = new DepressionMapDataTypeClassColumn()
                {
                    columnID = value,
                };
            }

        }
        public override void ImportSpatialLayer()
        {
            string a = GetSpatialFilePath();
            if ((SpatialItem.IsValidSpatialFile((a + ShapeFileExtension)) == true)) {
                RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.ISpatialValueDouble notImplementedArea = null;
                List<RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.DataPlaneDefinition> plan = new List<RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.DataPlaneDefinition>();
                RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.DataPlaneDefinition item = new DataPlaneDefinitionInt32(ClassColumnName)
                {
                    SpatialValue = this._class,
                };
                plan.Add(item);
                ShapeLayer = RCDSpatialLayerImporter.ImportShapeLayer(a, plan.ToArray(), RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.SpatialShapeLayerType.Zone, false, ref notImplementedArea);
            }
        }
        public override void ExportSpatialLayer()
        {
            string a = GetSpatialFilePath();
            if ((SpatialItem.IsValidSpatialDir(a) == false)) {
                return;
            }
            List<RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.DataPlaneDefinition> plan = new List<RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.DataPlaneDefinition>();
            RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD.DataPlaneDefinition item = new DataPlaneDefinitionInt32(DepressionClassColumnName)
            {
                SpatialValue = DepressionClass,
            };
            plan.Add(item);
            ISpatialValueDouble notImplementedArea = null;
            RCDSpatialLayerExporter.ExportShapeLayer(a, ShapeLayer, plan.ToArray(), RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces.SpatialShapeLayerType.Zone, false, ref notImplementedArea);
        }
        public void SetReferences(ISurfaceWaterManagementStream stream)
        {
            base.SetReferences((stream as TargetStream));
            if ((stream.Field != null)) {
                this.FieldID = stream.Field.ID;
            }
        }
        public override bool ValidateReferences(System.Collections.Generic.ICollection<string> errors)
        {
            if ((base.ValidateReferences(errors) == false)) {
                return false;
            }
            if ((this.FieldID == System.Guid.Empty)) {
                errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), "IDepressionMap", "Missing field ID."));
            }
            if ((this.ShapeLayer == null)) {
                errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), "IDepressionMap", string.Format(Strings.ParamIsNullErrorFmt,nameof(this.ShapeLayer))));
            }
            return (errors.Count == 0);
        }

        internal static DepressionMapDataType Create(MyNamespaceType entity)
        {
            DepressionMapDataType result = entity as DepressionMapDataType;
            if ((result == null)) {
                return ModelUtil.CreateShallowCopy<DepressionMapDataType>(entity);
            }
            return ((DepressionMapDataType)result.MemberwiseClone());
        }
    }
}
