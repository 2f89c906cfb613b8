/*
 * Converts between the EIC product detail type enumeration and a CDF DefinedTypeValue. The
 * EIC-to-CDF direction builds a new DefinedTypeValue from a defined-type member and a
 * representation. Seed-related details use the seed-type representation; the rest use the
 * product-type representation. The reverse direction reads the member's DomainId and compares it
 * with fixed strings.
 */
using RallaRia.Representation.RepresentationSystem;
using Eic = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters
{
    public class ProductDetailTypeConverter
    {
        /// <summary>
        /// Convert the EIC product detail type to the CDF defined value
        /// </summary>
        /// <param name="productDetailType">The EIC Product detail type</param>
        /// <returns>The CDF product detail type</returns>
        public static DefinedTypeValue Convert(Eic.ProductDetailType productDetailType)
        {
            // All of the mapping is done in GetTypeValue.
            return GetTypeValue(productDetailType);
        }

        /// <summary>
        /// Convert the CDF defined value to the EIC product detail type
        /// </summary>
        /// <param name="cdfDefinedValue">The CDF Product detail type</param>
        /// <returns>The EIC product detail type</returns>
        public static Eic.ProductDetailType Convert(DefinedTypeValue cdfDefinedValue)
        {
            // Any DomainId not listed below, for example one produced from dtiOther, comes back as
            // BufferZone, so an unknown type does not survive a round trip.
            var eicProductDetailType = Eic.ProductDetailType.BufferZone;
            // The value and its EnumerationMember are dereferenced without a null check, so both
            // must be non-null.
            switch (cdfDefinedValue.EnumerationMember.DomainId)
            {
                case "dtiActiveIngredient":
                    eicProductDetailType = Eic.ProductDetailType.ActiveIngredient;
                    break;
                case "dtiBufferZone":
                    eicProductDetailType = Eic.ProductDetailType.BufferZone;
                    break;
                case "dtiProductContent":
                    eicProductDetailType = Eic.ProductDetailType.ProductContent;
                    break;
                case "dtiGerminationRate":
                    eicProductDetailType = Eic.ProductDetailType.GerminationRate;
                    break;
                case "dtiGmoInformation":
                    eicProductDetailType = Eic.ProductDetailType.GmoInformation;
                    break;
                case "dtiProductLimitIndication":
                    eicProductDetailType = Eic.ProductDetailType.ProductLimitIndication;
                    break;
                case "dtiPrimingInformation":
                    eicProductDetailType = Eic.ProductDetailType.PrimingInformation;
                    break;
                case "dtiThousandCropWeight":
                    eicProductDetailType = Eic.ProductDetailType.ThousandCropWeight;
                    break;
                case "dtiWaitingTime":
                    eicProductDetailType = Eic.ProductDetailType.WaitingTime;
                    break;
            }
            return eicProductDetailType;
        }

        private static DefinedTypeValue GetTypeValue(Eic.ProductDetailType type)
        {
            // These defaults apply to any EIC value without a case: the member is dtiOther with
            // the product-type representation.
            var definedType = DefinedTypeEnumerationInstanceList.dtiOther;
            var definedRepresentation = RepresentationInstanceList.dtProductDetailsProductType;
            switch (type)
            {
                case Eic.ProductDetailType.ActiveIngredient:
                    definedType = DefinedTypeEnumerationInstanceList.dtiActiveIngredient;
                    break;
                case Eic.ProductDetailType.BufferZone:
                    definedType = DefinedTypeEnumerationInstanceList.dtiBufferZone;
                    break;
                case Eic.ProductDetailType.ProductContent:
                    definedType = DefinedTypeEnumerationInstanceList.dtiProductContent;
                    break;
                // GerminationRate, GmoInformation, PrimingInformation and ThousandCropWeight are
                // the only cases that switch to the seed-type representation.
                case Eic.ProductDetailType.GerminationRate:
                    definedType = DefinedTypeEnumerationInstanceList.dtiGerminationRate;
                    definedRepresentation = RepresentationInstanceList.dtProductDetailsSeedType;
                    break;
                case Eic.ProductDetailType.GmoInformation:
                    definedType = DefinedTypeEnumerationInstanceList.dtiGmoInformation;
                    definedRepresentation = RepresentationInstanceList.dtProductDetailsSeedType;
                    break;
                case Eic.ProductDetailType.ProductLimitIndication:
                    definedType = DefinedTypeEnumerationInstanceList.dtiProductLimitIndication;
                    break;
                case Eic.ProductDetailType.PrimingInformation:
                    definedType = DefinedTypeEnumerationInstanceList.dtiPrimingInformation;
                    definedRepresentation = RepresentationInstanceList.dtProductDetailsSeedType;
                    break;
                case Eic.ProductDetailType.ThousandCropWeight:
                    definedType = DefinedTypeEnumerationInstanceList.dtiThousandCropWeight;
                    definedRepresentation = RepresentationInstanceList.dtProductDetailsSeedType;
                    break;
                // WaitingTime, like ActiveIngredient, BufferZone, ProductContent and
                // ProductLimitIndication, keeps the product-type representation.
                case Eic.ProductDetailType.WaitingTime:
                    definedType = DefinedTypeEnumerationInstanceList.dtiWaitingTime;
                    break;
            }
            // A new DefinedTypeValue is built on every call.
            return new DefinedTypeValue(definedRepresentation, definedType);
        }
    }
}
