// Stand-in for the ADAPT ISO 11783 plug-in: reads TASKDATA.XML (customers, farms, partfields with their
// polygons and guidance) back into an ADAPT model.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using AgGateway.ADAPT.ISOv4Plugin.ISOEnumerations;
using AgGateway.ADAPT.Representation.UnitSystem;

namespace AgGateway.ADAPT.ISOv4Plugin
{
    using ApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel.ADM.ApplicationDataModel;

    internal static class TaskDataReader
    {
        /// <summary>The ISO designator of a polygon (PLN B) is kept as the polygon's first context item.</summary>
        internal const string PolygonDesignatorCode = "ISO_PLN_Designator";

        /// <summary>
        /// Only customers, farms and partfields are read here. Their ISO ids (A) serve only to link
        /// one element to another and are not kept on the created objects. The ADAPT plug-in reads
        /// the whole file, tasks and logged data included, and keeps the ISO ids as unique ids.
        /// </summary>
        internal static ApplicationDataModel Read(string file)
        {
            var root = XDocument.Load(file).Root;
            var catalog = new Catalog { Description = (string)root.Attribute("ManagementSoftwareManufacturer") };

            var growers = new Dictionary<string, Grower>();
            foreach (var ctr in root.Elements("CTR"))
            {
                var grower = new Grower { Name = (string)ctr.Attribute("B") };
                growers[(string)ctr.Attribute("A") ?? string.Empty] = grower;
                catalog.Growers.Add(grower);
            }

            var farms = new Dictionary<string, Farm>();
            foreach (var frm in root.Elements("FRM"))
            {
                var farm = new Farm { Description = (string)frm.Attribute("B"), GrowerId = Find(growers, frm, "I")?.Id.ReferenceId };
                farms[(string)frm.Attribute("A") ?? string.Empty] = farm;
                catalog.Farms.Add(farm);
            }

            foreach (var pfd in root.Elements("PFD"))
            {
                var farm = Find(farms, pfd, "F");
                var field = new Field
                {
                    Description = (string)pfd.Attribute("C"),
                    FarmId = farm?.Id.ReferenceId,
                    GrowerId = Find(growers, pfd, "E")?.Id.ReferenceId ?? farm?.GrowerId
                };
                if (double.TryParse((string)pfd.Attribute("D"), System.Globalization.NumberStyles.Float, Plugin.Invariant, out var area))
                {
                    var m2 = UnitSystemManager.GetUnitOfMeasure("m2");
                    field.Area = new NumericRepresentationValue(new NumericRepresentation { Code = "vrReportedFieldArea" }, m2, new NumericValue(m2, area));
                }
                catalog.Fields.Add(field);
                ReadBoundary(pfd, field, catalog);
                ReadGuidance(pfd, field, catalog);
            }

            // Documents stays empty in this stub, unlike the ADAPT plug-in, which fills it from
            // the file's tasks.
            return new ApplicationDataModel { Catalog = catalog, Documents = new Documents() };
        }

        private static T Find<T>(Dictionary<string, T> byId, XElement element, string attribute) where T : class
        {
            var id = (string)element.Attribute(attribute);
            return id != null && byId.TryGetValue(id, out var found) ? found : null;
        }

        private static void ReadBoundary(XElement pfd, Field field, Catalog catalog)
        {
            var plns = pfd.Elements("PLN").ToList();
            if (plns.Count == 0)
                return;
            var boundary = new FieldBoundary { FieldId = field.Id.ReferenceId, Description = (string)plns[0].Attribute("B"), SpatialData = new MultiPolygon() };
            foreach (var pln in plns)
            {
                var polygon = new Polygon();
                polygon.ContextItems.Add(new ContextItem { Code = PolygonDesignatorCode, Value = (string)pln.Attribute("B") });
                foreach (var lsg in pln.Elements("LSG"))
                {
                    var ring = new LinearRing { Points = Points(lsg) };
                    if ((int?)lsg.Attribute("A") == (int)ISOLineStringType.PolygonInterior)
                    {
                        polygon.InteriorRings.Add(ring);
                        boundary.InteriorBoundaryAttributes.Add(new InteriorBoundaryAttribute { Description = (string)lsg.Attribute("B"), Shape = ring });
                    }
                    else if (polygon.ExteriorRing == null)
                        polygon.ExteriorRing = ring;
                }
                boundary.SpatialData.Polygons.Add(polygon);
            }
            catalog.FieldBoundaries.Add(boundary);
            field.ActiveBoundaryId = boundary.Id.ReferenceId;
        }

        private static void ReadGuidance(XElement pfd, Field field, Catalog catalog)
        {
            foreach (var ggp in pfd.Elements("GGP"))
            {
                var group = new GuidanceGroup { Description = (string)ggp.Attribute("B") };
                foreach (var gpn in ggp.Elements("GPN"))
                {
                    var points = gpn.Elements("LSG").Select(Points).FirstOrDefault() ?? new List<Point>();
                    GuidancePattern pattern;
                    if ((int?)gpn.Attribute("C") == (int)ISOGuidancePatternType.AB && points.Count >= 2)
                        pattern = new AbLine { A = points[0], B = points[points.Count - 1], Heading = (double?)gpn.Attribute("G") };
                    else
                        pattern = new AbCurve { NumberOfSegments = System.Math.Max(points.Count - 1, 0), Heading = (double?)gpn.Attribute("G"), Shape = new List<LineString> { new LineString { Points = points } } };
                    pattern.Description = (string)gpn.Attribute("B");
                    pattern.NumbersOfSwathsLeft = (int?)gpn.Attribute("N");
                    pattern.NumbersOfSwathsRight = (int?)gpn.Attribute("O");
                    pattern.OriginalEpsgCode = (string)gpn.Attribute("M");
                    var gnss = (int?)gpn.Attribute("I");
                    if (gnss.HasValue)
                        pattern.GpsSource = new GpsSource { SourceType = Plugin.FromGnssMethod((ISOGNSSMethod)gnss.Value) };
                    catalog.GuidancePatterns.Add(pattern);
                    group.GuidancePatternIds.Add(pattern.Id.ReferenceId);
                }
                catalog.GuidanceGroups.Add(group);
                field.GuidanceGroupIds.Add(group.Id.ReferenceId);
            }
        }

        private static List<Point> Points(XElement lsg)
        {
            return lsg.Elements("PNT").Select(p => new Point { Y = (double)p.Attribute("C"), X = (double)p.Attribute("D"), Z = (double?)p.Attribute("E") }).ToList();
        }
    }
}
