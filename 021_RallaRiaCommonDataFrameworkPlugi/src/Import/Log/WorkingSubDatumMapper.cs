/*
 * Converts protobuf working sub-data into WorkingSubDatum objects by copying the value index and
 * the working data id. A null list yields an empty list, and null entries are dropped, so the
 * result can be shorter than the input.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class WorkingSubDatumMapper : IWorkingSubDatumMapper
    {
        public List<WorkingSubDatum> Map(List<ProtoWorkingSubDatum> protoWorkingSubDatums)
        {
            return protoWorkingSubDatums?.Where(x => x != null).Select(Map).ToList() ?? new List<WorkingSubDatum>();
        }

        private WorkingSubDatum Map(ProtoWorkingSubDatum protoWorkingSubDatum)
        {
            return new WorkingSubDatum
            {
                ValueIndex = protoWorkingSubDatum.value_index,
                WorkingDataId = protoWorkingSubDatum.working_data_id
            };
        }
    }
}
