namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log;
    using RallaRia.Representation.RepresentationSystem;

#if !__MonoCS__
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
#else
	#pragma warning disable 1591
	[Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
#endif
    public class InitialBlockTypeEquipmentConfigurationSection : EquipmentReferencePointType, ISection
    {
        private readonly List<IMeter> _referredMeters = new List<IMeter>();
        private InitialBlockTypeEquipmentConfigurationSection _parent;

        [XmlElementAttribute("RecordingStateElement")]
        public InitialBlockTypeEquipmentConfigurationSectionRecordingStateElement _RecordingStateElement;

        public VariableRepresentationValueType vrSectionWidth;

        [XmlAttributeAttribute()]
        public int id;

        public const int HighScore = 20;

        #region Public Methods

        [XmlIgnore]
        public int ID
        {
            get
            {
                return id;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                id = value;
            }
        }

        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IEquipmentElement RecordingStateElement
        {
            get
            {
                return _RecordingStateElement;
            }
        }

        [XmlIgnore]
        public RecordingState RecordingState
        {
            get
            {
                RecordingState val = RecordingState.NOT_RECORDING;
                if (_RecordingStateElement != null && _RecordingStateElement.IsDTColumn)
                {
                    var value = _RecordingStateElement.DTSpatialColumn.Value as ISpatialValueDefinedType;
                    if (value != null)
                    {
                        var dtVal = value.Value;
                        var enumVal = dtVal == null ? null : dtVal.EnumerationMember;

                        if (dtVal != null && enumVal != null && enumVal.DomainTag == 5003L)
                        {
                            val = RecordingState.RECORDING;
                        }
                    }
                }

                return val;
            }
        }

        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public VariableNumber Width { get; private set; }

        [XmlIgnore]
        [Browsable(false)]
        public VariableNumber HalfWidth { get; private set; }

        [XmlIgnore]
        [Browsable(false)]
        public VariableNumber RightOffset { get; private set; }

        [XmlIgnore]
        [Browsable(false)]
        public VariableNumber LeftOffset { get; private set; }

        [XmlIgnore]
        [TypeConverter(typeof(CollectionConverter<IMeter>))]
        public IList<IMeter> ReferringMeters
        {
            get { return _referredMeters.AsReadOnly(); }
        }


        [Browsable(false)]
        [XmlIgnore]
        internal InitialBlockTypeEquipmentConfigurationSection Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        internal void AddMeter(IMeter meter)
        {
            if (!_referredMeters.Contains(meter))
            {
                _referredMeters.Add(meter);
            }
        }

        internal bool RemoveMeter(IMeter meter)
        {
            return _referredMeters.Contains(meter) && _referredMeters.Remove(meter);
        }

        public override void SetReferences()
        {
            base.SetReferences();

            if (_RecordingStateElement != null)
            {
                _RecordingStateElement.SetReferences();
            }

            if (vrSectionWidth == null)
            {
                return;
            }

            Width = ModelUtil.CreateVariableNum(vrSectionWidth);
            var halfWidth = Width.Divide(2);
            HalfWidth = new VariableNumber(Width.Representation, Width.SourceUnitOfMeasure, halfWidth.SourceValue);


            LeftOffset = LateralOffset;
            LeftOffset = LeftOffset.Subtract(HalfWidth);

            RightOffset = LateralOffset;
            RightOffset = RightOffset.Add(HalfWidth);

            ModelUtil.ClearNamespace(vrSectionWidth);
        }

        public bool Matches(InitialBlockTypeEquipmentConfigurationSection prev, out int score)
        {
            return IsMatch(this, prev, out score);
        }

        internal void AttachBinary(LogBlockDefRow defRow, InitialBlockTypeLogTaskRegion taskRegion,
            Dictionary<string, SpatialValueMap> spatialMap)
        {
            AddSpatialValue(_RecordingStateElement, defRow, taskRegion, GetRecordingStateElem(_parent), spatialMap);
        }

        #endregion

        #region Utility Methods

        private static bool IsMatch(InitialBlockTypeEquipmentConfigurationSection curr,
            InitialBlockTypeEquipmentConfigurationSection prev, out int score)
        {
            score = 0;
            if (prev.ID == curr.ID)
            {
                score = HighScore;
                return true;
            }

            bool widthIsEqual = Math.Abs(prev.Width.SourceValue - curr.Width.SourceValue) < 1e-09 &&
                prev.Width.SourceUnitOfMeasure.DomainID == curr.Width.SourceUnitOfMeasure.DomainID;

            bool offsetMatching = false;
            if (widthIsEqual)
            {
                if (EquipmentElementBase.IsMatch(prev._RecordingStateElement, curr._RecordingStateElement)
                    && Math.Abs(prev.LateralOffset.SourceValue - curr.LateralOffset.SourceValue) < 1e-09
                    && prev.LateralOffset.SourceUnitOfMeasure.DomainID == curr.LateralOffset.SourceUnitOfMeasure.DomainID)
                {
                    score = HighScore;
                    offsetMatching = true;
                }
            }
            else
            {
                var prevHalfWidth = (VariableNumber)(prev.Width.Divide(2));
                var currHalfWidth = (VariableNumber)(curr.Width.Divide(2));

                var leftCurr = prev.LateralOffset.Add(prevHalfWidth);
                var rightCurr = curr.LateralOffset.Subtract(currHalfWidth);
                var leftMatching = JDMath.GreaterThanOrEqual(leftCurr, rightCurr);
                var rightMatching = JDMath.GreaterThanOrEqual((curr.LateralOffset.Add(currHalfWidth)),
                    (prev.LateralOffset.Subtract(prevHalfWidth)));
                offsetMatching = leftMatching && rightMatching;
                if (offsetMatching)
                {
                    score = HighScore;
                    return true;
                }
            }

            if (offsetMatching && EquipmentElementBase.IsMatch(prev._RecordingStateElement, curr._RecordingStateElement))
            {
                score = HighScore;
            }

            return score == HighScore;
        }

        private void AddSpatialValue(EquipmentElementBase elem, LogBlockDefRow defRow,
            ILogTaskRegion taskRegion, ISpatialValue parentSpatialValue, IDictionary<string, SpatialValueMap> spatialMap)
        {
            if (elem == null)
            {
                return;

            }
            var dtCol = elem.DTColumn;

            LogBlockDefCol col = defRow[dtCol.ColumnId];
            string name = String.Format("Section{0}_State", ID + 1);


            if (col != null && !spatialMap.ContainsKey(name))
            {
                elem.SpatialColumn = new DefinedTypeSpatialColumn(name,
                    dtCol.RepresentationDomainId);
                var dtVal = taskRegion.SpatialLayer.AddSpatialValueDefinedType(ModelUtil.GetDr(dtCol), parentSpatialValue);
                ((DefinedTypeSpatialColumn)elem.SpatialColumn).Value = dtVal;
                spatialMap.Add(name, new SpatialValueMap(col.Name, elem.SpatialColumn.Value));
            }
        }

        private static ISpatialValue GetRecordingStateElem(InitialBlockTypeEquipmentConfigurationSection section)
        {
            if (section == null)
            {
                return null;
            }

            return GetElem(section._RecordingStateElement);
        }

        private static ISpatialValue GetElem(IEquipmentElement elem)
        {
            ISpatialValue val = null;
            if (elem != null)
            {
                val = elem.SpatialColumn.Value;
            }

            return val;
        }
        #endregion
    }
#if __MonoCS__
	#pragma warning restore 1591
#endif
}
