/*
 * Converts protobuf card-model connection distances into framework setup-model ConnectionDistance
 * objects. The public Map filters the incoming list and builds one result per item. Each item's
 * connection type goes through the defined-value mapper. Its axle-to-connection offset goes
 * through the variable-number mapper, is made non-negative, and is then converted into the unit
 * system of the setup model passed alongside. Both helper mappers are either injected or supplied
 * as defaults by the parameterless constructor.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.UnitOfMeasureSystem;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Converters;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.RepresentationMappers;
using RallaRia.Representation.RepresentationSystem;
using ISetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class ConnectionDistanceMapper : IConnectionDistanceMapper
    {
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;

        /// <summary>
        /// The parameterless constructor wires in the default representation mappers, while the
        /// second constructor accepts other implementations of the same interfaces.
        /// </summary>
        public ConnectionDistanceMapper() : this(new DefinedValueRepresentationMapper(),
            new VariableNumberRepresentationMapper())
        {
        }

        public ConnectionDistanceMapper(IDefinedValueRepresentationMapper definedValueRepresentationMapper,
            IVariableNumberRepresentationMapper variableNumberRepresentationMapper)
        {
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
        }

        /// <summary>
        /// A null input list yields an empty list rather than null. Null entries are dropped, so
        /// the result can be shorter than the input, and the remaining items keep their order.
        /// </summary>
        public List<RallaRia.CommonDataFramework.ObjectModel.Setup.ConnectionDistance> Map(
            List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ConnectionDistance> gen4ConnectionDistances,
            ObjectModel.Setup.ISetupModel comSetupModel)
        {
            return (gen4ConnectionDistances?.
                Where(x => x != null).
                Select(y => Map(y, comSetupModel)).
                ToList()) ?? new List<ObjectModel.Setup.ConnectionDistance>();
        }

        /// <summary>
        /// Only the connection type and the offset are copied, and the offset is the only value
        /// that goes through unit conversion.
        /// </summary>
        private ObjectModel.Setup.ConnectionDistance Map(
            RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ConnectionDistance gen4ConnectionDistance,
            ISetupModel comSetupModel)
        {
            return new ObjectModel.Setup.ConnectionDistance
            {
                ConnectionType = _definedValueRepresentationMapper.Map(gen4ConnectionDistance._ConnectionType),
                NonSteeringAxleToConnectionOffset =
                    GetAbsoluteValue(
                        _variableNumberRepresentationMapper.Map(gen4ConnectionDistance._NonSteeringAxleToConnectionOffset),
                        comSetupModel)
            };
        }

        /// <summary>
        /// The sign is dropped before conversion, so an offset of -1.2 becomes 1.2 in its source
        /// unit and is then converted to setupModel.UnitOfMeasureSystem. setupModel is dereferenced
        /// only when a number is present, so a missing offset stays null.
        /// </summary>
        private static VariableNumber GetAbsoluteValue(VariableNumber variableNumber, ISetupModel setupModel)
        {
            if (variableNumber == null)
            {
                return null;
            }
            // This writes into the VariableNumber instance returned by the mapper, changing that
            // instance in place before it is handed to the converter.
            variableNumber.SourceValue = System.Math.Abs(variableNumber.SourceValue);
            return NumberConverter.Convert(variableNumber, setupModel.UnitOfMeasureSystem);
        }


    }
}
