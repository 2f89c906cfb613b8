using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.Representation.RepresentationSystem;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities
{
    public class WorkingFunctionFilter : IWorkingFunctionFilter
    {
        #region Public Methods

        /// <summary>
        /// This function is used to remove ambiguity when filtering working functions.  ProtobufMappers takes
        /// only the 0th element in the working function list for various data elements.  In some cases that 0th element
        /// is of the type task_controller_status.  To resolve this, the code looks for data collection working functions whose
        /// single data element has the domain id of task_controller_status.  If more than one is found, all of them are removed
        /// and only one is added back: the first whose function id matches a device id in the sessionContext
        /// (session_information.session_context.equipment_model.di.device_id), otherwise the first one found.
        /// If at most one is found, the incoming list is just returned.
        /// </summary>
        /// <param name="protoWorkingFunctions">List of working functions created by importers</param>
        /// <param name="protoSessionContext">Optional parameter ProtoSessionContext contains the device ids that produced the working functions</param>
        /// <returns>List of working functions used by mappers</returns>
        public List<ProtoWorkingFunction> Filter(List<ProtoWorkingFunction> protoWorkingFunctions, ProtoSessionContext protoSessionContext)
        {
            // A working function counts only when it is a data collection function holding exactly
            // one data element whose domain is task controller status; functions with more
            // elements are never touched.
            var taskControllerStates = protoWorkingFunctions.Where(wf => wf.working_function_type == EWorkingFunctionType.WF_DATA_COLLECTION && wf.data.Count() == 1
                && wf.data[0].rep_domain_id == RepresentationInstanceList.dtTaskControllerStatus.DomainTag).ToList();

            // With zero or one match there is nothing ambiguous, so the caller gets back the same
            // list instance, not a copy.
            if (taskControllerStates.Count <= 1)
            {
                return protoWorkingFunctions;
            }

            // Except removes duplicates and uses the element type's equality, so equal working
            // functions outside the status set also collapse to one.
            var filtered = protoWorkingFunctions.Except(taskControllerStates).ToList();

            var deviceIds = GetDeviceIds(protoSessionContext);

            // Preferring a function whose id is a session device keeps the status that belongs to
            // known equipment; with no match the first in list order wins. For example, with
            // status functions 7 and 9 and device ids {9}, 9 is kept.
            var foundValidTaskControllerState = taskControllerStates.FirstOrDefault(wf => deviceIds.Contains(wf.function_id)) ?? taskControllerStates.First();

            // The kept status function goes to the end of the list, so its position changes from
            // the input order.
            filtered.Add(foundValidTaskControllerState);

            return filtered;
        }

        private static List<uint?> GetDeviceIds(ProtoSessionContext protoSessionContext)
        {
            // Any missing level of the equipment model, or a null session context, gives an
            // empty list.
            return protoSessionContext?.equipment_model?.device_information_view?.SelectMany(di => di?.device?.Select(d => d?.device_id) ?? new List<uint?>())?.ToList() ?? new List<uint?>();
        }

        #endregion
    } // End Class
}
