/*
 * Declares translating an ADAPT work status enum value into a JobStatus value, one value in and
 * one out.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IJobStatusMapper
    {
        JobStatus Map(AdaptApplicationDataModel.Documents.WorkStatusEnum workStatus);
    }
}
