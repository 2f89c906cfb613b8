/*
 * Finds or creates ADAPT EquipmentConfiguration entries in the catalog. The frame overload works
 * out an equipment id, turns the current frame and the next frame into connectors through the
 * machine or implement device-element, configuration and connector mappers, and reuses a catalog
 * entry that has the same id and connector pair. The two configuration overloads look entries up
 * by the implement or machine configuration's id only and set Connector1 from a hitch type. Every
 * new entry gets a mapped unique id and is added to the catalog before it is returned.
 */
using System;
using System.Linq;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class EquipmentConfigurationMapper : IEquipmentConfigurationMapper
    {
        private readonly IConnectorMapper _connectorMapper;
        private readonly IIdGenerator _idGenerator;
        private readonly IImplementMapper _implementMapper;
        private readonly IImplementConfigurationMapper _implementConfigurationMapper;
        private readonly IMachineMapper _machineMapper;
        private readonly IMachineConfigurationMapper _machineConfigurationMapper;
        private readonly IUniqueIdMapper _uniqueIdMapper;

        /// <summary>
        /// The parameterless constructor wires a fresh concrete instance of each collaborator.
        /// </summary>
        public EquipmentConfigurationMapper() : this(
            new ConnectorMapper(),
            new IdGenerator(),
            new ImplementMapper(),
            new ImplementConfigurationMapper(),
            new MachineMapper(),
            new MachineConfigurationMapper(),
            new UniqueIdMapper())
        {
        }

        public EquipmentConfigurationMapper(
            IConnectorMapper connectorMapper,
            IIdGenerator idGenerator,
            IImplementMapper implementMapper,
            IImplementConfigurationMapper implementConfigurationMapper,
            IMachineMapper machineMapper,
            IMachineConfigurationMapper machineConfigurationMapper,
            IUniqueIdMapper uniqueIdMapper)
        {
            _connectorMapper = connectorMapper;
            _idGenerator = idGenerator;
            _implementMapper = implementMapper;
            _implementConfigurationMapper = implementConfigurationMapper;
            _machineMapper = machineMapper;
            _machineConfigurationMapper = machineConfigurationMapper;
            _uniqueIdMapper = uniqueIdMapper;
        }

        public EquipmentConfiguration Map(
            Frame currentFrame, 
            Frame nextFrame, 
            
            Guid sessionContextId,
            Catalog catalog)
        {
            if (currentFrame == null)
            {
                return null;
            }

            // A frame without an equipment id gets one generated from the session context id and
            // the frame id. MapConnector uses the same rule, so the device ids it produces line up
            // with this configuration's id.
            var equipmentId = currentFrame.EquipmentId != Guid.Empty
                ? currentFrame.EquipmentId
                : _idGenerator.Generate(sessionContextId, currentFrame.Id, currentFrame.EquipmentId);

            // Connector1 becomes 0 when the current frame is neither a machine nor an implement.
            // Connector2 stays null for the last frame, and the lookup below then matches only
            // entries whose Connector2Id is also null.
            var connectorId1 = MapConnector(currentFrame, sessionContextId, catalog) ?? 0;
            var connectorId2 = MapConnector(nextFrame, sessionContextId, catalog);

            // Mapping the same frame pair again returns the existing entry rather than adding a
            // duplicate.
            var result = catalog.FindBy<EquipmentConfiguration>(
                configs => configs?.FirstOrDefault(c => c.Id.FindRallaRiaId() == equipmentId
                                                        && c.Connector1Id == connectorId1
                                                        && c.Connector2Id == connectorId2));
            if (result != null)
            {
                return result;
            }

            // The entry is already in the catalog at this point, and the connector ids are filled
            // in afterwards.
            result = CreateEquipmentConfiguration(catalog, equipmentId);
            result.Connector1Id = connectorId1;
            result.Connector2Id = connectorId2;

            return result;
        }

        public EquipmentConfiguration Map(
            DefinedTypeValue hitchTypeValue,
            ImplementConfiguration implementConfiguration,
            Catalog catalog)
        {
            // A null configuration gives a null id, which skips the lookup and always creates a
            // new entry.
            var equipmentId = implementConfiguration?.Id.FindRallaRiaId();
            var equipmentConfiguration = GetOrCreateEquipmentConfiguration(catalog, equipmentId);

            var connector1 = _connectorMapper.Map(catalog, hitchTypeValue, implementConfiguration);
            // Connector1 is overwritten even on a reused entry, and it falls back to 0 when the
            // connector mapper returns null.
            equipmentConfiguration.Connector1Id = connector1?.Id.ReferenceId ?? 0;

            return equipmentConfiguration;
        }

        public EquipmentConfiguration Map(
            DefinedTypeValue hitchTypeValue, MachineConfiguration machineConfig, Catalog catalog)
        {
            // Same as the implement overload, keyed on the machine configuration's id.
            var equipmentId = machineConfig?.Id.FindRallaRiaId();
            var equipmentConfiguration = GetOrCreateEquipmentConfiguration(catalog, equipmentId);

            var connector1 = _connectorMapper.Map(catalog, hitchTypeValue, machineConfig);
            equipmentConfiguration.Connector1Id = connector1?.Id.ReferenceId ?? 0;

            return equipmentConfiguration;
        }

        private EquipmentConfiguration GetOrCreateEquipmentConfiguration(Catalog catalog, Guid? equipmentId)
        {
            // Matches on the id alone and ignores the connectors, unlike the frame overload, and
            // the first match wins.
            var result = equipmentId != null
                ? catalog.FindBy<EquipmentConfiguration>(
                    configs => configs?.FirstOrDefault(
                        c => c.Id.FindRallaRiaId() == equipmentId.Value))
                : null;

            if (result == null)
            {
              result = CreateEquipmentConfiguration(catalog, equipmentId ?? Guid.Empty);
            }

            return result;
        }

        private EquipmentConfiguration CreateEquipmentConfiguration(Catalog catalog, Guid equipmentId)
        {
            var result = new EquipmentConfiguration();
            // The lookups above compare ids through FindRallaRiaId on these unique ids.
            result.Id.UniqueIds.Add(_uniqueIdMapper.Map(equipmentId));
            catalog.AddToCollection(result);

            return result;
        }


        /// <summary>
        /// Returns the ReferenceId of the connector built for the frame's machine or implement
        /// configuration. It returns null for a null frame or for any other frame type.
        /// </summary>
        private int? MapConnector(Frame frame, Guid sessionContextId, Catalog catalog)
        {
            if (frame == null)
            {
                return null;
            }

            var equipmentId = frame.EquipmentId != Guid.Empty
                ? frame.EquipmentId
                : _idGenerator.Generate(sessionContextId, frame.Id, frame.EquipmentId);

            if (frame.FrameType == FrameType.Machine)
            {
                var deviceElement = _machineMapper.Map(frame, equipmentId, catalog);
                // If no device element is produced, the connector mapper receives a null
                // configuration. The hitch type is null on this path.
                var machineConfiguration = deviceElement != null
                    ? _machineConfigurationMapper.Map(catalog, frame, equipmentId, deviceElement.Id.ReferenceId)
                    : null;

                var connector1 = _connectorMapper.Map(catalog, null, machineConfiguration);
                return connector1.Id.ReferenceId;
            }

            if (frame.FrameType == FrameType.Implement)
            {
                var deviceElement = _implementMapper.Map(frame, equipmentId, catalog);
                // Mirrors the machine branch, using the implement device-element and configuration
                // mappers instead.
                var implementConfiguration = deviceElement != null
                    ? _implementConfigurationMapper.Map(catalog, frame, equipmentId, deviceElement.Id.ReferenceId)
                    : null;

                var connector1 = _connectorMapper.Map(catalog, null, implementConfiguration);
                return connector1.Id.ReferenceId;
            }

            return null;
        }
    }
}
