/*
 * Converts CDF operation descriptions into ADAPT OperationTypeEnum values through two overloads.
 * One takes a defined-type enumeration member, and the other asks an OperationType a series of
 * yes/no questions. Any input that matches none of the known kinds maps to Unknown instead of
 * throwing.
 */
using AgGateway.ADAPT.ApplicationDataModel.Common;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Representations;
using RallaRia.Representation.DDI.RepresentationSystem;
using RallaRia.Representation.RepresentationSystem;
using DefinedTypeEnumerationInstanceList = RallaRia.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class OperationTypeMapper : IOperationTypeMapper
    {
        public OperationTypeEnum Map(DefinedTypeValue operationType)
        {
            // Each check compares the enumeration member by equality, and the first match returns.
            // Application maps to Fertilizing, so any application operation is exported as
            // fertilizing. Passing a null value throws NullReferenceException when
            // EnumerationMember is read.
            if (operationType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiSeeding)
                return OperationTypeEnum.SowingAndPlanting;
            if (operationType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiTillage)
                return OperationTypeEnum.Tillage;
            if (operationType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiHarvest)
                return OperationTypeEnum.Harvesting;
            if (operationType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiApplication)
                return OperationTypeEnum.Fertilizing;

            return OperationTypeEnum.Unknown;
        }

        public OperationTypeEnum Map(OperationType operationType)
        {
            // The checks run in order and the first true one wins. The forage (SPFH) harvest check
            // comes before the general harvest check, so an operation that passes both becomes
            // ForageHarvesting rather than Harvesting.
            if (operationType.IsApplicationOp())
                return OperationTypeEnum.Fertilizing;

            if (operationType.IsHarvestSPFHOp())
                return OperationTypeEnum.ForageHarvesting;

            if (operationType.IsHarvestOp())
                return OperationTypeEnum.Harvesting;

            if (operationType.IsSeedingOp())
                return OperationTypeEnum.SowingAndPlanting;

            if (operationType.IsTillageOp())
                return OperationTypeEnum.Tillage;

            return OperationTypeEnum.Unknown;
        }
    }
}
