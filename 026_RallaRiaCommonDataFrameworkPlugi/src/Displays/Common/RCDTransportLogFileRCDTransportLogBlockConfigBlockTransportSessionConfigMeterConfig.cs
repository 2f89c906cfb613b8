namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
    using System;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log;
    using System.Collections.Generic;
    
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:TransportLogFile")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class RCDTransportLogFileRCDTransportLogBlockConfigBlockTransportSessionConfigMeterConfig : ITransportMeter, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ILocalEntity, IEntityProcessor, System.ICloneable {
        
        [System.Xml.Serialization.XmlElementAttribute("MeasuredElement")]
        public RCDTransportLogFileRCDTransportLogBlockConfigBlockTransportSessionConfigMeterConfigMeasuredElement _MeasuredElement;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int id;

        /// <summary>
        ///The measured element associated with this meter.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IEquipmentElement MeasuredElement {
            get {
                return this._MeasuredElement;
            }
        }
        
        /// <summary>
        ///The ID that maps to a COL TYPE in a RCD binary log file.
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int ID {
            get {
                return this.id;
            }
            set {
                if ((value < 0)) {
                    throw new ArgumentOutOfRangeException("ID");
                }
                this.id = value;
            }
        }

        public void SetReferences() {
            this._MeasuredElement.SetReferences();
        }
        
        public bool ValidateReferences(ICollection<string> errors) {
            this._MeasuredElement.ValidateReferences(errors);
            return (errors.Count == 0);
        }
        
        public object Clone() {
            RCDTransportLogFileRCDTransportLogBlockConfigBlockTransportSessionConfigMeterConfig copy = ((RCDTransportLogFileRCDTransportLogBlockConfigBlockTransportSessionConfigMeterConfig)(this.MemberwiseClone()));
            copy._MeasuredElement = ((RCDTransportLogFileRCDTransportLogBlockConfigBlockTransportSessionConfigMeterConfigMeasuredElement)(_MeasuredElement.Clone()));
            return copy;
        }

        internal void AttachBinary(LogBlockDefRow defRow, RCDTransportLogFileRCDTransportLogBlock logBlock, Dictionary<string, ISpatialValue> spatialMap) {
            AddSpatialValue(_MeasuredElement, defRow, logBlock, null, spatialMap);
        }

        private static void AddSpatialValue(EquipmentElementBase elem, LogBlockDefRow defRow, ITransportLogBlock logBlock, ISpatialValue parentSpatialValue, IDictionary<string, ISpatialValue> spatialMap) {
            if (elem != null) {
                LogBlockDefCol defCol;
                RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.DefinedTypeColumn dt = null;
                RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn vr = null;
                if (elem.IsVRColumn) {
                    vr = elem.VRColumn;
                    defCol = defRow[vr.ColumnId];
                }
                else {
                    dt = elem.DTColumn;
                    defCol = defRow[dt.ColumnId];
                }
                string colName = defCol.Name;
                if (!(spatialMap.ContainsKey(colName))) {
                    if (vr != null) {
                        // now create the spatial value object for this VR
                        RallaRia.Representation.UnitSystem.UnitOfMeasure uom = ModelUtil.GetUom(vr);
                        elem.SpatialColumn = new RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationSpatialColumn(colName, vr.SourceUnitOfMeasureDomainId, vr.RepresentationDomainId);
                        ((RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationSpatialColumn)(elem.SpatialColumn)).Value = ((ISpatialValue)(logBlock.SpatialLayer.AddSpatialValueRepresentationNumber(ModelUtil.GetVr(vr), uom, uom, parentSpatialValue)));
                    }
                    else {
                        elem.SpatialColumn = new RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.DefinedTypeSpatialColumn(colName, dt.RepresentationDomainId);
                        ((RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.DefinedTypeSpatialColumn)(elem.SpatialColumn)).Value = ((ISpatialValue)(logBlock.SpatialLayer.AddSpatialValueDefinedType(ModelUtil.GetDr(dt), parentSpatialValue)));
                    }
                    elem.ApplyLatency();
                    spatialMap.Add(defCol.Name, elem.SpatialColumn.Value);
                }
            }
        }
    }
}
