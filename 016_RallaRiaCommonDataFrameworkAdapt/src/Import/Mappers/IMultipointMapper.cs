/*
 * Declares conversion of ADAPT linear rings and multipoints into setup MultiPoint objects; the
 * Setup alias keeps that type apart from the ADAPT MultiPoint also in scope.
 */
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IMultipointMapper
    {
        List<Setup.MultiPoint> Map(List<LinearRing> linearRings, AdaptApplicationDataModel.Logistics.GpsSource gpsSource = null);

        Setup.MultiPoint Map(LinearRing linearRing, AdaptApplicationDataModel.Logistics.GpsSource gpsSource = null);

        /// <summary>
        /// Takes a caller-supplied int id; like the other linear ring overloads, the GPS source
        /// defaults to null.
        /// </summary>
        Setup.MultiPoint Map(LinearRing linearRing, int id, AdaptApplicationDataModel.Logistics.GpsSource gpsSource = null);

        Setup.MultiPoint Map(AdaptApplicationDataModel.Shapes.MultiPoint multiPoint);
    }
}
