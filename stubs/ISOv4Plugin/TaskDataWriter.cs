// Stand-in for the ADAPT ISO 11783 plug-in: writes the catalog as ISO 11783-10 TASKDATA.XML, one element a line.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using AgGateway.ADAPT.ISOv4Plugin.ISOEnumerations;
using AgGateway.ADAPT.Representation.UnitSystem;
using AgGateway.ADAPT.Representation.UnitSystem.ExtensionMethods;
using Field = AgGateway.ADAPT.ApplicationDataModel.Logistics.Field;

namespace AgGateway.ADAPT.ISOv4Plugin
{
    /// <summary>
    /// This writer covers customers, farms, and partfields with their boundaries and guidance only.
    /// The ADAPT plug-in's exporter also writes products, devices, tasks and their time logs.
    /// </summary>
    internal class TaskDataWriter
    {
        private readonly XmlWriter _xml;
        private readonly Catalog _catalog;
        private int _lastGuidanceGroup, _lastGuidancePattern;

        private TaskDataWriter(XmlWriter xml, Catalog catalog) { _xml = xml; _catalog = catalog; }

        internal static void Write(Catalog catalog, string file, string version)
        {
            var settings = new XmlWriterSettings { Indent = true, IndentChars = "  ", Encoding = new UTF8Encoding(false) };
            using (var xml = XmlWriter.Create(file, settings))
            {
                xml.WriteStartDocument();
                xml.WriteStartElement("ISO11783_TaskData");
                xml.WriteAttributeString("VersionMajor", "4");
                xml.WriteAttributeString("VersionMinor", "3");
                xml.WriteAttributeString("ManagementSoftwareManufacturer", "AgGateway");
                xml.WriteAttributeString("ManagementSoftwareVersion", version);
                xml.WriteAttributeString("DataTransferOrigin", "1");
                new TaskDataWriter(xml, catalog).WriteCatalog();
                xml.WriteEndElement();
                xml.WriteEndDocument();
            }
        }

        private void WriteCatalog()
        {
            var customers = new Dictionary<int, string>();
            foreach (var grower in _catalog.Growers)
            {
                var id = "CTR" + (customers.Count + 1);
                customers[grower.Id.ReferenceId] = id;
                _xml.WriteStartElement("CTR");
                _xml.WriteAttributeString("A", id);
                _xml.WriteAttributeString("B", grower.Name ?? string.Empty);
                _xml.WriteEndElement();
            }

            var farms = new Dictionary<int, string>();
            foreach (var farm in _catalog.Farms)
            {
                var id = "FRM" + (farms.Count + 1);
                farms[farm.Id.ReferenceId] = id;
                _xml.WriteStartElement("FRM");
                _xml.WriteAttributeString("A", id);
                _xml.WriteAttributeString("B", farm.Description ?? string.Empty);
                if (farm.GrowerId.HasValue && customers.TryGetValue(farm.GrowerId.Value, out var ctr))
                    _xml.WriteAttributeString("I", ctr);
                _xml.WriteEndElement();
            }

            int partfield = 0;
            foreach (var field in _catalog.Fields)
            {
                _xml.WriteStartElement("PFD");
                _xml.WriteAttributeString("A", "PFD" + ++partfield);
                _xml.WriteAttributeString("C", field.Description ?? string.Empty);
                _xml.WriteAttributeString("D", SquareMetres(field).ToString(Plugin.Invariant));
                var growerId = field.GrowerId ?? _catalog.Farms.FirstOrDefault(f => f.Id.ReferenceId == field.FarmId)?.GrowerId;
                if (growerId.HasValue && customers.TryGetValue(growerId.Value, out var ctr))
                    _xml.WriteAttributeString("E", ctr);
                if (field.FarmId.HasValue && farms.TryGetValue(field.FarmId.Value, out var frm))
                    _xml.WriteAttributeString("F", frm);
                WriteBoundary(field);
                WriteGuidance(field);
                _xml.WriteEndElement();
            }
        }

        private static ulong SquareMetres(Field field)
        {
            var value = field.Area?.Value;
            if (value == null)
                return 0;
            var m2 = value.UnitOfMeasure?.Code == null ? value.Value : value.ConvertToUnit(UnitSystemManager.Instance.UnitOfMeasures["m2"]);
            return m2 > 0 ? (ulong)System.Math.Round(m2) : 0;
        }

        /// <summary>Each polygon of the field's active boundary: PLN type 1 with its exterior and interior rings.</summary>
        private void WriteBoundary(Field field)
        {
            var boundary = field.ActiveBoundaryId.HasValue
                ? _catalog.FieldBoundaries.FirstOrDefault(b => b.Id.ReferenceId == field.ActiveBoundaryId.Value)
                : _catalog.FieldBoundaries.FirstOrDefault(b => b.FieldId == field.Id.ReferenceId);
            if (boundary?.SpatialData?.Polygons == null)
                return;
            foreach (var polygon in boundary.SpatialData.Polygons)
            {
                _xml.WriteStartElement("PLN");
                _xml.WriteAttributeString("A", ((int)ISOPolygonType.PartfieldBoundary).ToString());
                _xml.WriteAttributeString("B", polygon.Id.ToString(Plugin.Invariant));
                if (polygon.ExteriorRing != null)
                    WriteLineString(ISOLineStringType.PolygonExterior, null, polygon.ExteriorRing.Points, ISOPointType.Other);
                foreach (var ring in polygon.InteriorRings ?? new List<LinearRing>())
                {
                    var name = boundary.InteriorBoundaryAttributes?.FirstOrDefault(a => ReferenceEquals(a.Shape, ring))?.Description;
                    WriteLineString(ISOLineStringType.PolygonInterior, name, ring.Points, ISOPointType.Other);
                }
                _xml.WriteEndElement();
            }
        }

