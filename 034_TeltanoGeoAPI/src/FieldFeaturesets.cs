using System.Collections.Generic;
using System.Linq;
using Teltano.FieldData;

namespace Teltano.GeoAPI
{
    /// <summary>
    /// A field as the eight featuresets its shapefile export writes: AreaMap (the field's area:
    /// external boundaries, or, subtracting the internal ones, a MultiPolygon), AreaFeature (the
    /// internal boundaries), HEXFeature / HINFeature (external / internal headlands), LineFeature
    /// (adaptive curves, one featureset per group), CABFeature (AB curves), LABFeature (AB lines) and
    /// PointFeature (flags). A set the field has nothing for is null. Every feature carries CLIENT,
    /// FARM, FIELD and NAME (in that order), with includeAttributes also TYPE and RATE where they apply.
    /// </summary>
    public static class FieldFeaturesets
    {
        public static (Featureset AreaMap, Featureset AreaFeature, Featureset HEXFeature, Featureset HINFeature, List<Featureset> LineFeature, Featureset CABFeature, Featureset LABFeature, Featureset PointFeature)
            ToFeatureset(this Field field, int EPSG_IN, int EPSG_OUT, bool includeAttributes, bool lGrid)
        {
            return field.ToFeatureset(false, true, false, null, lGrid, EPSG_IN, EPSG_OUT, includeAttributes);
        }

        /// <summary>
        /// subtractInternals: AreaMap holds the external boundaries with the internal ones as holes
        /// (one MultiPolygon; with separateParts one per external boundary); addInternals: the internal
        /// boundaries are also written as AreaFeature; rate: the RATE of boundaries that have none.
        /// lGrid is the TAP layout's choice and changes none of these sets.
        /// </summary>
        public static (Featureset AreaMap, Featureset AreaFeature, Featureset HEXFeature, Featureset HINFeature, List<Featureset> LineFeature, Featureset CABFeature, Featureset LABFeature, Featureset PointFeature)
            ToFeatureset(this Field field, bool subtractInternals, bool addInternals, bool separateParts, double? rate, bool lGrid, int EPSG_IN, int EPSG_OUT, bool includeAttributes)
        {
            List<FieldData.Point> P(List<FieldData.Point> points) => EPSG_IN == EPSG_OUT ? points : points.Reproject(EPSG_IN, EPSG_OUT);
            List<Attribute> Atts(string name, string type = null, double? value = null)
            {
                var atts = new List<Attribute> { new Attribute("CLIENT", field.ClientName), new Attribute("FARM", field.FarmName), new Attribute("FIELD", field.FieldName), new Attribute("NAME", name ?? "") };
                if (includeAttributes && type != null) atts.Add(new Attribute("TYPE", type));
                if (includeAttributes && value != null) atts.Add(new Attribute("RATE", value.Value));
                return atts;
            }
            Featureset Set(GeometryType type, IEnumerable<Feature> features)
            {
                var set = new Featureset(type) { EPSG = EPSG_OUT };
                set.Features.AddRange(features);
                return set.Features.Count == 0 ? null : set;
            }

            var externals = field.Boundaries.Where(b => b.Type == Boundary.BoundaryType.External && b.Points?.Count > 2).ToList();
            var internals = field.Boundaries.Where(b => b.Type == Boundary.BoundaryType.Internal && b.Points?.Count > 2).ToList();
            var reprojected = externals.Select(b => new Boundary { Points = P(b.Points), Name = b.Name, Type = b.Type, Rate = b.Rate }).ToList();
            var reprojectedInternals = internals.Select(b => new Boundary { Points = P(b.Points), Name = b.Name, Type = b.Type, Rate = b.Rate }).ToList();

            Featureset areaMap;
            if (!subtractInternals)
                areaMap = Set(GeometryType.Polygon, reprojected.Select(b => new Polygon { OuterRing = b.Points, Attributes = Atts(b.Name, "EXTERNAL", b.Rate ?? rate) }));
            else if (separateParts)
                areaMap = Set(GeometryType.MultiPolygon, reprojected.Select(b => FeatureExtensions.CreateMultiPolygon(new List<Boundary> { b }, reprojectedInternals)).Select((m, i) => { m.Attributes = Atts(reprojected[i].Name, "EXTERNAL", reprojected[i].Rate ?? rate); return (Feature)m; }));
            else
            {
                var multi = FeatureExtensions.CreateMultiPolygon(reprojected, reprojectedInternals);
                if (multi != null) multi.Attributes = Atts(field.FieldName, "EXTERNAL", reprojected.First().Rate ?? rate);
                areaMap = multi == null ? null : Set(GeometryType.MultiPolygon, new[] { multi });
            }
            Featureset areaFeature = !subtractInternals || addInternals
                ? Set(GeometryType.Polygon, reprojectedInternals.Select(b => new Polygon { OuterRing = b.Points, Attributes = Atts(b.Name, "INTERNAL", b.Rate ?? rate) }))
                : null;

            Featureset Headlands(Boundary.BoundaryType type) => Set(GeometryType.Polygon, field.Headlands.Where(h => h.Type == type && h.Points?.Count > 2)
                .Select(h => new Polygon { OuterRing = P(h.Points), Attributes = Atts(h.Name, type.ToString().ToUpper(), h.Rate) }));

            var lines = field.Adaptives.Where(a => a.Points?.Count > 1).GroupBy(a => a.Group ?? "")
                .Select(g => Set(GeometryType.Line, g.Select(a => new Line { Points = P(a.Points), Attributes = Atts(a.Name, "ADAPTIVE") }))).ToList();

            return (areaMap, areaFeature, Headlands(Boundary.BoundaryType.External), Headlands(Boundary.BoundaryType.Internal),
                lines.Count == 0 ? null : lines,
                Set(GeometryType.Line, field.ABCurves.Where(c => c.Points?.Count > 1).Select(c => new Line { Points = P(c.Points), Attributes = Atts(c.Name, "ABCURVE") })),
                Set(GeometryType.Line, field.ABLines.Where(l => l.A != null && l.B != null).Select(l => new Line { Points = P(new List<FieldData.Point> { l.A, l.B }), Attributes = Atts(l.Name, "ABLINE") })),
                Set(GeometryType.Point, field.Flags.Where(f => f.Point != null).Select(f => { var p = P(new List<FieldData.Point> { f.Point })[0]; return new Point { point = p, Attributes = Atts(f.Name, "FLAG") }; })));
        }
    }
}
