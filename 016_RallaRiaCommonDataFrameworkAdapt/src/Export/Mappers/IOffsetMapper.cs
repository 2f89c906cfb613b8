/*
 * Declares one call that produces an ADAPT ReferencePoint from a JOL.Offset.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using JOL = RallaRia.CommonDataFramework.ObjectModel.Log;




namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IOffsetMapper {
        ReferencePoint Map(JOL.Offset offset);
    }
}
