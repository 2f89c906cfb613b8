using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    [XmlInclude(typeof(CropVarietyType))]
    [XmlInclude(typeof(ProductType))]
    [XmlInclude(typeof(FertilizerType))]
    [XmlInclude(typeof(ChemicalType))]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    public abstract class CropInputComponentType : CropInputType
    {
        [XmlElement("productDetailsRef")]
        public string[] productDetailsRef;

        [XmlAttribute]
        public string brandRef;

        [XmlAttribute]
        public int refID;

        [XmlIgnore]
        public bool refIDSpecified;

        #region public methods
        /// <summary>
        /// Constructor.
        /// NOTE:
        ///   Is needed by Xmlserializer.
        /// </summary>
        protected CropInputComponentType()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">Entity-ID</param>
        /// <param name="hostID">Host Entity-ID</param>
        protected CropInputComponentType(Guid id, Guid hostID)
            : base(id, hostID)
        {
        }
        #endregion

        #region public properties
        [XmlIgnore]
        public int RefID
        {
            get
            {
                return (this.refIDSpecified ? this.refID : -1);
            }
            set
            {
                this.refID = value;
                this.refIDSpecified = (value != -1);
            }
        }

        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public IBrand Brand
        {
            get
            {
                return _brand;
            }
            set
            {
                _brand = value;
                brandRef = (_brand == null ? null : ModelUtil.ConvertGuid(_brand.ID));
            }
        }
        private IBrand _brand;
        
        [TypeConverter(typeof(CollectionConverter<IProductDetail>))]
        [XmlIgnore]
        public IList<IProductDetail> ProductDetails
        {
            get
            {
                return _productDetails;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "ProductDetails");
                SetProductDetails(value, true);
            }
        }
        private IList<IProductDetail> _productDetails = new List<IProductDetail>();
        #endregion


        public override void SetReferences(ISetup setup)
        {
            base.SetReferences(setup);
            if (brandRef != null)
            {
                Brand = setup.FindBrand(new Guid(brandRef));
            }
        }

        public void SetReferences(ICollection<IProductDetail> masterProductDetailsCollection)
        {
            if (productDetailsRef != null)
            {
                foreach (String productDetailIDString in productDetailsRef)
                {
                    Guid productDetailID = new Guid(productDetailIDString);
                    foreach (IProductDetail productDetailFromMasterCollection in masterProductDetailsCollection)
                    {
                        if (productDetailFromMasterCollection.ID == productDetailID)
                        {
                            _productDetails.Add(productDetailFromMasterCollection);
                            break;
                        }
                    }
                }
            }
        }

        public override bool ValidateReferences(ICollection<String> errors)
        {
            if (brandRef != null && Brand == null)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "CropInputComponentType", "Missing Brand"));
                return false;
            }

            IList<IProductDetail> productDetails = this.ProductDetails;
            if (productDetails.Count > 0)
            {
                foreach (IProductDetail pd in productDetails)
                {
                    if (ContainsDuplicateProductDetail(productDetails, pd))
                    {
                        errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), 
                                Strings.ProductDetailSameTypeAndNameError));
                        return false;
                    }
                }
            }

            return true;
        }

        private static bool ContainsDuplicateProductDetail(IEnumerable<IProductDetail> productDetails, IProductDetail productDetail)
        {
            foreach (var pd in productDetails)
            {
                if (pd.ID != productDetail.ID &&
                    pd.Type == productDetail.Type &&
                    pd.Name == productDetail.Name)
                {
                    return true;
                }
            }
            return false;
        }

        #region public abstract methods

        public abstract Boolean VerifyProductDetail(IProductDetail productDetail);
        #endregion

        #region private methods
        internal void SetProductDetails(IList<IProductDetail> value, Boolean doValidation)
        {
            List<String> productDetailIdsToSet = new List<String>();
            _productDetails = value;
            foreach (IProductDetail productDetail in _productDetails) {
                bool doSet = true;
                if (doValidation)
                {
                    doSet = VerifyProductDetail(productDetail);
                }
                if (doSet)
                {
                    productDetailIdsToSet.Add(ModelUtil.ConvertGuid(productDetail.ID));
                }
            }
            productDetailsRef = productDetailIdsToSet.ToArray(); ;
        }

        #endregion
    }
}
