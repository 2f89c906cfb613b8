/*
 * Turns a KML or KMZ file into point, line and polygon featuresets, after a license check done
 * once in the constructor. READ_KML streams the XML and, for each Placemark, gathers attributes
 * from name and description (the latter parsed by serializeAttributes). It stores each coordinates
 * block under the geometry type seen last, in lists where the same index holds the geometry's
 * attributes. After reading, the first coordinate of each geometry goes through IMPORT.CS_CHECK,
 * which may change the EPSG used from then on. Geometries are then converted and added to their
 * featureset. Failures on the license and KMZ paths go into _exceptions and _filesNotConverted
 * instead of being thrown.
 */
using AGE;

using NetTopologySuite.Geometries;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

using Teltano.FieldData;
using Teltano.GeoAPI;
using Teltano.IO;
using Teltano.Licensing;
using Teltano.Utils;

using AttGEO = Teltano.GeoAPI.Attribute;
using AttUtils = Teltano.Utils.Database;
using GeometryType = Teltano.GeoAPI.GeometryType;

namespace AGInterfaces.Models
{
    class KML
    {
        /// <summary>
        /// Set only in the constructor; READ_KML refuses to run while it is false.
        /// </summary>
        public bool authorized { get; private set; }

        public KML(string secret)
        {
            LicenseProvider.Initialize(secret, "");
            this.authorized = LicenseProvider.ValidateFeature("KML-IMP");
        }

        /// <summary>
        /// These result lists keep growing over every call on the same instance; nothing here
        /// clears them.
        /// </summary>
        public List<Exception> _exceptions = new List<Exception>();
        public List<string> _filesConverted = new List<string>();
        public List<string> _filesNotConverted = new List<string>();
		/// <summary>
		/// Coordinates are parsed with the invariant culture so "." is the decimal separator
		/// whatever the machine's locale.
		/// </summary>
		internal CultureInfo INVARIANT = System.Globalization.CultureInfo.InvariantCulture;

