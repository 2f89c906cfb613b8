/*
 * Declares one call that builds an ADAPT PersonRole from a JOD.Operator and the Catalog; @operator
 * escapes the C# keyword.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IPersonRoleMapper {
        PersonRole Map(JOD.Operator @operator, Catalog catalog);
    }
}
