using System.Collections.Generic;
using System.Linq;

using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

using RallaRia.Representation.RepresentationSystem;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    /// <summary>
    /// Maps between our Gen4 card model ConnectionDistance and open source model ConnectionDistance
    /// </summary>
    public class ConnectionDistanceMapper : IConnectionDistanceMapper
    {
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;

        /// <summary>
        /// Constructor for new <see cref="ConnectionDistanceMapper"/>
        /// </summary>
        public ConnectionDistanceMapper() : this(new DefinedValueRepresentationMapper(), new VariableNumberRepresentationMapper())
        { }

        /// <summary>
        /// Primary constructor for <see cref="ConnectionDistanceMapper"/>
        /// </summary>
        /// <param name="definedValueRepresentationMapper">An <see cref="IDefinedValueRepresentationMapper"/> representation mapper.
        /// </param>
        /// <param name="variableNumberRepresentationMapper">An <see cref="IVariableNumberRepresentationMapper"/> representation mapper.
        /// </param>
        public ConnectionDistanceMapper(IDefinedValueRepresentationMapper definedValueRepresentationMapper, IVariableNumberRepresentationMapper variableNumberRepresentationMapper)
        {
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
        }

        /// <summary>
        /// Conversion function for connection distance object
        /// </summary>
        /// <param name="connectionDistances">The <see cref="List{ConnectionDistance}"/> connectionDistances that is the value to be mapped</param>
        /// <returns>A <see cref="List{ConnectionDistance}"/></returns>
        public List<ConnectionDistance> Map(List<Setup.ConnectionDistance> connectionDistances)
        {

            // A null list yields an empty list, and null entries are dropped.
            return connectionDistances?
                .Where(x=> x != null)
                .Select(Map)
                .ToList() ?? new List<ConnectionDistance>();

        }

        private ConnectionDistance Map(Setup.ConnectionDistance connectionDistance)
        {
            // The offset is mapped with the connection type because its sign depends on that type.
            return new ConnectionDistance()
            {
                _ConnectionType = _definedValueRepresentationMapper.Map(connectionDistance.ConnectionType),
                _NonSteeringAxleToConnectionOffset = GetNonSteeringAxleToConnectionOffset(connectionDistance.NonSteeringAxleToConnectionOffset, connectionDistance.ConnectionType)
            };
        }

        /// <summary>
        /// Front rigid three-point offsets keep their sign, and every other connection type is
        /// negated, so an offset of 1.2 becomes -1.2. A null offset maps to null.
        /// </summary>
        private VariableNumberRepresentation GetNonSteeringAxleToConnectionOffset(VariableNumber nonSteeringAxleToConnectionOffset, DefinedTypeValue connectionType)
        {
            if (nonSteeringAxleToConnectionOffset == null)
            {
                return null;
            }
            if (connectionType.EnumerationMember == (RallaRia.Representation.RepresentationSystem.Representation)DefinedTypeEnumerationInstanceList.dtiFrontRigidThreePoint)
            {
                return _variableNumberRepresentationMapper.Map(nonSteeringAxleToConnectionOffset);
            }

            // The sign is flipped on the mapped copy, so the caller's object keeps its value.
            var offset = _variableNumberRepresentationMapper.Map(nonSteeringAxleToConnectionOffset);
            offset.Value *= -1;
            return offset;
        }
    }
}
