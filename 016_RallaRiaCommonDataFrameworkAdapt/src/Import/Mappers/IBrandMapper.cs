/*
 * Declares mapping of ADAPT Brand objects to JOD.Brand, either one at a time or as a list.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers {
    public interface IBrandMapper {
        List<JOD.Brand> Map(List<Brand> brands);
        JOD.Brand Map(Brand brand);
    }
}
