/*
 * Converts object-model Jobs into card-model Jobs from the list alone, without the setup model
 * that other entity mappers take.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IJobMapper
    {
        List<Job> Map(List<ObjectModel.Setup.Job> comJobs);
    }
}
