/*
 * Holds the record types and helpers that the ADAPT import uses to turn a loaded data model into
 * feature sets. IDS, OperacaoCampo and Trajetorias carry a field's identity, operations and
 * guidance groups, and LINHAS pairs point lists with a product tag. ProcessImplementSections and
 * GetMetersBySection walk an operation's device elements to reach its working data and implement
 * width. ConverteUnidade scales rate units, and the XML fixer rewrites a task file's line-string
 * and point elements before it is loaded. The two ToFeatureset overloads build point, line,
 * polygon or multipolygon sets, each stamped through AddDefaultAtts with client, farm and field
 * attributes.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.Representation.UnitSystem.ExtensionMethods;
using AGK_Translation_Loader;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Teltano.FieldData;
using Teltano.Utils;

namespace AGInterfaces.Models
{
    partial class ADAPT
    {
        /// <summary>
        /// Holds a list of ADAPT points with a product tag and an optional name. ToFeatureset reads
        /// PRODUTO to pick the id kind and passes NOME on as the NAME attribute.
        /// </summary>
        class LINHAS
        {
            public List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point> PONTOS;
            public string PRODUTO;
            public string NOME;
            /// <summary>
            /// NOME stays null with this form, so AddDefaultAtts later adds no NAME attribute for
            /// the entry.
            /// </summary>
            public LINHAS(List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point> pts, string prod)
            {
                PONTOS = pts;
                PRODUTO = prod;
            }
            public LINHAS(List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point> pts, string prod, string nome)
            {
                PONTOS = pts;
                PRODUTO = prod;
                NOME = nome;
            }
        }
        /// <summary>
        /// Groups one field's client, farm and field names and ids with its model, operations,
        /// boundary, guidance and flags. The constructor sets only names and ids, so dataModel and
        /// the lists stay null until assigned.
        /// </summary>
        internal class IDS
        {
            public ApplicationDataModel dataModel;
            public int CLIENTE_ID;
            public string CLIENTE_NOME;
            public int FAZENDA_ID;
            public string FAZENDA_NOME;
            public int TALHAO_ID;
            public string TALHAO_NOME;
            public List<OperacaoCampo> OPERACOES;
            public FieldBoundary LIMITES;
            public List<Trajetorias> GUIDANCES;
            public List<Flags> FLAGS;
            public IDS(string client_name, int client_id,
                        string farm_name, int farm_id,
                        string field_name, int field_id)
            {
                CLIENTE_NOME = client_name;
                CLIENTE_ID = client_id;
                FAZENDA_NOME = farm_name;
                FAZENDA_ID = farm_id;
                TALHAO_NOME = field_name;
                TALHAO_ID = field_id;
            }
        }
        /// <summary>
        /// Describes one field operation with its logged data, operation data, point count and the
        /// label built for display.
        /// </summary>
        internal class OperacaoCampo
        {
            public string OPERACAO;
            public string NOME_OPERACAO;
            public string PRODUTO;
            public List<int?> PRODUTO_ID;
            public string NOME_TELA;
            public List<LoggedData> LOGS;
            public List<OperationData> LOPDATAS;
            public DateTime DATA;
            public int PONTOS;
            public OperacaoCampo(string op_tipo, string op_name, string product, List<int?> product_id, DateTime data,
                 List<LoggedData> logs, List<OperationData> opdatas, int pontos)
            {
                OPERACAO = op_tipo;
                NOME_OPERACAO = op_name;
                PRODUTO = product;
                PRODUTO_ID = product_id;
                // The literal "TaskName" or an empty name falls back to the operation type. For
                // example, op_tipo "Harvesting" with product "Corn" gives "(Harvesting) Corn
                // (date)". A real name gives "(Harvesting) North - Corn (date)", or "(Harvesting)
                // North (date)" when product is null or empty.
                if (op_name == "TaskName" || op_name == "")
                {
                    // Only the label converts the date to local time, formatted with
                    // Program._dateFormatInfo. DATA below keeps the value as passed.
                    NOME_TELA = "(" + op_tipo + ") " + product + " (" + data.ToLocalTime().ToString(Program._dateFormatInfo) + ")";
                    NOME_OPERACAO = op_tipo;
                }
                else if (!string.IsNullOrEmpty(product))
                    NOME_TELA = "(" + op_tipo + ") " + op_name + " - " + product + " (" + data.ToLocalTime().ToString(Program._dateFormatInfo) + ")";
                else
                    NOME_TELA = "(" + op_tipo + ") " + op_name + " (" + data.ToLocalTime().ToString(Program._dateFormatInfo) + ")";
                DATA = data;
                LOGS = logs;
                LOPDATAS = opdatas;
                PONTOS = pontos;
            }
        }
        /// <summary>
        /// Describes one guidance group entry. The label is "(type) name", for example "(AbLine)
        /// Row 1". The id list starts with the single pattern given, so callers can append more ids
        /// to the same entry.
        /// </summary>
        internal class Trajetorias
        {
            public string TIPO;
            public string NOME;
            public string NOME_TELA;
            public List<int> GuidancePatternIds;
            public GuidanceGroup GRUPO;
            public Trajetorias(string type, string name, int GuidancePatternId, GuidanceGroup group)
            {
                TIPO = type;
                NOME = name;
                NOME_TELA = "(" + type + ") " + name;
                GuidancePatternIds = new List<int> { GuidancePatternId };
                GRUPO = group;
            }
        }

        /// <summary>
        /// Gathers every device element use from depth 0 through MaxDepth inclusive. It also sets
        /// impWidth, in metres, from the first section whose configuration supplies a width, and
        /// impWidth stays 0 if none does.
        /// </summary>
        private List<DeviceElementUse> ProcessImplementSections(OperationData operationData, Catalog catalog, out double impWidth)
        {
            bool found = false;
            impWidth = 0;
            // This metre unit is only the conversion target handed to ConvertToUnit through
            // ToInternalUom.
            var imageUnit = new UnitOfMeasure() {
                Code = "m",
                Dimension = UnitOfMeasureDimensionEnum.Length,
                IsReferenceForDimension = false,
                Offset = 0,
                Scale = 0
            };


            List<DeviceElementUse> list = new List<DeviceElementUse>();
            for (int depth = 0; depth <= operationData.MaxDepth; depth++)
            {
                IEnumerable<DeviceElementUse> sectionsPerDepth = operationData.GetDeviceElementUses(depth);
                // The count of uses at this depth multiplies the single section width below.
                // Count, AddRange and the foreach each enumerate the sequence separately.
                int sectionsCount = sectionsPerDepth.Count();
                list.AddRange(sectionsPerDepth);

                foreach (var section in sectionsPerDepth)
                {
                    NumericRepresentationValue length = new NumericRepresentationValue();
                    // Single throws unless exactly one catalog configuration has a ReferenceId
                    // equal to the section's DeviceConfigurationId.
                    DeviceElementConfiguration deviceConfig = catalog.DeviceElementConfigurations.Single((DeviceElementConfiguration config) => config.Id.ReferenceId == section.DeviceConfigurationId);
                    if (deviceConfig is ImplementConfiguration)
                    {
                        length = ((ImplementConfiguration)deviceConfig).PhysicalWidth;
                    }
                    else if (deviceConfig is SectionConfiguration)
                    {
                        length = ((SectionConfiguration)deviceConfig).SectionWidth;
                    }
                    // The null-conditional covers a configuration whose width property is null. A
                    // configuration of any other type keeps the fresh value created above.
                    if (!found && length?.Value != null)
                    {
                        // The width comes from one section times the number of uses at its depth.
                        // For example, a 3 m section with 12 uses at depth 2 gives impWidth 36.
                        impWidth = length.Value.ConvertToUnit(imageUnit.ToInternalUom()) * sectionsCount;
                        // A width first found at depth 3 is doubled, so the example above would
                        // give 72 at that depth.
                        if (depth == 3)
                            impWidth *= 2;
                        // Once set, the width is never overwritten by later sections, but the
                        // loops still run on to collect all uses.
                        found = true;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Pairs each section with a materialized list of its working data. ToDictionary throws if
        /// the same section appears twice.
        /// </summary>
        private Dictionary<DeviceElementUse, List<WorkingData>> GetMetersBySection(List<DeviceElementUse> sections)
        {
            return sections.ToDictionary(section => section, section => section.GetWorkingDatas().ToList());
        }

        /// <summary>
        /// Rewrites a unit written as numerator, '1', denominator and a trailing character into
        /// "num/den", and scales small mass, volume and length numerators up. For example, "g1ha-1"
        /// splits into "g" and "ha-", giving "g/ha". A value of 5000 then becomes 5 with unit
        /// "kg/ha".
        /// </summary>
        private void ConverteUnidade(double valor, string unidade, out double valorCalculado, out string unidadeCalculada)
        {
            valorCalculado = valor;
            unidadeCalculada = unidade;
            string up = string.Empty;
            string down = string.Empty;

            // A unit with no '1' leaves up empty, so the default case returns the value and unit
            // unchanged.
            var idx_u = unidadeCalculada.Split('1');
            if (idx_u.Length >= 2)
            {
                up = idx_u[0];
                // This drops the last character of the denominator part. If that part is empty, as
                // in "g1", Substring throws.
                down = idx_u[1].Substring(0, idx_u[1].Length - 1);
                unidadeCalculada = up + "/" + down;
            }
            // Numerators not listed here, such as "kg", return with the "num/den" text already set
            // above and the value unscaled.
            switch (up)
            {
                case "mg":
                    valorCalculado = valor / 1000000;
                    up = "kg";
                    break;
                case "g":
                    valorCalculado = valor / 1000;
                    up = "kg";
                    break;
                case "ml":
                    valorCalculado = valor / 1000;
                    up = "L";
                    break;
                case "mm":
                    valorCalculado = valor / 1000;
                    up = "m";
                    break;
                case "cm":
                    valorCalculado = valor / 100;
                    up = "m";
                    break;
                default:
                    return;
            }
            unidadeCalculada = up + "/" + down;
        }
        /// <summary>
        /// Rewrites a task XML file line by line so that line-string (LSG) and point (PNT) elements
        /// sit inside GGP/GPN wrapper elements. The file is saved only when a change was made.
        /// </summary>
        private void Fix_XML_IXRAREX_CLAAS(string xmlFile)
        {
            try
            {
                string[] text = File.ReadAllLines(xmlFile, Encoding.UTF8);
                // The scan below works one line at a time, so a file held on a single line is
                // first pretty-printed into one element per line. FormatXml drops the declaration,
                // so one is added back here.
                if (text.Length == 1)
                {
                    string xml = FormatXml(text[0]);
                    xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" + xml;
                    // Blank lines are dropped by RemoveEmptyEntries, which also merges each \r\n
                    // pair into one break.
                    text = xml.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries); 
                }
                List<string> list = text.ToList();
                List<int> line_skip = new List<int>();
                bool replace = false;
                bool inLSG = false;
                bool out_ggp = false;
                // Each inserted GGP and GPN takes its id from these counters, which count down
                // from 10000 so every wrapper gets a distinct one. gpn counts up to name unnamed
                // patterns "1", "2" and so on.
                int guid = 10000;
                int flag = 10000;
                int gpn = 0;
                // list.Count is read again on each pass because lines are inserted while scanning.
                // A line pushed down by an insert at l is reached again at a later index.
                for (int l = 0; l < list.Count; l++)
                {
                    string line = list[l];
                    // Any line carrying an encoding attribute becomes the standard utf-8
                    // declaration. This alone does not set replace, so it is written out only
                    // together with another change.
                    if (line.Contains("encoding="))
                        list[l] = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
                    // Indexes in line_skip belong to elements that were already wrapped and have
                    // now moved down. Skipping them stops a second wrapper from being added.
                    if (!line_skip.Contains(l))
                    {
                        // Sets the PLN element's A value from "7" to "8" and marks the file for
                        // writing.
                        if (line.Contains("<PLN A=\"7\" B=\""))
                        {
                            line = line.Replace("<PLN A=\"7\" B=\"", "<PLN A=\"8\" B=\"");
                            list[l] = line;
                            replace = true;
                        }
                        else if (line.Contains("<LSG"))
                        {
                            inLSG = true;
                        }
                        if (line.Contains("<LSG A=\"8\">"))
                        {
                            // Only the exact text `<LSG A="8">`, with no further attributes, is
                            // changed to A="1".
                            line = line.Replace("<LSG A=\"8\">", "<LSG A=\"1\">");
                            list[l] = line;
                            replace = true;
                        }
                        else if (line.Contains("<LSG A=\"8\" B=\"") || line.Contains("<LSG A=\"5\" B=\"A=B"))
                        {
                            // The check for GGP two lines up and GPN one line up skips elements
                            // that already have a wrapper. It also covers this same line when the
                            // loop meets it again after the two inserts below push it down.
                            if (!list[l - 2].Contains("GGP") && !list[l - 1].Contains("GPN"))
                            {
                                guid -= 1;
                                flag -= 1;
                                gpn++;
                                string guidpatt_name = gpn.ToString();
                                if (line.Contains("<LSG A=\"8\" B=\""))
                                    line = line.Replace("<LSG A=\"8\" B=\"", "<LSG A=\"5\" B=\"");
                                else if (line.Contains("<LSG A=\"5\" B=\"A=B"))
                                {
                                    // The name starts three characters after the first "B=", past
                                    // the quote, and ends at the next quote. For example, `<LSG
                                    // A="5" B="A=B 1">` yields "A=B 1".
                                    int ini = line.IndexOf("B=") + 3;
                                    int fim = line.IndexOf("\"", ini);
                                    guidpatt_name = line.Substring(ini, fim - ini);
                                    // Index l+2 is this same LSG line once the two inserts below
                                    // shift it, so the loop skips it when it reaches it again.
                                    line_skip.Add(l + 2);
                                }
                                list[l] = line;
                                // The wrapper lines are built from the current counter values and
                                // the pattern name. Inserting GPN first and then GGP at the same
                                // index leaves GGP on top.
                                string ggp = "\t<GGP A=\"GGP" + guid.ToString() + "\" B=\"" + guidpatt_name + "\">";
                                string gpn_ = "\t\t<GPN A=\"GPN" + flag.ToString() + "\" B=\"" + guidpatt_name + "\" C=\"3\" E=\"1\" F=\"1\" I=\"17\" N=\"5\" O=\"5\">";
                                list.Insert(l, gpn_);
                                list.Insert(l, ggp);
                                // out_ggp marks an open wrapper, so the next "</LSG>" gets the
                                // closing GPN and GGP lines.
                                out_ggp = true;
                                replace = true;
                            }
                        }
                        else if (line.Contains("</LSG>") & out_ggp)
                        {
                            // The two closing lines go right after "</LSG>". The loop then visits
                            // them, but they match no branch.
                            list.Insert(l + 1, "\t\t</GPN>");
                            list.Insert(l + 2, "\t</GGP>");
                            out_ggp = false;
                            inLSG = false;
                            replace = true;
                        }
                        else if (line.Contains("</LSG>"))
                        {
                            // A closing tag with no open wrapper only ends the LSG state. Points
                            // inside an LSG are left alone.
                            inLSG = false;
                        }
                        else if (line.Contains("<PNT") && !inLSG && !line_skip.Contains(l))
                        {
                            // The point's B value becomes the GPN name. For example, `<PNT
                            // B="Rock" .../>` yields "Rock", and the point is enclosed in a new
                            // GGP named FLAGS, that GPN, and an LSG A="1" B="FLAGS".
                            int ini = line.IndexOf("B=\"");
                            int fim = line.IndexOf("\"", ini + 3);
                            string product = line.Substring(ini + 3, fim - ini - 3);
                            guid -= 1;
                            flag -= 1;
                            string ggp = "\t<GGP A=\"GGP" + guid.ToString() + "\" B=\"FLAGS\">";
                            string gpn_ = "\t\t<GPN A=\"GPN" + flag.ToString() + "\" B=\"" + product + "\" C=\"3\" E=\"1\" F=\"1\" I=\"17\" N=\"5\" O=\"5\">";
                            string lsg = "\t\t\t<LSG A=\"1\" B=\"FLAGS\">";
                            // After three inserts at l, the PNT line sits at l+3. The closing tags
                            // at l+4 to l+6 therefore follow it directly, which assumes the PNT
                            // takes a single line.
                            list.Insert(l, lsg);
                            list.Insert(l, gpn_);
                            list.Insert(l, ggp);
                            list.Insert(l + 4, "\t\t</LSG>");
                            list.Insert(l + 5, "\t\t</GPN>");
                            list.Insert(l + 6, "\t</GGP>");
                            // The moved PNT is marked so the loop does not wrap it again when it
                            // reaches index l+3.
                            line_skip.Add(l + 3);
                            out_ggp = false;
                            inLSG = false;
                            replace = true;
                        }
                    }
                }
                if (replace)
                {
                    // Passing true to UTF8Encoding writes a byte order mark at the start of the
                    // saved file.
                    File.WriteAllLines(xmlFile, list, new UTF8Encoding(true));
                    
                }
            }
            catch(Exception ex)
            {
                // Any read, parse or write failure is passed on to the caller.
                throw ex;
            }
        }
        /// <summary>
        /// Re-indents XML text by parsing it into an XDocument, whose ToString leaves out the
        /// declaration. Text that fails to parse comes back unchanged.
        /// </summary>
        private string FormatXml(string xml)
        {
            try
            {
                var doc = (XDocument.Parse(xml));
                return doc.ToString();
            }
            catch (Exception)
            {
                return xml;
            }
        }

        /// <summary>
        /// Returns the Tratada name of the first _LColunas entry whose Original equals the input,
        /// or the input itself when none matches.
        /// </summary>
        private string EncontraColuna(string nomeOri)
        {
            string nomeTratado = nomeOri;

            int idx = _LColunas.FindIndex(x => x.Original == nomeOri);
            if (idx > -1)
                nomeTratado = _LColunas[idx].Tratada;

            return nomeTratado;
        }

        /// <summary>
        /// Overwrites a fixed text file with a tab-separated table of each attribute key, its
        /// treated name and its unit. Keys shorter than 16 characters get an extra tab so the
        /// columns line up.
        /// </summary>
        private void ExportFullAttNames(List<MeterValue> atts)
        {
            string dirName = "F:\\ATTS.txt";
            using (StreamWriter sw = new StreamWriter(new FileStream(dirName, FileMode.Create, FileAccess.Write), Encoding.Default))
            {
                sw.WriteLine("NOME_ORIGINAL" + "\t" + "NOME_CURTO" + "\t" + "UNIDADE");

                foreach (var att in atts)
                {
                    if (att.key.Length >= 16)
                        sw.WriteLine(att.key + "\t" + EncontraColuna(att.key) + "\t" + att.unit);
                    else
                        sw.WriteLine(att.key + "\t\t" + EncontraColuna(att.key) + "\t" + att.unit);
                }

            }
        }

        /// <summary>
        /// Lists only the first point's attributes, and only those with a unit. An empty array
        /// makes the index throw.
        /// </summary>
        private void ExportFullAttNames(SpatialValue[] lFINAL)
        {
            string dirName = "F:\\ATTS.txt";
            using (StreamWriter sw = new StreamWriter(new FileStream(dirName, FileMode.Create, FileAccess.Write), Encoding.Default))
            {
                sw.WriteLine("NOME_ORIGINAL" + "\t" + "UNIDADE");

                foreach (var att in lFINAL[0].atts)
                {
                    if (att.unit != null)
                    {
                        if (att.key.Length >= 16)
                            sw.WriteLine(att.key + "\t" + att.unit);
                        else
                            sw.WriteLine(att.key + "\t\t" + att.unit);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one feature per LINHAS entry in the requested geometry type. Coordinates are
        /// reprojected from EPSG 4326 to EPSG_OUT, and every feature gets the default attributes
        /// with the entry's name and generated AGKID.
        /// </summary>
        private Teltano.GeoAPI.Featureset ToFeatureset(List<LINHAS> LLinhas, string CLIENTE, string FAZENDA, string TALHAO, string OPERACAO, Teltano.GeoAPI.GeometryType TIPO, DateTime? DATA, int EPSG_OUT = 4326)
        {
            Teltano.GeoAPI.Featureset FTSET = new Teltano.GeoAPI.Featureset(TIPO);
            FTSET.EPSG = EPSG_OUT;
            switch (TIPO)
            {
                case Teltano.GeoAPI.GeometryType.Point:

                    foreach (var ptset in LLinhas)
                    {
                        // Flag points use group "00" and kind "FLG", and only the first point of
                        // each entry is used.
                        string AGKID = Database.CreateAGKID(CLIENTE, FAZENDA, TALHAO, "00", "FLG", ptset.NOME);

                        Teltano.GeoAPI.Point POINT = new Teltano.GeoAPI.Point();
                        POINT.point = ptset.PONTOS[0].ToTcgPoint(4326, EPSG_OUT);
                        POINT.Attributes = AddDefaultAtts(ptset.NOME, null, null, null, AGKID);
                        FTSET.AddFeature(POINT);
                    }
                    break;
                case Teltano.GeoAPI.GeometryType.LineString:

                    foreach (var ptset in LLinhas)
                    {
                        string AGKID = null;
                        string grupo = "00";
                        var guidpatts = new List<Field>();
                        // "ADA" entries take their group number from AdaptiveCurveExtension,
                        // starting from an empty field list. "LAB" and "CAB" use group "00". Any
                        // other product leaves AGKID null, so the line gets no AGKID attribute.
                        switch (ptset.PRODUTO)
                        {
                            case "ADA":
                                (guidpatts, grupo) = AdaptiveCurveExtension.ExtractAdaptiveGroupNumber(guidpatts, CLIENTE, FAZENDA, TALHAO, ptset.NOME);
                                AGKID = Database.CreateAGKID(CLIENTE, FAZENDA, TALHAO, grupo, "ADA", ptset.NOME);
                                break;
                            case "LAB":
                                AGKID = Database.CreateAGKID(CLIENTE, FAZENDA, TALHAO, grupo, "LAB", ptset.NOME);
                                break;
                            case "CAB":
                                AGKID = Database.CreateAGKID(CLIENTE, FAZENDA, TALHAO, grupo, "CAB", ptset.NOME);
                                break;
                        }
                        Teltano.GeoAPI.Line LINE = new Teltano.GeoAPI.Line();
                        LINE.Points = ptset.PONTOS.ToTcgPoint(4326, EPSG_OUT);
                        LINE.Attributes = AddDefaultAtts(ptset.NOME, null, null, null, AGKID);
                        FTSET.AddFeature(LINE);
                    }
                    break;
                case Teltano.GeoAPI.GeometryType.Polygon:
                    foreach (var ptset in LLinhas)
                    {
                        string AGKID = string.Empty;
                        // "BIN-P" maps to kind BIN with suffix "P", while "BIN-NP" and "FLG" both
                        // map to BIN with "NP". Any other product is used directly as the kind.
                        switch (ptset.PRODUTO)
                        {
                            case "BIN-P":
                                AGKID = Database.CreateAGKID(CLIENTE, FAZENDA, TALHAO, "00", "BIN", ptset.NOME, "P");
                                break;
                            case "BIN-NP":
                            case "FLG":
                                AGKID = Database.CreateAGKID(CLIENTE, FAZENDA, TALHAO, "00", "BIN", ptset.NOME, "NP");
                                break;
                            default:
                                AGKID = Database.CreateAGKID(CLIENTE, FAZENDA, TALHAO, "00", ptset.PRODUTO, ptset.NOME);
                                break;
                        }
                        Teltano.GeoAPI.Polygon POLY = new Teltano.GeoAPI.Polygon();
                        POLY.OuterRing = ptset.PONTOS.ToTcgPoint(4326, EPSG_OUT);
                        POLY.Attributes = AddDefaultAtts(ptset.NOME, null, null, null, AGKID);
                        FTSET.AddFeature(POLY);
                    }
                    break;
                // Uses the same id rules as the polygon case, but wraps each entry's single ring
                // in its own multipolygon and puts the attributes on the multipolygon.
                case Teltano.GeoAPI.GeometryType.MultiPolygon:
                    foreach (var ptset in LLinhas)
                    {
                        string AGKID = string.Empty;
                        switch (ptset.PRODUTO)
                        {
                            case "BIN-P":
                                AGKID = Database.CreateAGKID(CLIENTE, FAZENDA, TALHAO, "00", "BIN", ptset.NOME, "P");
                                break;
                            case "BIN-NP":
                            case "FLG":
                                AGKID = Database.CreateAGKID(CLIENTE, FAZENDA, TALHAO, "00", "BIN", ptset.NOME, "NP");
                                break;
                            default:
                                AGKID = Database.CreateAGKID(CLIENTE, FAZENDA, TALHAO, "00", ptset.PRODUTO, ptset.NOME);
                                break;
                        }
                        Teltano.GeoAPI.Polygon POLY = new Teltano.GeoAPI.Polygon();
                        POLY.OuterRing = ptset.PONTOS.ToTcgPoint(4326, EPSG_OUT);

                        Teltano.GeoAPI.MultiPolygon MPOLY = new Teltano.GeoAPI.MultiPolygon();
                        MPOLY.Polygons.Add(POLY);
                        MPOLY.Attributes = AddDefaultAtts(ptset.NOME, null, null, null, AGKID);
                        FTSET.AddFeature(MPOLY);
                    }
                    break;
            }

            return FTSET;
        }

        /// <summary>
        /// Turns logged spatial values into point features, using treated column names and numeric
        /// values where the text parses. It also records the first point's "vr" attributes and
        /// their units in IMPORT._LATTs.
        /// </summary>
        private Teltano.GeoAPI.Featureset ToFeatureset(List<SpatialValue> LPontos, string CLIENTE, string FAZENDA, string TALHAO, string OPERACAO, int EPSG_OUT = 4326)
        {
            Teltano.GeoAPI.Featureset FTSET = new Teltano.GeoAPI.Featureset(Teltano.GeoAPI.GeometryType.Point);
            FTSET.EPSG = EPSG_OUT;

            Database.AddMissingFields(LPontos);

            List<string> unique_names = Database.SearchUnique(LPontos.ToList());
            List<string> _LkeyTratadas = new List<string>();
            // The treated names are looked up by attribute position further down. This relies on
            // each point's attribute list lining up with them position by position, after
            // AddMissingFields has run.
            Database.TreatColumnsNoCharLimit(unique_names.ToArray(), out _LkeyTratadas);

            List<List<string>> _lATTS = new List<List<string>>();
            for (int index_pt = 0; index_pt < LPontos.Count; index_pt++)
            {
                SpatialValue spatVal = LPontos[index_pt];

                Teltano.GeoAPI.Point POINT = new Teltano.GeoAPI.Point();
                Teltano.FieldData.Point ptPATTERN = new Teltano.FieldData.Point(spatVal.longitude, spatVal.latitude, spatVal.elevation);
                POINT.point = Teltano.GeoAPI.CS_Convertion.Reproject(ptPATTERN, 4326, EPSG_OUT);

                string PointName = "";
                // A NAME attribute supplies the feature's name and is skipped in the copy loop.
                // Points without one get an empty name.
                MeterValue nameValue = spatVal.atts.Find(x => x.key == "NAME");
                if (nameValue != null)
                {
                    PointName = nameValue.value;
                }
                POINT.Attributes = AddDefaultAtts(PointName, OPERACAO, spatVal.productId, spatVal.timeStamp);

                // A null operation marks the points as flags, so each one gets an "FLG" AGKID in
                // group "00".
                if (OPERACAO == null)
                {
                    string AGKID = Database.CreateAGKID(CLIENTE, FAZENDA, TALHAO, "00", "FLG", PointName);

                    POINT.Attributes.Add(new Teltano.GeoAPI.Attribute("AGKID", AGKID));
                }
                for (int index_att = 0; index_att < spatVal.atts.Count; index_att++)
                {
                    var item = spatVal.atts[index_att];

                    if (item.key == "NAME")
                        continue;
                    string att_name = item.key;
                    object att_val = item.value;

                    // The recording status is renamed WorkStatus and kept as text, since the
                    // numeric parse below is never reached for it.
                    if (item.key == "dtRecordingStatus")
                    {
                        att_name = "WorkStatus";
                    }
                    else
                    {
                        bool add_LATT = false;
                        // Only the first point's keys starting with "vr" are recorded, so later
                        // points add nothing to _lATTS.
                        if (index_pt == 0 && item.key.StartsWith("vr"))
                            add_LATT = true;

                        att_name = _LkeyTratadas[index_att];

                        // Keys starting with "dt" stay text. Other values that parse with the
                        // invariant culture under NumberStyles.Any become doubles, so "12.5" is
                        // stored as 12.5, and values that do not parse stay strings.
                        if (!(item.key.StartsWith("dt")) && double.TryParse(item.value, System.Globalization.NumberStyles.Any, _invariantCulture, out var current))
                            att_val = current;

                        if (add_LATT)
                            _lATTS.Add(new List<string> { att_name, item.unit });
                    }
                    POINT.Attributes.Add(new Teltano.GeoAPI.Attribute(att_name, att_val));
                }
                FTSET.AddFeature(POINT);

            }

            // Publishes the collected names and units to IMPORT._LATTs, replacing whatever list
            // was there.
            IMPORT._LATTs = _lATTS;

            return FTSET;
        }

        /// <summary>
        /// Always adds CLIENT, FARM and FIELD from the class members CLIENTE, FAZENDA and TALHAO,
        /// not from the like-named ToFeatureset parameters. NAME, AGKID and OPERATION are added
        /// when not null, PRODUCT when not empty, and DATE in local time when given.
        /// </summary>
        private List<Teltano.GeoAPI.Attribute> AddDefaultAtts(string NOME = null, string OPERACAO = null, string PRODUTO = null, DateTime? DATA = null, string AGKID = null)
        {

            List<Teltano.GeoAPI.Attribute> atts = new List<Teltano.GeoAPI.Attribute>()
                        {
                            new Teltano.GeoAPI.Attribute("CLIENT",      CLIENTE),
                            new Teltano.GeoAPI.Attribute("FARM",        FAZENDA),
                            new Teltano.GeoAPI.Attribute("FIELD",       TALHAO)
                        };
            if (NOME != null)
                atts.Add(new Teltano.GeoAPI.Attribute("NAME", NOME));
            if (AGKID != null)
                atts.Add(new Teltano.GeoAPI.Attribute("AGKID", AGKID));
            if (OPERACAO != null)
                atts.Add(new Teltano.GeoAPI.Attribute("OPERATION", OPERACAO));
            if (!string.IsNullOrEmpty(PRODUTO))
                atts.Add(new Teltano.GeoAPI.Attribute("PRODUCT", PRODUTO));
            if (DATA != null)
                atts.Add(new Teltano.GeoAPI.Attribute("DATE", DATA.Value.ToLocalTime()));

            return atts;
        }

        /// <summary>
        /// Holds the plugin folder path, built from Utils.basePath.
        /// </summary>
        internal static string _pathAdaptPlugins = Path.Combine(Utils.basePath, @"DLLs\Plugins");
        /// <summary>
        /// Maps ADAPT object and operation type names to translated text through I18n keys.
        /// CropProtection shares the Fertilizing key and ForageHarvesting the Harvesting key, and
        /// any other name is returned as given.
        /// </summary>
        internal static string NomeAmigavel(string original)
        {
            string amigavel = original;
            switch(original)
            {
                case "Boundary": amigavel = I18n.TXT("@Adapt_obj_Boundary"); break;
                case "AdaptiveCurve": amigavel = I18n.TXT("@Adapt_obj_AdaptiveCurve"); break;
                case "AbCurve": amigavel = I18n.TXT("@Adapt_obj_AbCurve"); break;
                case "AbLine": amigavel = I18n.TXT("@Adapt_obj_AbLine"); break;
                case "CenterPivot": amigavel = I18n.TXT("@Adapt_obj_Pivot"); break;
                case "Flags": amigavel = I18n.TXT("@Adapt_obj_Flags"); break;
                case "Weeds": amigavel = I18n.TXT("@Adapt_obj_Weeds"); break;
                case "Rocks": amigavel = I18n.TXT("@Adapt_obj_Rocks"); break;
                case "Baling": amigavel = I18n.TXT("@Adapt_obj_Baling"); break;
                case "CropProtection": amigavel = I18n.TXT("@Adapt_obj_Fertilizing"); break;
                case "Fertilizing": amigavel = I18n.TXT("@Adapt_obj_Fertilizing"); break;
                case "ForageHarvesting": amigavel = I18n.TXT("@Adapt_obj_Harvesting"); break;
                case "Harvesting": amigavel = I18n.TXT("@Adapt_obj_Harvesting"); break;
                case "Irrigation": amigavel = I18n.TXT("@Adapt_obj_Irrigation"); break;
                case "Mowing": amigavel = I18n.TXT("@Adapt_obj_Mowing"); break;
                case "SowingAndPlanting": amigavel = I18n.TXT("@Adapt_obj_Planting"); break;
                case "Swathing": amigavel = I18n.TXT("@Adapt_obj_Swathing"); break;
                case "Tillage": amigavel = I18n.TXT("@Adapt_obj_Tillage"); break;
                case "Transport": amigavel = I18n.TXT("@Adapt_obj_Transport"); break;
                case "DataCollection": amigavel = I18n.TXT("@Adapt_obj_DataCollection"); break;
                case "Unknown": amigavel = I18n.TXT("@Adapt_obj_Unknown"); break;
                case "Wrapping": amigavel = I18n.TXT("@Adapt_obj_Wrapping"); break;
            }
            return amigavel;
        }

        internal static int _percent = 100;
        internal static double _fator = 0;
        internal static bool ckbAtts = true;
    }
}
