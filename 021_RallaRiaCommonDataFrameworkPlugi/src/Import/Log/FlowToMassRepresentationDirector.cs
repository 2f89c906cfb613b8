namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    using System.Linq;
    using ObjectModel.Log;
    using Representation.RepresentationSystem;

    /// <summary>
    /// Converts Mass Flow data to Mass data if appropriate
    /// </summary>
    public class FlowToMassRepresentationDirector : IFlowToMassRepresentationDirector
    {
        private readonly IMassWorkingDataConverter _massConverter;

        /// <summary>
        /// Constructor with no arguments that defaults the dependency converter
        /// </summary>
        public FlowToMassRepresentationDirector()
            : this(new MassWorkingDataConverter())
        {
        }

        /// <summary>
        /// Constructor that accepts a value for the the Mass Converter for testing purposes
        /// </summary>
        /// <param name="massConverter">The converter for testing purposes</param>
        public FlowToMassRepresentationDirector(IMassWorkingDataConverter massConverter)
        {
            _massConverter = massConverter;
        }

        /// <summary>
        /// Directs the instantiation of mass working data from either original mass flow data or
        /// derived mass data
        /// </summary>
        /// <param name="workingFunction">Working function with Working Data</param>
        public void Map(WorkingFunction workingFunction)
        {
            // Each crop's mass representation is paired with its own flow representation. The
            // pairs are handled independently, so one working function can gain several mass
            // channels.
            Convert(workingFunction, RepresentationInstanceList.vrYieldWetMass, RepresentationInstanceList.vrHarvestWetMassFlow); 
            Convert(workingFunction, RepresentationInstanceList.vrYieldWetMassForage, RepresentationInstanceList.vrForageWetMassFlow); 
            Convert(workingFunction, RepresentationInstanceList.vrYieldMass, RepresentationInstanceList.vrCottonWetMassFlow); 
            Convert(workingFunction, RepresentationInstanceList.vrYieldRawMass, RepresentationInstanceList.vrYieldRawMassFlow); 
            Convert(workingFunction, RepresentationInstanceList.vrYieldRawMassCane, RepresentationInstanceList.vrCaneWetMassFlow); 
        }

        /// <summary>
        /// A recorded mass channel always wins over its flow channel: when both are present only
        /// the mass data is converted and nothing is derived from flow. Mass is derived from flow
        /// only when no mass data of that representation exists.
        /// </summary>
        private void Convert(WorkingFunction workingFunction, VariableRepresentation massRepresentation, VariableRepresentation flowRepresentation)
        {
            if (workingFunction.WorkingData.Any(x => x.Representation == massRepresentation))
            {
                _massConverter.ConvertWetMassWorkingData(workingFunction, massRepresentation);
                return;
            }
            if (workingFunction.WorkingData.Any(x => x.Representation == flowRepresentation))
            {
                _massConverter.AddWetMassWorkingDataFromFlow(workingFunction, flowRepresentation);
            }
        }
    }
}
