/*
 * Maps protobuf consolidated working states into log-model objects and gives each one a stream
 * from the supplied factory. Each object is fully populated first and then passed to the factory,
 * so the factory sees the finished state when it creates the stream.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class ConsolidatedWorkingStateMapper : IConsolidatedWorkingStateMapper
    {
        public List<ConsolidatedWorkingState> Map(IEnumerable<ProtoConsolidatedWorkingState> workingStates, IStreamFactory streamFactory)
        {
            // A null input gives an empty list, and the stream factory is then never called.
            if (workingStates != null)
            {
                return workingStates.Select(c => Map(c, streamFactory))
                                    .ToList();
            }
            return new List<ConsolidatedWorkingState>();
        }

        private ConsolidatedWorkingState Map(ProtoConsolidatedWorkingState workingState, IStreamFactory streamFactory)
        {
            // A missing controllable flag becomes false and a missing number of states becomes 0.
            // The accumulate flag and the two delay compensation values are copied with no default
            // applied.
            var consolidatedState = new ConsolidatedWorkingState
                                        {
                                            Id = workingState.consolidated_working_state_id,
                                            IsControllable = workingState.controllable.GetValueOrDefault(),
                                            NumberOfStates = workingState.number_of_states.GetValueOrDefault(),
                                            AccumulateOnTimeForAnyOnState = workingState.accumulate_on_time_for_any_on_state,
                                            OnDelayCompensationApplied = workingState.on_delay_compensation_applied_ms,
                                            OffDelayCompensationApplied = workingState.off_delay_compensation_applied_ms
                                        };
            // The stream is assigned after the initializer because the factory takes the finished
            // state object as its argument.
            consolidatedState.Stream = streamFactory.CreateStateStream(consolidatedState);
            return consolidatedState;
        }
    }
}
