/*
 * Translates the enumeration member of a defined type value into an ADAPT connector type by direct
 * comparison. A null value or any unlisted member yields Unknown, so the method never throws for
 * unexpected input.
 */
using RallaRia.Representation.RepresentationSystem;
using AgGatewayModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class ConnectorTypeMapper : IConnectorTypeMapper
    {
        public AgGatewayModel.Equipment.ConnectorTypeEnum Map(DefinedTypeValue connectionType)
        {
            if (connectionType == null)
                return AgGatewayModel.Equipment.ConnectorTypeEnum.Unknown;

            if (connectionType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiRearPivotWagonHitch)
                return AgGatewayModel.Equipment.ConnectorTypeEnum.Pivot;

            if (connectionType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiDrawbar)
                return AgGatewayModel.Equipment.ConnectorTypeEnum.Drawbar;

            // Two members map to ThreePointLinkage, so the ADAPT value alone cannot tell these two
            // hitches apart.
            if (connectionType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiThreePoint ||
                connectionType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiFrontRigidThreePoint)
            {
                return AgGatewayModel.Equipment.ConnectorTypeEnum.ThreePointLinkage;
            }

            if (connectionType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiRearTwoPoint)
                return AgGatewayModel.Equipment.ConnectorTypeEnum.TwoPointLinkage;

            // Every member not listed above, including any other hitch kind, falls through to
            // Unknown.
            return AgGatewayModel.Equipment.ConnectorTypeEnum.Unknown;
        }
    }
}
