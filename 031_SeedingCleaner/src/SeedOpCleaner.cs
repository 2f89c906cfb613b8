/*
 * Turns seeding point shapefiles into cleaned point and line shapefiles. Records that share an
 * IsoTime form a group, groups are chained into passes that split at time gaps over 1.5 seconds,
 * and at most one point is kept from each group. Picking files fills the list and opens the first
 * file into _fs_ori so its columns can be shown. The process button then runs Limpa on each
 * selected file in turn. Limpa takes its grouping from ExtraiValores, writes two shapefiles beside
 * the input, and clears _fs_ori so the next file is opened fresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DotSpatial.Data;
using DotSpatial.Topology;


namespace Seeding_Cleaner {
    public partial class SeedOpCleaner : Form {

        private IContainer components = null;

        /// <summary>
        /// Message text that ExtraiValoresString sets when the requested column does not exist.
        /// </summary>
        internal string _status = string.Empty;
        internal string _sectionCol = "SECTIONID";
        internal string _shapefile = "";
        internal List<string> LFiles = new List<string>();
        /// <summary>
        /// Copy of the txtDistLiga text, refreshed when that box loses focus.
        /// </summary>
        double _distLiga = 2.5;

        /// <summary>
        /// Feature set shared by Limpa and the ExtraiValores methods. BuscaAttList fills it with
        /// the first picked file, and Limpa opens a file only when it is null and sets it back to
        /// null when done.
        /// </summary>
        internal IFeatureSet _fs_ori;
        private System.Windows.Forms.Button btnProcessa;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel status;
        private System.Windows.Forms.Label lbVersao;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.Button btnSHP;
        private System.Windows.Forms.ProgressBar pbr;
        private System.Windows.Forms.ProgressBar pbrTotal;
        private System.Windows.Forms.TreeView tree;
        private System.Windows.Forms.GroupBox gb0;
        private System.Windows.Forms.TextBox txtDistLiga;
        private System.Windows.Forms.Label lbDistLiga;
        private System.Windows.Forms.CheckBox ckbLinesSHP;
        private System.Windows.Forms.ListBox listSHP;
        private System.Windows.Forms.CheckBox ckbElevation;

        /// <summary>
        /// Dialog whose FileNames btnProcessa_Click walks; btnSHP_Click replaces it on each browse
        /// and restores the previous one on cancel.
        /// </summary>
        OpenFileDialog open = new OpenFileDialog();

        public SeedOpCleaner() {
            InitializeComponent();
            Utils.ChecaLogin("/AGROCAD");

            Text = AGK_Translation_Loader.I18n.TXT("@SEEDING_CLEANUP_APPNAME");
            lbVersao.Text = AGK_Translation_Loader.I18n.TXT("@VERSAO")+": " + Application.ProductVersion;
            status.Text = "";

			gb0.Text = AGK_Translation_Loader.I18n.TXT("@Adapt_gb0");
            gb1.Text = AGK_Translation_Loader.I18n.TXT("@SEEDING_CLEANUP_gb1");
			ckbLinesSHP.Text = AGK_Translation_Loader.I18n.TXT("@Adapt_ckbLinesSHP");
            ckbElevation.Text = AGK_Translation_Loader.I18n.TXT("@SEEDING_CLEANUP_ckbElevation");
			lbDistLiga.Text = AGK_Translation_Loader.I18n.TXT("@Adapt_lbDistLiga");
			btnProcessa.Text = AGK_Translation_Loader.I18n.TXT("@SHP_CLEAN_btnProcessa");

			this.tree.TabIndex = 2;
            this.tree.TabStop = false;

            // Setting both limits to the designer size keeps the window from being resized.
            MaximumSize = MinimumSize = this.Size;
        }

		/// <summary>
		/// Cleans one shapefile and returns text of the form "removed of total", where removed is
		/// the record count minus the points kept. It highlights the file in the list, takes the
		/// time groups from ExtraiValores, keeps at most one point per group, and saves the kept
		/// points and the lines joining them. It then disables the button and drops _fs_ori.
		/// </summary>
		private string Limpa(string file) {
			Cursor.Current = Cursors.WaitCursor;

			status.Text = Path.GetFileNameWithoutExtension(file);
			int i = listSHP.FindString(Path.GetFileNameWithoutExtension(file));
			listSHP.SetSelected(i, true);
			Refresh();				


			// abre o arquivo original em memoria para edição
			if (_fs_ori == null) _fs_ori = FeatureSet.Open(file);
			
			// variaveis para contagem de status
			int atualiza = 0;
			int total = _fs_ori.ShapeIndices.Count;

			// cria features temporarias para os pontos e linhas
			IFeatureSet fstmp_pontos = new FeatureSet(_fs_ori.FeatureType);
			// With elevation checked, the output points get Z values from the Elevation field;
			// otherwise they keep the source coordinate type and z stays 0.
			if(ckbElevation.Checked)
				fstmp_pontos.CoordinateType = CoordinateType.Z;
			else
				fstmp_pontos.CoordinateType = _fs_ori.CoordinateType;
			IFeatureSet fstmp_linhas = new FeatureSet(FeatureType.Line);
			fstmp_linhas.CoordinateType = _fs_ori.CoordinateType;

			// cria tabela de atributos similar ao original
			foreach(DataColumn dc in _fs_ori.GetColumns())
				fstmp_pontos.DataTable.Columns.Add(dc.ColumnName, dc.DataType);

			Coordinate prox = new Coordinate(0, 0);
			// Each pass is a list of groups of records that share one IsoTime; max is the largest
			// group size.
			var t1 = ExtraiValores(new List<string>() { "SECTIONID", "IsoTime", "Elevation" });
            var _linhas_pontos = t1.Item1; int min = t1.Item2, max = t1.Item3;
			bool pares = false;
			// pares is true when max is odd. Kept points then use their own position; otherwise a
			// kept point at n > 0 is moved halfway toward the previous record in its group.
			if (max % 2 == 1) pares = true;

            // Starting set of section ids: the section of the middle record of every full-size
            // group. With max 5 the middle is index 2, and with max 4 it is also index 2.
            var todosGrupos = new List<int>();

            foreach(var L in _linhas_pontos) {
				foreach(var p in L) {
					if(p.Count == max) {
						int v = p[max / 2].sectionId;
						if(!todosGrupos.Contains(v)) todosGrupos.Add(p[max / 2].sectionId);
					}
				}
			}

			foreach(var L in _linhas_pontos) {
				List<Coordinate> linha = new List<Coordinate>();
                // Section id of the last point kept in this pass, or -1 until one is kept. Once it
                // is set, every later group of the pass is examined whatever its size.
                int last = -1; // controle de ligações entre pedaços de pontos ou sections
                
				foreach(var p in L) {
					// Until a point is kept, groups smaller than half of max are skipped; the half
					// uses integer division, so it is 2 for max 5.
					if(p.Count >= max / 2 || last != -1) {
                        int lastSection = -1; // controle de ligações entre pedaços de pontos ou sections

                        for(int n = 0; n < p.Count; n++) {
							Pto pp = p[n];
                            // A record is taken if it continues the last kept section, sits
                            // exactly 3 ids past the record examined just before it, or belongs to
                            // a known section. Each taken section joins the known set so later
                            // groups can match it.
                            if(pp.sectionId == last || pp.sectionId - lastSection == 3 || todosGrupos.Contains(pp.sectionId)) {
                                last = pp.sectionId;
                                if (!todosGrupos.Contains(last)) todosGrupos.Add(last);
								
								double z = 0;
								if(ckbElevation.Checked) z = pp.Z;
								Coordinate coord = new Coordinate();
								// Example with max 4 (pares false): taking n = 2 at (10, 0), with
								// n = 1 at (8, 0), gives (9, 0).
								if(pares || (!pares && n == 0))
									coord = new Coordinate(pp.X, pp.Y, z);
								else if(!pares && n > 0) {
									Pto prox1 = p[n - 1];
									prox = new Coordinate(prox1.X, prox1.Y, z);
									coord = new Coordinate((pp.X + prox.X) / 2, (pp.Y + prox.Y) / 2, z);
								}

								linha.Add(coord);


                                // atualiza dados no File de output (mem)
								IFeature v = fstmp_pontos.AddFeature(new Feature(coord));
								// The point copies every attribute of its source record, which
								// fits because the columns were copied from the source above.
								v.DataRow.ItemArray = pp.atts.ItemArray;

								atualiza++;

                                // Only the first matching record of a group is kept.
                                break;
							} 
                            // Remembered for the "3 ids past" test on the next record of this
                            // group.
                            lastSection = pp.sectionId;
                        }
					}
				}

				// A pass with a single kept point produces no line feature.
				if(linha.Count > 1) {
					LineString ln = new LineString(linha);
					fstmp_linhas.AddFeature(ln);
				}
			}

            // salva featues temporarias 
			if(fstmp_pontos.Features.Count > 0) {
				// The output takes the source projection when it has a name, else WGS 1984.
				if(_fs_ori.Projection.Name != null)
					fstmp_pontos.Projection = _fs_ori.Projection;
				else
					fstmp_pontos.Projection = DotSpatial.Projections.KnownCoordinateSystems.Geographic.World.WGS1984;
				// The output goes next to the input, named after it plus two spaces and a
				// bracketed translated label, and overwrites any existing file.
				string fn = Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + "  [" + AGK_Translation_Loader.I18n.TXT("@SEEDING_CLEANUP_name_POINTS") + "].shp";
				fstmp_pontos.SaveAs(fn, true);
			}
			
			if(fstmp_linhas.Features.Count > 0) {
				if(_fs_ori.Projection.Name != null)
					fstmp_linhas.Projection = _fs_ori.Projection;
				else
					fstmp_linhas.Projection = DotSpatial.Projections.KnownCoordinateSystems.Geographic.World.WGS1984;
				string fn = Path.GetDirectoryName(file) + "\\" + Path.GetFileNameWithoutExtension(file) + "  [" + AGK_Translation_Loader.I18n.TXT("@SEEDING_CLEANUP_name_LINES") + "].shp";
				fstmp_linhas.SaveAs(fn, true);
			}

			btnProcessa.Enabled = false;
			// Clearing the shared set makes the next call open its own file.
			_fs_ori = null;
			fstmp_linhas = null;
			GC.Collect();

			status.Text = AGK_Translation_Loader.I18n.TXT("@SEEDING_CLEANUP_status_SUCCESS");

			Cursor.Current = Cursors.Default;
			// Example: with 1,000 records and 240 kept, the text is 760, the translated word, then
			// 1,000, with digits grouped by the current culture.
			return String.Format("{0,0:N0}", total - atualiza) + " " + AGK_Translation_Loader.I18n.TXT("@SHP_CLEAN_status_De") +" "+ String.Format("{0,0:N0}", total);
		}

		/// <summary>
		/// Opens the shapefile into _fs_ori and lists each column as a checked tree node.
		/// Processing is enabled only when at least one column exists, and the return value says
		/// whether any were found.
		/// </summary>
		private bool BuscaAttList(string shp_entrada) {
			// abre o shape em memoria para listar os atributos
			tree.Nodes.Clear();
			_fs_ori = FeatureSet.Open(shp_entrada);

			foreach(DataColumn col in _fs_ori.GetColumns())
				tree.Nodes.Add(col.ColumnName).Checked = true;
			
			if(tree.Nodes.Count == 0) {
				btnProcessa.Enabled = false;
				status.Text = AGK_Translation_Loader.I18n.TXT("@SHP_CLEAN_status_ShapeSemAtributos");
				return false;
			}
			btnProcessa.Enabled = true;
			return true;
		}

        /// <summary>
        /// Walks _fs_ori in record order, reading SECTIONID, IsoTime and Elevation; null cells
        /// leave defaults, so a missing time is DateTime.MinValue. Returns the passes and the
        /// smallest and largest group sizes.
        /// </summary>
        private (List<List<List<Pto>>>, int, int) ExtraiValores(List<string> campos) {
            pbr.Minimum = 0;
            pbr.Maximum = _fs_ori.ShapeIndices.Count;
            pbr.Value = 0;
            Pto pt;
            // Start values; only groups closed inside the loop update min and max, so the final
            // group is not counted.
            int max = -99;
            int min = 99;
            List<List<List<Pto>>> _linhas_pontos = new List<List<List<Pto>>>();
            List<List<Pto>> linha = new List<List<Pto>>();
            List<Pto> _pontos_tempo = new List<Pto>();
            DateTime lasttime = DateTime.MinValue;

            for(int i = 0; i < _fs_ori.ShapeIndices.Count; i++) {
                pt = new Pto();
                foreach(string c in campos) {
                    object obj = _fs_ori.DataTable.Rows[i][c];
                    if(obj != System.DBNull.Value) {
                        if(c.ToUpper() == "SECTIONID") {
                            pt.sectionId = Convert.ToInt32(obj);
                        } else if(c.ToUpper() == "ISOTIME") {
                            pt.time = Convert.ToDateTime(obj);
                        } else if(c.ToUpper() == "ELEVATION") {
                            pt.Z = Convert.ToDouble(obj);
                        }
                    }
                }
                IFeature f = _fs_ori.GetFeature(i);
                pt.X = f.Coordinates[0].X;
                pt.Y = f.Coordinates[0].Y;
                pt.atts = f.DataRow;
                // Only consecutive records with an equal timestamp share a group.
                if(_pontos_tempo.Count == 0 || pt.time == lasttime) {
                    _pontos_tempo.Add(pt);
                } else {
                    if(_pontos_tempo.Count > max) max = _pontos_tempo.Count;
                    if(_pontos_tempo.Count < min) min = _pontos_tempo.Count;

                    TimeSpan tt = pt.time.Subtract(lasttime);
                    // Example: times 10:00:00, 10:00:01 and 10:00:05 put the first two groups in
                    // one pass, and the third starts a new pass because the 4 s gap exceeds 1.5.
                    if(tt.TotalSeconds > 1.5 || tt.TotalSeconds < -1.5) {
                        linha.Add(_pontos_tempo);
                        _linhas_pontos.Add(linha);
                        linha = new List<List<Pto>>();
                    } else {
                        linha.Add(_pontos_tempo);
                    }
                    _pontos_tempo = new List<Pto>() { pt };
                }
                lasttime = pt.time;
                pbr.Value = i + 1;
            }

            // close last line
            linha.Add(_pontos_tempo);
            // The last group and pass are closed after the loop, so an empty feature set still
            // returns one pass holding one empty group.
            _linhas_pontos.Add(linha);

            return (_linhas_pontos, min, max);
        }

        /// <summary>
        /// Returns one double per record of the named column, with 0 for null cells.
        /// </summary>
        private List<double> ExtraiValoresDouble(string campo) {
			List<double> lst = new List<double>();
            for(int i = 0; i < _fs_ori.ShapeIndices.Count; i++) {
                double d = 0;
				object obj = _fs_ori.DataTable.Rows[i][campo];
                if(obj != System.DBNull.Value) {
					d = Convert.ToDouble(obj);
				}
				lst.Add(d);
			}
			return lst;
		}

		/// <summary>
		/// Returns one int per record of the named column, with 0 for null cells.
		/// </summary>
		private List<int> ExtraiValoresInt(string campo) {
			List<int> lst = new List<int>();
            for(int i = 0; i < _fs_ori.ShapeIndices.Count; i++) {
                int d = 0;
				object obj = _fs_ori.DataTable.Rows[i][campo];
                if(obj != System.DBNull.Value) {
					d = Convert.ToInt32(obj);
				}
				lst.Add(d);
			}
			return lst;
		}

		/// <summary>
		/// Returns null and sets _status when the column is missing; otherwise one string per
		/// record, empty for null cells.
		/// </summary>
		private List<string> ExtraiValoresString(string campo) {
			if(_fs_ori.DataTable.Columns[campo] == null) {
				_status = "Campo '" + campo + "' inexistente";
				return null;
			}

			List<string> lst = new List<string>();
            for(int i = 0; i < _fs_ori.ShapeIndices.Count; i++) {
				string d = string.Empty;
				object obj = _fs_ori.DataTable.Rows[i][campo];
                if(obj != System.DBNull.Value) {
					d = obj.ToString();
				}
				lst.Add(d);
			}
			return lst;
		}

		/// <summary>
		/// Selecting a column checks it again and re-enables processing.
		/// </summary>
		private void tree_AfterSelect(object sender, TreeViewEventArgs e) {
			if(!e.Node.Checked) e.Node.Checked = true;
			btnProcessa.Enabled = true;
		}

		/// <summary>
		/// One source record: its IsoTime, section id, first coordinate, elevation and original
		/// data row.
		/// </summary>
		private class Pto {
			public DateTime time { get; set; }
			public int sectionId { get; set; }
			public double X { get; set; }
			public double Y { get; set; }
			public double Z { get; set; }
			public DataRow atts { get; set; }
        }

		/// <summary>
		/// Runs Limpa on every file from the last confirmed dialog, in order, then shows one
		/// summary line per file.
		/// </summary>
		private void btnProcessa_Click(object sender, EventArgs e) {
            var sb = new StringBuilder();
			foreach(string f in open.FileNames) {
				string r = Limpa(f);
				sb.AppendLine(Path.GetFileNameWithoutExtension(f) + " - " + AGK_Translation_Loader.I18n.TXT("@SHP_CLEAN_status_Finalizado") + ": " + r);
				sb.AppendLine("");
			}
			status.Text = AGK_Translation_Loader.I18n.TXT("@SEEDING_CLEANUP_status_SUCCESS");
            MessageBox.Show(sb.ToString(), AGK_Translation_Loader.I18n.TXT("@SEEDING_CLEANUP_APPNAME"),
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void btnSHP_Click(object sender, EventArgs e) {
			// The previous dialog is kept so that a cancel leaves the earlier selection as the one
			// processed.
			OpenFileDialog anterior = open;
			open = new OpenFileDialog();
			open.Filter = "Shapefiles |*.shp";
			open.Title = AGK_Translation_Loader.I18n.TXT("@SHP_CLEAN_Shape_Browse");
			open.Multiselect = true;

			// On cancel, the list is cleared and the button disabled only when no file was ever
			// chosen.
			if(open.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) {
				if(string.IsNullOrEmpty(_shapefile)) {
					listSHP.Items.Clear();
					btnProcessa.Enabled = false;
				}
				open = anterior;
				return;
			}

			_shapefile = open.FileName;

			foreach(string s in open.FileNames)
				listSHP.Items.Add(Path.GetFileName(s));

			// Opening the first file here leaves _fs_ori set, so Limpa reuses it on its first
			// call.
			BuscaAttList(_shapefile);
			
			this.pbr.Style = ProgressBarStyle.Continuous;
			this.pbr.MarqueeAnimationSpeed = 0;
			this.pbr.Value = 0;
		}

		private void ckbLinesSHP_CheckedChanged(object sender, EventArgs e) {
			this.txtDistLiga.Enabled = ckbLinesSHP.Checked;
		}

		private void txtDistLiga_TextChanged(object sender, EventArgs e) {
			if(Regex.IsMatch(txtDistLiga.Text, @"  ^ [0-9]")) {
				txtDistLiga.Text = "";
			}
		}

		/// <summary>
		/// Lets through only control keys, digits and the dot.
		/// </summary>
		private void txtDistLiga_KeyPress(object sender, KeyPressEventArgs e) {
			if(!char.IsControl(e.KeyChar)
				&& !char.IsDigit(e.KeyChar)
				&& e.KeyChar != '.') {
				e.Handled = true;
			}
		}

		/// <summary>
		/// Parsing uses the invariant culture so the dot is the decimal separator; TryParse stores
		/// 0 when the text does not parse.
		/// </summary>
		private void txtDistLiga_Leave(object sender, EventArgs e) {
			double.TryParse(txtDistLiga.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out _distLiga);
		}


		#region
		protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: btnProcessa starts disabled, and txtDistLiga and lbDistLiga start
        /// hidden.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeedOpCleaner));
            this.btnProcessa = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.status = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbVersao = new System.Windows.Forms.Label();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.listSHP = new System.Windows.Forms.ListBox();
            this.btnSHP = new System.Windows.Forms.Button();
            this.pbr = new System.Windows.Forms.ProgressBar();
            this.pbrTotal = new System.Windows.Forms.ProgressBar();
            this.tree = new System.Windows.Forms.TreeView();
            this.gb0 = new System.Windows.Forms.GroupBox();
            this.ckbElevation = new System.Windows.Forms.CheckBox();
            this.txtDistLiga = new System.Windows.Forms.TextBox();
            this.lbDistLiga = new System.Windows.Forms.Label();
            this.ckbLinesSHP = new System.Windows.Forms.CheckBox();
            this.statusStrip1.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb0.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnProcessa
            // 
            this.btnProcessa.AutoSize = true;
            this.btnProcessa.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnProcessa.Enabled = false;
            this.btnProcessa.Location = new System.Drawing.Point(241, 318);
            this.btnProcessa.Name = "btnProcessa";
            this.btnProcessa.Size = new System.Drawing.Size(266, 70);
            this.btnProcessa.TabIndex = 1;
            this.btnProcessa.Text = "Executar Limpeza";
            this.btnProcessa.UseVisualStyleBackColor = true;
            this.btnProcessa.Click += new System.EventHandler(this.btnProcessa_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.status});
            this.statusStrip1.Location = new System.Drawing.Point(0, 405);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(521, 26);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // status
            // 
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(47, 20);
            this.status.Text = "status";
            // 
            // lbVersao
            // 
            this.lbVersao.AutoSize = true;
            this.lbVersao.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
            this.lbVersao.Location = new System.Drawing.Point(10, 9);
            this.lbVersao.Name = "lbVersao";
            this.lbVersao.Size = new System.Drawing.Size(46, 13);
            this.lbVersao.TabIndex = 18;
            this.lbVersao.Text = "Versao: ";
            // 
            // gb1
            // 
            this.gb1.AutoSize = true;
            this.gb1.Controls.Add(this.listSHP);
            this.gb1.Controls.Add(this.btnSHP);
            this.gb1.Location = new System.Drawing.Point(11, 29);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(496, 112);
            this.gb1.TabIndex = 19;
            this.gb1.TabStop = false;
            this.gb1.Text = "Arquivo shape";
            // 
            // listSHP
            // 
            this.listSHP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listSHP.FormattingEnabled = true;
            this.listSHP.ItemHeight = 16;
            this.listSHP.Location = new System.Drawing.Point(7, 21);
            this.listSHP.Name = "listSHP";
            this.listSHP.Size = new System.Drawing.Size(440, 84);
            this.listSHP.TabIndex = 4;
            // 
            // btnSHP
            // 
            this.btnSHP.AutoSize = true;
            this.btnSHP.Location = new System.Drawing.Point(453, 21);
            this.btnSHP.Name = "btnSHP";
            this.btnSHP.Size = new System.Drawing.Size(37, 27);
            this.btnSHP.TabIndex = 3;
            this.btnSHP.Text = "...";
            this.btnSHP.UseVisualStyleBackColor = true;
            this.btnSHP.Click += new System.EventHandler(this.btnSHP_Click);
            // 
            // pbr
            // 
            this.pbr.Location = new System.Drawing.Point(241, 260);
            this.pbr.Name = "pbr";
            this.pbr.Size = new System.Drawing.Size(266, 23);
            this.pbr.TabIndex = 31;
            // 
            // pbrTotal
            // 
            this.pbrTotal.Location = new System.Drawing.Point(241, 289);
            this.pbrTotal.Name = "pbrTotal";
            this.pbrTotal.Size = new System.Drawing.Size(266, 23);
            this.pbrTotal.TabIndex = 32;
            this.pbrTotal.Visible = false;
            // 
            // tree
            // 
            this.tree.Location = new System.Drawing.Point(13, 147);
            this.tree.Name = "tree";
            this.tree.ShowRootLines = false;
            this.tree.Size = new System.Drawing.Size(202, 241);
            this.tree.TabIndex = 33;
            this.tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
            // 
            // gb0
            // 
            this.gb0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb0.AutoSize = true;
            this.gb0.Controls.Add(this.ckbElevation);
            this.gb0.Controls.Add(this.txtDistLiga);
            this.gb0.Controls.Add(this.lbDistLiga);
            this.gb0.Controls.Add(this.ckbLinesSHP);
            this.gb0.Location = new System.Drawing.Point(241, 154);
            this.gb0.Name = "gb0";
            this.gb0.Size = new System.Drawing.Size(266, 96);
            this.gb0.TabIndex = 34;
            this.gb0.TabStop = false;
            this.gb0.Text = "Opções:";
            // 
            // ckbElevation
            // 
            this.ckbElevation.AutoSize = true;
            this.ckbElevation.Checked = true;
            this.ckbElevation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbElevation.Location = new System.Drawing.Point(9, 55);
            this.ckbElevation.Name = "ckbElevation";
            this.ckbElevation.Size = new System.Drawing.Size(107, 20);
            this.ckbElevation.TabIndex = 4;
            this.ckbElevation.Text = "ckbElevation";
            this.ckbElevation.UseVisualStyleBackColor = true;
            // 
            // txtDistLiga
            // 
            this.txtDistLiga.Location = new System.Drawing.Point(101, 51);
            this.txtDistLiga.MaxLength = 4;
            this.txtDistLiga.Name = "txtDistLiga";
            this.txtDistLiga.Size = new System.Drawing.Size(43, 22);
            this.txtDistLiga.TabIndex = 3;
            this.txtDistLiga.Text = "2.5";
            this.txtDistLiga.Visible = false;
            this.txtDistLiga.TextChanged += new System.EventHandler(this.txtDistLiga_TextChanged);
            this.txtDistLiga.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDistLiga_KeyPress);
            this.txtDistLiga.Leave += new System.EventHandler(this.txtDistLiga_Leave);
            // 
            // lbDistLiga
            // 
            this.lbDistLiga.AutoSize = true;
            this.lbDistLiga.Location = new System.Drawing.Point(150, 51);
            this.lbDistLiga.MaximumSize = new System.Drawing.Size(200, 0);
            this.lbDistLiga.Name = "lbDistLiga";
            this.lbDistLiga.Size = new System.Drawing.Size(67, 16);
            this.lbDistLiga.TabIndex = 2;
            this.lbDistLiga.Text = "lbDistLiga";
            this.lbDistLiga.Visible = false;
            // 
            // ckbLinesSHP
            // 
            this.ckbLinesSHP.AutoSize = true;
            this.ckbLinesSHP.Checked = true;
            this.ckbLinesSHP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbLinesSHP.Location = new System.Drawing.Point(9, 28);
            this.ckbLinesSHP.Name = "ckbLinesSHP";
            this.ckbLinesSHP.Size = new System.Drawing.Size(111, 20);
            this.ckbLinesSHP.TabIndex = 1;
            this.ckbLinesSHP.Text = "ckbLinesSHP";
            this.ckbLinesSHP.UseVisualStyleBackColor = true;
            this.ckbLinesSHP.CheckedChanged += new System.EventHandler(this.ckbLinesSHP_CheckedChanged);
            // 
            // SeedOpCleaner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(521, 431);
            this.Controls.Add(this.tree);
            this.Controls.Add(this.gb0);
            this.Controls.Add(this.btnProcessa);
            this.Controls.Add(this.pbrTotal);
            this.Controls.Add(this.pbr);
            this.Controls.Add(this.lbVersao);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SeedOpCleaner";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb0.ResumeLayout(false);
            this.gb0.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

	}
}
