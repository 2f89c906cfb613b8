// The thematic map's (Form1) handlers that Form1.Designer.cs wires, its class methods
// (natural breaks, discrete values, custom limits) and the layer and filled polygons its map is drawn with.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using DotSpatial.Data;
using Color = Autodesk.AutoCAD.Colors.Color;

namespace MELROVAN
{
    public partial class Form1
    {
        /// <summary>The palettes offered (paletas), each 32 colours blended between its key colours.</summary>
        static readonly int[][][] PALETAS_BASE =
        {
            new[] { new[] { 215, 25, 28 }, new[] { 255, 255, 0 }, new[] { 26, 150, 65 } },
            new[] { new[] { 43, 131, 186 }, new[] { 0, 255, 255 }, new[] { 255, 255, 0 }, new[] { 215, 25, 28 } },
            new[] { new[] { 255, 255, 204 }, new[] { 65, 182, 196 }, new[] { 37, 52, 148 } },
            new[] { new[] { 255, 255, 255 }, new[] { 0, 0, 0 } },
        };

        static bool Numerico(string tipo) => tipo == "System.Double" || tipo == "System.Int64" || tipo == "System.Single";

        /// <summary>Fills the palettes once; the one chosen in paletas is the map's (EstaPaleta).</summary>
        void UsaPaleta()
        {
            if (Globais.LPaletaCores.Count == 0)
                foreach (var chaves in PALETAS_BASE)
                    Globais.LPaletaCores.Add(Enumerable.Range(0, 32).Select(i =>
                    {
                        double t = i / 31.0 * (chaves.Length - 1);
                        int k = Math.Min((int)t, chaves.Length - 2);
                        return Enumerable.Range(0, 3).Select(c => (int)Math.Round(chaves[k][c] + (chaves[k + 1][c] - chaves[k][c]) * (t - k))).ToList();
                    }).ToList());
            if (paletas.Items.Count != Globais.LPaletaCores.Count)
            {
                paletas.Items.Clear();
                for (int i = 0; i < Globais.LPaletaCores.Count; i++) paletas.Items.Add(i);
            }
            if (paletas.SelectedIndex < 0) paletas.SelectedIndex = 0;
            if (!ReferenceEquals(Globais.EstaPaleta, Globais.LPaletaCores[paletas.SelectedIndex]))
                Globais.EstaPaleta = Globais.LPaletaCores[paletas.SelectedIndex];
        }

        List<int> CorDaClasse(int i) => Globais.EstaPaleta[(i * Math.Max(1, Globais.FATAJU)) % Globais.EstaPaleta.Count];

        /// <summary>Starts a class list (METODO, lists of limits and colours, the list's columns), as Calcula_faixas_iguais does.</summary>
        void NovasClasses(int metodo, Button botao, string mensagem)
        {
            UsaPaleta();
            foreach (var b in new[] { btnIC, btnQN, btnFC, btnDV, btnDis })
                b.BackColor = b == botao ? System.Drawing.Color.GreenYellow : System.Drawing.SystemColors.Control;
            txtMessage.Text = AGK_Translation_Loader.I18n.TXT(mensagem);
            Globais.METODO = metodo;
            Globais.CORESFX = new List<List<int>>();
            Globais.VALORESFX = new List<List<double>>();
            lv.Items.Clear();
            lv.View = View.Details;
            lv.Columns.Clear();
            lv.Columns.Add(AGK_Translation_Loader.I18n.TXT("@f1_string1"), 90, HorizontalAlignment.Center);
            lv.Columns.Add(AGK_Translation_Loader.I18n.TXT("@f1_string2"), 90);
            lv.Columns.Add(AGK_Translation_Loader.I18n.TXT("@"), 50);
            lv.Columns.Add(AGK_Translation_Loader.I18n.TXT("@f1_string3"), 50);
        }

        /// <summary>Classes are chosen: the map can be drawn, its list and colour options change it again (button4_Click,
        /// which lays the first classes of a field, keeps them locked until a method is chosen).</summary>
        void Liberar()
        {
            btnGMT.Enabled = lv.Enabled = chkInverter.Enabled = chkAjustar.Enabled = true;
            txtMessage.Text = "";
        }

