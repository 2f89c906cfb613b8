using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGK_Translation_Loader;
using DotSpatial.Data;
using DotSpatial.Projections;
using DotSpatial.Topology;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;

namespace ImportaDados
{
    /// <summary>
    /// The base piece of the import form: its controls, the card it reads (the folder in txtCaminho, as a GreenStar 3, GreenStar 2
    /// or CommandCenter card, the first whose folder is there), the list of what it holds (lsbPexportar) and the job that reads
    /// each item into shapefiles in _dirDados (points or lines as rdbPonto/rdbLinha choose), with the shapefile writers.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>The folder the shapefiles are written to (the first argument).</summary>
        internal static string _dirDados = "";
        /// <summary>Curves whose shapes could not be read.</summary>
        internal int QtCorrompidos;
        internal static Guid _hostID = new Guid("5f0f3c1e-8a5b-4c1d-9a57-0e1c2d3b4a61");

        private TextBox txtCaminho;
        private Button btnLer, btnImportar;
        private ListBox lsbPexportar;
        private RadioButton rdbPonto, rdbLinha;
        private ProgressBar pbrImport;
        private Label lbStatus;
        private BackgroundWorker bgw;

        /// <summary>An item of the card listed for the import: what it is and its stream.</summary>
        private class Item
        {
            public string Texto;
            public object Stream;
            public override string ToString() => Texto;
        }

