namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using RallaRia.Representation.RepresentationSystem;

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class ProductMixType : CropInputType, IProductMix
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Carrier")]
        public ProductMixTypeCarrier _Carrier;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ProductMixComponent")]
        public ProductMixTypeProductMixComponent[] _ProductMixComponent;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SolutionRate")]
        public VariableRepresentationValueType _SolutionRate;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ProductMixTypeMaterialClassification materialClassification;

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool materialClassificationSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DefaultValue(false)]
        public bool locked;

        #region Fields

        /// <summary>
        /// Minimum number of mix components allowed.
        /// </summary>
        private const int MinComponents = 0;

        /// <summary>
        /// Maximum number of mix components allowed.
        /// </summary>
        private const int MaxComponents = 20;

        /// <summary>
        /// Repository tag to use for liquid solution rates.
        /// </summary>
        private const int LiquidSolnRateRepTag = 31;

        /// <summary>
        /// Repository tag to use for dry or gas solution rates.
        /// </summary>
        private const int MassSolnRateRepTag = 32;

        /// <summary>
        /// List of additional components in this mix.
        /// </summary>
        private List<IProductMixComponent> _mixComponents = new List<IProductMixComponent>();
        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor for serialization.
        /// </summary>
        public ProductMixType()
        {
            locked = false;
        }

        /// <summary>
        /// Constructor to use for creating a new mix.
        /// </summary>
        /// <param name="id">The unique ID of this new instance.</param>
        /// <param name="hostID">The device that owns (supports) this new instance.</param>
        public ProductMixType(Guid id, Guid hostID)
            : base(id, hostID)
        {
            this.MaterialClassification = MaterialClassification.Unknown;
        }
        #endregion

        #region IProductMix properties

        [XmlIgnore]
        public bool Locked
        {
            get { return this.locked; }
            set { this.locked = value; }
        }

        /// <summary>
        /// Gets or sets the material classification (how it is dispensed to the soil).
        /// </summary>
        [XmlIgnore]
        public MaterialClassification MaterialClassification
        {
            get
            {
                if (this.materialClassificationSpecified)
                {
                    switch(this.materialClassification)
                    {
                        case ProductMixTypeMaterialClassification.Dry:
                        return MaterialClassification.DryMaterial;

                        case ProductMixTypeMaterialClassification.Gas:
                        return MaterialClassification.Gas;

                        case ProductMixTypeMaterialClassification.Liquid:
                        return MaterialClassification.Liquid;
                    }
                }

                return MaterialClassification.Unknown;
            }

            set
            {
                this.materialClassificationSpecified = true;
                switch(value)
                {
                    case MaterialClassification.DryMaterial:
                    this.materialClassification = ProductMixTypeMaterialClassification.Dry;
                    break;

                    case MaterialClassification.Gas:
                    this.materialClassification = ProductMixTypeMaterialClassification.Gas;
                    break;

                    case MaterialClassification.Liquid:
                    this.materialClassification = ProductMixTypeMaterialClassification.Liquid;
                    break;

                    case MaterialClassification.Unknown:
                    this.materialClassificationSpecified = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Gets or sets the properties of the solution rate.
        /// </summary>
        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public VariableNumber SolutionRate
        {
            get { return ModelUtil.CreateVariableNum(this._SolutionRate); }
            set
            {
                ModelUtil.VerifyNotNull(value, "SolutionRate");

                int[] tags = { ProductMixType.LiquidSolnRateRepTag, ProductMixType.MassSolnRateRepTag };
                ModelUtil.VerifyRepresentation(value, tags, "SolutionRate");

                ModelUtil.SetType(ref this._SolutionRate, value);
            }
        }
        #endregion

        #region IProductMix Methods

        /// <summary>
        /// Gets or sets the mix carrier (diluent).
        /// </summary>
        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public IProductMixCarrier MixCarrier
        {
            get { return this._Carrier; }
            set { this._Carrier = (ProductMixTypeCarrier)value; }
        }

        /// <summary>
        /// Gets the minimum number of mix components.
        /// </summary>
        [XmlIgnore]
        public int MinMixComponents
        {
            get { return MinComponents; }
        }

        /// <summary>
        /// Gets the maximum number of mix components.
        /// </summary>
        [XmlIgnore]
        public int MaxMixComponents
        {
            get { return ProductMixType.MaxComponents; }
        }

        /// <summary>
        /// Gets or sets the list of additional components in this product mix.
        /// </summary>
        [TypeConverterAttribute(typeof(CollectionConverter<IProductMixComponent>))]
        [XmlIgnore]
        public IList<IProductMixComponent> MixComponents
        {
            get { return this._mixComponents; }

            set
            {
                ModelUtil.VerifyNotNull(value, "MixComponents");

                // Will also check the number of components...
                this.SetMixComponents(value, true);
            }
        }
        #endregion

        #region IEntityProcessor Members

        public override void SetReferences(ISetup setup)
        {
            base.SetReferences(setup);

            if (this._Carrier != null)
            {
                this._Carrier.SetReferences(setup);
            }

            ModelUtil.SetReferences(this._ProductMixComponent, setup);
            this._mixComponents = ModelUtil.CreateList<IProductMixComponent>(this._ProductMixComponent);

            this.ClearNamespaces();
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            base.ValidateReferences(errors);

            if (this._Carrier != null)
            {
                this._Carrier.ValidateReferences(errors);
            }

            // Validate that arrays aren't null or beyond supported bounds
            if (this._ProductMixComponent == null)
            {
                errors.Add(ModelUtil.FormValidationError(this.ID.ToString(),
                    typeof(IProductMix).Name, string.Format(Strings.ParamIsNullErrorFmt,
                    "MixComponents")));

                return false;
            }
            else if (this._ProductMixComponent.Length < 0 ||
                this._ProductMixComponent.Length > ProductMixType.MaxComponents)
            {
                errors.Add(ModelUtil.FormValidationError(this.ID.ToString(),
                    typeof(IProductMix).Name, string.Format(
                    Strings.InvalidListNumErrorFmt, "MixComponents",
                    this._ProductMixComponent.Length, MinComponents.ToString() + " - " +
                    ProductMixType.MaxComponents.ToString())));

                return false;
            }

            if (!ModelUtil.RepresentationMatches(this.SolutionRate, ProductMixType.LiquidSolnRateRepTag) &&
                !ModelUtil.RepresentationMatches(this.SolutionRate, ProductMixType.MassSolnRateRepTag))
            {
                errors.Add(ModelUtil.FormValidationError(this.ID.ToString(),
                    "IProductMix.SolutionRate", String.Format(Strings.InvalidRepDomainIdErrorFmt,
                    ModelUtil.GetRepDomainId(this.SolutionRate), ModelUtil.GetRepDomainIDs(
                    new int[] { ProductMixType.LiquidSolnRateRepTag,
                    ProductMixType.MassSolnRateRepTag }, '/'))));

                return false;
            }

            ModelUtil.ValidateReferences(this._ProductMixComponent, errors);

            return errors.Count == 0;
        }
        #endregion

        /// <summary>
        /// Work-horse method for setting this mix's components.
        /// </summary>
        /// <param name="mixComponents">Proposed list of new components.</param>
        /// <param name="doValidation">Flag to indicate whether or not to apply
        /// proposed validation rules.</param>
        internal void SetMixComponents(IList<IProductMixComponent> mixComponents,
                                       bool doValidation)
        {
            // Some of this list's validation...
            if (doValidation)
            {
                if (mixComponents.Count < 0 ||
                    mixComponents.Count > ProductMixType.MaxComponents)
                {
                    throw new ArgumentOutOfRangeException("MixComponents", String.Format(
                        Strings.InvalidListNumErrorFmt, "MixComponents",
                        mixComponents.Count, MinComponents.ToString() + " - " +
                        ProductMixType.MaxComponents.ToString()));
                }
            }

            ModelUtil.CopyToArray(ref this._ProductMixComponent, mixComponents,
                ProductMixTypeProductMixComponent.Create);

            this._mixComponents = new List<IProductMixComponent>(mixComponents);
        }

        internal static ProductMixType Create(IProductMix entity){
            return (ProductMixType)((ProductMixType)entity).MemberwiseClone();
        }

        /// <summary>
        /// Helper method to remove all namespaces
        /// </summary>
        private void ClearNamespaces()
        {
            ModelUtil.ClearNamespace(this._SolutionRate);
        }
    }

    #region Setup entities

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true,
        Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class ProductMixTypeCarrier : ProductMixComponentType, IProductMixCarrier
    {
        /// <remarks/>
        [XmlElementAttribute("SolutionRate")]
        public VariableRepresentationValueType _SolutionRate;

        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public override VariableNumber SolutionRate
        {
            get { return ModelUtil.CreateVariableNum(this._SolutionRate); }
            set
            {
                ModelUtil.VerifyNotNull(value, "SolutionRate");

                this.VerifySolutionRate(value);

                ModelUtil.SetType(ref this._SolutionRate, value);
            }
        }
        #region IEntityProcessor members
        public override bool ValidateReferences(ICollection<string> errors)
        {
            base.ValidateReferences(errors);

            if (this.Product == null)
            {
                return false;
            }

            if (this.Product.ProdType.ID != this._carrierID)
            {
                errors.Add(ModelUtil.FormValidationError(
                    typeof(IProductMixCarrier).Name,
                    this.Product.ProdType.Name + " is not a carrier type"));
                return false;
            }

            return true;
        }

        public override void SetReferences(ISetup setup)
        {
            base.SetReferences(setup);
            ModelUtil.ClearNamespace(this._SolutionRate);
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Factory method for creating a copy of the carrier
        /// </summary>
        /// <param name="entity">Carrier used to create a new instance.</param>
        /// <returns>New mix carrier instance with a copy of the argument's field values</returns>
        internal static ProductMixTypeCarrier Create(IProductMixCarrier entity)
        {
            return (ProductMixTypeCarrier)((ProductMixTypeCarrier)entity).MemberwiseClone();
        }
        #endregion

        private readonly Guid _carrierID = new Guid("{3c6cb8e5-3416-40da-ae1f-e683a028ac0e}");
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProductMixComponentAmountUsedType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    public abstract class ProductMixComponentType : IProductMixComponent, IRcdEntityProcessor
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string cropInputComponentRef;


        /// <summary>
        /// Repository tag to use for liquid solution rates.
        /// </summary>
        private const int LiquidSolnRateRepTag = 31;

        /// <summary>
        /// Repository tag to use for dry or gas solution rates.
        /// </summary>
        private const int MassSolnRateRepTag = 32;

        private IProduct _product;

        /// <summary>
        /// Gets or sets the solution rate.
        /// </summary>
        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public abstract VariableNumber SolutionRate { get; set; }

        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public IProduct Product
        {
            get { return this._product; }

            set
            {
                ModelUtil.VerifyNotNull(value, "Product");

                this._product = value;
                this.cropInputComponentRef = ModelUtil.ConvertGuid(value.ID);
            }
        }
        #region IEntityProcessor members
        public virtual void SetReferences()
        {
            throw (new NotSupportedException());
        }

        public virtual void SetReferences(ISetup setup)
        {
            this._product = setup.FindProduct(new Guid(this.cropInputComponentRef));
        }

        public virtual bool ValidateReferences(ICollection<string> errors)
        {
            if (this._product == null)
            {
                errors.Add(ModelUtil.FormValidationError(typeof(IProductMixComponent).Name,
                    "Missing crop input component (product)."));
            }

            VariableNumber solnRate = this.SolutionRate;
            if (solnRate != null)
            {
                // The solution rate may be either a liquid (31) or a mass (32) rate.
                if (!ModelUtil.RepresentationMatches(solnRate, LiquidSolnRateRepTag) &&
                !ModelUtil.RepresentationMatches(solnRate, MassSolnRateRepTag))
                {
                    errors.Add(ModelUtil.FormValidationError(
                        typeof(IProductMixComponent).Name + ".SolutionRate",
                        String.Format(Strings.InvalidRepDomainIdErrorFmt,
                        ModelUtil.GetRepDomainId(solnRate), ModelUtil.GetRepDomainIDs(
                        new int[] { LiquidSolnRateRepTag, MassSolnRateRepTag }, '/'))));
                }
            }

            return errors.Count == 0;
        }
        #endregion


        /// <summary>
        /// Verifies proposed solution rates are bounded by supported physical domain entities.
        /// </summary>
        /// <param name="num">Proposed solution rate.</param>
        protected void VerifySolutionRate(VariableNumber num)
        {
            int[] tags = { ProductMixComponentType.LiquidSolnRateRepTag,
                ProductMixComponentType.MassSolnRateRepTag };

            ModelUtil.VerifyRepresentation(num, tags, "SolutionRate");
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace =
        "urn:schemas-rallaria-com:RCD:TankFillCalculator")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class ProductMixComponentAmountUsedType :
        ProductMixComponentType, ITankMixCarrier,
        IProductAmountUse, ITankMixComponent
    {
        /// <remarks/>
        public VariableRepresentationValueType vrProvidedAmountUse;

        /// <remarks/>
        public VariableRepresentationValueType vrRateUse;

        private VariableNumber _rateUse;
        private VariableNumber _providedAmountUse;

        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public override VariableNumber SolutionRate
        {
            get { return null; }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Rate in which the product will be used in the field.
        /// </summary>
        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public VariableNumber RateUse
        {
            get { return this._rateUse;}
        }

        /// <summary>
        /// Provided amount of product used in the field.
        /// </summary>
        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public VariableNumber ProvidedAmountUse
        {
            get { return this._providedAmountUse; }
        }

        public override void SetReferences(ISetup setup)
        {
            base.SetReferences(setup);

            this._rateUse = ModelUtil.CreateVariableNum(this.vrRateUse);
            this._providedAmountUse = ModelUtil.CreateVariableNum(this.vrProvidedAmountUse);

            this.ClearNamespaces();
        }

        /// <summary>
        /// Clears rep domain, rep tag and code page namespaces.
        /// </summary>
        private void ClearNamespaces()
        {
            ModelUtil.ClearNamespace(this.vrProvidedAmountUse);
            ModelUtil.ClearNamespace(this.vrRateUse);
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true,
        Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class ProductMixTypeProductMixComponent : ProductMixComponentType,
        IProductMixComponent, IRcdEntityProcessor
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SolutionRate")]
        public VariableRepresentationValueType _SolutionRate;

        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public override VariableNumber SolutionRate
        {
            get { return ModelUtil.CreateVariableNum(this._SolutionRate); }
            set
            {
                ModelUtil.VerifyNotNull(value, "SolutionRate");

                ModelUtil.SetType(ref this._SolutionRate, value);
            }
        }
        #region IEntityProcessor members
        public override void SetReferences(ISetup setup)
        {
            base.SetReferences(setup);
            ModelUtil.ClearNamespace(this._SolutionRate);
        }
        #endregion

        #region Helper methods
        internal static ProductMixTypeProductMixComponent Create(IProductMixComponent entity)
        {
            return (ProductMixTypeProductMixComponent)((ProductMixTypeProductMixComponent)entity).MemberwiseClone();
        }
        #endregion
    }
    #endregion
}