		/// <summary>
		/// Make the KML reading with all the treatments.
		/// </summary>
		public List<Featureset> READ_KML(string ARQUIVO, int EPSG_OUT, bool atts = true)
        {
            // An unlicensed call records an empty string as the file name and returns null. This
            // differs from the empty list returned when a coordinate check fails.
            if (!this.authorized)
            {
                this._filesNotConverted.Add("");
                this._exceptions.Add(LicenseProvider.exception);
                return null;
            }

            // Declared outside the placemark loop, so the type carries over from one placemark to
            // the next until another geometry tag resets it.
            string tipo = string.Empty;
            // pontos[i] pairs with attPonto[i], linhas[i] with attLinhas[i], and poligonos[i] with
            // attPoligonos[i] and furos[i].
            List<List<CoordinateZ>> pontos = new List<List<CoordinateZ>>();
            List<List<CoordinateZ>> linhas = new List<List<CoordinateZ>>();
            List<List<CoordinateZ>> poligonos = new List<List<CoordinateZ>>();
            // The inner rings (holes) of each polygon, by the polygon's index.
            List<List<List<CoordinateZ>>> furos = new List<List<List<CoordinateZ>>>();

            List<List<AttGEO>> attPonto = new List<List<AttGEO>>();
            List<List<AttGEO>> attLinhas = new List<List<AttGEO>>();
            List<List<AttGEO>> attPoligonos = new List<List<AttGEO>>();

            if (Path.GetExtension(ARQUIVO).ToUpper() == ".KMZ")
            {
                // On success the extracted file path replaces the .kmz path, and the rest of the
                // method reads that file as plain KML.
                var (sucess, path) = ZIP.Extract_KMZ(ARQUIVO);
                if (sucess)
                    ARQUIVO = path;
                else
                {
                    this._filesNotConverted.Add(ARQUIVO);
                    this._exceptions.Add(new Exception("Error while extracting KMZ file(s):"));
                    return null;
                }
            }

            // The reader is disposed once the whole while loop below has run.
            using (XmlReader reader = XmlReader.Create(ARQUIVO))

            while (reader.Read())
            {
                // Placemark is matched case-insensitively after trimming. ReadSubtree then
                // confines the inner reader to this one placemark.
                if (reader.IsStartElement() &&
                    reader.Name.ToString().Trim().ToUpper() == "PLACEMARK")
                {
                    // A new attribute list per placemark. The same list instance is stored with
                    // every geometry of the placemark, which the hole check relies on.
                    List<AttGEO> atributosED = new List<AttGEO>();
                    List<MeterValue> L_dataTempStamp = new List<MeterValue>();
                    using (var subReader = reader.ReadSubtree())
                    {
                        if (subReader != null)
                        {
                            while (subReader.Read())
                            {
                                // Tag names are uppercased, so every case below matches regardless
                                // of letter case in the file.
                                string tag = subReader.Name.ToString().Trim().ToUpper();
                                switch (tag)
                                {
                                    case "NAME":
                                        {
                                            string vName = subReader.ReadString();
                                            // Each name element adds its own "name" attribute, so
                                            // a placemark with several names gets several entries.
                                            atributosED.Add(new AttGEO("name", vName));
                                            break;
                                        }
                                    case "DESCRIPTION":
                                        {
                                            string desc = subReader.ReadString();
                                            // Whatever the description parser yields is appended;
                                            // it may be nothing, one plain "description" entry, or
                                            // many named values.
                                            atributosED.AddRange(this.serializeAttributes(desc));
                                            break;
                                        }
                                    case "POINT":
                                        {
                                            tipo = "POINT";
                                            break;
                                        }
                                    case "LINESTRING":
                                        {
                                            tipo = "LINESTRING";
                                            break;
                                        }
                                    case "POLYGON":
                                        {
                                            tipo = "POLYGON";
                                            break;
                                        }
                                    case "INNERBOUNDARYIS":
                                        {
                                            // The rings inside innerBoundaryIs are holes of the
                                            // polygon; its end tag gives the polygon type back.
                                            tipo = subReader.NodeType == XmlNodeType.EndElement ? "POLYGON" : "INNERBOUNDARYIS";
                                            break;
                                        }
                                    case "COORDINATES":
                                        {
                                            List<string> coord = new List<string>();
                                            // KML tuples are whitespace-separated "lon,lat,alt"
                                            // groups, split on any whitespace.
                                            string[] vTemp = subReader.ReadString().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                                            for (int i = 0; i < vTemp.Length; i++)
                                                if ((vTemp[i] != " ") && (vTemp[i] != "") && (vTemp[i] != "\n"))
                                                    coord.Add(vTemp[i]);
                                            List<CoordinateZ> pontosED = new List<CoordinateZ>();
                                            // Each tuple is read on its own. A missing altitude is
                                            // taken as 0, and a tuple short of two values throws
                                            // and is dropped by the catch.
                                            for (int idx = 0; idx < coord.Count; idx++)
                                            {
                                                try
                                                {
                                                    string[] tupla = coord[idx].Split(',');
                                                    // Tuple "-47.5,-22.1,310" gives X = -47.5, Y =
                                                    // -22.1, Z = 310. For "-47.5,-22.1" the missing
                                                    // third value makes Z = 0.
                                                    pontosED.Add(new CoordinateZ(Convert.ToDouble(tupla[0], INVARIANT), Convert.ToDouble(tupla[1], INVARIANT), tupla.Length > 2 ? Convert.ToDouble(tupla[2], INVARIANT) : 0));
                                                }
                                                catch { }
                                            }

                                            switch (tipo)
                                            {
                                                case "POINT":
                                                    {
                                                        // A point is kept only when exactly one tuple
                                                        // parsed; otherwise the point and its attributes are
                                                        // both dropped.
                                                        if (pontosED.Count != 1)
                                                            break;
                                                        pontos.Add(pontosED);
                                                        attPonto.Add(atributosED);
                                                        break;
                                                    }
                                                case "LINESTRING":
                                                    {
                                                        // A line needs at least two parsed tuples to be
                                                        // kept.
                                                        if (pontosED.Count < 2)
                                                            break;
                                                        linhas.Add(pontosED);
                                                        attLinhas.Add(atributosED);
                                                        break;
                                                    }
                                                case "POLYGON":
                                                    {
                                                        if (pontosED.Count >= 3)
                                                        {
                                                            poligonos.Add(pontosED);
                                                            attPoligonos.Add(atributosED);
                                                            // An empty hole list is added with each kept polygon
                                                            // so furos stays index-aligned with poligonos.
                                                            furos.Add(new List<List<CoordinateZ>>());
                                                        }
                                                        break;
                                                    }
                                                // The comparison is by reference: the hole is
                                                // attached only if the last stored polygon came from
                                                // this same placemark's attribute list.
                                                case "INNERBOUNDARYIS":
                                                    {
                                                        // A hole goes to the last polygon read, when
                                                        // that polygon is this placemark's.
                                                        if (pontosED.Count >= 3 && attPoligonos.Count > 0 && attPoligonos[attPoligonos.Count - 1] == atributosED)
                                                            furos[furos.Count - 1].Add(pontosED);
                                                        break;
                                                    }
                                            }
                                            break;
                                        }
                                }
                            }
                        }
                    }
                }
            }
            // All three featuresets start with the caller's EPSG; the loops below overwrite it
            // with what CS_CHECK returns.
            Featureset Fpontos = new Featureset(GeometryType.Point)
            {
                CoordinateType = Featureset.Coordinate_Type.Geographic,
                EPSG = EPSG_OUT
            };
            Featureset Flinhas = new Featureset(GeometryType.Line)
            {
                CoordinateType = Featureset.Coordinate_Type.Geographic,
                EPSG = EPSG_OUT
            };
            Featureset Fpoligonos = new Featureset(GeometryType.Polygon)
            {
                CoordinateType = Featureset.Coordinate_Type.Geographic,
                EPSG = EPSG_OUT
            };

            for (int i = 0; i < pontos.Count; i++)
            {
                List<CoordinateZ> ponto = pontos[i];
                bool auxCS = false;
                (auxCS, EPSG_OUT) = IMPORT.CS_CHECK(ponto[0].Y, ponto[0].X, EPSG_OUT);
                if (!auxCS)
                {
                    // One failed check discards everything read so far and returns an empty list,
                    // not null.
                    return new List<Featureset>();
                }

                Fpontos.EPSG = EPSG_OUT;

                // Converts the coordinate list using the code in COORDINATES.AE_EPSG_CODE, then
                // builds a single-point geometry from it.
                var feature = ponto.To_4326(System.Convert.ToInt32(COORDINATES.AE_EPSG_CODE)).To_Teltano_Geometry(OgcGeometryType.Point);
                if (attPonto.Count > 0)
                {
                    // The attribute list is shared by reference with the stored geometry, not
                    // copied.
                    feature.Attributes = attPonto[i];
                }
                Fpontos.AddFeature(feature);
            }
            for (int i = 0; i < linhas.Count; i++)
            {
                List<CoordinateZ> linha = linhas[i];
                bool auxCS = false;
                (auxCS, EPSG_OUT) = IMPORT.CS_CHECK(linha[0].Y, linha[0].X, EPSG_OUT);
                if (!auxCS)
                {
                    return new List<Featureset>();
                }

                // The line and polygon loops update the EPSG on their own featuresets.
                Flinhas.EPSG = EPSG_OUT;

                var feature = linha.To_4326(System.Convert.ToInt32(COORDINATES.AE_EPSG_CODE)).To_Teltano_Geometry(OgcGeometryType.LineString);
                if (attLinhas.Count > 0)
                {
                    feature.Attributes = attLinhas[i];
                }
                Flinhas.AddFeature(feature);
            }
            for (int i = 0; i < poligonos.Count; i++)
            {
                List<CoordinateZ> poligono = poligonos[i];
                bool auxCS = false;
                (auxCS, EPSG_OUT) = IMPORT.CS_CHECK(poligono[0].Y, poligono[0].X, EPSG_OUT);
                if (!auxCS)
                {
                    return new List<Featureset>();
                }

                Fpoligonos.EPSG = EPSG_OUT;

                // The outer ring is converted the same way as points and lines before the polygon
                // geometry is built.
                var feature = poligono.To_4326(System.Convert.ToInt32(COORDINATES.AE_EPSG_CODE)).To_Teltano_Geometry(OgcGeometryType.Polygon);
                // Each hole is converted and built as a polygon of its own, and only that
                // polygon's outer ring is taken as an inner ring of this feature.
                foreach (List<CoordinateZ> furo in furos[i])
                    ((Teltano.GeoAPI.Polygon)feature).InnerRings.Add(new Ring { Points = ((Teltano.GeoAPI.Polygon)furo.To_4326(System.Convert.ToInt32(COORDINATES.AE_EPSG_CODE)).To_Teltano_Geometry(OgcGeometryType.Polygon)).OuterRing });
                if (attPoligonos.Count > 0)
                {
                    feature.Attributes = attPoligonos[i];
                }
                Fpoligonos.AddFeature(feature);
            }

            List<Featureset> featuresets = new List<Featureset>();

            // Only non-empty featuresets are returned, in the order points, lines, polygons. A
            // file with no usable geometry gives an empty list.
            if (Fpontos?.Features?.Count > 0)
                featuresets.Add(Fpontos);
            if (Flinhas?.Features?.Count > 0)
                featuresets.Add(Flinhas);
            if (Fpoligonos?.Features?.Count > 0)
                featuresets.Add(Fpoligonos);

            foreach (var f in featuresets)
            {
                // For each featureset, fields are first filled in across features. The unique
                // field names are then collected and run through TreatColumnsNoCharLimit. The
                // resulting names replace the old ones in the same order.
                f.Features.AddMissingFields();
                var Fields = f.Features.SearchUnique();
                List<string> newFields = new List<string>();
                AttUtils.TreatColumnsNoCharLimit(Fields.ToArray(), out newFields);
                f.Features.ReplaceFieldsNames(newFields);
            }

            return featuresets;
        }

