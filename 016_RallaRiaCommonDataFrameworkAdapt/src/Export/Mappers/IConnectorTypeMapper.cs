/*
 * Declares conversion of a representation-system DefinedTypeValue, named connectionType, into
 * ADAPT's common ConnectorTypeEnum value.
 */
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IConnectorTypeMapper
    {
        ConnectorTypeEnum Map(DefinedTypeValue connectionType);
    }
}
