namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using RallaRia.Representation.RepresentationSystem;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class JobTypeJobFieldDefinitionPrescriptionLayerRef : EntityReplicationRefType, IJobPrescriptionLayerReference {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int operationID;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string representation;
        
        /// <summary>
        /// Constructs a new JobTypeJobFieldDefinitionPrescriptionLayerRef.
        /// </summary>
        public JobTypeJobFieldDefinitionPrescriptionLayerRef() {
        }
        
        /// <summary>
        /// Constructs a new JobTypeJobFieldDefinitionPrescriptionLayerRef.
        /// </summary>
        /// <param name="rxID">The id of the prescription layer.</param>
        /// <param name="rxRepresentation">The representation of the prescription layer.</param>
        /// <param name="opID">The operation number.</param>
        public JobTypeJobFieldDefinitionPrescriptionLayerRef(global::System.Guid rxID, string rxRepresentation, int opID) {
            ModelUtil.VerifyNotNull(rxRepresentation, "rxRepresentation");
            if(opID < 0) { throw new ArgumentOutOfRangeException("opID"); }
            this.eridRef = ModelUtil.ConvertGuid(rxID);
            this.representation = rxRepresentation;
            this.operationID = opID;
        }
        
        /// <summary>
        /// The unique ID of the prescription layer.
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Prescription ID")]
        public Guid RxLayerID {
            get {
                if(string.IsNullOrEmpty(eridRef)) { return Guid.Empty; }
                return new Guid(eridRef);
            }
            set {
                eridRef = ModelUtil.ConvertGuid(value);
            }
        }
        
        /// <summary>
        /// The unique ID of the operation.
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Operation ID")]
        public int OperationID {
            get {
                return operationID;
            }
            set {
                if(value < 0){ throw new ArgumentOutOfRangeException("value"); }
                operationID = value;
            }
        }
        
        /// <summary>
        /// The representation of the prescription.
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Prescription Representation")]
        public string RxRepresentation {
            get {
                return representation;
            }
            set {
                ModelUtil.VerifyNotNull(value, "RxRepresentation");
                representation = value;
            }
        }
        #region Internals

        /// <summary>
        /// Creates a new instance of JobTypeJobFieldDefinitionPrescriptionLayerRef from an object.
        /// </summary>
        internal static JobTypeJobFieldDefinitionPrescriptionLayerRef Create(IJobPrescriptionLayerReference entity) {
            JobTypeJobFieldDefinitionPrescriptionLayerRef rv = new JobTypeJobFieldDefinitionPrescriptionLayerRef();
            Set(rv, (JobTypeJobFieldDefinitionPrescriptionLayerRef)entity);
            return rv;
        }
        
        /// <summary>
        /// Sets all fields of this object, deep copying the given object as necessary.
        /// </summary>
        internal static void Set(JobTypeJobFieldDefinitionPrescriptionLayerRef toSet, JobTypeJobFieldDefinitionPrescriptionLayerRef toCopy) {
            toSet.eridRef = toCopy.eridRef;
            toSet.operationID = toCopy.operationID;
            toSet.representation = toCopy.representation;
        }
        #endregion
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AddressType : EntityReplicationNamedType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string addressTypeRef;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string line1;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string line2;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string line3;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string city;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string county;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string state;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string postalCode;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string country;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class ProductDetails : EntityReplicationNamedStateType, IProductDetail {
        
        /// <remarks/>
        [XmlElement("productDetailsProductType", typeof(DefinedTypeRepresentationValue))]
        [XmlElement("productDetailsSeedType", typeof(DefinedTypeRepresentationValue))]
        [XmlChoiceIdentifier("_ItemElementName")]
        public DefinedTypeRepresentationValue _Item;
        
        /// <remarks/>
        [XmlIgnore()]
        public ItemChoiceType _ItemElementName;
        
        /// <remarks/>
        [XmlElement("BooleanValue", typeof(bool))]
        [XmlElement("VariableValue", typeof(VariableRepresentationValueType))]
        public object _Item1;

        /// <summary>
        /// Constructs a new ProductDetails.
        /// </summary>
        public ProductDetails() {
        }

        /// <summary>
        /// Constructs a new ProductDetails.
        /// </summary>
        /// <param name="id">The unique identifier of the entity.</param>
        /// <param name="hostID">The unique identifier of the host entity.</param>
        public ProductDetails(Guid id, Guid hostID) : base(id, hostID) { }

        /// <summary>
        /// The type of this product detail.
        /// </summary>
        [XmlIgnore()]
        public ProductDetailType Type {
            get {
                ProductDetailType detailType = default(ProductDetailType);
                switch(_Item.value) {
                    case "dtiBufferZone":
                        detailType = (ProductDetailType.BufferZone);
                        break;
                    case "dtiWaitingTime":
                        detailType = (ProductDetailType.WaitingTime);
                        break;
                    case "dtiProductContent":
                        detailType = (ProductDetailType.ProductContent);
                        break;
                    case "dtiActiveIngredient":
                        detailType = (ProductDetailType.ActiveIngredient);
                        break;
                    case "dtiProductLimitIndication":
                        detailType = (ProductDetailType.ProductLimitIndication);
                        break;
                    case "dtiThousandCropWeight":
                        detailType = ProductDetailType.ThousandCropWeight;
                        break;
                    case "dtiPrimingInformation":
                        detailType = (ProductDetailType.PrimingInformation);
                        break;
                    case "dtiGerminationRate":
                        detailType = (ProductDetailType.GerminationRate);
                        break;
                    case "dtiGmoInformation":
                        detailType = (ProductDetailType.GmoInformation);
                        break;
                }
                return detailType;
            }

            set {
                ModelUtil.VerifyNotNull(value, "Type");
                DefinedTypeValue valType;
                switch(value) {
                    case ProductDetailType.BufferZone :
                        valType = ModelUtil.CreateDefinedTypeVal("dtProductDetailsProductType", "dtiBufferZone");
                        _ItemElementName = ItemChoiceType.productDetailsProductType;
                        break;
                    case ProductDetailType.WaitingTime :
                        valType = ModelUtil.CreateDefinedTypeVal("dtProductDetailsProductType", "dtiWaitingTime");
                        _ItemElementName = ItemChoiceType.productDetailsProductType;
                        break;
                    case ProductDetailType.ProductContent :
                        valType = ModelUtil.CreateDefinedTypeVal("dtProductDetailsProductType", "dtiProductContent");
                        _ItemElementName = ItemChoiceType.productDetailsProductType;
                        break;
                    case ProductDetailType.ActiveIngredient:
                        valType = ModelUtil.CreateDefinedTypeVal("dtProductDetailsProductType", "dtiActiveIngredient");
                        _ItemElementName = ItemChoiceType.productDetailsProductType;
                        break;
                    case ProductDetailType.ProductLimitIndication :
                        valType = ModelUtil.CreateDefinedTypeVal("dtProductDetailsProductType", "dtiProductLimitIndication");
                        _ItemElementName = ItemChoiceType.productDetailsProductType;
                        break;
                    case ProductDetailType.ThousandCropWeight :
                        valType = ModelUtil.CreateDefinedTypeVal("dtProductDetailsSeedType", "dtiThousandCropWeight");
                        _ItemElementName = ItemChoiceType.productDetailsSeedType;
                        break;
                    case ProductDetailType.PrimingInformation :
                        valType = ModelUtil.CreateDefinedTypeVal("dtProductDetailsSeedType", "dtiPrimingInformation");
                        _ItemElementName = ItemChoiceType.productDetailsSeedType;
                        break;
                    case ProductDetailType.GerminationRate :
                        valType = ModelUtil.CreateDefinedTypeVal("dtProductDetailsSeedType", "dtiGerminationRate");
                        _ItemElementName = ItemChoiceType.productDetailsSeedType;
                        break;
                    case ProductDetailType.GmoInformation :
                        valType = ModelUtil.CreateDefinedTypeVal("dtProductDetailsSeedType", "dtiGmoInformation");
                        _ItemElementName = ItemChoiceType.productDetailsSeedType;
                        break;
                    default :
                        throw new NotSupportedException(string.Format(Strings.InvalidEnumeratedTypeErrorFmt, value));
                }

                ModelUtil.SetType(ref _Item, valType);
            }
        }

        /// <summary>
        /// True if the value of this detail is a variable, false if a bool.
        /// </summary>
        public bool IsVariableValue { get { return _Item1 != null && _Item1 is VariableRepresentationValueType; } }

        /// <summary>
        /// Gets and sets the value of this detail.
        /// <see cref="IsVariableValue"/>
        /// </summary>
        /// <exception cref="System.ArgumentException">
        /// If the argument is invalid.
        /// </exception>
        [XmlIgnore()]
        public VariableNumber VariableValue {
            get { return _Item1 == null ? null : ModelUtil.CreateVariableNum(_Item1 as VariableRepresentationValueType); }
            set {
                if(value != null) {
                    switch(Type) {
                        case ProductDetailType.BufferZone :
                            ModelUtil.VerifyRepresentation(value, BufferZoneRepTag, "Value");
                            break;
                        case ProductDetailType.WaitingTime :
                            ModelUtil.VerifyRepresentation(value, WaitingTimeRepTag, "Value");
                            break;
                        case ProductDetailType.ProductContent :
                            ModelUtil.VerifyRepresentation(value, ProductContentRepTag, "Value");
                            break;
                        case ProductDetailType.ActiveIngredient:
                            ModelUtil.VerifyRepresentation(value, ActiveIngredientTags, "Value");
                            break;
                        case ProductDetailType.ProductLimitIndication :
                            ModelUtil.VerifyRepresentation(value, ProductLimitIndicationRepTags, "Value");
                            break;
                        case ProductDetailType.ThousandCropWeight :
                            ModelUtil.VerifyRepresentation(value, ThousandCropWeightRepTag, "Value");
                            break;
                        case ProductDetailType.PrimingInformation :
                            ModelUtil.VerifyRepresentation(value, PrimingInformationRepTags, "Value");
                            break;
                        case ProductDetailType.GerminationRate:
                            ModelUtil.VerifyRepresentation(value, GerminationRateRepTag, "Value");
                            break;
                        case ProductDetailType.GmoInformation :
                            throw new NotSupportedException(string.Format(Strings.InvalidEnumeratedTypeErrorFmt, value));
                    }
                }
                VariableRepresentationValueType valType = null;
                ModelUtil.SetType(ref valType, value);
                _Item1 = valType;
            }
        }

        private static readonly int[] ActiveIngredientTags = {252, 253};
        private static readonly int[] ProductLimitIndicationRepTags = {255, 254};
        private static readonly int[] PrimingInformationRepTags = {257, 258, 259};

        private const int BufferZoneRepTag = 249;
        private const int WaitingTimeRepTag = 250;
        private const int ProductContentRepTag = 251;
        private const int ThousandCropWeightRepTag = 256;
        private const int GerminationRateRepTag = 260;
        
        /// <summary>
        /// True if the value of this detail is boolean, false if a variable.
        /// </summary>
        public bool IsBooleanValue { get { return !IsVariableValue; } }

        /// <summary>
        /// Gets and sets the value of this detail.
        /// <see cref="IsBooleanValue"/>.
        /// </summary>
        /// <exception cref="System.ArgumentException">
        /// If the argument is invalid.
        /// </exception>
        [XmlIgnore()]
        public bool BooleanValue {
            get { return _Item1 is bool && System.Convert.ToBoolean(_Item1); }
            set {
                if(Type != ProductDetailType.GmoInformation) {
                    throw new NotSupportedException(string.Format(Strings.InvalidEnumeratedTypeErrorFmt, value));
                }
                _Item1 = value;
            }
        }

        /// <summary>
        /// If you update this Schema (the class that this method is a part of), make sure you update this method to reflect the change.
        /// </summary>
        public override void SetReferences() {
            base.SetReferences();
            if(_Item1 is VariableRepresentationValueType)
                ModelUtil.ClearNamespace(((VariableRepresentationValueType) _Item1));
            
            ModelUtil.ClearNamespace(_Item);
        }

        #region Internals

        /// <summary>
        /// Creates a shallow copy if the given object is a different implementation of IProductDetail than we have.
        /// </summary>
        internal static ProductDetails Create(IProductDetail entity) {
            return (entity is ProductDetails) ? (ProductDetails) ((ProductDetails) entity).MemberwiseClone() : ModelUtil.CreateShallowCopy<ProductDetails>(entity);
        }

        /// <summary>
        /// Gets whether the given IProductDetail is equivalent to the given parameters.
        /// </summary>
        public static bool AreEqual(IProductDetail productDetail, string name, ProductDetailType type, VariableNumber value) {
            if(productDetail.Name == name && productDetail.Type == type) {
                if(productDetail.VariableValue != null && value != null) {
                    return (productDetail.VariableValue.Representation == value.Representation
                            && productDetail.VariableValue.SourceValue == value.SourceValue
                            && productDetail.VariableValue.SourceUnitOfMeasure == value.SourceUnitOfMeasure);
                } else if(productDetail.VariableValue == null && value == null) {
                    return true;
                }
                
            }
            return false;
        }

        #endregion

    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract class UserDefinedBaseType : EntityReplicationNamedStateType {

        /// <summary>
        /// Constructs a new UserDefinedType.
        /// </summary>
        protected UserDefinedBaseType() {
        }

        /// <summary>
        /// Constructs a new UserDefinedType.
        /// </summary>
        /// <param name="id">The unique identifier of the entity.</param>
        /// <param name="hostID">The unique identifier of the host entity.</param>
        protected UserDefinedBaseType(Guid id, Guid hostID) : base(id, hostID) { }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperatorType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class ParticipantType : EntityReplicationNamedStateType, IClient {

        /// <summary>
        /// Constructs a new ParticipantType.
        /// </summary>
        public ParticipantType() {
        }

        /// <summary>
        /// Constructs a new ParticipantType.
        /// </summary>
        /// <param name="id">The unique identifier of the entity.</param>
        /// <param name="hostID">The unique identifier of the host entity.</param>
        public ParticipantType(Guid id, Guid hostID) : base(id, hostID) { }

        #region Internals

        /// <summary>
        /// Create shallow copy of a fresh object.
        /// </summary>
        internal static new ParticipantType Create(IClient entity) {
            return (ParticipantType) ((ParticipantType) entity).MemberwiseClone();
        }

        #endregion
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class OperatorType : ParticipantType, IOperator {

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string operatorLicense;

        /// <summary>
        ///  Constructs a new OperatorType.
        /// </summary>
        public OperatorType() {
        }

        /// <summary>
        /// Constructs a new OperatorType.
        /// </summary>
        /// <param name="id">The unique identifier of the entity.</param>
        /// <param name="hostID">The unique identifier of the host entity.</param>
        public OperatorType(Guid id, Guid hostID) : base(id, hostID) { }

        /// <summary>
        /// The Operator's license number. Non-null and maximum-length of 20 characters.
        /// </summary>
        [XmlIgnore()]
        public string LicenseNumber {
            get { return this.operatorLicense; }
            set {
                ModelUtil.VerifyNotNull(value, "LicenseNumber");
                if(value.Length > 20) { throw new ArgumentOutOfRangeException("value", string.Format(Strings.StringTooBigErrorFmt, "LicenseNumber", 20)); }
                this.operatorLicense = value;
            }
        }

        #region Internals

        /// <summary>
        /// Create shallow copy of a fresh object.
        /// </summary>
        internal static new OperatorType Create(IOperator entity) {
            return (OperatorType) ((OperatorType) entity).MemberwiseClone();
        }

        #endregion
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FertilizerType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ChemicalType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public abstract class ProductType : CropInputComponentType, IProduct {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ProductTypeMaterialClassification materialClassification;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool materialClassificationSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string epaRegistrationNumber;
        private IProductType _prodType;

        /// <summary>
        /// Constructs a new ProductType.
        /// </summary>
        protected ProductType() {
        }

        /// <summary>
        /// Constructs a new ProductType.
        /// </summary>
        /// <param name="id">The unique identifier of the entity.</param>
        /// <param name="hostID">The unique identifier of the host entity.</param>
        /// <param name="prodType">The ProductType of this ProductType.</param>
        protected ProductType(Guid id, Guid hostID, IProductType prodType) : base(id, hostID) {
            _prodType = prodType;
            MaterialClassification = MaterialClassification.NotApplicable;
        }
        
        /// <summary>
        /// Type of material classification the product is [Gas | Liquid | Dry].
        /// NotApplicable if the product is none of these types.
        /// </summary>
        [XmlIgnore()]
        public MaterialClassification MaterialClassification {
            get {
                if(this.materialClassificationSpecified) {
                    switch(this.materialClassification) {
                        case ProductTypeMaterialClassification.Dry:
                            return global::RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.MaterialClassification.Dry;
                        case ProductTypeMaterialClassification.Gas:
                            return global::RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.MaterialClassification.Gas;
                        case ProductTypeMaterialClassification.Liquid:
                            return global::RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.MaterialClassification.Liquid;
                    }
                }
                return MaterialClassification.NotApplicable;
            }
            set {
                this.materialClassificationSpecified = true;
                switch(value) {
                    case MaterialClassification.Dry:
                        this.materialClassification = ProductTypeMaterialClassification.Dry;
                        break;
                    case MaterialClassification.Gas:
                        this.materialClassification = ProductTypeMaterialClassification.Gas;
                        break;
                    case MaterialClassification.Liquid:
                        this.materialClassification = ProductTypeMaterialClassification.Liquid;
                        break;
                    case MaterialClassification.NotApplicable:
                        this.materialClassificationSpecified = false;
                        break;
                }
            }
        }
        
        /// <summary>
        ///567P-25125-999900 Will have to be assigned by the manufacturer.
        /// Will call EPA to register new product. The "567" = B. The
        /// manufacturing establishment number = P;
        /// Company Product number; Internal State Distribution number 999900 provided by State.
        /// Empty if not set.
        /// </summary>
        [XmlIgnore()]
        public string EPARegistrationNumber {
            get { return this.epaRegistrationNumber ?? string.Empty; }
            set {
                ModelUtil.VerifyNotNull(value, "EPARegistrationNumber");
                this.epaRegistrationNumber = value != string.Empty ? value : null;
            }
        }

        /// <summary>
        /// The product type that this entity is.
        /// </summary>
        [XmlIgnore()]
        public IProductType ProdType {
            get { return _prodType; }
            set { _prodType = value; }
        }

        /// <summary>
        /// Verifies a ProductDetail for validity within this instance and its sub-classes.
        /// </summary>
        public override bool VerifyProductDetail(IProductDetail productDetail) {
            if(productDetail.Type != ProductDetailType.BufferZone && productDetail.Type != ProductDetailType.WaitingTime
                && productDetail.Type != ProductDetailType.ProductContent && productDetail.Type != ProductDetailType.ActiveIngredient && productDetail.Type != ProductDetailType.ProductLimitIndication) {
                throw new TargetStreamException(Strings.ProductDetailWrongProductType);
            }
            return true;
        }
    }
}
