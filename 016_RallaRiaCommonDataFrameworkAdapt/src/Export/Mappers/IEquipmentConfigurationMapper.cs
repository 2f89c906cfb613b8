/*
 * Declares three ways to produce an ADAPT EquipmentConfiguration: from a current and a next log
 * Frame with a session context Guid, or from a hitch-type DefinedTypeValue with an implement or
 * machine configuration. Each overload takes a Catalog.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using System;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IEquipmentConfigurationMapper
    {
        EquipmentConfiguration Map(Frame currentFrame, Frame nextFrame, Guid sessionContextId, Catalog catalog);
        EquipmentConfiguration Map(DefinedTypeValue hitchTypeValue, ImplementConfiguration implementConfiguration,
            Catalog catalog);
        EquipmentConfiguration Map(DefinedTypeValue hitchTypeValue, MachineConfiguration machineConfig,
            Catalog catalog);
    }
}
