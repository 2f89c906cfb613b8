/*
 * Finds or creates the catalog connector for a machine or implement configuration. Both overloads
 * work the same way and key the connector on the configuration's Id.ReferenceId, so repeated calls
 * for one configuration return the same connector. Only when a new connector is needed is a hitch
 * point built from the hitch type and added to the catalog, and its reference id is stored on the
 * connector.
 */
using System.Linq;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Converters;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.Representation.RepresentationSystem;
using AgGatewayModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class ConnectorMapper : IConnectorMapper
    {
        private readonly IHitchTypeConverter _hitchTypeConverter;

        public ConnectorMapper()
            : this(new HitchTypeConverter())
        {
        }

        public ConnectorMapper(IHitchTypeConverter hitchTypeConverter)
        {
            _hitchTypeConverter = hitchTypeConverter;
        }

        public AgGatewayModel.Equipment.Connector Map(AgGatewayModel.ADM.Catalog catalog,
            DefinedTypeValue hitchType,
            AgGatewayModel.Equipment.MachineConfiguration machineConfiguration)
        {
            // A null configuration returns null and adds nothing to the catalog.
            if (machineConfiguration == null)
                return null;

            // On reuse the hitchType argument is ignored: a second call for the same configuration
            // with another hitch type returns the first connector with its original hitch point.
            var adaptConnector = catalog.FindBy<AgGatewayModel.Equipment.Connector>(connectors =>
                connectors.FirstOrDefault(c =>
                    c.DeviceElementConfigurationId == machineConfiguration.Id.ReferenceId));

            if (adaptConnector != null)
                return adaptConnector;

            // The hitch point is created and added while this initializer runs, so it reaches the
            // catalog before the connector does.
            adaptConnector = new AgGatewayModel.Equipment.Connector
            {
                DeviceElementConfigurationId = machineConfiguration.Id.ReferenceId,
                HitchPointId = FindAndMapHitchPoint(catalog, hitchType)
            };

            catalog.AddToCollection(adaptConnector);

            return adaptConnector;
        }

        public AgGatewayModel.Equipment.Connector Map(AgGatewayModel.ADM.Catalog catalog, DefinedTypeValue hitchType,
            AgGatewayModel.Equipment.ImplementConfiguration implementConfiguration)
        {
            if (implementConfiguration == null)
                return null;

            var adaptConnector = catalog.FindBy<AgGatewayModel.Equipment.Connector>(connectors =>
                connectors.FirstOrDefault(c =>
                    c.DeviceElementConfigurationId == implementConfiguration.Id.ReferenceId));

            if (adaptConnector != null)
                return adaptConnector;

            adaptConnector = new AgGatewayModel.Equipment.Connector
            {
                DeviceElementConfigurationId = implementConfiguration.Id.ReferenceId,
                HitchPointId = FindAndMapHitchPoint(catalog, hitchType)
            };

            catalog.AddToCollection(adaptConnector);

            return adaptConnector;
        }

        /// <summary>
        /// Despite its name, this never searches the catalog; every non-null hitch type yields a
        /// new hitch point, even when an equal one exists.
        /// </summary>
        private int FindAndMapHitchPoint(AgGatewayModel.ADM.Catalog catalog, DefinedTypeValue hitchType)
        {
            // Without a hitch type, no hitch point is added and the connector keeps HitchPointId
            // 0.
            if (hitchType == null)
                return 0;

            var hitchPoint = new AgGatewayModel.Equipment.HitchPoint
            {
                HitchTypeEnum = _hitchTypeConverter.Convert(hitchType)
            };

            catalog.AddToCollection(hitchPoint);

            return hitchPoint.Id.ReferenceId;
        }
    }
}
