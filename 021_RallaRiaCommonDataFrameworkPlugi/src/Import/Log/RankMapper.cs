/*
 * Converts protobuf rank records into Rank objects, each holding the working elements whose ids
 * the rank lists together with all of their descendants, plus the distinct working data those
 * elements carry. The public Map runs once per proto rank. Each Rank is built, then given a stream
 * from the supplied factory, and then its elements are pointed back at it through ParentRank.
 * MapFakeRank builds a single rank with zero width from working data alone, using the factory's
 * GPS stream variant.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Converters;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Extensions;
using RallaRia.Representation.Generated;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class RankMapper : IRankMapper
    {
        private readonly IOffsetMapper _offsetMapper;

        /// <summary>
        /// The default constructor wires in a concrete OffsetMapper; the other constructor lets
        /// callers substitute one.
        /// </summary>
        public RankMapper() : this(new OffsetMapper())
        {
        }

        public RankMapper(IOffsetMapper offsetMapper)
        {
            _offsetMapper = offsetMapper;
        }

        public Rank[] Map(IEnumerable<ProtoRank> ranks, WorkingElement[] workingElements, IStreamFactory streamFactory, uint? gpsId)
        {
            // A null rank sequence yields an empty array rather than null, so callers can iterate
            // the result without a check.
            if (ranks != null)
            {
                return ranks.Select(x => Map(x, workingElements, streamFactory, gpsId)).ToArray();
            }
            return new Rank[0];
        }

        private Rank Map(ProtoRank rank, IEnumerable<WorkingElement> workingElements, IStreamFactory streamFactory, uint? gpsId)
        {
            // The elements are materialised once because the same array becomes the rank's element
            // list, feeds GetWorkingData and is walked again below to set parents.
            var rankElements = GetWorkingElements(rank, workingElements).ToArray();

            var rankObj = new Rank
            {
                Id = rank.rank_id,
                LocalCenter = _offsetMapper.Map(rank.local_center_mm),
                Width = VariableNumberConverter.Convert(rank.width_m, RepresentationInstanceList.vrEquipmentWidth, KnownUnitOfMeasures.MeterUom),
                WorkingElements = rankElements,
                WorkingData = GetWorkingData(rankElements)
            };
            // The stream is created after the initializer because the factory receives the
            // finished rank object itself.
            rankObj.Stream = streamFactory.CreateRankStream(rankObj, gpsId);
            // Nested child elements are included here, so each of them also gets ParentRank; an
            // element reached from two ranks keeps whichever rank was mapped last.
            foreach (var element in rankElements)
            {
                element.ParentRank = rankObj;
            }

            return rankObj;
        }

        private WorkingData[] GetWorkingData(IEnumerable<WorkingElement> rankWorkingElements)
        {
            // Elements with null WorkingData are skipped. Entries sharing an Id collapse into one,
            // so working data carried by both a parent and its child appears only once.
            return rankWorkingElements.Where(e => e.WorkingData != null).SelectMany(x => x.WorkingData).DistinctBy(d => d.Id).ToArray();
        }

        private static IEnumerable<WorkingElement> GetWorkingElements(ProtoRank rank, IEnumerable<WorkingElement> workingElements)
        {
            // Only top-level matching uses element_id, with each element's Id cast to uint for the
            // comparison. Each match then brings its whole subtree, even when the children's ids
            // are not listed.
            return workingElements.Where(e => rank.element_id.Contains((uint)e.Id)).SelectMany(GetElements);
        }

        /// <summary>
        /// Flattens depth-first with the parent first: A with children B (which has child C) and D
        /// gives A, B, C, D. A null ChildElements ends the recursion.
        /// </summary>
        private static IEnumerable<WorkingElement> GetElements(WorkingElement workingElement)
        {
            var elements = new List<WorkingElement> { workingElement };
            if (workingElement.ChildElements == null)
            {
                return elements;
            }

            foreach (var childElement in workingElement.ChildElements)
            {
                elements.AddRange(GetElements(childElement));
            }

            return elements;
        }

        /// <summary>
        /// Returns one rank with no working elements and zero width, whose Id falls back to 0 when
        /// gpsId is null. The given working data is attached as it is.
        /// </summary>
        public Rank[] MapFakeRank(WorkingData[] workingDatas, IStreamFactory streamFactory, uint? gpsId)
        {
            var rankObj = new Rank
            {
                Id = gpsId ?? 0,
                Width = VariableNumberConverter.Convert(0, RepresentationInstanceList.vrEquipmentWidth, KnownUnitOfMeasures.MeterUom),
                WorkingData = workingDatas,
            };
            rankObj.Stream = streamFactory.CreateRankStreamForGPS(rankObj, gpsId);
            return new[] { rankObj };
        }
    }
}
