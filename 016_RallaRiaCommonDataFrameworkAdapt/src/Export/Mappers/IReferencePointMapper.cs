/*
 * Declares one call that turns a JOD.ReferencePoint into the ADAPT Equipment ReferencePoint of the
 * same name.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IReferencePointMapper {
        ReferencePoint Map(JOD.ReferencePoint referencePoint);
    }
}
