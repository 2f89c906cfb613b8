using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AGK_Translation_Loader;
using Teltano.GeoAPI;
using Teltano.Utils;

namespace AGInterfaces
{
    public class ITF : System.Windows.Forms.Form
    {
        #region ***Variáveis***

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private string dec_sep = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        private System.Windows.Forms.CheckBox cbElevacao;
        private System.Windows.Forms.CheckBox cbAtt;
        private System.Windows.Forms.Button btnLerTXT;
        private System.Windows.Forms.OpenFileDialog dgOpen;
        private System.Windows.Forms.ListView listDados;
        private System.Windows.Forms.ComboBox listLat;
        private System.Windows.Forms.Label lbLat;
        private System.Windows.Forms.Label lbLong;
        private System.Windows.Forms.ComboBox listLong;
        private System.Windows.Forms.Label lbElev;
        private System.Windows.Forms.ComboBox listElev;
        private System.Windows.Forms.Button btnImporta;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gpbFile;
        private System.Windows.Forms.GroupBox gpbTipo;
        private System.Windows.Forms.RadioButton rbLargura;
        private System.Windows.Forms.RadioButton rbDelimitado;
        private System.Windows.Forms.RadioButton rbVirgula;
        private System.Windows.Forms.RadioButton rbPontoVirgula;
        private System.Windows.Forms.TextBox txtOutros;
        private System.Windows.Forms.RadioButton rbOutros;
        private System.Windows.Forms.RadioButton rbEspaco;
        private System.Windows.Forms.RadioButton rbTabulacao;
        private System.Windows.Forms.TextBox txtLargura;
        private System.Windows.Forms.GroupBox gpbOpcoes;
        private System.Windows.Forms.Label lbExemplo;
        private System.Windows.Forms.CheckBox cbTitulos;
        private System.Windows.Forms.Button btnAtualizar;
        private int qtErros;
        private int qtPtos;
        private int qtAtts;
        private string[] linhas;
        private string[] colunas;
        private string delimitador;
        private string file;
        private System.Collections.Generic.List<string> atributosTXT = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.List<bool> LTipos = new System.Collections.Generic.List<bool>();
        private System.Collections.Generic.List<int> LTiposTemp = new System.Collections.Generic.List<int>();
        private System.Collections.Generic.List<int> LErros = new System.Collections.Generic.List<int>();
        internal int CSCodigo = -1;
        System.Collections.Generic.List<string> LCoordsCoodigos = new System.Collections.Generic.List<string>();
        private int poslat = -1;
        private int poslong = -1;
        private int poselev = -1;
        internal int EPSG_IN = 4326;
        internal int EPSG_OUT = 4326;
        private System.Windows.Forms.ComboBox listCoords;
        private System.Windows.Forms.Label lbCoords;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.ToolTip ttAtualizar;
        private System.Windows.Forms.Button btnStop;
        private System.ComponentModel.BackgroundWorker bgw;
        private System.Windows.Forms.Label lbVersao;
        private System.Windows.Forms.CheckBox ckbDMS;

        #endregion

        #region ***Funcoes de Eventos***

        public ITF()
        {
            InitializeComponent();
            
            this.Text = I18n.TXT("@ITF_APPNAME");

            lbVersao.Text = I18n.TXT("@VERSAO") + ": " + this.ProductVersion;
            lbVersao.Visible = false;

            //Textos dos Widgets
            cbAtt.Text = I18n.TXT("@ITF_cbAtt");
            gpbFile.Text = I18n.TXT("@ITF_gpbFile");
            gpbOpcoes.Text = I18n.TXT("@ITF_gpbOpcoes");
            gpbTipo.Text = I18n.TXT("@ITF_gpbTipo");
            lbCoords.Text = I18n.TXT("@ITF_lbCoords");
            lbExemplo.Text = I18n.TXT("@ITF_lbExemplo");
            rbDelimitado.Text = I18n.TXT("@ITF_rbDelimitado");
            rbEspaco.Text = I18n.TXT("@ITF_rbEspaco");
            rbLargura.Text = I18n.TXT("@ITF_rbLargura");
            rbOutros.Text = I18n.TXT("@ITF_rbOutros");
            rbPontoVirgula.Text = I18n.TXT("@ITF_rbPontoVirgula");
            rbTabulacao.Text = I18n.TXT("@ITF_rbTabulacao");
            rbVirgula.Text = I18n.TXT("@ITF_rbVirgula");
            ckbDMS.Text = I18n.TXT("@ITF_ckbDMS");
            
            btnAtualizar.Text = I18n.TXT("@ITF_btnAtualizar");
            btnCancel.Text = I18n.TXT("@ITF_btnCancel");
            btnImporta.Text = I18n.TXT("@ITF_btnImporta");
            btnLerTXT.Text = I18n.TXT("@ITF_btnLerTXT");
            btnStop.Text = I18n.TXT("@ITF_btnStop");

            try { 
                LeSistemaCoordenadas();            
            }
            catch (Exception){}
        }
        private void bgw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            btnStop.Invoke(new System.Action(() => btnStop.Enabled = true));

            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            switch (e.Argument.ToString())
            {
                case "FormataDados":
                    FormataDados(worker, e);
                    break;
                case "GeraSHP":
                    GeraSHP(worker, e);
                    break;
            }
        }