        /// <summary>A row of the class list, with the class's limits and colour kept in VALORESFX and CORESFX.</summary>
        void Classe(string de, string ate, string qtd, double min, double max, List<int> cor)
        {
            var item = new ListViewItem(new[] { de, ate, qtd, "" }) { UseItemStyleForSubItems = false };
            item.SubItems[3].BackColor = System.Drawing.Color.FromArgb(255, cor[0], cor[1], cor[2]);
            Globais.VALORESFX.Add(new List<double> { min, max });
            Globais.CORESFX.Add(new List<int> { cor[0], cor[1], cor[2] });
            lv.Items.Add(item);
        }

        /// <summary>Classes by natural breaks (Jenks): the limits that make the values of each class vary least. Over 2000
        /// values, the breaks are those of 2000 values taken evenly from the sorted values.</summary>
        private void Calcula_quebras_naturais()
        {
            NovasClasses(1, btnQN, "@f1_string12");
            var dados = Globais.LD.OrderBy(v => v).ToList();
            if (dados.Count > 2000) dados = Enumerable.Range(0, 2000).Select(i => dados[(int)((long)i * (dados.Count - 1) / 1999)]).ToList();
            int k = Math.Min(Convert.ToInt32(numQuebras.Value), Math.Max(1, dados.Count));
            double[] limites = QuebrasNaturais(dados, k);
            string h1 = limites[0].ToString("0.00");
            for (int i = 0; i < k; i++)
            {
                Classe(limites[i].ToString("0.00"), limites[i + 1].ToString("0.00"), "", limites[i], limites[i + 1], CorDaClasse(i));
                h1 = h1 + " ; " + limites[i + 1].ToString("0.00");
            }
            txtFaixas.Text = h1;
            Liberar();
        }

        /// <summary>The k + 1 limits of Jenks' natural breaks of the sorted values (the first and last are their ends).</summary>
        internal static double[] QuebrasNaturais(List<double> dados, int k)
        {
            int n = dados.Count;
            var limites = new double[k + 1];
            if (n == 0) return limites;
            var inferior = new int[n + 1, k + 1];
            var variancia = new double[n + 1, k + 1];
            for (int j = 1; j <= k; j++)
            {
                inferior[1, j] = 1;
                for (int i = 2; i <= n; i++) variancia[i, j] = double.MaxValue;
            }
            for (int l = 2; l <= n; l++)
            {
                double s1 = 0, s2 = 0, w = 0, v = 0;
                for (int m = 1; m <= l; m++)
                {
                    int i3 = l - m + 1;
                    double valor = dados[i3 - 1];
                    s2 += valor * valor; s1 += valor; w++;
                    v = s2 - s1 * s1 / w;
                    int i4 = i3 - 1;
                    if (i4 != 0)
                        for (int j = 2; j <= k; j++)
                            if (variancia[l, j] >= v + variancia[i4, j - 1])
                            {
                                inferior[l, j] = i3;
                                variancia[l, j] = v + variancia[i4, j - 1];
                            }
                }
                inferior[l, 1] = 1;
                variancia[l, 1] = v;
            }
            limites[k] = dados[n - 1];
            limites[0] = dados[0];
            int fim = n;
            for (int j = k; j >= 2; j--)
            {
                int id = Math.Max(0, inferior[fim, j] - 2);
                limites[j - 1] = dados[id];
                fim = Math.Max(1, inferior[fim, j] - 1);
            }
            return limites;
        }

        /// <summary>One class per distinct value of the field (VVALS, counted in VTOTS), in order; DESE holds what each
        /// class draws: for points the segment from each point to the next with the first's class, for polygons each
        /// ring with its class.</summary>
        private void Calcula_faixas_discretas()
        {
            NovasClasses(2, btnDis, "@f1_string13");
            bool numerico = Numerico(Globais.TipoDado);
            var valores = Globais.VDISCRETOS.Distinct();
            VVALS = (numerico ? valores.OrderBy(v => Convert.ToDouble(v)) : valores.OrderBy(v => v, StringComparer.CurrentCulture)).ToList();
            VTOTS = VVALS.Select(v => (double)Globais.VDISCRETOS.Count(x => x == v)).ToList();
            string h1 = "";
            for (int i = 0; i < VVALS.Count; i++)
            {
                double limite = numerico ? Convert.ToDouble(VVALS[i]) : i;
                Classe(VVALS[i], VVALS[i], VTOTS[i].ToString(), limite, limite, CorDaClasse(i));
                h1 = h1 + (i > 0 ? " ; " : "") + VVALS[i];
            }
            DESE = new List<List<object>>();
            if (Globais.TipoGeom == "Pontos")
                for (int i = 0; i < Globais.points.Count - 1; i++)
                    DESE.Add(new List<object> { new Point2d(Globais.points[i].X, Globais.points[i].Y), new Point2d(Globais.points[i + 1].X, Globais.points[i + 1].Y), VVALS.IndexOf(Globais.VDISCRETOS[i]) });
            else
                for (int i = 0; i < Globais.VPoligonos.Count; i++)
                    DESE.Add(new List<object> { Globais.VPoligonos[i], VVALS.IndexOf(Globais.VDISCRETOS[i]) });
            txtFaixas.Text = h1;
            Liberar();
        }

