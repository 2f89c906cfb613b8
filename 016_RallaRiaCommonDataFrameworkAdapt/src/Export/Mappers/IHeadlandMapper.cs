/*
 * Declares one call that derives a list of ADAPT Headland objects from a single Boundary.
 */
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IHeadlandMapper {
        List<Headland> Map(Boundary boundary);
    }
}