        /// <summary>
        /// Parses a description into attributes in one of two ways. HTML-like text is split on bold
        /// tags, with the bold text as name and the following text as value. Other text is split on
        /// line breaks into "name: value" pairs. Text with neither form becomes a single
        /// "description" attribute.
        /// </summary>
        private IEnumerable<AttGEO> serializeAttributes(string attString)
        {
            List<AttGEO> attributes = new List<AttGEO>();
            if (attString.Trim() is var att && att != null)
            {
                // The HTML form needs both a line break or &nbsp and a bold tag; anything else
                // falls to plain-text parsing.
                if ((att.Contains("<br") || att.Contains("<BR") || att.Contains("&nbsp")) && att.Contains("<b>"))
                {
                    // Example: "<b>Depth</b>: 50 ft<br>" splits into "" and "Depth</b>: 50
                    // ft<br>". Only the second piece has both ":" and "</b>", so it alone is
                    // parsed.
                    string[] sAttributes = att.Split(new string[] { "<b>" }, StringSplitOptions.None);
                    foreach (string item in sAttributes)
                    {
                        if (item.Contains(":") && item.Contains("</b>"))
                        {
                            string[] sAttribute = item.Split(new string[] { "</b>" }, StringSplitOptions.None);
                            if (sAttribute.Length == 2)
                            {
                                var count = sAttribute[1].CountSubstring(":");
                                // The name keeps any whitespace; only "&nbsp;" and semicolons are
                                // removed. A colon written inside the bold tag stays in the name.
                                string name = sAttribute[0].Replace("&nbsp;", "").Replace(";", "");
                                // Continuing the example, colons and &nbsp are stripped and the
                                // text is trimmed, giving "50 ft<br>". The value is then cut at
                                // the first "<", giving "50 ft".
                                string value = sAttribute[1].Replace("&nbsp;", "").Replace("&nbsp", "").Replace(":", "").Trim();
                                int tagIndex = value.IndexOf("<");
                                if (tagIndex >= 0)
                                    value = value.Substring(0, tagIndex).Trim();
                                double VALOR = 0;

                                string[] valueSplitted_Space = value.Split(' ');
                                string[] valueSplitted_Decimal = value.Split('°');

                                // "50 ft" splits on the space into two parts, so "50" is parsed
                                // and stored as the number 50. A first part that fails to parse
                                // keeps the whole text value.
                                if (valueSplitted_Space.Length == 2) //This is useful to SoilQuest and filter "50 ft" type attributes
                                {
                                    // Commas become dots before parsing, so "12,5" reads as 12.5
                                    // under the invariant culture.
                                    if (double.TryParse(valueSplitted_Space[0].Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out VALOR))
                                        attributes.Add(new AttGEO(name, VALOR));
                                    else
                                        attributes.Add(new AttGEO(name, value));
                                }
                                else
                                  if (valueSplitted_Decimal.Length == 2)
                                {
                                    if (double.TryParse(valueSplitted_Decimal[0].Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out VALOR))
                                        attributes.Add(new AttGEO(name, VALOR));
                                    else
                                        attributes.Add(new AttGEO(name, value));
                                }
                                else
                                {
                                    // Any other value is stored as a number if it parses whole,
                                    // otherwise as text.
                                    if (double.TryParse(value.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out VALOR))
                                        attributes.Add(new AttGEO(name, VALOR));
                                    else
                                        attributes.Add(new AttGEO(name, value));
                                }
                            }
                        }
                    }
                }
                else
                {
                    string splitIt = att;
                    if (splitIt.Contains("\n"))
                    {
                        // Plain-text form: "a: 1\nb: 2" gives attributes a = "1" and b = "2" as
                        // strings, never numbers.
                        string[] sAttributes = splitIt.Split('\n');
                        foreach (string attribute in sAttributes)
                        {
                            if (attribute.Contains(":"))
                            {
                                string[] fAttribute = attribute.Trim().Split(':');
                                // Lines with more than one colon, such as times or URLs, split
                                // into more than two parts and are skipped.
                                if (fAttribute.Length == 2)
                                {
                                    attributes.Add(new AttGEO(fAttribute[0].Trim(), fAttribute[1].Trim()));
                                }
                            }
                        }
                    }
                    else
                    {
                        attributes.Add(new AttGEO("description", attString.Trim()));
                    }
                }
            }
            return attributes;
        }
    }
}