        /// <summary>Classes between the limits typed in txtFaixas ("a ; b ; c", commas read as points), sorted.</summary>
        private void Calcula_customizadas()
        {
            NovasClasses(4, btnFC, "@f1_string12");
            double[] hx = txtFaixas.Text.Replace(",", ".").Split(';')
                .Select(t => double.TryParse(t.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double v) ? (double?)v : null)
                .Where(v => v.HasValue).Select(v => v.Value).OrderBy(v => v).ToArray();
            for (int i = 0; i + 1 < hx.Length; i++)
                Classe(hx[i].ToString("0.00"), hx[i + 1].ToString("0.00"), "", hx[i], hx[i + 1], CorDaClasse(i));
            Liberar();
        }

        /// <summary>The map's layer, named after it (a map without a name draws on layer 0), in the colour; its description
        /// holds the class table ("min;max;R,G,B;" a class) that the legend reads.</summary>
        public static string CriaLayer(string mapa, string valor, Color cor)
        {
            if (string.IsNullOrWhiteSpace(mapa)) return "0";
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                LayerTableRecord ltr;
                if (lt.Has(mapa)) ltr = (LayerTableRecord)tr.GetObject(lt[mapa], OpenMode.ForWrite);
                else
                {
                    ltr = new LayerTableRecord { Name = mapa };
                    lt.UpgradeOpen();
                    lt.Add(ltr);
                    tr.AddNewlyCreatedDBObject(ltr, true);
                }
                ltr.Color = cor;
                ltr.Description = valor;
                tr.Commit();
            }
            return mapa;
        }

