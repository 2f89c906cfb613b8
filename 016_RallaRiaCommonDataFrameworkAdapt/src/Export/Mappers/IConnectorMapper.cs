/*
 * Declares building an ADAPT Connector from a hitch-type DefinedTypeValue together with either a
 * MachineConfiguration or an ImplementConfiguration, plus a Catalog.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IConnectorMapper
    {
        Connector Map(Catalog catalog, DefinedTypeValue hitchType, MachineConfiguration machineConfiguration);
        Connector Map(Catalog catalog, DefinedTypeValue hitchType, ImplementConfiguration implementConfiguration);
    }
}