        /// <summary>The field's guidance groups, each GGP holding one GPN per pattern.</summary>
        private void WriteGuidance(Field field)
        {
            foreach (var groupId in field.GuidanceGroupIds ?? new List<int>())
            {
                var guidanceGroup = _catalog.GuidanceGroups.FirstOrDefault(g => g.Id.ReferenceId == groupId);
                if (guidanceGroup == null)
                    continue;
                _xml.WriteStartElement("GGP");
                _xml.WriteAttributeString("A", "GGP" + ++_lastGuidanceGroup);
                if (guidanceGroup.Description != null)
                    _xml.WriteAttributeString("B", guidanceGroup.Description);
                foreach (var patternId in guidanceGroup.GuidancePatternIds)
                {
                    var pattern = _catalog.GuidancePatterns.FirstOrDefault(p => p.Id.ReferenceId == patternId);
                    if (pattern != null)
                        WritePattern(pattern);
                }
                _xml.WriteEndElement();
            }
        }

        private void WritePattern(GuidancePattern pattern)
        {
            List<Point> points;
            ISOGuidancePatternType type;
            double? heading = null;
            if (pattern is AbLine line)
            {
                type = ISOGuidancePatternType.AB;
                points = new List<Point> { line.A, line.B }.Where(p => p != null).ToList();
                heading = line.Heading;
            }
            else if (pattern is AbCurve curve)
            {
                type = ISOGuidancePatternType.Curve;
                points = curve.Shape?.FirstOrDefault()?.Points ?? new List<Point>();
                heading = curve.Heading;
            }
            else
                return;

            _xml.WriteStartElement("GPN");
            _xml.WriteAttributeString("A", "GPN" + ++_lastGuidancePattern);
            if (pattern.Description != null)
                _xml.WriteAttributeString("B", pattern.Description);
            _xml.WriteAttributeString("C", ((int)type).ToString());
            var direction = ToIso(pattern.PropagationDirection);
            if (direction.HasValue)
                _xml.WriteAttributeString("E", ((int)direction.Value).ToString());
            var extension = ToIso(pattern.Extension);
            if (extension.HasValue)
                _xml.WriteAttributeString("F", ((int)extension.Value).ToString());
            if (heading.HasValue)
                _xml.WriteAttributeString("G", heading.Value.ToString("0.######", Plugin.Invariant));
            var gnss = Plugin.ToGnssMethod(pattern.GpsSource);
            if (gnss.HasValue)
                _xml.WriteAttributeString("I", ((int)gnss.Value).ToString());
            if (!string.IsNullOrEmpty(pattern.OriginalEpsgCode))
                _xml.WriteAttributeString("M", pattern.OriginalEpsgCode);
            if (pattern.NumbersOfSwathsLeft.HasValue)
                _xml.WriteAttributeString("N", pattern.NumbersOfSwathsLeft.Value.ToString());
            if (pattern.NumbersOfSwathsRight.HasValue)
                _xml.WriteAttributeString("O", pattern.NumbersOfSwathsRight.Value.ToString());
            WriteLineString(ISOLineStringType.GuidancePattern, null, points, ISOPointType.GuidancePoint);
            _xml.WriteEndElement();
        }

        private void WriteLineString(ISOLineStringType type, string name, List<Point> points, ISOPointType pointType)
        {
            _xml.WriteStartElement("LSG");
            _xml.WriteAttributeString("A", ((int)type).ToString());
            if (name != null)
                _xml.WriteAttributeString("B", name);
            foreach (var point in points ?? new List<Point>())
            {
                _xml.WriteStartElement("PNT");
                _xml.WriteAttributeString("A", ((int)pointType).ToString());
                _xml.WriteAttributeString("C", point.Y.ToString("0.#########", Plugin.Invariant));
                _xml.WriteAttributeString("D", point.X.ToString("0.#########", Plugin.Invariant));
                _xml.WriteEndElement();
            }
            _xml.WriteEndElement();
        }

        private static ISOPropagationDirection? ToIso(PropagationDirectionEnum direction)
        {
            switch (direction)
            {
                case PropagationDirectionEnum.BothDirections: return ISOPropagationDirection.BothDirections;
                case PropagationDirectionEnum.LeftOnly: return ISOPropagationDirection.LeftDirectionOnly;
                case PropagationDirectionEnum.RightOnly: return ISOPropagationDirection.RightDirectionOnly;
                case PropagationDirectionEnum.NoPropagation: return ISOPropagationDirection.NoPropagation;
                default: return null;
            }
        }

        private static ISOExtension? ToIso(GuidanceExtensionEnum extension)
        {
            switch (extension)
            {
                case GuidanceExtensionEnum.FromBothAAndB: return ISOExtension.FromBothFirstAndLast;
                case GuidanceExtensionEnum.FromA: return ISOExtension.FromFirstOnly;
                case GuidanceExtensionEnum.FromB: return ISOExtension.FromLastOnly;
                case GuidanceExtensionEnum.None: return ISOExtension.NoExtensions;
                default: return null;
            }
        }
    }
}
