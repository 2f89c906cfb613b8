/*
 * Maps material classifications between the EIC and CDF enumerations. Fertilizer and Seed keep
 * their names, EIC Chemical pairs with CDF PesticideOrChemical, and every other value becomes
 * Other in either direction.
 */
using Eic = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using Cdf = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters
{
    ///<summary>
    ///Converts the Product classification from one implementation to the other
    ///</summary>
    public static class MaterialClassificationConverter
    {
        /// <summary>
        /// Convert EIC classification to CDF classification
        /// </summary>
        /// <param name="eicMaterialClassification">EIC classification</param>
        /// <returns>CDF classification</returns>
        public static Cdf.MaterialClassification Convert(Eic.MaterialClassification eicMaterialClassification)
        {
            switch (eicMaterialClassification)
            {
                case Eic.MaterialClassification.Fertilizer:
                    return Cdf.MaterialClassification.Fertilizer;
                case Eic.MaterialClassification.Seed:
                    return Cdf.MaterialClassification.Seed;
                case Eic.MaterialClassification.Chemical:
                    // The one renamed pair: Chemical round-trips as Chemical to
                    // PesticideOrChemical and back to Chemical.
                    return Cdf.MaterialClassification.PesticideOrChemical;
                default:
                    return Cdf.MaterialClassification.Other;
            }
        }

        /// <summary>
        /// Convert CDF classification to EIC classification
        /// </summary>
        /// <param name="commonModelMaterialClassification">CDF classification</param>
        /// <returns>EIC classification</returns>
        public static Eic.MaterialClassification Convert(Cdf.MaterialClassification? commonModelMaterialClassification)
        {
            // The CDF side is nullable; a null input skips the switch and ends as Other.
            if (commonModelMaterialClassification != null)
            {
                switch (commonModelMaterialClassification.Value)
                {
                    case Cdf.MaterialClassification.Fertilizer:
                        return Eic.MaterialClassification.Fertilizer;
                    case Cdf.MaterialClassification.Seed:
                        return Eic.MaterialClassification.Seed;
                    case Cdf.MaterialClassification.PesticideOrChemical:
                        return Eic.MaterialClassification.Chemical;
                }
            }
            // Reached for null and for any CDF value without a case, such as Cdf Other.
            return Eic.MaterialClassification.Other;
        }
    }
}
