/*
 * Converts an EIC operation type, which may combine several flags, into the CDF operation type by
 * splitting it into its members. Convert tests every EIC member against the input with HasFlag,
 * maps each match through ConvertSingle, and ORs the results together. ConvertSingle is a
 * one-to-one switch that pairs members of the same name and falls back to NotApplicable.
 */
using Eic = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using System;
using System.Linq;
using Cdf = RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters
{
    ///<summary>
    ///Converts the OperationType from one implementation to the other
    ///</summary>
    public static class OperationTypeConverter
    {
        /// <summary>
        /// Converts EIC composite operation types to the CDF implementation
        /// </summary>
        /// <param name="eicOperationType">The EIC composite OperationType to convert</param>
        /// <returns>The CDF composite OperationType</returns>
        public static Cdf.OperationType Convert(Eic.OperationType eicOperationType)
        {
            // The result starts as NotApplicable, and each matched member's CDF value is ORed into
            // it.
            var cdfOperationType = Cdf.OperationType.NotApplicable;
            // Enum.GetValues lists every declared member, so each is checked against the input
            // whatever its position in the enum.
            foreach (Eic.OperationType operationType in Enum.GetValues(typeof (Eic.OperationType)).Cast<Eic.OperationType>())
            {
                // HasFlag is true when all bits of the member are set in the input; for example,
                // Planting combined with Fertilizing matches both members, giving Cdf Planting
                // ORed with Cdf Fertilizing.
                if (eicOperationType.HasFlag(operationType))
                {
                    // A member that ConvertSingle has no case for contributes NotApplicable to the
                    // OR.
                    cdfOperationType |= ConvertSingle(operationType);
                }
            }

            return cdfOperationType;
        }

        /// <summary>
        /// Convert EIC single operation type to CDF single operation type
        /// </summary>
        /// <param name="eicOperationType">Single EIC operation type to convert to CDF</param>
        /// <returns>CDF operation type</returns>
        private static Cdf.OperationType ConvertSingle(Eic.OperationType eicOperationType)
        {
            // Any value without a case below, including a combination of flags passed directly,
            // returns NotApplicable.
            var cdfOperationType = Cdf.OperationType.NotApplicable;
            // Each case pairs an EIC member with the CDF member of the same name, so the two
            // enums' bit values are not assumed to agree.
            switch (eicOperationType)
            {
                case Eic.OperationType.Aerating:
                    cdfOperationType = Cdf.OperationType.Aerating;
                    break;
                case Eic.OperationType.Bedding:
                    cdfOperationType = Cdf.OperationType.Bedding;
                    break;
                case Eic.OperationType.Cultivation:
                    cdfOperationType = Cdf.OperationType.Cultivation;
                    break;
                case Eic.OperationType.Fertilizing:
                    cdfOperationType = Cdf.OperationType.Fertilizing;
                    break;
                case Eic.OperationType.Harvest:
                    cdfOperationType = Cdf.OperationType.Harvest;
                    break;
                case Eic.OperationType.HarvestSorting:
                    cdfOperationType = Cdf.OperationType.HarvestSorting;
                    break;
                case Eic.OperationType.NotApplicable:
                    cdfOperationType = Cdf.OperationType.NotApplicable;
                    break;
                case Eic.OperationType.Planting:
                    cdfOperationType = Cdf.OperationType.Planting;
                    break;
                case Eic.OperationType.Scouting:
                    cdfOperationType = Cdf.OperationType.Scouting;
                    break;
                case Eic.OperationType.Spraying:
                    cdfOperationType = Cdf.OperationType.Spraying;
                    break;
                case Eic.OperationType.Tillage:
                    cdfOperationType = Cdf.OperationType.Tillage;
                    break;
                case Eic.OperationType.Transport:
                    cdfOperationType = Cdf.OperationType.Transport;
                    break;
                case Eic.OperationType.SoilSampling:
                    cdfOperationType = Cdf.OperationType.SoilSampling;
                    break;
                case Eic.OperationType.TissueSampling:
                    cdfOperationType = Cdf.OperationType.TissueSampling;
                    break;
                case Eic.OperationType.TotalMixedRation:
                    cdfOperationType = Cdf.OperationType.TotalMixedRation;
                    break;
            }
            return cdfOperationType;
        }
    }
}
