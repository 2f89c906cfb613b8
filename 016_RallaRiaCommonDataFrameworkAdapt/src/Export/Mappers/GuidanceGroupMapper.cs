/*
 * Converts the guidance section of a setup model into ADAPT guidance groups. Map walks AB curves,
 * circle tracks, AB lines and curved tracked lines in that order. Each item goes to an overload of
 * CreateGuidanceGroup, which first maps it to a guidance pattern with the injected curve, line or
 * pivot mapper. It then wraps that pattern's reference id in a new group. Each group gets the
 * source item's Guid as a unique id and is added to the catalog. When the item is tagged with a
 * setup field already in the catalog, the group's reference id is appended to that field's
 * GuidanceGroupIds, so fields must be in the catalog before this mapper runs for that link to be
 * made.
 */
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using ADM = AgGateway.ADAPT.ApplicationDataModel.ADM;
using Logistics = AgGateway.ADAPT.ApplicationDataModel.Logistics;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class GuidanceGroupMapper : IGuidanceGroupMapper
    {
        /// <summary>
        /// There is one mapper per pattern kind plus shared id and bounding polygon mappers; the
        /// parameterless constructor supplies default implementations.
        /// </summary>
        private readonly IABLineMapper _abLineMapper;
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IBoundingPolygonMapper _boundingPolygonMapper;
        private readonly IAbCurveMapper _abCurveMapper;
        private readonly IPivotGuidancePatternMapper _pivotGuidancePatternMapper;

        public GuidanceGroupMapper()
            : this(new ABLineMapper(), new UniqueIdMapper(), new BoundingPolygonMapper(), new AbCurveMapper(), new PivotGuidancePatternMapper())
        {

        }

        public GuidanceGroupMapper(IABLineMapper abLineMapper, IUniqueIdMapper uniqueIdMapper, IBoundingPolygonMapper boundingPolygonMapper, IAbCurveMapper abCurveMapper, IPivotGuidancePatternMapper pivotGuidancePatternMapper)
        {
            _abLineMapper = abLineMapper;
            _uniqueIdMapper = uniqueIdMapper;
            _boundingPolygonMapper = boundingPolygonMapper;
            _abCurveMapper = abCurveMapper;
            _pivotGuidancePatternMapper = pivotGuidancePatternMapper;
        }
        /// <summary>
        /// Returns null for null guidance; otherwise returns a list, which is empty when every
        /// collection is null or empty. Each group is both returned here and already placed in the
        /// catalog by its create step.
        /// </summary>
        public List<GuidanceGroup> Map(Setup.Guidance guidance, ADM.Catalog catalog)
        {
            if (guidance == null)
            {
                return null;
            }

            // We will accumulate the results of this map in this class and return them at the end
            var guidanceGroups = new List<GuidanceGroup>();

            // Each collection is checked for null on its own, so a missing kind is skipped without
            // affecting the others.
            if (guidance.AbCurves != null)
            {
                // convert CDF curves to guidance groups for each curve
                guidanceGroups.AddRange(guidance.AbCurves.Select(x => CreateGuidanceGroup(x, catalog)));
            }

            if (guidance.CircleTracks != null)
            {
                guidanceGroups.AddRange(guidance.CircleTracks.Select(x => CreateGuidanceGroup(x, catalog)));
            }

            if (guidance.ABLines != null)
            {
                guidanceGroups.AddRange(guidance.ABLines.Select(x => CreateGuidanceGroup(x, catalog)));
            }

            if (guidance.CurvedTrackedLines != null)
            {
                // CurvedTrackedLines are like ABCurves, so follow the a pattern for them
                foreach (var ctl in guidance.CurvedTrackedLines)
                {
                    //When Geometry is null do not create guidance group
                    if (ctl.GeometryCollection != null && ctl.GeometryCollection.Count > 0)
                    {
                        // Unlike the other kinds, a curved tracked line with null or empty
                        // geometry produces no group, so the result can hold fewer groups than
                        // there are input items.
                        guidanceGroups.Add(CreateGuidanceGroup(ctl, catalog));
                    }
                }
            }

            return guidanceGroups;
        }

        /// <summary>
        /// Version of CreateGuidanceGroup that is used when the incoming CDF value ia a curved tracked line
        /// </summary>
        /// <param name="curvedTrackedLine"></param>
        /// <param name="catalog"></param>
        /// <returns></returns>
        private GuidanceGroup CreateGuidanceGroup(Setup.CurvedTrackedLine curvedTrackedLine, ADM.Catalog catalog)
        {
            // The whole curved tracked line becomes the first pattern, so its reference id comes
            // first in the group's pattern list.
            var abcurve = _abCurveMapper.Map(curvedTrackedLine, catalog);

            var abcurveIds = new List<int> { abcurve.Id.ReferenceId };

            // Each geometry's shape is mapped as a further curve, giving one extra pattern per
            // geometry. For example, three geometries give a group with four pattern ids: the
            // line's own id followed by the three shape curves in geometry order.
            var curvedTrackedLines = curvedTrackedLine.GeometryCollection
                .Select(x => x.Shape as Setup.MultiPoint)
                .Select(x => _abCurveMapper.Map(x, curvedTrackedLine, catalog));

            // The Select above is deferred, so the shape curves are actually mapped here, when
            // AddRange enumerates it.
            abcurveIds.AddRange(curvedTrackedLines.Select(x => x.Id.ReferenceId));

            // Unlike the AB curve and AB line versions, the description comes from the source
            // line's name rather than from the mapped pattern.
            var gpGroup = new GuidanceGroup
            {
                GuidancePatternIds = abcurveIds,
                Description = curvedTrackedLine.Name,
                BoundingPolygon = _boundingPolygonMapper.MapMultiPolygon(curvedTrackedLine.Mbr)
            };

            gpGroup.Id.UniqueIds.Add(_uniqueIdMapper.Map<System.Guid>(curvedTrackedLine.Id));

            // The group's reference id is read after the group is built; the tagged entity decides
            // whether any field receives the link.
            UpdateFieldWithGuidanceGroupId(gpGroup.Id.ReferenceId, curvedTrackedLine.TaggedEntity, catalog);

            catalog.AddToCollection(gpGroup);

            return gpGroup;
        }

        /// <summary>
        /// Version of CreateGuidanceGroup that is used when the incoming CDF value is an ABCurve
        /// </summary>
        /// <param name="cdfAbCurve"></param>
        /// <param name="catalog"></param>
        /// <returns></returns>
        private GuidanceGroup CreateGuidanceGroup(Setup.ABCurve cdfAbCurve, ADM.Catalog catalog)
        {
            // Each AB curve yields exactly one pattern, and the group's description is copied from
            // the mapped curve.
            var abCurve = _abCurveMapper.Map(cdfAbCurve, catalog);

            var gpGroup = new GuidanceGroup
            {
                GuidancePatternIds = new List<int> { abCurve.Id.ReferenceId },
                Description = abCurve.Description,
                BoundingPolygon = _boundingPolygonMapper.MapMultiPolygon(cdfAbCurve.Mbr)
            };

            gpGroup.Id.UniqueIds.Add(_uniqueIdMapper.Map<System.Guid>(cdfAbCurve.Id));

            UpdateFieldWithGuidanceGroupId(gpGroup.Id.ReferenceId, cdfAbCurve.TaggedEntity, catalog);

            catalog.AddToCollection(gpGroup);

            return gpGroup;
        }

        /// <summary>
        /// Version of CreateGuidanceGroup that is used when the incoming CDF value is an ABLine
        /// </summary>
        /// <param name="cdfAbLine"></param>
        /// <param name="catalog"></param>
        /// <returns></returns>
        private GuidanceGroup CreateGuidanceGroup(Setup.ABLine cdfAbLine, ADM.Catalog catalog)
        {
            // Follows the AB curve version with the AB line mapper, so the group holds a single
            // line pattern id and takes its description from the mapped line.
            var abLine = _abLineMapper.Map(cdfAbLine, catalog);

            var gpGroup = new GuidanceGroup
            {
                GuidancePatternIds = new List<int> { abLine.Id.ReferenceId },
                Description = abLine.Description,
                BoundingPolygon = _boundingPolygonMapper.MapMultiPolygon(cdfAbLine.Mbr)
            };

            gpGroup.Id.UniqueIds.Add(_uniqueIdMapper.Map<System.Guid>(cdfAbLine.Id));

            UpdateFieldWithGuidanceGroupId(gpGroup.Id.ReferenceId, cdfAbLine.TaggedEntity, catalog);

            catalog.AddToCollection(gpGroup);

            return gpGroup;
        }

        /// <summary>
        /// Version of CreateGuidanceGroup that is used when the incoming CDF value is a CircleTrack
        /// </summary>
        /// <param name="circleTrack"></param>
        /// <param name="catalog"></param>
        /// <returns></returns>
        private GuidanceGroup CreateGuidanceGroup(Setup.CircleTrack circleTrack, ADM.Catalog catalog)
        {
            // Circle tracks become pivot guidance patterns; unlike the other kinds, this group is
            // given no bounding polygon.
            var circleTracks = _pivotGuidancePatternMapper.Map(circleTrack, catalog);

            // Guidance line group setup
            var guidanceGroup = new GuidanceGroup
            {
                GuidancePatternIds = new List<int> { circleTracks.Id.ReferenceId },
                Description = circleTracks.Description
            };

            guidanceGroup.Id.UniqueIds.Add(_uniqueIdMapper.Map<System.Guid>(circleTrack.Id));

            UpdateFieldWithGuidanceGroupId(guidanceGroup.Id.ReferenceId, circleTrack.TaggedEntity, catalog);

            catalog.AddToCollection(guidanceGroup);

            return guidanceGroup;
        }

        /// <summary>
        /// Does nothing when the tagged entity is not a setup field or no catalog field carries a
        /// matching RallaRia id. The id list is created on first use, ids are appended in call
        /// order, and a repeated call for the same group adds its id again.
        /// </summary>
        private void UpdateFieldWithGuidanceGroupId(int id, object taggedEntity, ADM.Catalog catalog)
        {
            var taggedField = taggedEntity as Setup.Field;
            if (taggedField == null)
            {
                return;
            }

            var field = catalog.FindBy<Logistics.Field>(fields => fields.FirstOrDefault(f => f.Id.FindRallaRiaId() == taggedField.Id));
            if (field == null)
            {
                return;
            }

            if (field.GuidanceGroupIds == null)
            {
                field.GuidanceGroupIds = new List<int>();
            }

            field.GuidanceGroupIds.Add(id);
        }
    }
}
