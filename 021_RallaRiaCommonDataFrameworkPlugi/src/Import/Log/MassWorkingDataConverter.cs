using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    /// <summary>
    /// Gives a working function its mass working data: a recorded mass channel is kept as logged (it
    /// is already mass-based); otherwise the mass is derived from the flow channel (018's converter)
    /// and added as a new working data.
    /// </summary>
    public class MassWorkingDataConverter : IMassWorkingDataConverter
    {
        private readonly IFlowBasedToMassBasedDataConverter _flowConverter;

        public MassWorkingDataConverter() : this(new FlowBasedToMassBasedDataConverter()) { }

        public MassWorkingDataConverter(IFlowBasedToMassBasedDataConverter flowConverter)
        {
            _flowConverter = flowConverter;
        }

        public void ConvertWetMassWorkingData(WorkingFunction cdfWorkingFunction, VariableRepresentation representation)
        {
            foreach (var massData in cdfWorkingFunction.WorkingData.Where(x => x.Representation == representation))
            {
                massData.HasData = massData.Stream?.DataItems?.Any() == true;
            }
        }

        public void AddWetMassWorkingDataFromFlow(WorkingFunction cdfWorkingFunction, VariableRepresentation representation)
        {
            var flowData = cdfWorkingFunction.WorkingData.First(x => x.Representation == representation);
            var endOfStreamTime = flowData.Stream?.DataItems?.Select(x => x.SessionElapsedTime).DefaultIfEmpty(0).Max() ?? 0;
            var id = (int)cdfWorkingFunction.WorkingData.Select(x => x.Id).DefaultIfEmpty(0).Max() + 1;
            var massData = _flowConverter.Convert(flowData, id, endOfStreamTime);
            if (massData != null)
            {
                cdfWorkingFunction.WorkingData = cdfWorkingFunction.WorkingData.Concat(new[] { massData }).ToList();
            }
        }
    }
}
