using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;

using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    [Serializable()]
    public class TransportProductTransportType : TransportBaseType, IProductTransport
    {
        #region Consructors
        public TransportProductTransportType()
        {
            Type = TransportType.Product;
        }

        public TransportProductTransportType(TransportProductClass productClass, IBrandedEntity product)
        {
            Type = TransportType.Product;
            _product = product;
            ProductClass = productClass;
            Product = product;
        }

        public TransportProductTransportType(TransportProductClass productClass, IProductMix productMix)
        {
            Type = TransportType.Product;
            _productMix = productMix;
            ProductClass = productClass;
            ProductMix = productMix;
        }

        #endregion Consructors

        #region Product Models
        public DefinedTypeRepresentationValue dtProductClass;

        private TransportProductClass _productClass;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TransportProductClass ProductClass
        {
            get
            {
                return _productClass;
            }
            set
            {
                ModelUtil.VerifyNotNull((object)value, "TransportProductClass");
                if (_product != null)
                {
                    VerifyProductClassAndProduct(value, _product);
                }
                else
                {
                    if (_productMix != null)
                    {
                        VerifyProductClassAndProductMix(value, _productMix);
                    }
                }
                _productClass = value;
                DefinedTypeValue newDt;
                switch (value)
                {
                    case TransportProductClass.Application:
                        {
                            newDt = ModelUtil.CreateDefinedTypeVal("dtOperationClass", "dtiApplication");
                            break;
                        }
                    case TransportProductClass.Harvest:
                        {
                            newDt = ModelUtil.CreateDefinedTypeVal("dtOperationClass", "dtiHarvest");
                            break;
                        }
                    case TransportProductClass.Seeding:
                        {
                            newDt = ModelUtil.CreateDefinedTypeVal("dtOperationClass", "dtiSeeding");
                            break;
                        }
                    case TransportProductClass.Other:
                        {
                            newDt = ModelUtil.CreateDefinedTypeVal("dtOperationClass", "dtiOther");
                            break;
                        }
                    default:
                        {
                            throw new NotSupportedException(string.Format(Strings.InvalidEnumeratedTypeErrorFmt, value));
                        }
                }
                ModelUtil.SetType(ref dtProductClass, newDt);
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsProduct
        {
            get
            {
                return _product != null;
            }
        }

        private IBrandedEntity _product;
        [System.Xml.Serialization.XmlElement("ProductRef")]
        public EntityReplicationRefType _ProductRef;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IBrandedEntity Product
        {
            get
            {
                return _product;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "Product");
                VerifyProductClassAndProduct(_productClass, value);
                _product = value;
                EntityReplicationRefType.Set(ref _ProductRef, value as EntityReplicationType);
            }
        }


        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsProductMix
        {
            get
            {
                return _productMix != null;
            }
        }

        private IProductMix _productMix;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IProductMix ProductMix
        {
            get
            {
                return _productMix;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "ProductMix");
                _productMix = value;
                EntityReplicationRefType.Set(ref _ProductRef, value as EntityReplicationType);
            }
        }
        #endregion Product Models

        public override void SetReferences(ISetup setup)
        {
            Type = TransportType.Product;
            _product = setup.FindProduct(new Guid(_ProductRef.eridRef));
            _product = (_product == null) ? setup.FindCropVariety(new Guid(_ProductRef.eridRef)) : _product;
            _productMix = setup.FindProductMix(new Guid(_ProductRef.eridRef));
            _productClass = GetTransportProductClass(dtProductClass.value);
            ModelUtil.ClearNamespace(dtProductClass);
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            if (_ProductRef != null && (Product == null && ProductMix == null))
            {
                errors.Add(ModelUtil.FormValidationError("IProductTransport", "Missing Product."));
            }
            return errors.Count == 0;
        }

        internal static TransportProductTransportType Create(ITransport entity)
        {
            return (TransportProductTransportType)((TransportProductTransportType)entity).MemberwiseClone();
        }

        private static void VerifyProductClassAndProduct(TransportProductClass productClass, IBrandedEntity product)
        {
            if (!IsValidCombo(productClass, product))
            {
                throw new ArgumentOutOfRangeException(Strings.ProductTransportWrongOperationAndProduct);
            }
        }

        private static void VerifyProductClassAndProductMix(TransportProductClass productClass, IProductMix productMix)
        {
            if (!IsValidCombo(productClass, productMix))
            {
                throw new ArgumentOutOfRangeException(Strings.ProductTransportWrongOperationAndProduct);
            }
        }

        private static bool IsValidCombo(TransportProductClass productClass, IBrandedEntity product)
        {
            if (productClass == TransportProductClass.Application)
            {
                if (IsProductChemical(product) || IsProductFertilizer(product))
                {
                    return true;
                }
            }
            else if (productClass == TransportProductClass.Harvest || productClass == TransportProductClass.Seeding)
            {
                if (IsProductCrop(product))
                {
                    return true;
                }
            }
            else if (productClass == TransportProductClass.Other)
            {
                return true;
            }

            return false;
        }

        private static bool IsValidCombo(TransportProductClass productClass, IProductMix product)
        {
            if ((productClass == TransportProductClass.Application) && (product!=null))
            {
                return true;
            }
            else if (productClass == TransportProductClass.Other)
            {
                return true;
            }
            return false;
        }

        private static TransportProductClass GetTransportProductClass(string name)
        {
            switch (name)
            {
                case "dtiApplication":
                    return TransportProductClass.Application;
                case "dtiHarvest":
                    return TransportProductClass.Harvest;
                case "dtiSeeding":
                    return TransportProductClass.Seeding;
                case "dtiOther":
                    return TransportProductClass.Other;
                default:
                    throw new NotSupportedException(string.Format(Strings.InvalidEnumeratedTypeErrorFmt, name));
            }
        }

        private static bool IsProductChemical(IBrandedEntity product)
        {
            return product is IChemical;
        }

        private static bool IsProductFertilizer(IBrandedEntity product)
        {
            return product is IFertilizer;
        }

        private static bool IsProductCrop(IBrandedEntity product)
        {
            return product is ICropVariety;
        }

    }
}
