using System;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using System.ComponentModel;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    public abstract class CropVarietyType : CropInputComponentType
    {
        [XmlElement("DefaultLot")]
        public DefaultLotType _DefaultLot;

        [XmlAttribute]
        public bool treated;

        [XmlIgnore]
        public bool treatedSpecified;

        [XmlAttribute("GMO")]
        public bool _GMO;

        [XmlIgnore]
        public bool _GMOSpecified;

        /// <summary>
        /// Constructor.
        /// NOTE:
        ///   Is needed by Xmlserializer.
        /// </summary>
        protected CropVarietyType()
        {            
            this.treated = _GMO = false;
            this.treatedSpecified = this._GMOSpecified = true;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">Entity-ID</param>
        /// <param name="hostID">Host Entity-ID</param>
        protected CropVarietyType(Guid id, Guid hostID)
            : base(id, hostID)
        {
            this.treated = _GMO = false;
            this.treatedSpecified = this._GMOSpecified = true;
        }
        #region Property Treated
        [XmlIgnore]
        public Boolean Treated
        {
            get
            {
                return this.treated;
            }
            set
            {
                this.treated = value;
            }
        }
        #endregion

        #region Property GMO
        [XmlIgnore]
        public Boolean GMO
        {
            get
            {
                return this._GMO;
            }
            set
            {
                this._GMO = value;
            }
        }
        #endregion

        #region Property DefaultSeedLot
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public IDefaultSeedLot DefaultSeedLot
        {
            get
            {
                return _DefaultLot;
            }
            set
            {
                if (value == null)
                {
                    _DefaultLot = null;
                }
                else
                {
                    _DefaultLot = DefaultLotType.Create(value);
                }
            }
        }
        #endregion

        #region non-interface methods
        public override void SetReferences(ISetup setup)
        {
            base.SetReferences(setup);

            if (_DefaultLot != null)
            {
                _DefaultLot.SetReferences();
            }
        }

        public override Boolean VerifyProductDetail(IProductDetail productDetail)
        {
            ProductDetailType pdType = productDetail.Type;
            if ((pdType != ProductDetailType.Germination) &&
                (pdType != ProductDetailType.FieldPerformance) &&
                (pdType != ProductDetailType.PestResistant) &&
                (pdType != ProductDetailType.Yield))
            {
                throw new TargetStreamException(Strings.ProductDetailWrongSeedType);
            }

            return true;
        }
        #endregion
    }
}