        /// <summary>A filled polygon: the closed outline through the points, with a solid hatch inside, both in the colour on
        /// the layer. Returns the outline's id.</summary>
        public static ObjectId CriaMPolygon(List<Point3d> pontos, Color cor, string layer)
        {
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var btr = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite);
                var pl = new Polyline();
                foreach (Point3d p in pontos)
                    if (pl.NumberOfVertices == 0 || pl.GetPoint2dAt(pl.NumberOfVertices - 1) != new Point2d(p.X, p.Y))
                        pl.AddVertexAt(pl.NumberOfVertices, new Point2d(p.X, p.Y), 0, 0, 0);
                if (pl.NumberOfVertices > 1 && pl.GetPoint2dAt(0) == pl.GetPoint2dAt(pl.NumberOfVertices - 1)) pl.RemoveVertexAt(pl.NumberOfVertices - 1);
                pl.Closed = true;
                pl.Layer = layer;
                pl.Color = cor;
                ObjectId id = btr.AppendEntity(pl);
                tr.AddNewlyCreatedDBObject(pl, true);
                var hat = new Hatch();
                btr.AppendEntity(hat);
                tr.AddNewlyCreatedDBObject(hat, true);
                hat.Layer = layer;
                hat.Color = cor;
                hat.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                hat.Associative = true;
                hat.AppendLoop(HatchLoopTypes.Outermost, new ObjectIdCollection { id });
                hat.EvaluateHatch(true);
                tr.Commit();
                return id;
            }
        }

        /// <summary>Chooses the shapefile (groupBox3, step 1).</summary>
        private void btnEscolheArq_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK) nomeArq.Text = openFileDialog1.FileName;
        }

        /// <summary>Loads the chosen shapefile: its fields (lcampos), its date fields (campoData), whether its points are
        /// geographic or projected (lblGeometria). Points and lines are mapped as points (the lines' vertices), polygons as
        /// polygons; the map is named after the file.</summary>
        private void btnCarregar_Click(object sender, EventArgs e)
        {
            if (nomeArq.Text == "") return;
            Cursor.Current = Cursors.WaitCursor;
            Globais.fs = FeatureSet.Open(nomeArq.Text);
            Globais.ArquivoSHP = nomeArq.Text;
            Globais.txtNomeMapa = System.IO.Path.GetFileNameWithoutExtension(nomeArq.Text.Replace('\\', '/'));
            Globais.TipoGeom = Globais.fs.FeatureType == DotSpatial.Topology.FeatureType.Polygon ? "Polígonos" : "Pontos";
            lcampos.Items.Clear();
            campoData.Items.Clear();
            foreach (System.Data.DataColumn c in Globais.fs.DataTable.Columns)
            {
                lcampos.Items.Add(c.ColumnName);
                if (c.DataType == typeof(DateTime)) campoData.Items.Add(c.ColumnName);
            }
            lblGeometria.Text = Globais.TipoGeom + " - " + (Globais.fs.Projection != null && Globais.fs.Projection.IsLatLon ? "Geográfica" : "Projetada");
            UsaPaleta();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>Reads the chosen field (step 3): its values, the points (value as Z; along lines a vertex at least
        /// passoLei from the last one kept) or polygon rings (value as Z), of the features inside the date filter when it is
        /// on; then its statistics and, as a start, classes of equal width (numbers) or of its values (others).</summary>
        private void lcampos_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(lcampos.SelectedItem is string campo) || Globais.fs == null) return;
            var fs = Globais.fs;
            Globais.TipoDado = fs.DataTable.Columns[campo].DataType.ToString();
            bool numerico = Numerico(Globais.TipoDado);
            string colData = chkFiltroTemp.Checked ? campoData.SelectedItem as string : null;
            Globais.LD = new List<double>();
            Globais.VDISCRETOS = new List<string>();
            Globais.points = new Point3dCollection();
            Globais.VPoligonos = new List<List<Point3d>>();
            int nulos = 0;
            for (int f = 0; f < fs.Features.Count; f++)
            {
                IFeature feature = fs.Features[f];
                if (colData != null && (!(feature.DataRow[colData] is DateTime dia) || dia.Date < dataDE.Value.Date || dia.Date > dataATE.Value.Date)) continue;
                object v = feature.DataRow[campo];
                if (v == null || v is DBNull) { nulos++; continue; }
                double valor = numerico ? Convert.ToDouble(v) : 0;
                string texto = numerico ? valor.ToString() : Convert.ToString(v);
                if (numerico) Globais.LD.Add(valor);
                for (int g = 0; g < feature.NumGeometries; g++)
                {
                    var cs = feature.GetBasicGeometryN(g).Coordinates;
                    if (Globais.TipoGeom == "Pontos")
                    {
                        Point3d? ultimo = null;
                        foreach (var c in cs)
                        {
                            var p = new Point3d(c.X, c.Y, valor);
                            if (ultimo.HasValue && new Point2d(p.X, p.Y).GetDistanceTo(new Point2d(ultimo.Value.X, ultimo.Value.Y)) < Globais.PassoLeitura && c != cs[cs.Count - 1]) continue;
                            Globais.points.Add(p);
                            Globais.VDISCRETOS.Add(texto);
                            ultimo = p;
                        }
                    }
                    else
                    {
                        // The outer ring: up to the first return to its first vertex.
                        var anel = new List<Point3d>();
                        foreach (var c in cs)
                        {
                            anel.Add(new Point3d(c.X, c.Y, valor));
                            if (anel.Count > 3 && c.X == cs[0].X && c.Y == cs[0].Y) break;
                        }
                        Globais.VPoligonos.Add(anel);
                        Globais.VDISCRETOS.Add(texto);
                    }
                }
            }
            txtQtd.Text = nulos.ToString();
            if (numerico && Globais.LD.Count > 0)
            {
                OUT_MIN.Text = Globais.LD.Min().ToString();
                OUT_MAX.Text = Globais.LD.Max().ToString();
                button2_Click(sender, e);
                button4_Click(sender, e);
            }
            else Calcula_faixas_discretas();
        }

        /// <summary>Statistics of the field's values (step 2): least, greatest, mean; nulls are counted as the field is read.</summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (Globais.LD.Count == 0) return;
            txtMin.Text = Globais.LD.Min().ToString("0.00");
            txtMax.Text = Globais.LD.Max().ToString("0.00");
            txtMed.Text = Globais.LD.Average().ToString("0.00");
        }

        /// <summary>Classes of equal width (btnIC).</summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            UsaPaleta();
            if (chkAjustar.Checked) Globais.FATAJU = Convert.ToInt16(Math.Truncate((double)Globais.EstaPaleta.Count / Convert.ToInt16(numQuebras.Value)));
            Calcula_faixas_iguais();
            Liberar();
        }

        private void btnQN_Click(object sender, EventArgs e) => Calcula_quebras_naturais();

        /// <summary>Classes between the limits typed: txtFaixas opens for typing (it holds the current limits).</summary>
        private void btnFC_Click(object sender, EventArgs e)
        {
            txtFaixas.ReadOnly = false;
            Calcula_customizadas();
        }

        /// <summary>Three classes around the target speed (vAlvo) and its tolerances.</summary>
        private void btnDV_Click(object sender, EventArgs e)
        {
            if (double.TryParse(vAlvo.Text, out _)) { UsaPaleta(); Calcula_por_desvios(); Liberar(); }
        }

        /// <summary>The frequency of each value of the field (its count of points or polygons), in the class list.</summary>
        private void btnStats_Click(object sender, EventArgs e) => Calcula_faixas_discretas();

        /// <summary>Reads the field again with the date filter.</summary>
        private void btnFiltraDatas_Click(object sender, EventArgs e)
        {
            btnFiltraDatas.BackColor = System.Drawing.SystemColors.Control;
            lcampos_SelectedIndexChanged(sender, e);
        }

        /// <summary>The date field's first and last dates become the filter's range.</summary>
        private void campoData_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(campoData.SelectedItem is string campo) || Globais.fs == null) return;
            Globais.LDATAS = Globais.fs.DataTable.Rows.Cast<System.Data.DataRow>().Select(r => r[campo]).OfType<DateTime>().OrderBy(d => d).ToList();
            if (Globais.LDATAS.Count == 0) return;
            dataDE.Value = Globais.LDATAS[0];
            dataATE.Value = Globais.LDATAS[Globais.LDATAS.Count - 1];
        }

        /// <summary>A changed date marks the filter as not applied yet.</summary>
        private void dataDE_ValueChanged(object sender, EventArgs e) => btnFiltraDatas.BackColor = System.Drawing.Color.Yellow;
        private void dataATE_ValueChanged(object sender, EventArgs e) => btnFiltraDatas.BackColor = System.Drawing.Color.Yellow;

        /// <summary>A new number of classes recomputes the methods that take it (equal width, natural breaks).</summary>
        private void numQuebras_ValueChanged(object sender, EventArgs e)
        {
            if (Globais.LD.Count == 0 || lv.Items.Count == 0) return;
            if (Globais.METODO == 0) button1_Click_1(sender, e);
            else if (Globais.METODO == 1) Calcula_quebras_naturais();
        }

        private void passoLei_ValueChanged(object sender, EventArgs e) => Globais.PassoLeitura = Convert.ToInt32(passoLei.Value);

        private void txtArestaMax_ValueChanged(object sender, EventArgs e) => Globais.maxAresta = Convert.ToDouble(txtArestaMax.Value);

        /// <summary>The target or a tolerance changed: the speed classes are recomputed when they are shown.</summary>
        private void tolMais_ValueChanged(object sender, EventArgs e) { if (Globais.METODO == 3) btnDV_Click(sender, e); }
        private void tolMenos_ValueChanged(object sender, EventArgs e) { if (Globais.METODO == 3) btnDV_Click(sender, e); }
        private void vAlvo_TextChanged(object sender, EventArgs e) { if (Globais.METODO == 3) btnDV_Click(sender, e); }

        /// <summary>Draws a palette of the list as a strip of its colours.</summary>
        private void paletas_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= Globais.LPaletaCores.Count) return;
            var cores = Globais.LPaletaCores[e.Index];
            float largura = (float)(e.Bounds.Width - 4) / cores.Count;
            for (int i = 0; i < cores.Count; i++)
                using (var pincel = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(cores[i][0], cores[i][1], cores[i][2])))
                    e.Graphics.FillRectangle(pincel, e.Bounds.X + 2 + i * largura, e.Bounds.Y + 2, largura + 1, e.Bounds.Height - 4);
        }
    }
}
