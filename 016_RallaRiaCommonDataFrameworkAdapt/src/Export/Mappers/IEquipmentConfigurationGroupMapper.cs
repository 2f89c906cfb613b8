/*
 * Declares building one ADAPT EquipmentConfigurationGroup from a list of log frames, a session
 * context Guid and a Catalog.
 */
using System;
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IEquipmentConfigurationGroupMapper
    {
        EquipmentConfigurationGroup Map(List<Frame> frames, Guid sessionContextId, Catalog catalog);
    }
}
