/*
 * Classifies an OperationType into ADAPT's OperationTypeEnum by asking a chain of Is… predicates
 * in a fixed order. It returns on the first predicate that holds, or Unknown when none does.
 */
using AgGateway.ADAPT.ApplicationDataModel.Common;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Converters
{
    public class OperationTypeConverter : IOperationTypeConverter
    {
        public OperationTypeEnum Convert(OperationType workingFunctionType)
        {
            // Order decides the result when a type satisfies more than one predicate: tillage wins
            // over forage harvesting, which wins over application, then seeding, then harvest.
            if (workingFunctionType.IsTillageOp())
            {
                return OperationTypeEnum.Tillage;
            }

            if (workingFunctionType.IsSPFHSpecifier())
            {
                return OperationTypeEnum.ForageHarvesting;
            }

            // Every operation that passes IsApplicationOp is reported as Fertilizing.
            if (workingFunctionType.IsApplicationOp())
            {
                return OperationTypeEnum.Fertilizing;
            }

            if (workingFunctionType.IsSeedingOp())
            {
                return OperationTypeEnum.SowingAndPlanting;
            }

            if (workingFunctionType.IsHarvestOp())
            {
                return OperationTypeEnum.Harvesting;
            }

            return OperationTypeEnum.Unknown;
        }
    }
}
