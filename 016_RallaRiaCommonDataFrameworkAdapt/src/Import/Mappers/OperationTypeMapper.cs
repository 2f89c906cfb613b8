/*
 * Translates an ADAPT operation type into the framework's operation-class defined type value.
 */
using AgGateway.ADAPT.ApplicationDataModel.Common;
using RallaRia.CommonDataFramework.ObjectModel.Common;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class OperationTypeMapper : IOperationTypeMapper
    {
        public DefinedTypeValue Map(OperationTypeEnum operationType)
        {
            // Starts as Other, which stays the result for every operation type not listed in the
            // switch.
            EnumerationMember member = DefinedTypeEnumerationInstanceList.dtiOther;
            switch (operationType)
            {
                case OperationTypeEnum.SowingAndPlanting:
                    member = DefinedTypeEnumerationInstanceList.dtiSeeding;
                    break;
                case OperationTypeEnum.Tillage:
                    member = DefinedTypeEnumerationInstanceList.dtiTillage;
                    break;
                // Harvesting and ForageHarvesting share the harvest member, so the distinction
                // between them is lost here.
                case OperationTypeEnum.Harvesting:
                case OperationTypeEnum.ForageHarvesting:
                    member = DefinedTypeEnumerationInstanceList.dtiHarvest;
                    break;
                // Fertilizing and CropProtection both map to application, so the result cannot
                // tell them apart.
                case OperationTypeEnum.Fertilizing:
                case OperationTypeEnum.CropProtection:
                    member = DefinedTypeEnumerationInstanceList.dtiApplication;
                    break;
            }
            return new DefinedTypeValue(RepresentationInstanceList.dtOperationClass, member);
        }
    }
}
