/*
 * Turns a card's bounding rectangle into a setup-model MBR whose four edges are VariableNumbers.
 * North and South use the latitude representation and East and West use the longitude
 * representation, and all four share the source unit of measure. A null input gives null.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial
{
    public class MbrMapper : IMbrMapper
    {
        public MBR Map(IMBR eicMbr)
        {
            if (eicMbr == null)
            {
                return null;
            }

            // Each edge keeps its raw source value, so a North of 45.2 becomes a latitude
            // VariableNumber holding 45.2 in SourceUOM.
            return new MBR
            {
                North = new Representation.RepresentationSystem.VariableNumber(Representation.RepresentationSystem.RepresentationInstanceList.vrLatitude.DomainId, eicMbr.SourceUOM, eicMbr.North),
                East = new Representation.RepresentationSystem.VariableNumber(Representation.RepresentationSystem.RepresentationInstanceList.vrLongitude.DomainId, eicMbr.SourceUOM, eicMbr.East),
                South = new Representation.RepresentationSystem.VariableNumber(Representation.RepresentationSystem.RepresentationInstanceList.vrLatitude.DomainId, eicMbr.SourceUOM, eicMbr.South),
                West = new Representation.RepresentationSystem.VariableNumber(Representation.RepresentationSystem.RepresentationInstanceList.vrLongitude.DomainId, eicMbr.SourceUOM, eicMbr.West),
            };
        }
    }
}