        private void bgw_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
        }

        private void bgw_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            btnStop.Enabled = false;
        }

        private void btnStop_Click(object sender, System.EventArgs e)
        {
            CancelaBackgroundSafe();

            btnStop.Enabled = false;           
        }

        private void CancelaBackgroundSafe()
        {
            while (bgw.IsBusy)
            {
                bgw.CancelAsync();
                while (bgw.IsBusy)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            bgw.Dispose();
        }

        private void LeSistemaCoordenadas()
        {                           
            CSCodigo = 0;

            string folder = @"C:\Teltano\AgEngine\CONFIG";
            string path = folder + @"\COORDINATE_SYSTEMS.txt";

            try
            {                
                string[] listas = File.ReadAllLines(path, System.Text.Encoding.Default);
                for (int i = 0; i < listas.Length; i++)
				{
			        var str = listas[i];
                    if (str.Trim().Contains(";"))
                    {
                        string[] campos = str.Trim().Split(';');
                        string item = campos[1];
                        string cod = campos[0];
                        listCoords.Items.Add(item);
                        LCoordsCoodigos.Add(cod);
                        if (cod == "4326")
                        {
                            listCoords.SelectedIndex = listCoords.Items.Count - 1;
                        }

                    }
				}
            }
            catch (Exception ex)
            {
                MessageBox.Show(I18n.TXT("@ITF_Erro_1") + ":\n\n" + ex.Message, I18n.TXT("@ITF_APPNAME"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        internal static bool DetectInvalidChars(string s)
        {
            if (string.IsNullOrEmpty(s))
                return false;
            var utf = ToUTF8(s);
            var any1 = s.Any(ch => ch == 0xFFFD);
            if (any1)
            {
                return true;
            }
            else
            {
                var any2 = utf.Any(ch => ch == 0xFFFD);
                if (any2)
                {
                    return false;
                }
            }
            return true;
        }

        public static string ToUTF8(string texto)
        {
            if (string.IsNullOrEmpty(texto))
                return "";

            return Encoding.UTF8.GetString(Encoding.Default.GetBytes(texto));
        }

        public static string ANSIToUTF8(string texto)
        {
            if (string.IsNullOrEmpty(texto))
                return "";

            var ansiEnc = Encoding.GetEncoding(1252);

            return Encoding.UTF8.GetString(ansiEnc.GetBytes(texto));
        }
        public static string ToANSI(string texto)
        {
            if (string.IsNullOrEmpty(texto))
                return "";

            return Encoding.GetEncoding(1252).GetString(Encoding.Default.GetBytes(texto));
        }

        public static string UTF8ToANSI(string texto)
        {
            if (string.IsNullOrEmpty(texto))
                return "";

            return Encoding.GetEncoding(1252).GetString(Encoding.UTF8.GetBytes(texto));
        }

        public static Encoding GetEncoding(string filename)
        {
            // Read the BOM
            var bom = new byte[4];
            using (var file = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                file.Read(bom, 0, 4);
            }

            // Analyze the BOM
            if (bom[0] == 0x2b && bom[1] == 0x2f && bom[2] == 0x76) return Encoding.UTF7;
            if (bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf) return Encoding.UTF8;
            if (bom[0] == 0xff && bom[1] == 0xfe && bom[2] == 0 && bom[3] == 0) return Encoding.UTF32; //UTF-32LE
            if (bom[0] == 0xff && bom[1] == 0xfe) return Encoding.Unicode; //UTF-16LE
            if (bom[0] == 0xfe && bom[1] == 0xff) return Encoding.BigEndianUnicode; //UTF-16BE
            if (bom[0] == 0 && bom[1] == 0 && bom[2] == 0xfe && bom[3] == 0xff) return new UTF32Encoding(true, true);  //UTF-32BE

            return Encoding.ASCII;
        }

        internal static Encoding DetectEncoding(string file)
        {
            Encoding encoding = TeltanoIO.GetEncoding(file);
            if (encoding != Encoding.ASCII)
            {
                return encoding;
            }
            var ansiEnc = Encoding.GetEncoding(1252);
            var aCSV = File.ReadAllText(file, ansiEnc);

            if (string.IsNullOrEmpty(aCSV))
                return Encoding.Default;

            var anyANSI = aCSV.Any(ch => ch == 0xFFFD);
            if (!anyANSI)
            {
                var anyUTF = aCSV.ANSIToUTF8().Any(ch => ch == 0xFFFD);
                if (anyUTF)
                {
                    return ansiEnc;
                }
                return Encoding.UTF8;
            }
            return Encoding.UTF8;
        }

        private void btnLerTXT_Click(object sender, System.EventArgs e)
        {
            EscolheCSV();
            try
            {
                var encoding = DetectEncoding(file);

                linhas = File.ReadAllLines(file, encoding);
            }
            catch (Exception ex)
            {
                MessageBox.Show(file + "\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            if (!string.IsNullOrWhiteSpace(file))
            {
                CancelaBackgroundSafe();
                bgw.RunWorkerAsync(argument: "FormataDados");
            }
        }

        private void EscolheCSV()
        {
            dgOpen.DefaultExt = "csv";
            dgOpen.Filter = I18n.TXT("@ITF_Browse_filter");
            dgOpen.ShowDialog();
            file = dgOpen.FileName;
        }

        private void FormataDados(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e)
        {
            colunas = new string[qtPtos * qtAtts];
            atributosTXT.Clear();
            LTipos.Clear();
            LErros.Clear();
            qtErros = 0;
            poslat = -1;
            poslong = -1;
            poselev = -1;
            listDados.Invoke(new System.Action(() =>
            {
                listDados.GridLines = true;
                listDados.Clear();
            }));
            listLat.Invoke(new System.Action(() =>
                {
                    listLat.Enabled = false;
                    listLat.Items.Clear();
                    listLat.Text = "";
                }));
            listLong.Invoke(new System.Action(() =>
                {
                    listLong.Enabled = false;
                    listLong.Items.Clear();
                    listLong.Text = "";
                }));
            listElev.Invoke(new System.Action(() =>
                {
                    listElev.Enabled = false;
                    listElev.Items.Clear();
                    listElev.Text = "";
                }));
            txtFile.Invoke(new System.Action(() => txtFile.Text = file));

            int i = 0;

            progressBar.Invoke(new System.Action(() =>
            {
                progressBar.Minimum = 0;
                progressBar.Maximum = linhas.Count();
                progressBar.Value = 0;
            }));

            listDados.Invoke(new System.Action(() => listDados.BeginUpdate()));
            foreach (string linha in linhas)
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                if (!string.IsNullOrEmpty(linha.Trim()))
                {
                    string temp = linha;
                    string[] tamatt;
                    LTiposTemp.Clear();
                    if (rbDelimitado.Checked)
                    {
                        tamatt = temp.Split(new string[] { delimitador }, StringSplitOptions.None);
                        if (i == 0)
                        {
                            qtAtts = tamatt.Count();
                            colunas = tamatt;

                            for (int j = 0; j < qtAtts; j++)
                            {
                                LTipos.Add(true);
                                listDados.Invoke(new System.Action(() => listDados.Columns.Add(tamatt[j], 75)));
                                listLat.Invoke(new System.Action(() => listLat.Items.Add(tamatt[j])));
                                listLong.Invoke(new System.Action(() => listLong.Items.Add(tamatt[j])));
                                listElev.Invoke(new System.Action(() => listElev.Items.Add(tamatt[j])));
                            }
                        }
                        else
                        {
                            if (tamatt.Length < colunas.Length)
                            {
                                int p = tamatt.Length;
                                Array.Resize(ref tamatt, colunas.Length);
                                for (int k = p; k < tamatt.Length; k++)
                                {
                                    tamatt[k] = "";
                                }
                            }
                            int cont = 0;
                            for (int j = 0; j < qtAtts; j++)
                            {
                                int valor2;
                                double dble;
                                if ((!int.TryParse(tamatt[j], NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out valor2)
                                    && !double.TryParse(tamatt[j], NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out dble))
                                    |
                                    (!int.TryParse(tamatt[j], NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo("pt-br"), out valor2)
                                    && !double.TryParse(tamatt[j], NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo("pt-br"), out dble))
                                    )
                                {
                                    //Tipo STRING
                                    LTiposTemp.Add(j);
                                    if (!(tamatt[j].Contains("d") | tamatt[j].Contains("°")) || !tamatt[j].Contains("'") || !tamatt[j].Contains("\""))
                                    {
                                        cont += 1;
                                    }
                                }

                                if (cont == qtAtts)
                                {
                                    qtErros += 1;
                                    LErros.Add(i + 1);
                                    break;
                                }
                                else if (j == qtAtts - 1)
                                {
                                    foreach (var item in LTiposTemp)
                                    {
                                        if (LTipos[item])
                                        {
                                            LTipos[item] = false;
                                        }
                                    }
                                    foreach (var att in tamatt.Take(qtAtts))
                                    {
                                        atributosTXT.Add(att);
                                    }
                                }
                            }
                            System.Windows.Forms.ListViewItem lista = new System.Windows.Forms.ListViewItem(tamatt);
                            listDados.Invoke(new System.Action(() => listDados.Items.Insert(i - 1, lista)));
                        }
                    }
                    else
                    {
                        temp = linha;
                        string[] valor_temp = txtLargura.Text.Split(new string[] { "," }, StringSplitOptions.None);
                        qtAtts = valor_temp.Count();

                        tamatt = new string[qtAtts];
                        int pos = 0;
                        int TT = 0;
                        for (int j = 0; j < qtAtts; j++)
                        {
                            string str;
                            int valor = System.Convert.ToInt16(valor_temp[j]);
                            if ((pos + valor) <= temp.Length)
                            {
                                str = temp.Substring(pos, valor);
                            }
                            else
                            {
                                str = pos < temp.Length ? temp.Substring(pos) : "";
                            }
                            tamatt[j] = str;
                            pos += valor;

                            if (i == 0)
                            {
                                LTipos.Add(true);
                                if (j == qtAtts - 1)
                                {
                                    colunas = tamatt;
                                }
                                listDados.Invoke(new System.Action(() => listDados.Columns.Add(str, 75)));
                                listLat.Invoke(new System.Action(() => listLat.Items.Add(str)));
                                listLong.Invoke(new System.Action(() => listLong.Items.Add(str)));
                                listElev.Invoke(new System.Action(() => listElev.Items.Add(str)));
                            }
                            else
                            {
                                int valor2;
                                double dble;
                                if ((!int.TryParse(tamatt[j], out valor2) && !double.TryParse(tamatt[j], out dble)))
                                {
                                    LTiposTemp.Add(j);
                                    TT += 1;
                                }

                                if (TT == qtAtts)
                                {
                                    qtErros += 1;
                                    LErros.Add(i + 1);
                                }
                                else if (j == qtAtts - 1)
                                {
                                    foreach (var item in LTiposTemp)
                                    {
                                        LTipos[item] = false;
                                    }
                                    foreach (var att in tamatt)
                                    {
                                        atributosTXT.Add(att);
                                    }
                                }
                                if (j == qtAtts - 1)
                                {
                                    System.Windows.Forms.ListViewItem lista = new System.Windows.Forms.ListViewItem(tamatt);
                                    listDados.Invoke(new System.Action(() => listDados.Items.Insert(i - 1, lista)));
                                }
                            }
                        }
                    }
                    i++;
                    progressBar.Invoke(new System.Action(() => progressBar.Increment(1)));
                }
            }
            listDados.Invoke(new System.Action(() => listDados.EndUpdate()));
            progressBar.Invoke(new System.Action(() =>
            {
                if (!worker.CancellationPending)
                {
                    progressBar.CreateGraphics().DrawString(I18n.TXT("@ITF_progressBar_1"), new System.Drawing.Font("Arial", (float)10.25, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Red, new System.Drawing.PointF((float)(progressBar.Width / 2 - 66), (float)(progressBar.Height / 2 - 9)));
                }
                else
                {
                    progressBar.CreateGraphics().DrawString(I18n.TXT("@ITF_progressBar_2"), new System.Drawing.Font("Arial", (float)10.25, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Red, new System.Drawing.PointF((float)(progressBar.Width / 2 - 46), (float)(progressBar.Height / 2 - 9)));
                }
            }));

            if (qtErros > 0 && qtErros < (i - 1))
            {
                string sl = "";
                for (int j = 0; j < LErros.Count; j++)
                {
                    sl += LErros[j].ToString();
                    if (j < LErros.Count - 1)
                    {
                        sl += ",";
                    }
                }
                MessageBox.Show(I18n.TXT("@ITF_Erro_2") + " " + qtErros.ToString() + " " + I18n.TXT("@ITF_Erro_3") + ":\n" + sl, I18n.TXT("@ITF_APPNAME"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            string attmatch;
            attmatch = Array.Find(colunas, x => x.ToUpper().Contains("LAT"));
            if (attmatch != null)
            {
                poslat = listLat.FindString(attmatch);
            }
            else
            {
                attmatch = Array.Find(colunas, x => x.ToUpper() == "Y");
                if (attmatch != null)
                {
                    poslat = listLat.FindString(attmatch);
                }
            }
            attmatch = Array.Find(colunas, x => x.ToUpper().Contains("LONG"));
            if (attmatch != null)
            {
                poslong = listLat.FindString(attmatch);
            }
            else
            {
                attmatch = Array.Find(colunas, x => x.ToUpper() == "X");
                if (attmatch != null)
                {
                    poslong = listLat.FindString(attmatch);
                }
            }
            attmatch = Array.Find(colunas, x => x.ToUpper().Contains("ELEV"));
            if (attmatch != null)
            {
                poselev = listElev.FindString(attmatch);
            }
            if (poselev == -1)
            {
                attmatch = Array.Find(colunas, x => x.ToUpper().Contains("ALTI"));
                if (attmatch != null)
                {
                    poselev = listLat.FindString(attmatch);
                }
                else
                {
                    attmatch = Array.Find(colunas, x => x.ToUpper() == "Z");
                    if (attmatch != null)
                    {
                        poselev = listLat.FindString(attmatch);
                    }
                }
            }
            listLat.Invoke(new System.Action(() =>
            {
                listLat.Enabled = true;
                listLat.SelectedIndex = poslat;
            }));
            listLong.Invoke(new System.Action(() =>
            {
                listLong.Enabled = true;
                listLong.SelectedIndex = poslong;
            }));
            listElev.Invoke(new System.Action(() =>
            {
                listElev.Enabled = true;
                listElev.SelectedIndex = poselev;
            }));
        }
        public static double DMS2Decimal(string dmsCoord)
        {
            double dCoord = 0;
            if (!(dmsCoord.Contains("d") | dmsCoord.Contains("°")) || !dmsCoord.Contains("'"))
            {
                return dCoord;
            }

            dmsCoord = dmsCoord.Trim(new char[] { ('"') });
            dmsCoord = dmsCoord.Replace("°", "d");

            if (!dmsCoord.Contains(' '))
            {
                int primeiroDaspas;
                primeiroDaspas = dmsCoord.IndexOf('"');
                if (primeiroDaspas > 1)
                {
                    dmsCoord = dmsCoord.Substring(0, primeiroDaspas + 1) + ' ' + dmsCoord.Substring(primeiroDaspas + 1);
                }
                int minuto = dmsCoord.IndexOf('\'');
                dmsCoord = dmsCoord.Substring(0, minuto + 1) + ' ' + dmsCoord.Substring(minuto + 1);
                int graus = dmsCoord.IndexOf('d');
                dmsCoord = dmsCoord.Substring(0, graus + 1) + ' ' + dmsCoord.Substring(graus + 1);
            }
            string[] dmsArr = dmsCoord.Split(' ');
            if (dmsArr.Length < 3 || dmsArr.Length > 4)
            {
                return dCoord;
            }
            double gr = Convert.ToDouble(dmsArr[0].Trim('d'), CultureInfo.InvariantCulture);
            double min = Convert.ToDouble(dmsArr[1].Trim('\''), CultureInfo.InvariantCulture);
            double sec = Convert.ToDouble(dmsArr[2].Trim('"'), CultureInfo.InvariantCulture);
            if (!dmsArr[0].StartsWith("-"))
            {
                dCoord = gr + (min / 60 + sec / 3600);
            }
            else
            {
                dCoord = gr - (min / 60 + sec / 3600);
            }
            if (dmsArr.Length == 4)
            {
                var gp = dmsArr[3].ToUpper();
                if (gp == "S" || gp == "W")
                {
                    dCoord = dCoord * -1;
                }
            }

            return dCoord;
        }
        private void GeraSHP(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e)
        {
            string[] listaCache = System.IO.Directory.GetFiles(Utils._DataFolder, $"CSV.*", System.IO.SearchOption.TopDirectoryOnly);
            for (int u = 0; u < listaCache.Length; u++)
            {
                string arquivo = listaCache[u];
                try
                {
                    File.Delete(arquivo);
                }
                catch
                {

                }
            }


            Exception r = null;
            progressBar.Invoke(new System.Action(() =>
            {
                progressBar.Minimum = 0;
                progressBar.Maximum = qtPtos;
                progressBar.Value = 0;
            }));
            bool ckDMS = false;
            string dmsS = atributosTXT[poslat];
            if (ckbDMS.Checked || ((dmsS.Contains("°")||(dmsS.Contains("d")))&& dmsS.Contains("'")                        
            && (dmsS.Contains("\"") || dmsS.Contains("."))))
            {
                ckDMS = true;
            }

            Featureset feat = new Featureset(GeometryType.Point);

            int tmp;

            feat.EPSG = tmp = Convert.ToInt32(LCoordsCoodigos[CSCodigo]);            
            EPSG_OUT = tmp;
            EPSG_IN = tmp;
            feat.CoordinateType = Featureset.Coordinate_Type.cartesian;

            for (int row = 0; row < qtPtos; row++)
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                double lon, lat, elev;
                try
                {
                    List<string> LFormatVal = FormatCheck(atributosTXT[poslong + (row * qtAtts)], atributosTXT[poslat + (row * qtAtts)]);
                    if (!ckDMS || (ckbDMS.Checked && !LFormatVal[1].Contains("'")))
                    {
                        if(dec_sep == ",")
                        {
                            lon = System.Convert.ToDouble(LFormatVal[0].Replace(".",dec_sep));
                            lat = System.Convert.ToDouble(LFormatVal[1].Replace(".",dec_sep));
                        }
                        else
                        {                          
                            lon = System.Convert.ToDouble(LFormatVal[0].Replace(",",dec_sep));
                            lat = System.Convert.ToDouble(LFormatVal[1].Replace(",",dec_sep));
                        }                       
                       
                        if (ckbDMS.Checked)
                        {
                            (lat, lon) = Teltano.FieldData.CoordinateSystemConversion.DMS2DD(lat, lon);
                        }
                    }
                    else
                    {
                        //DMS format
                        lon = DMS2Decimal(LFormatVal[0]);
                        lat = DMS2Decimal(LFormatVal[1]);
                    }

                    if (poselev >= 0)
                    {
                        if (dec_sep == ",")
                        {
                            elev = System.Convert.ToDouble(atributosTXT[poselev + (row * qtAtts)].Replace(".",dec_sep));
                        }
                        else
                        {                         
                            elev = System.Convert.ToDouble(atributosTXT[poselev + (row * qtAtts)].Replace(",",dec_sep));
                        }
                    }
                    else
                    {
                        elev = 0;
                    }

                    List<Teltano.GeoAPI.Attribute> attributes = new List<Teltano.GeoAPI.Attribute>();
                    if (cbAtt.Checked)
                    {                        
                        int unnamedIndex = 1;
                        for (int att = 0; att < qtAtts; att++)
                        {
                            string attName = colunas[att];
                            if (string.IsNullOrEmpty(attName))
                            {
                                attName = (unnamedIndex++).ToString();
                            }
                            Teltano.GeoAPI.Attribute attribute = new Teltano.GeoAPI.Attribute(attName, atributosTXT[att + (row * qtAtts)]);
                            attributes.Add(attribute);
                        }
                    }

                    Teltano.GeoAPI.Point point = new Teltano.GeoAPI.Point
                    {
                        point = new Teltano.FieldData.Point(lon, lat, elev),
                        Attributes = attributes,
                    };
                    feat.AddFeature(point);

                }
                catch (Exception ex)
                {
                    r = ex;
                }
                progressBar.Invoke(new System.Action(() => progressBar.Increment(1)));
            }

            if (r!=null)
            {
                MessageBox.Show(r.Message, Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
                return;
            }
            
            string shpFile =  System.IO.Path.Combine(Utils._DataFolder,$"CSV.shp");
            
            try
            {
                if (!Teltano.Shapefile.Writer.SaveAsSHP(feat, shpFile, EPSG_OUT))
                    throw new Exception(Teltano.Shapefile.Writer.Error_Message);
            }
            catch(Exception ex)
            {
                MessageBox.Show(I18n.TXT("@ITF_Erro_4") + ":\n" + shpFile + "\n\n" + ex.Message, I18n.TXT("@ITF_APPNAME"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

       

        private List<string> FormatCheck(string v1, string v2)
        {
            string a = v1, b = v2;
            var temp = v1.Split(new string[] { "." }, StringSplitOptions.None);
            if (temp.Length > 1)
            {
                a = "";
                for (int t1 = 0; t1 < temp.Length; t1++)
                {
                    a += temp[t1];
                    if (t1 == 0)
                    {
                        a += ".";
                    }
                }
            }
            temp = v2.Split(new string[] { "." }, StringSplitOptions.None);
            if (temp.Length > 1)
            {
                b = "";
                for (int t2 = 0; t2 < temp.Length; t2++)
                {
                    b += temp[t2];
                    if (t2 == 0)
                    {
                        b += ".";
                    }
                }
            }
            return new List<string> { a, b };
        }

        private void AjustaOpcoesDelimitacao()
        {
            ttAtualizar.SetToolTip(btnAtualizar, I18n.TXT("@ITF_ttAtualizar"));
            if (rbDelimitado.Checked)
            {
                txtLargura.Enabled = false;
                btnAtualizar.Enabled = false;
                rbPontoVirgula.Enabled = true;
                rbVirgula.Enabled = true;
                rbTabulacao.Enabled = true;
                rbEspaco.Enabled = true;
                rbOutros.Enabled = true;
                txtOutros.Enabled = false;

                switch (delimitador)
                {
                    case ";":
                        rbPontoVirgula.Checked = true;
                        delimitador = ";";
                        break;
                    case ",":
                        rbVirgula.Checked = true;
                        delimitador = ",";
                        break;
                    case "\t":
                        rbTabulacao.Checked = true;
                        delimitador = "\t";
                        break;
                    case " ":
                        rbEspaco.Checked = true;
                        delimitador = " ";
                        break;
                    default:
                        btnAtualizar.Enabled = true;
                        rbOutros.Checked = true;
                        txtOutros.Enabled = true;
                        delimitador = txtOutros.Text;
                        break;
                }
            }
            else
            {
                txtLargura.Enabled = true;
                btnAtualizar.Enabled = true;
                rbPontoVirgula.Enabled = false;
                rbVirgula.Enabled = false;
                rbTabulacao.Enabled = false;
                rbEspaco.Enabled = false;
                rbOutros.Enabled = false;
                txtOutros.Enabled = false;
            }
        }

        private void btnImporta_Click(object sender, System.EventArgs e)
        {
            btnImporta.Enabled = false;
            qtPtos = atributosTXT.Count / qtAtts;
            var args = new System.ComponentModel.DoWorkEventArgs(argument: bgw);
            GeraSHP(bgw, args);
            if (args.Cancel)
            {
                btnImporta.Enabled = true;
                return;
            }
            
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cbLat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            poslat = listLat.SelectedIndex;
            if ((poslat >= 0) & (poslong >= 0) & ( colunas.Count() > 1))
            {
                btnImporta.Enabled = true;
            }
            else
            {
                btnImporta.Enabled = false;
            }
        }

        private void cbLong_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            poslong = listLong.SelectedIndex;
            if ((poslat >= 0) & (poslong >= 0) & (colunas.Count() > 1))
            {
                btnImporta.Enabled = true;
            }
            else
            {
                btnImporta.Enabled = false;
            }
        }

        private void cbElev_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            poselev = listElev.SelectedIndex;
            if ((poslat >= 0) & (poslong >= 0) & (colunas.Count() > 1))
            {
                btnImporta.Enabled = true;
            }
            else
            {
                btnImporta.Enabled = false;
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void rbDelimitado_CheckedChanged(object sender, System.EventArgs e)
        {
            btnLerTXT.Enabled = true;
            btnImporta.Enabled = false;

            AjustaOpcoesDelimitacao();

            if (!string.IsNullOrWhiteSpace(file))
            {
                CancelaBackgroundSafe();
            }
        }

        private void rbPontoVirgula_CheckedChanged(object sender, System.EventArgs e)
        {
            delimitador = ";";
            btnAtualizar.Enabled = false;
            txtOutros.Enabled = false;
            btnLerTXT.Enabled = true;
            btnImporta.Enabled = false;
            poslat = -1;
            poslong = -1;
            poselev = -1;
            if (!string.IsNullOrWhiteSpace(file) & rbPontoVirgula.Checked)
            {
                CancelaBackgroundSafe();
                bgw.RunWorkerAsync(argument: "FormataDados");
            }
        }

        private void rbVirgula_CheckedChanged(object sender, System.EventArgs e)
        {
            delimitador = ",";
            btnAtualizar.Enabled = false;
            txtOutros.Enabled = false;
            btnLerTXT.Enabled = true;
            btnImporta.Enabled = false;
            poslat = -1;
            poslong = -1;
            poselev = -1;
            if (!string.IsNullOrWhiteSpace(file) & rbVirgula.Checked)
            {
                CancelaBackgroundSafe();
                bgw.RunWorkerAsync(argument: "FormataDados");
            }
        }

        private void rbTabulacao_CheckedChanged(object sender, System.EventArgs e)
        {
            delimitador = "\t";
            btnAtualizar.Enabled = false;
            txtOutros.Enabled = false;
            btnLerTXT.Enabled = true;
            btnImporta.Enabled = false;
            poslat = -1;
            poslong = -1;
            poselev = -1;
            if (!string.IsNullOrWhiteSpace(file) & rbTabulacao.Checked)
            {
                CancelaBackgroundSafe();
                bgw.RunWorkerAsync(argument: "FormataDados");
            }
        }

        private void rbEspaco_CheckedChanged(object sender, System.EventArgs e)
        {
            delimitador = " ";
            btnAtualizar.Enabled = false;
            txtOutros.Enabled = false;
            btnLerTXT.Enabled = true;
            btnImporta.Enabled = false;
            poslat = -1;
            poslong = -1;
            poselev = -1;
            if (!string.IsNullOrWhiteSpace(file) & rbEspaco.Checked)
            {
                CancelaBackgroundSafe();
                bgw.RunWorkerAsync(argument: "FormataDados");
            }
        }

        private void rbOutros_CheckedChanged(object sender, System.EventArgs e)
        {
            txtOutros.Enabled = true;
            btnAtualizar.Enabled = true;
            delimitador = txtOutros.Text;
            btnLerTXT.Enabled = true;
            btnImporta.Enabled = false;
            poslat = -1;
            poslong = -1;
            poselev = -1;
            if (!string.IsNullOrWhiteSpace(file) & rbOutros.Checked)
            {
                CancelaBackgroundSafe();
                bgw.RunWorkerAsync(argument: "FormataDados");
            }
        }

        private void btnAtualizar_Click(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(file))
            {
                CancelaBackgroundSafe();
                bgw.RunWorkerAsync(argument: "FormataDados");
            }
        }

        private void txtOutros_TextChanged(object sender, System.EventArgs e)
        {
            delimitador = txtOutros.Text;
        }

        private void txtLargura_TextChanged(object sender, System.EventArgs e)
        {
            delimitador = txtLargura.Text;
        }
        private void listCoords_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            CSCodigo = listCoords.SelectedIndex;
        }

        #endregion

        #region ***Funcoes Geradas***
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cbElevacao = new System.Windows.Forms.CheckBox();
            this.cbAtt = new System.Windows.Forms.CheckBox();
            this.btnLerTXT = new System.Windows.Forms.Button();
            this.dgOpen = new System.Windows.Forms.OpenFileDialog();
            this.listDados = new System.Windows.Forms.ListView();
            this.listLat = new System.Windows.Forms.ComboBox();
            this.lbLat = new System.Windows.Forms.Label();
            this.lbLong = new System.Windows.Forms.Label();
            this.listLong = new System.Windows.Forms.ComboBox();
            this.lbElev = new System.Windows.Forms.Label();
            this.listElev = new System.Windows.Forms.ComboBox();
            this.btnImporta = new System.Windows.Forms.Button();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gpbFile = new System.Windows.Forms.GroupBox();
            this.gpbTipo = new System.Windows.Forms.GroupBox();
            this.rbLargura = new System.Windows.Forms.RadioButton();
            this.rbDelimitado = new System.Windows.Forms.RadioButton();
            this.rbPontoVirgula = new System.Windows.Forms.RadioButton();
            this.rbVirgula = new System.Windows.Forms.RadioButton();
            this.rbEspaco = new System.Windows.Forms.RadioButton();
            this.rbTabulacao = new System.Windows.Forms.RadioButton();
            this.rbOutros = new System.Windows.Forms.RadioButton();
            this.txtOutros = new System.Windows.Forms.TextBox();
            this.txtLargura = new System.Windows.Forms.TextBox();
            this.gpbOpcoes = new System.Windows.Forms.GroupBox();
            this.btnAtualizar = new System.Windows.Forms.Button();
            this.lbExemplo = new System.Windows.Forms.Label();
            this.cbTitulos = new System.Windows.Forms.CheckBox();
            this.listCoords = new System.Windows.Forms.ComboBox();
            this.lbCoords = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.ttAtualizar = new System.Windows.Forms.ToolTip(this.components);
            this.btnStop = new System.Windows.Forms.Button();
            this.bgw = new System.ComponentModel.BackgroundWorker();
            this.lbVersao = new System.Windows.Forms.Label();
            this.ckbDMS = new System.Windows.Forms.CheckBox();
            this.gpbFile.SuspendLayout();
            this.gpbTipo.SuspendLayout();
            this.gpbOpcoes.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbElevacao
            // 
            this.cbElevacao.AutoSize = true;
            this.cbElevacao.Checked = true;
            this.cbElevacao.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbElevacao.Location = new System.Drawing.Point(123, 765);
            this.cbElevacao.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbElevacao.Name = "cbElevacao";
            this.cbElevacao.Size = new System.Drawing.Size(90, 24);
            this.cbElevacao.TabIndex = 1;
            this.cbElevacao.Text = "Elevação";
            this.cbElevacao.UseVisualStyleBackColor = true;
            this.cbElevacao.Visible = false;
            // 
            // cbAtt
            // 
            this.cbAtt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbAtt.AutoSize = true;
            this.cbAtt.Checked = true;
            this.cbAtt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAtt.Location = new System.Drawing.Point(821, 733);
            this.cbAtt.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbAtt.Name = "cbAtt";
            this.cbAtt.Size = new System.Drawing.Size(154, 24);
            this.cbAtt.TabIndex = 2;
            this.cbAtt.Text = "Importar Atributos";
            this.cbAtt.UseVisualStyleBackColor = true;
            // 
            // btnLerTXT
            // 
            this.btnLerTXT.Enabled = false;
            this.btnLerTXT.Location = new System.Drawing.Point(851, 29);
            this.btnLerTXT.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnLerTXT.Name = "btnLerTXT";
            this.btnLerTXT.Size = new System.Drawing.Size(93, 29);
            this.btnLerTXT.TabIndex = 6;
            this.btnLerTXT.Text = "Escolher...";
            this.btnLerTXT.UseVisualStyleBackColor = true;
            this.btnLerTXT.Click += new System.EventHandler(this.btnLerTXT_Click);
            // 
            // dgOpen
            // 
            this.dgOpen.DefaultExt = "TXT";
            this.dgOpen.SupportMultiDottedExtensions = true;
            // 
            // listDados
            // 
            this.listDados.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listDados.Location = new System.Drawing.Point(12, 262);
            this.listDados.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.listDados.Name = "listDados";
            this.listDados.Size = new System.Drawing.Size(956, 459);
            this.listDados.TabIndex = 7;
            this.listDados.UseCompatibleStateImageBehavior = false;
            this.listDados.View = System.Windows.Forms.View.Details;
            // 
            // listLat
            // 
            this.listLat.DropDownWidth = 200;
            this.listLat.Enabled = false;
            this.listLat.FormattingEnabled = true;
            this.listLat.Location = new System.Drawing.Point(769, 131);
            this.listLat.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.listLat.Name = "listLat";
            this.listLat.Size = new System.Drawing.Size(199, 28);
            this.listLat.TabIndex = 10;
            this.listLat.SelectedIndexChanged += new System.EventHandler(this.cbLat_SelectedIndexChanged);
            // 
            // lbLat
            // 
            this.lbLat.AutoSize = true;
            this.lbLat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLat.Location = new System.Drawing.Point(699, 134);
            this.lbLat.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbLat.Name = "lbLat";
            this.lbLat.Size = new System.Drawing.Size(63, 17);
            this.lbLat.TabIndex = 9;
            this.lbLat.Text = "Lat (Y):";
            // 
            // lbLong
            // 
            this.lbLong.AutoSize = true;
            this.lbLong.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLong.Location = new System.Drawing.Point(697, 173);
            this.lbLong.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbLong.Name = "lbLong";
            this.lbLong.Size = new System.Drawing.Size(67, 17);
            this.lbLong.TabIndex = 11;
            this.lbLong.Text = "Lon (X):";
            // 
            // listLong
            // 
            this.listLong.DropDownWidth = 200;
            this.listLong.Enabled = false;
            this.listLong.FormattingEnabled = true;
            this.listLong.Location = new System.Drawing.Point(769, 169);
            this.listLong.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.listLong.Name = "listLong";
            this.listLong.Size = new System.Drawing.Size(199, 28);
            this.listLong.TabIndex = 11;
            this.listLong.SelectedIndexChanged += new System.EventHandler(this.cbLong_SelectedIndexChanged);
            // 
            // lbElev
            // 
            this.lbElev.AutoSize = true;
            this.lbElev.Location = new System.Drawing.Point(703, 212);
            this.lbElev.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbElev.Name = "lbElev";
            this.lbElev.Size = new System.Drawing.Size(62, 20);
            this.lbElev.TabIndex = 13;
            this.lbElev.Text = "Elev (Z):";
            // 
            // listElev
            // 
            this.listElev.DropDownWidth = 200;
            this.listElev.Enabled = false;
            this.listElev.FormattingEnabled = true;
            this.listElev.Location = new System.Drawing.Point(769, 208);
            this.listElev.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.listElev.Name = "listElev";
            this.listElev.Size = new System.Drawing.Size(199, 28);
            this.listElev.TabIndex = 12;
            this.listElev.SelectedIndexChanged += new System.EventHandler(this.cbElev_SelectedIndexChanged);
            // 
            // btnImporta
            // 
            this.btnImporta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImporta.AutoSize = true;
            this.btnImporta.Enabled = false;
            this.btnImporta.Location = new System.Drawing.Point(357, 788);
            this.btnImporta.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnImporta.Name = "btnImporta";
            this.btnImporta.Size = new System.Drawing.Size(133, 35);
            this.btnImporta.TabIndex = 14;
            this.btnImporta.Text = "Importar";
            this.btnImporta.UseVisualStyleBackColor = true;
            this.btnImporta.Click += new System.EventHandler(this.btnImporta_Click);
            // 
            // txtFile
            // 
            this.txtFile.Enabled = false;
            this.txtFile.Location = new System.Drawing.Point(20, 48);
            this.txtFile.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(833, 27);
            this.txtFile.TabIndex = 15;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(499, 788);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(133, 35);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gpbFile
            // 
            this.gpbFile.Controls.Add(this.btnLerTXT);
            this.gpbFile.Location = new System.Drawing.Point(12, 19);
            this.gpbFile.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpbFile.Name = "gpbFile";
            this.gpbFile.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpbFile.Size = new System.Drawing.Size(957, 79);
            this.gpbFile.TabIndex = 17;
            this.gpbFile.TabStop = false;
            this.gpbFile.Text = "Arquivo:";
            // 
            // gpbTipo
            // 
            this.gpbTipo.Controls.Add(this.rbLargura);
            this.gpbTipo.Controls.Add(this.rbDelimitado);
            this.gpbTipo.Location = new System.Drawing.Point(12, 108);
            this.gpbTipo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpbTipo.Name = "gpbTipo";
            this.gpbTipo.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpbTipo.Size = new System.Drawing.Size(155, 146);
            this.gpbTipo.TabIndex = 18;
            this.gpbTipo.TabStop = false;
            this.gpbTipo.Text = "Tipo do Arquivo:";
            // 
            // rbLargura
            // 
            this.rbLargura.AutoSize = true;
            this.rbLargura.Location = new System.Drawing.Point(13, 102);
            this.rbLargura.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rbLargura.Name = "rbLargura";
            this.rbLargura.Size = new System.Drawing.Size(129, 24);
            this.rbLargura.TabIndex = 7;
            this.rbLargura.Text = "LARGURA FIXA";
            this.rbLargura.UseVisualStyleBackColor = true;
            // 
            // rbDelimitado
            // 
            this.rbDelimitado.AutoSize = true;
            this.rbDelimitado.Checked = true;
            this.rbDelimitado.Location = new System.Drawing.Point(13, 42);
            this.rbDelimitado.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rbDelimitado.Name = "rbDelimitado";
            this.rbDelimitado.Size = new System.Drawing.Size(116, 24);
            this.rbDelimitado.TabIndex = 0;
            this.rbDelimitado.TabStop = true;
            this.rbDelimitado.Text = "DELIMITADO";
            this.rbDelimitado.UseVisualStyleBackColor = true;
            this.rbDelimitado.CheckedChanged += new System.EventHandler(this.rbDelimitado_CheckedChanged);
            // 
            // rbPontoVirgula
            // 
            this.rbPontoVirgula.AutoSize = true;
            this.rbPontoVirgula.Location = new System.Drawing.Point(15, 25);
            this.rbPontoVirgula.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rbPontoVirgula.Name = "rbPontoVirgula";
            this.rbPontoVirgula.Size = new System.Drawing.Size(131, 24);
            this.rbPontoVirgula.TabIndex = 1;
            this.rbPontoVirgula.Text = "Ponto e Vírgula";
            this.rbPontoVirgula.UseVisualStyleBackColor = true;
            this.rbPontoVirgula.CheckedChanged += new System.EventHandler(this.rbPontoVirgula_CheckedChanged);
            // 
            // rbVirgula
            // 
            this.rbVirgula.AutoSize = true;
            this.rbVirgula.Location = new System.Drawing.Point(15, 60);
            this.rbVirgula.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rbVirgula.Name = "rbVirgula";
            this.rbVirgula.Size = new System.Drawing.Size(77, 24);
            this.rbVirgula.TabIndex = 2;
            this.rbVirgula.Text = "Vírgula";
            this.rbVirgula.UseVisualStyleBackColor = true;
            this.rbVirgula.CheckedChanged += new System.EventHandler(this.rbVirgula_CheckedChanged);
            // 
            // rbEspaco
            // 
            this.rbEspaco.AutoSize = true;
            this.rbEspaco.Location = new System.Drawing.Point(232, 60);
            this.rbEspaco.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rbEspaco.Name = "rbEspaco";
            this.rbEspaco.Size = new System.Drawing.Size(77, 24);
            this.rbEspaco.TabIndex = 4;
            this.rbEspaco.Text = "Espaço";
            this.rbEspaco.UseVisualStyleBackColor = true;
            this.rbEspaco.CheckedChanged += new System.EventHandler(this.rbEspaco_CheckedChanged);
            // 
            // rbTabulacao
            // 
            this.rbTabulacao.AutoSize = true;
            this.rbTabulacao.Location = new System.Drawing.Point(232, 25);
            this.rbTabulacao.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rbTabulacao.Name = "rbTabulacao";
            this.rbTabulacao.Size = new System.Drawing.Size(97, 24);
            this.rbTabulacao.TabIndex = 3;
            this.rbTabulacao.Text = "Tabulação";
            this.rbTabulacao.UseVisualStyleBackColor = true;
            this.rbTabulacao.CheckedChanged += new System.EventHandler(this.rbTabulacao_CheckedChanged);
            // 
            // rbOutros
            // 
            this.rbOutros.AutoSize = true;
            this.rbOutros.Location = new System.Drawing.Point(427, 25);
            this.rbOutros.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rbOutros.Name = "rbOutros";
            this.rbOutros.Size = new System.Drawing.Size(74, 24);
            this.rbOutros.TabIndex = 5;
            this.rbOutros.Text = "Outros";
            this.rbOutros.UseVisualStyleBackColor = true;
            this.rbOutros.CheckedChanged += new System.EventHandler(this.rbOutros_CheckedChanged);
            // 
            // txtOutros
            // 
            this.txtOutros.Enabled = false;
            this.txtOutros.Location = new System.Drawing.Point(453, 60);
            this.txtOutros.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtOutros.Name = "txtOutros";
            this.txtOutros.Size = new System.Drawing.Size(39, 27);
            this.txtOutros.TabIndex = 6;
            this.txtOutros.TextChanged += new System.EventHandler(this.txtOutros_TextChanged);
            // 
            // txtLargura
            // 
            this.txtLargura.Enabled = false;
            this.txtLargura.Location = new System.Drawing.Point(15, 102);
            this.txtLargura.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtLargura.Name = "txtLargura";
            this.txtLargura.Size = new System.Drawing.Size(205, 27);
            this.txtLargura.TabIndex = 8;
            this.txtLargura.TextChanged += new System.EventHandler(this.txtLargura_TextChanged);
            // 
            // gpbOpcoes
            // 
            this.gpbOpcoes.Controls.Add(this.btnAtualizar);
            this.gpbOpcoes.Controls.Add(this.txtOutros);
            this.gpbOpcoes.Controls.Add(this.lbExemplo);
            this.gpbOpcoes.Controls.Add(this.rbOutros);
            this.gpbOpcoes.Controls.Add(this.rbVirgula);
            this.gpbOpcoes.Controls.Add(this.rbEspaco);
            this.gpbOpcoes.Controls.Add(this.rbPontoVirgula);
            this.gpbOpcoes.Controls.Add(this.rbTabulacao);
            this.gpbOpcoes.Controls.Add(this.txtLargura);
            this.gpbOpcoes.Location = new System.Drawing.Point(173, 108);
            this.gpbOpcoes.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpbOpcoes.Name = "gpbOpcoes";
            this.gpbOpcoes.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.gpbOpcoes.Size = new System.Drawing.Size(507, 146);
            this.gpbOpcoes.TabIndex = 21;
            this.gpbOpcoes.TabStop = false;
            this.gpbOpcoes.Text = "Delimitador:";
            // 
            // btnAtualizar
            // 
            this.btnAtualizar.Location = new System.Drawing.Point(408, 100);
            this.btnAtualizar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnAtualizar.Name = "btnAtualizar";
            this.btnAtualizar.Size = new System.Drawing.Size(89, 35);
            this.btnAtualizar.TabIndex = 9;
            this.btnAtualizar.Text = "Atualizar";
            this.btnAtualizar.UseVisualStyleBackColor = true;
            this.btnAtualizar.Click += new System.EventHandler(this.btnAtualizar_Click);
            // 
            // lbExemplo
            // 
            this.lbExemplo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbExemplo.AutoSize = true;
            this.lbExemplo.Location = new System.Drawing.Point(232, 108);
            this.lbExemplo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbExemplo.Name = "lbExemplo";
            this.lbExemplo.Size = new System.Drawing.Size(161, 20);
            this.lbExemplo.TabIndex = 0;
            this.lbExemplo.Text = "Exemplo: 10,8,5,10,10,7";
            // 
            // cbTitulos
            // 
            this.cbTitulos.AutoSize = true;
            this.cbTitulos.Checked = true;
            this.cbTitulos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTitulos.Location = new System.Drawing.Point(221, 765);
            this.cbTitulos.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbTitulos.Name = "cbTitulos";
            this.cbTitulos.Size = new System.Drawing.Size(327, 24);
            this.cbTitulos.TabIndex = 22;
            this.cbTitulos.Text = "Primeira linha contém os nomes dos campos";
            this.cbTitulos.UseVisualStyleBackColor = true;
            this.cbTitulos.Visible = false;
            // 
            // listCoords
            // 
            this.listCoords.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.listCoords.Font = new System.Drawing.Font("Segoe UI", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listCoords.FormattingEnabled = true;
            this.listCoords.Location = new System.Drawing.Point(505, 732);
            this.listCoords.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.listCoords.Name = "listCoords";
            this.listCoords.Size = new System.Drawing.Size(307, 31);
            this.listCoords.TabIndex = 23;
            this.listCoords.SelectedIndexChanged += new System.EventHandler(this.listCoords_SelectedIndexChanged);
            // 
            // lbCoords
            // 
            this.lbCoords.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbCoords.AutoSize = true;
            this.lbCoords.Location = new System.Drawing.Point(362, 736);
            this.lbCoords.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCoords.Name = "lbCoords";
            this.lbCoords.Size = new System.Drawing.Size(130, 20);
            this.lbCoords.TabIndex = 24;
            this.lbCoords.Text = "Sist. Coordenadas:";
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBar.ForeColor = System.Drawing.Color.LimeGreen;
            this.progressBar.Location = new System.Drawing.Point(12, 731);
            this.progressBar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(218, 28);
            this.progressBar.TabIndex = 25;
            // 
            // btnStop
            // 
            this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(245, 730);
            this.btnStop.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(109, 30);
            this.btnStop.TabIndex = 26;
            this.btnStop.Text = "Interromper";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // bgw
            // 
            this.bgw.WorkerReportsProgress = true;
            this.bgw.WorkerSupportsCancellation = true;
            this.bgw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgw_DoWork);
            this.bgw.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgw_ProgressChanged);
            this.bgw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgw_RunWorkerCompleted);
            // 
            // lbVersao
            // 
            this.lbVersao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbVersao.AutoSize = true;
            this.lbVersao.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
            this.lbVersao.Location = new System.Drawing.Point(844, 810);
            this.lbVersao.Name = "lbVersao";
            this.lbVersao.Size = new System.Drawing.Size(43, 13);
            this.lbVersao.TabIndex = 27;
            this.lbVersao.Text = "Versão:";
            // 
            // ckbDMS
            // 
            this.ckbDMS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ckbDMS.AutoSize = true;
            this.ckbDMS.Location = new System.Drawing.Point(12, 765);
            this.ckbDMS.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ckbDMS.Name = "ckbDMS";
            this.ckbDMS.Size = new System.Drawing.Size(86, 24);
            this.ckbDMS.TabIndex = 28;
            this.ckbDMS.Text = "ckbDMS";
            this.ckbDMS.UseVisualStyleBackColor = true;
            // 
            // ITF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(982, 835);
            this.Controls.Add(this.lbVersao);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lbCoords);
            this.Controls.Add(this.listCoords);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.btnImporta);
            this.Controls.Add(this.lbElev);
            this.Controls.Add(this.listElev);
            this.Controls.Add(this.lbLong);
            this.Controls.Add(this.listLong);
            this.Controls.Add(this.lbLat);
            this.Controls.Add(this.listLat);
            this.Controls.Add(this.listDados);
            this.Controls.Add(this.cbAtt);
            this.Controls.Add(this.cbElevacao);
            this.Controls.Add(this.gpbFile);
            this.Controls.Add(this.gpbTipo);
            this.Controls.Add(this.gpbOpcoes);
            this.Controls.Add(this.cbTitulos);
            this.Controls.Add(this.ckbDMS);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MinimumSize = new System.Drawing.Size(1000, 550);
            this.Name = "ITF";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importar CSV";
            this.gpbFile.ResumeLayout(false);
            this.gpbTipo.ResumeLayout(false);
            this.gpbTipo.PerformLayout();
            this.gpbOpcoes.ResumeLayout(false);
            this.gpbOpcoes.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
