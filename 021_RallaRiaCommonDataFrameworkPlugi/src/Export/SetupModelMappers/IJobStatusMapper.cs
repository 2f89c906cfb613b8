/*
 * Maps object-model JobStatus to the card-model enum of Planned, Started, Interrupted, Completed
 * or Canceled, named in full since both namespaces are imported.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IJobStatusMapper
    {
        CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.JobStatus Map(ObjectModel.Setup.JobStatus comJobStatus);
    }
}