        public Form1()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtCaminho = new TextBox(); btnLer = new Button(); btnImportar = new Button(); lsbPexportar = new ListBox();
            rdbPonto = new RadioButton(); rdbLinha = new RadioButton(); pbrImport = new ProgressBar(); lbStatus = new Label();
            bgw = new BackgroundWorker { WorkerSupportsCancellation = true };
            SuspendLayout();
            txtCaminho.SetBounds(12, 12, 340, 20);
            btnLer.SetBounds(358, 11, 90, 23); btnLer.Text = "OK"; btnLer.Click += btnLer_Click;
            lsbPexportar.SetBounds(12, 40, 436, 160);
            rdbPonto.SetBounds(12, 208, 100, 20); rdbPonto.Text = "Pontos";
            rdbLinha.SetBounds(120, 208, 100, 20); rdbLinha.Text = "Linhas"; rdbLinha.Checked = true;
            btnImportar.SetBounds(358, 206, 90, 23); btnImportar.Text = "Importar"; btnImportar.Enabled = false; btnImportar.Click += btnImportar_Click;
            pbrImport.SetBounds(12, 238, 436, 22);
            lbStatus.SetBounds(12, 266, 436, 20);
            bgw.DoWork += bgw_DoWork;
            bgw.RunWorkerCompleted += (s, e) => { btnImportar.Enabled = true; lbStatus.Text = e.Error?.Message ?? Directory.GetFiles(_dirDados, "*.shp").Length + " shp"; };
            ClientSize = new Size(460, 292);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Importa Dados";
            Controls.AddRange(new Control[] { txtCaminho, btnLer, lsbPexportar, rdbPonto, rdbLinha, btnImportar, pbrImport, lbStatus });
            ResumeLayout(false);
        }

        /// <summary>The card's model factory: the first display whose folder (GS3_2630, RCD, Command_Center) the card holds.</summary>
        private static RcdModelFactory AbreCartao(string caminho)
        {
            if (Directory.Exists(Path.Combine(caminho, GS3ModelFactory.StandardPath))) return GS3ModelFactory.Create(caminho, _hostID, true);
            if (Directory.Exists(Path.Combine(caminho, GS2ModelFactory.StandardPath))) return GS2ModelFactory.Create(caminho, _hostID, true);
            if (Directory.Exists(Path.Combine(caminho, CommandCenterModelFactory.StandardPath))) return CommandCenterModelFactory.Create(caminho, _hostID, true);
            throw new DirectoryNotFoundException(caminho);
        }

        /// <summary>Lists what the card holds: each field's boundary and curved tracks, its flags and AB curves, and the logs.</summary>
        private void btnLer_Click(object sender, EventArgs e)
        {
            lsbPexportar.Items.Clear();
            try
            {
                IRcdCardModel card = AbreCartao(txtCaminho.Text).CreateRcdCardModel();
                foreach (var s in card.FieldImportExportStreams)
                {
                    s.Import();
                    lsbPexportar.Items.Add(new Item { Texto = "Boundary - " + s.Field.Name, Stream = s });
                    lsbPexportar.Items.Add(new Item { Texto = "Curved Track Lines - " + s.Field.Name, Stream = s });
                }
                foreach (var s in card.FieldFlagStreams) { s.Import(); lsbPexportar.Items.Add(new Item { Texto = "Flags - " + s.Field.Name, Stream = s }); }
                foreach (var s in card.FieldABCurveStreams) { s.Import(); lsbPexportar.Items.Add(new Item { Texto = "AB Curves - " + s.Field.Name, Stream = s }); }
                foreach (var s in card.LogStreams) { s.Import(); lsbPexportar.Items.Add(new Item { Texto = "Log - " + s.Name, Stream = s }); }
                btnImportar.Enabled = lsbPexportar.Items.Count > 0;
                lbStatus.Text = lsbPexportar.Items.Count.ToString();
            }
            catch (Exception ex)
            {
                lbStatus.Text = ex.Message;
            }
        }

        private void btnImportar_Click(object sender, EventArgs e)
        {
            btnImportar.Enabled = false;
            bgw.RunWorkerAsync();
        }

        /// <summary>Each listed item into shapefiles in _dirDados (emptied first); l numbers the files written.</summary>
        private void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = (BackgroundWorker)sender;
            LimpaDir("TUDO");
            QtCorrompidos = 0;
            var itens = lsbPexportar.Items.Cast<Item>().ToList();
            int l = 0, c = 0;
            foreach (var item in itens)
            {
                c++;
                if (worker.CancellationPending) { e.Cancel = true; return; }
                switch (item.Stream)
                {
                    // A boundary's parts are numbered from l on, one file each.
                    case IFieldImportExportStream s when item.Texto.StartsWith("Boundary"): PercorreBoundary(s, l, worker, e); l += 100; break;
                    case IFieldImportExportStream s: PercorreCTL(s, l++, worker, e); break;
                    case IFieldFlagStream s: PercorreFlags(s, l++, worker, e); break;
                    case IFieldABCurveStream s: PercorreABCurve(s, l++, worker, e); break;
                    case ILogStream s: PercorreLog(s, l++, c, rdbPonto.Checked ? 2 : 1, 1, true, 1, "", worker, e); break;
                }
            }
        }

        /// <summary>A meter element's crop (defined type) or rate (number), kept in cultura/taxa and added to the point's attributes.</summary>
        private static void FetchMeterValues(IEquipmentElement element, ref DefinedTypeValue cultura, ref VariableNumber taxa, List<string> atributos)
        {
            if (element == null) return;
            if (element.IsDTColumn && element.DTSpatialColumn?.Value is ISpatialValueDefinedType dt)
            {
                cultura = dt.Value;
                atributos.Add(cultura?.EnumerationMember?.ToString() ?? "");
            }
            else if (element.IsVRColumn && element.VRSpatialColumn?.Value is ISpatialValueRepresentationNumber vr)
            {
                taxa = vr.Value;
                atributos.Add(taxa == null ? "" : taxa.SourceValue.ToString());
            }
        }

        /// <summary>As FetchMeterValues, for a section's map: each element adds one value, its rate ("" without one).</summary>
        private static void FetchMeterValuesForMap(IEquipmentElement element, ref DefinedTypeValue cultura, ref VariableNumber taxa, List<string> tabela)
        {
            if (element != null && element.IsDTColumn && element.DTSpatialColumn?.Value is ISpatialValueDefinedType dt) cultura = dt.Value;
            if (element != null && element.IsVRColumn && element.VRSpatialColumn?.Value is ISpatialValueRepresentationNumber vr && vr.Value != null)
            {
                taxa = vr.Value;
                tabela.Add(taxa.SourceValue.ToString());
            }
            else
                tabela.Add("");
        }

        /// <summary>A GPS signal type's name (its enumeration member's), "" without one.</summary>
        private static string ExtraiSinal(DefinedTypeValue sinal) => sinal?.EnumerationMember?.ToString() ?? "";

        private static IEnumerable<INavigationReference> Referencias(ILogBlock logBlock) =>
            logBlock.ConfigBlock.EquipmentConfigurations.SelectMany(x => x.NavigationReferences).Where(n => n.NavigationType != null);

        private static INavigationReference GetVehicleGPSNavigationReference(ILogBlock logBlock) =>
            Referencias(logBlock).First(n => n.NavigationType.EnumerationMember.DomainId == DefinedTypeEnumerationInstanceList.dtiVehicleGPS.DomainId);

        private static INavigationReference GetImplementGPSNavigationReference(ILogBlock logBlock) =>
            Referencias(logBlock).First(n => n.NavigationType.EnumerationMember.DomainId == DefinedTypeEnumerationInstanceList.dtiImplementGPS.DomainId);

        #region Shapefile writers (longitude/latitude, WGS 84), into _dirDados

        private static FeatureSet NovoShape(FeatureType tipo, params string[] colunas)
        {
            var fs = new FeatureSet(tipo) { Projection = KnownCoordinateSystems.Geographic.World.WGS1984 };
            foreach (var coluna in colunas) fs.DataTable.Columns.Add(coluna, typeof(string));
            return fs;
        }

        private static void Adiciona(FeatureSet fs, IBasicGeometry geometria, IEnumerable<object> valores)
        {
            var feature = fs.AddFeature(geometria);
            int i = 0;
            foreach (var valor in valores) feature.DataRow[i++] = valor?.ToString() ?? "";
        }

        private static void Salva(FeatureSet fs, string nome)
        {
            if (fs.Features.Count > 0) fs.SaveAs(Path.Combine(_dirDados, nome + ".shp"), true);
        }

        /// <summary>The coordinates cut at each (0,0) that ends a log block.</summary>
        private static List<List<Coordinate>> Blocos(List<Coordinate> coordenadas)
        {
            var blocos = new List<List<Coordinate>> { new List<Coordinate>() };
            foreach (var c in coordenadas)
                if (c.X == 0 && c.Y == 0) blocos.Add(new List<Coordinate>());
                else blocos[blocos.Count - 1].Add(c);
            return blocos.Where(b => b.Count > 0).ToList();
        }

        /// <summary>The log as lines, one a block; a gap longer than dLimite (metres, when given) starts a new line.</summary>
        private void CriaShapeLinha(int l, List<Coordinate> coordenadas, List<string> atributos, bool completo, string dLimite, BackgroundWorker worker, DoWorkEventArgs e)
        {
            double limite = double.TryParse(dLimite, out double d) ? d / 111320.0 : double.MaxValue;
            var fs = NovoShape(FeatureType.Line, "BLOCO");
            int bloco = 0;
            foreach (var pontos in Blocos(coordenadas))
            {
                bloco++;
                var linha = new List<Coordinate> { pontos[0] };
                foreach (var p in pontos.Skip(1))
                {
                    if (worker.CancellationPending) { e.Cancel = true; return; }
                    if (p.Distance(linha[linha.Count - 1]) > limite)
                    {
                        if (linha.Count > 1) Adiciona(fs, new LineString(linha), new object[] { bloco });
                        linha = new List<Coordinate>();
                    }
                    linha.Add(p);
                }
                if (linha.Count > 1) Adiciona(fs, new LineString(linha), new object[] { bloco });
            }
            Salva(fs, "LOG_" + l + "_LINHA");
        }

        /// <summary>
        /// The log as points: heading, distance, accuracies, signal and time, then the meters' crops and rates, the same count for
        /// every point; with completo the sections' rates (mapa: three values a meter pair); with cota the elevation.
        /// </summary>
        private void CriaShapePonto(int l, List<Coordinate> coordenadas, List<string> atributos, List<string> mapa, bool completo, int cota, BackgroundWorker worker, DoWorkEventArgs e)
        {
            var pontos = Blocos(coordenadas).SelectMany(b => b).ToList();
            if (pontos.Count == 0) return;
            int porPonto = atributos.Count / pontos.Count, porMapa = completo ? mapa.Count / pontos.Count : 0;
            var colunas = new[] { "HEADING", "DISTANCE", "ACCURACY", "V_ACCURACY", "SIGNAL", "TIME" }.Take(porPonto).ToList();
            for (int i = 6; i < porPonto; i++) colunas.Add("METER" + (i - 5));
            for (int i = 0; i < porMapa; i++) colunas.Add("SECTION" + (i + 1));
            if (cota == 1) colunas.Add("ELEVATION");
            var fs = NovoShape(FeatureType.Point, colunas.ToArray());
            for (int i = 0; i < pontos.Count; i++)
            {
                if (worker.CancellationPending) { e.Cancel = true; return; }
                var valores = atributos.Skip(i * porPonto).Take(porPonto).Cast<object>().Concat(mapa.Skip(i * porMapa).Take(porMapa));
                if (cota == 1) valores = valores.Concat(new object[] { pontos[i].Z });
                Adiciona(fs, new DotSpatial.Topology.Point(pontos[i]), valores);
            }
            Salva(fs, "LOG_" + l + "_PONTOS");
        }

        /// <summary>The area the log covered: each block's path buffered by half the implement's width (metres).</summary>
        private void CriaShapeCoverage(int l, List<Coordinate> coordenadas, List<string> atributos, double largura, bool completo, BackgroundWorker worker, DoWorkEventArgs e)
        {
            var fs = NovoShape(FeatureType.Polygon, "LARGURA");
            foreach (var pontos in Blocos(coordenadas).Where(b => b.Count > 1))
            {
                if (worker.CancellationPending) { e.Cancel = true; return; }
                Adiciona(fs, new LineString(pontos).Buffer(Math.Max(largura, 0.01) / 2 / 111320.0), new object[] { largura });
            }
            Salva(fs, "LOG_" + l + "_COBERTURA");
        }

        /// <summary>A boundary part as a polygon: client, farm, field, its kind, its interior name and whether it is passable.</summary>
        private static void CriaShapeLimite(int l, string talhao, string fazenda, string cliente, string tipo, string talhoes, string simNao, List<Coordinate> coordenadas)
        {
            if (coordenadas.Count < 3) return;
            var anel = coordenadas.ToList();
            if (anel[0].X != anel[anel.Count - 1].X || anel[0].Y != anel[anel.Count - 1].Y) anel.Add(anel[0]);
            var fs = NovoShape(FeatureType.Polygon, "CLIENTE", "FAZENDA", "TALHAO", "TIPO", "NOME", "PASSAVEL");
            Adiciona(fs, new Polygon(anel), new object[] { cliente, fazenda, talhao, tipo, talhoes, simNao });
            Salva(fs, "CONTORNO_" + l);
        }

        /// <summary>Point flags: each point with its shape's client, farm, field and flag name.</summary>
        private void CriaShapePontos_FLAGS(int l, List<List<string>> atributos, List<Coordinate> pontos, BackgroundWorker worker, DoWorkEventArgs e)
        {
            var fs = NovoShape(FeatureType.Point, "CLIENTE", "FAZENDA", "TALHAO", "FLAG");
            for (int i = 0; i < pontos.Count; i++)
            {
                if (worker.CancellationPending) { e.Cancel = true; return; }
                Adiciona(fs, new DotSpatial.Topology.Point(pontos[i]), atributos[Math.Min(i, atributos.Count - 1)]);
            }
            Salva(fs, "FLAGS_" + l + "_PONTOS");
        }

        /// <summary>Line and swath flags: their points as one line, with the first flag's client, farm, field and name.</summary>
        private void CriaShapeLinha_FLAGS(int l, List<List<string>> atributos, List<Coordinate> linhas, BackgroundWorker worker, DoWorkEventArgs e)
        {
            if (linhas.Count < 2 || atributos.Count == 0) return;
            var fs = NovoShape(FeatureType.Line, "CLIENTE", "FAZENDA", "TALHAO", "FLAG");
            Adiciona(fs, new LineString(linhas), atributos[0]);
            Salva(fs, "FLAGS_" + l + "_LINHA");
        }

        /// <summary>A curve's points (its obstacles when read from curved tracks) with client, farm, field and slope.</summary>
        private void CriaShapePontos_CTL(int l, string talhao, string fazenda, string cliente, List<Coordinate> pontos, BackgroundWorker worker, DoWorkEventArgs e)
        {
            var fs = NovoShape(FeatureType.Point, "CLIENTE", "FAZENDA", "TALHAO", "SLOPE");
            foreach (var p in pontos)
            {
                if (worker.CancellationPending) { e.Cancel = true; return; }
                Adiciona(fs, new DotSpatial.Topology.Point(new Coordinate(p.X, p.Y)), new object[] { cliente, fazenda, talhao, p.Z });
            }
            Salva(fs, "CTL_" + l + "_PONTOS");
        }

        /// <summary>The curves' points as one line with client, farm and field.</summary>
        private void CriaShapeLinha_CTL(int l, string talhao, string fazenda, string cliente, List<Coordinate> curvas, BackgroundWorker worker, DoWorkEventArgs e)
        {
            if (curvas.Count < 2) return;
            var fs = NovoShape(FeatureType.Line, "CLIENTE", "FAZENDA", "TALHAO");
            Adiciona(fs, new LineString(curvas.Select(p => new Coordinate(p.X, p.Y)).ToList()), new object[] { cliente, fazenda, talhao });
            Salva(fs, "CTL_" + l + "_LINHA");
        }

        #endregion
    }
}
