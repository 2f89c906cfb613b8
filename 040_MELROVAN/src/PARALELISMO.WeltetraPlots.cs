/*
 * Provides three AutoCAD commands that read plot outlines from the active drawing and compare or
 * enrich them with plot records from a PostgreSQL database, plus a SQL text builder. Each command
 * asks VerificaUnidadeWeltetra for the unit code and stores it in the LISP symbol
 * UNIDADE_WELTETRA. It then selects every lightweight polyline on a layer starting with "T" into
 * the class field acSSPrompt. Plot codes and areas are read from those polylines inside a
 * transaction before the database is queried. The results become a table, a CSV of plots missing
 * from the drawing, or a set of LEG_* LISP symbols for a legend.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System.Windows.Forms;
using Npgsql;
using System.Data;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Core = Autodesk.AutoCAD.ApplicationServices.Core;

namespace MELROVAN {
    public partial class PARALELISMO: Form {

        #region "Talhões por Cliente/Prop./Unidade - TABELA WELTETRA"

        /// <summary>
        /// Builds a plot table for one harvest, pairing each database plot with the area drawn for
        /// it. The unit code decides both the column layout of each row and which table routine
        /// receives the rows.
        /// </summary>
        [CommandMethod("k57851r")]
        public void TabelaTalhoesWeltetra() {

            Document vDoc = Core.Application.DocumentManager.MdiActiveDocument;
            Database vDb = vDoc.Database;
            Editor vEd = vDoc.Editor;

            // The unit code is stored as a LISP symbol before any prompt, so it is set even if
            // later steps fail.
            String _unid = VerificaUnidadeWeltetra();
            vDoc.SetLispSymbol("UNIDADE_WELTETRA", _unid);

            // The year prompt does not accept Enter alone, so when it is cancelled _safra keeps
            // the current year set here.
            string _safra = DateTime.Now.Year.ToString("0");
            PromptIntegerOptions oSf = new PromptIntegerOptions("");
            oSf.Message = "\nQual a SAFRA desejada? ";
            oSf.AllowZero = false;
            oSf.AllowNegative = false;
            oSf.AllowNone = false;
            oSf.DefaultValue = DateTime.Now.Year;

            PromptIntegerResult resSf = vEd.GetInteger(oSf);
            if (resSf.Status == PromptStatus.OK)
            {
                _safra = resSf.Value.ToString("0");
            }

            // Enter or cancel falls through to the else branch, which takes the property code from
            // the LISP symbol CODPROP instead.
            string _codprop = "";
            PromptIntegerOptions oCP = new PromptIntegerOptions("");
            oCP.Message = "\nCódigo da Propriedade (ou [Enter] para não filtrar): ";
            oCP.AllowZero = false;
            oCP.AllowNegative = false;
            oCP.AllowNone = true;

            PromptIntegerResult resCP = vEd.GetInteger(oCP);
            if (resCP.Status == PromptStatus.OK)
            {
                _codprop = resCP.Value.ToString("0");
            }
            else
            {
                _codprop = Convert.ToDouble(vDoc.GetLispSymbol("CODPROP")).ToString("0");
            }

            // _lProjeto holds one entry per distinct plot code drawn, with its area in hectares;
            // it is matched against the database rows further down.
            List<WELTETRA_TAL> _lViral = new List<WELTETRA_TAL>();
            List<PROJETO_TAL> _lProjeto = new List<PROJETO_TAL>();
            
            // Only Autodesk runtime exceptions are handled here; Npgsql errors and parsing errors
            // such as DateTime.Parse failing on column 5 propagate out of the command.
            try
            {
                string _codigos_projeto = "";
                
                TypedValue[] filList = new TypedValue[4];
                filList.SetValue(new TypedValue((int)DxfCode.Operator, "<AND"), 0); // Indicando o início do filtro "and"
                filList.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);  // Selecionar somente objetos do tipo lwpolyline
                // The layer wildcard restricts the selection to polylines whose layer name starts
                // with T; the layer name carries the property and plot codes.
                filList.SetValue(new TypedValue((int)DxfCode.LayerName, "T*"), 2);
                filList.SetValue(new TypedValue((int)DxfCode.Operator, "AND>"), 3); // Indicando o término do filtro "and"
                SelectionFilter filter = new SelectionFilter(filList);

                // If nothing matches, the status is not OK, the drawing loop is skipped, and the
                // query below runs with an empty code list.
                acSSPrompt = vEd.SelectAll(filter);

                // If the prompt status is OK, objects were selected
                if (acSSPrompt.Status == PromptStatus.OK) {
                        SelectionSet acSSet = acSSPrompt.Value;
                        Transaction vTransaction = vDb.TransactionManager.StartTransaction();
                        using (vTransaction) {
                            try {
                            // _lCodTal and _lArea are parallel to _lProjeto: the same index refers
                            // to the same plot in all three lists.
                            List<string> _lCodTal = new List<string>();
                            List<double> _lArea = new List<double>();

                            foreach (ObjectId objectId in acSSet.GetObjectIds()) {
                                    Polyline acPoly = vTransaction.GetObject((objectId), OpenMode.ForRead) as Polyline;
                                    Point2dCollection ptCollection = new Point2dCollection();
                                    // The plot code is the layer name after its first character
                                    // and the property code. With property "123", layer "T12305"
                                    // gives "05"; the length check keeps the remainder non-empty.
                                    if (acPoly != null && acPoly.Layer.Length > _codprop.Length + 1) {
                                        string _codtal = acPoly.Layer.Substring(_codprop.Length + 1).Trim();

                                        // A plot drawn as several polylines is merged: its areas
                                        // are summed and its hectare text is recomputed from the
                                        // running total.
                                        if (_lCodTal.Contains(_codtal)) {
                                            _lArea[_lCodTal.IndexOf(_codtal)] = _lArea[_lCodTal.IndexOf(_codtal)] + acPoly.Area;

                                            // Areas are divided by 10,000 to give hectares;
                                            // polylines of 30,000 and 20,000 under the same code
                                            // give "5.00".
                                            _lProjeto[_lCodTal.IndexOf(_codtal)].ARETAL = (_lArea[_lCodTal.IndexOf(_codtal)] / 10000.0).ToString("0.00");
                                        }
                                        else {
                                            PROJETO_TAL cProjeto = new PROJETO_TAL();
                                            cProjeto.CODTAL = _codtal;
                                            cProjeto.ARETAL = (acPoly.Area / 10000.0).ToString("0.00");

                                            _lProjeto.Add(cProjeto);
                                            _lCodTal.Add(_codtal);
                                            _lArea.Add(acPoly.Area);
                                        }
                                        // Every polyline adds a quoted code, duplicates included,
                                        // with single quotes doubled, so the list reads
                                        // ",'05','07'" until the leading comma is dropped below.
                                        _codigos_projeto = _codigos_projeto + "," + "'" + _codtal.Replace("'", "''") + "'";
                                    }
                                }

                            // Dropping the first character removes the leading comma; an empty
                            // list stays empty.
                            if (_codigos_projeto.Length > 0) {
                                _codigos_projeto = _codigos_projeto.Substring(1);
                            }

                            // The transaction only read objects; committing ends it before the
                            // database work starts.
                            vTransaction.Commit();

                            } catch (Autodesk.AutoCAD.Runtime.Exception ex) {
                                MessageBox.Show(ex.Message.ToString());
                                vTransaction.Abort();
                            }
                        }
                    }

                NpgsqlDataReader rd;
                NpgsqlConnection cn = new NpgsqlConnection(PARALELISMO.STRCONEXAO_WELTETRA);
                    cn.Open();
                    // Columns are read by position, so the order of the columns returned by
                    // MontaSelect_VTB must match the indexes used below.
                    rd = new NpgsqlCommand(MontaSelect_VTB(_codigos_projeto, _safra, _codprop), cn).ExecuteReader();
                    while (rd.Read()) {
                        WELTETRA_TAL cViral = new WELTETRA_TAL();
                        cViral.CODTAL = rd[0].ToString();
                        cViral.ARETAL = rd[1].ToString();
                        cViral.CODVAR = new List<string>() { rd[9].ToString() };
                        cViral.NOMVAR = new List<string>() { rd[10].ToString() };
                        // Only the year of the planting date in column 5 is kept.
                        cViral.PLATAL = new List<string>() { DateTime.Parse(rd[5].ToString()).Year.ToString() };
                        cViral.CORTAL = new List<string>() { rd[6].ToString() };
                        cViral.DISTAL = rd[2].ToString();
                        cViral.SOLTAL = rd[11].ToString();
                        cViral.TSOTAL = rd[12].ToString();
                        _lViral.Add(cViral);
                    }
                    rd.Close();

                    // Each database row becomes one row of strings; a plot with several varieties
                    // or cuts yields several rows with the same code.
                    List<List<string>> _result = new List<List<string>>();
                    foreach (var _via in _lViral) {
                        string _codtal = _via.CODTAL;
                        string _aretal = _via.ARETAL;
                        string _nomvar = _via.NOMVAR[0];
                        string _anopla = _via.PLATAL[0];
                        string _arepro = "0";
                        string _diferen = "";
                        string _cortal = _via.CORTAL[0];
                        string _distal = _via.DISTAL;
                        string _soltal = _via.SOLTAL;
                        string _tsotal = _via.TSOTAL;

                        // Single-digit codes from the database get a leading zero, so "5" becomes
                        // "05" and can match the two-digit code taken from the layer name.
                        if (_codtal.Length == 1) {
                            _codtal = "0" + _codtal;
                        }

                        // Plot codes in _lProjeto are distinct, so at most one entry matches.
                        // Without a match the drawn area stays "0" and the difference stays empty.
                        foreach (var _pro in _lProjeto) {
                            if (_pro.CODTAL == _codtal) {
                                _arepro = _pro.ARETAL;
                                // The difference is drawn area minus system area: drawn 12.50 and
                                // system 12.00 give "0.50".
                                _diferen = (Convert.ToDouble(_pro.ARETAL) - Convert.ToDouble(_aretal)).ToString("0.00");
                            }
                        }
                        
                        // Unit "1" rows have eight fields (code, drawn area, variety, year, cut,
                        // DISTAL, TSOTAL without the word AMBIENTE, difference); other units have
                        // seven (code, system area, variety, year, drawn area, difference, cut).
                        if (_unid != "1") {
                            _result.Add(new List<string>() { _codtal, _aretal, _nomvar, _anopla, _arepro, _diferen, _cortal });
                        } else {
                            _result.Add(new List<string>() { _codtal, _arepro, _nomvar, _anopla, _cortal, _distal, _tsotal.Replace("AMBIENTE", "").Trim(), _diferen });
                        }
                }
                cn.Close();
                
                // Sorting by the padded code keeps "02" before "10"; rows with the same code stay
                // together for the grouping below.
                _result = _result.OrderBy(list => list[0]).ToList<List<string>>();
                
                #region "Agrupa por Talhão" 
                
                // _siglas collects each plot code once, in sorted order.
                List<string> _siglas = new List<string>();
                foreach(List<string> l in _result) {
                    if(!_siglas.Contains(l[0])) {
                        _siglas.Add(l[0]);
                    }
                }

                // The grouping folds all rows of one plot into a single row; _dados is passed on
                // only for unit "1".
                List<List<string>> _dados = new List<List<string>>();
                foreach(string s in _siglas) {
                    List<string> _locais = new List<string>();
                    List<string> temp = new List<string>();
                    List<string> _dadosTemp = new List<string>();

                    // 9999 marks that no numeric value was found; it is replaced by "0" after the
                    // loop.
                    int _tempCortal = 9999;
                    foreach (List<string> l in _result) {
                        if (s == l[0]) {
                            // The kept row is the last row of the plot, and it is the same List
                            // object held in _result, so the changes below alter that list in
                            // place.
                            _dadosTemp = l;
                            // Fields 2, 3 and 4 joined with "|" form one key per distinct
                            // combination; for unit 1 these are variety, year and cut.
                            if(!temp.Contains(l[2]+"|"+l[3]+"|"+l[4])) {
                                temp.Add(l[2]+"|"+l[3]+"|"+l[4]);
                            }

                            // _locais counts distinct values of field 2 (variety); this count
                            // picks one of the two layouts below.
                            if(!_locais.Contains(l[2])) {
                                _locais.Add(l[2]);
                            }

                            try {
                                // Unit 1's rows hold the cut in field 4 (the table's CORTE); the others' hold their area there.
                                int tt = Convert.ToInt32(l[_unid == "1" ? 4 : 3]);
                                if(tt < _tempCortal) {
                                    _tempCortal = tt;
                                }
                            } catch { }
                        }
                    }

                    string _nomes = "";
                    string _anos = "";
                    string _confs = "";

                    // With more than three varieties the plot is labelled CANTEIRO, the year comes
                    // from the first combination met, and the third field is the smallest number
                    // found.
                    if(_locais.Count > 3) {
                        String[] cnf = temp[0].Split('|');

                        _nomes = "CANTEIRO";
                        _anos = cnf[1];
                        _confs = _tempCortal.ToString("0");
                    } else {
                        // With three or fewer varieties every combination is listed after sorting,
                        // one per line in each field. For example, "A|2019|2" and "B|2020|1" give
                        // "A\nB", "2019\n2020" and "2\n1".
                        temp.Sort();

                        String[] cnf = temp[0].Split('|');

                        _nomes = cnf[0];
                        _anos = cnf[1];
                        _confs = cnf[2];
                        for (int i = 1; i < temp.Count; i++) {
                            cnf = temp[i].Split('|');
                            _nomes = _nomes + "\n" + cnf[0];
                            _anos = _anos + "\n" + cnf[1];
                            _confs = _confs + "\n" + cnf[2];
                        }
                    }

                    // Overwriting fields 2 to 4 puts the merged values into the row that
                    // represents the plot.
                    _dadosTemp[2] = _nomes;
                    _dadosTemp[3] = _anos;
                    _dadosTemp[4] = _confs;
                    if (_tempCortal == 9999) {
                        _dadosTemp[4] = "0";
                    }

                    _dados.Add(_dadosTemp);
                }
                #endregion

                // Unit "1" gets the grouped rows; every other unit gets the ungrouped rows, one
                // per database record.
                if (_unid != "1") {
                    InserirTabelaWeltetra(_result);
                } else {
                    Tabela_Dinamica_Weltetra(_dados);
                }

            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex) {
                MessageBox.Show(ex.Message.ToString());
            }
        }

        #endregion

        #region "Relacão de Talhões do Sistema x Projeto"

        /// <summary>
        /// Lists plots that the database holds for the unit and harvest but that are not drawn, and
        /// writes them to a CSV file.
        /// </summary>
        [CommandMethod("VCK")]
        public void CheckTalhoesAtivos() {
            Document vDoc = Core.Application.DocumentManager.MdiActiveDocument;
            Database vDb = vDoc.Database;
            Editor vEd = vDoc.Editor;

            String _unid = VerificaUnidadeWeltetra();
            vDoc.SetLispSymbol("UNIDADE_WELTETRA", _unid);

            string _safra = DateTime.Now.Year.ToString("0");
            PromptIntegerOptions oSf = new PromptIntegerOptions("");
            oSf.Message = "\nQual a SAFRA desejada? ";
            oSf.AllowZero = false;
            oSf.AllowNegative = false;
            oSf.AllowNone = false;
            oSf.DefaultValue = DateTime.Now.Year;

            PromptIntegerResult resSf = vEd.GetInteger(oSf);
            if (resSf.Status == PromptStatus.OK) {
                _safra = resSf.Value.ToString("0");
            }

            List<WELTETRA_TAL> _lViral = new List<WELTETRA_TAL>();
            List<PROJETO_TAL> _lProjeto = new List<PROJETO_TAL>();

            try {
                TypedValue[] filList = new TypedValue[4];
                filList.SetValue(new TypedValue((int)DxfCode.Operator, "<AND"), 0); // Indicando o início do filtro "and"
                filList.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);  // Selecionar somente objetos do tipo lwpolyline
                filList.SetValue(new TypedValue((int)DxfCode.LayerName, "T*"), 2);
                filList.SetValue(new TypedValue((int)DxfCode.Operator, "AND>"), 3); // Indicando o término do filtro "and"
                SelectionFilter filter = new SelectionFilter(filList);

                acSSPrompt = vEd.SelectAll(filter);

                // If the prompt status is OK, objects were selected
                List<string> lCodTal = new List<string>();
                // lCodTal is declared outside the if, so a failed selection leaves it empty and
                // every database plot is reported.
                if (acSSPrompt.Status == PromptStatus.OK) {
                    SelectionSet acSSet = acSSPrompt.Value;
                    Transaction vTransaction = vDb.TransactionManager.StartTransaction();
                    using (vTransaction) {
                        try {
                            for (int i = 0; i < acSSet.Count; i++) {
                                ObjectId objectId = acSSet.GetObjectIds()[i];
                                Polyline acPoly = vTransaction.GetObject((objectId), OpenMode.ForRead) as Polyline;

                                if (acPoly != null) {
                                    // Only the leading T is removed here, so the code keeps the
                                    // property prefix: layer "T12305" gives "12305". Duplicates
                                    // are kept once.
                                    string _codtal = acPoly.Layer.Substring(1).Trim();
                                    if (!lCodTal.Contains(_codtal)) {
                                        lCodTal.Add(_codtal);
                                    }
                                }
                            }

                            vTransaction.Commit();
                        } catch (Autodesk.AutoCAD.Runtime.Exception ex) {
                            MessageBox.Show(ex.Message.ToString());
                            vTransaction.Abort();
                        }
                    }
                }

                NpgsqlDataReader rd;
                NpgsqlConnection cn = new NpgsqlConnection(PARALELISMO.STRCONEXAO_WELTETRA);
                cn.Open();
                // The code list argument is empty; the query depends only on the unit and the
                // harvest.
                rd = new NpgsqlCommand(MontaSelect_VCK("", _unid, _safra), cn).ExecuteReader();

                List<string> tbTalhoes = new List<string>();
                while (rd.Read()) {
                    // The key is column 5 followed by column 0, compared exactly as returned with
                    // no zero padding; "123" and "05" give "12305", which matches the drawn layer
                    // above.
                    string temp = rd[5].ToString() + rd[0].ToString();
                    if (!lCodTal.Contains(temp)) {
                        if (!tbTalhoes.Contains(temp)) {
                            tbTalhoes.Add(temp);
                            
                        }
                    }
                }
                rd.Close();
                cn.Close();

                // Both the file dialog and the success message appear only when at least one plot
                // is missing.
                if (tbTalhoes.Count > 0) {
                    SaveFileDialog SaveAsFileDialog = new SaveFileDialog();
                    SaveAsFileDialog.Title = "Gravação do relatório";
                    SaveAsFileDialog.Filter = "CSV Files (*.CSV)|*.CSV";
                    SaveAsFileDialog.FilterIndex = 2;
                    SaveAsFileDialog.RestoreDirectory = true;
                    SaveAsFileDialog.InitialDirectory = @"c:\teltano\agrocad\data\";

                    // Cancelling the dialog writes nothing and shows no message.
                    if (SaveAsFileDialog.ShowDialog() == DialogResult.OK) {
                        tbTalhoes.Sort();

                        // Each missing key is written on its own line in sorted order.
                        using (StreamWriter _sw = new StreamWriter(SaveAsFileDialog.FileName)) {
                            foreach (string _tal in tbTalhoes) {
                                _sw.WriteLine(_tal);
                            }
                            _sw.Close();
                            MessageBox.Show("Relatório gravado com sucesso!", "Relatório", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                } else {
                    MessageBox.Show("Todos os talhões do sistema estão no projeto.");
                }

            } catch (Autodesk.AutoCAD.Runtime.Exception ex) {
                MessageBox.Show(ex.Message.ToString());
            }

        }

        #endregion
    
        #region "Legenda - WELTETRA"
        /*SF, FA, FU, PR, KM, PR_L1, PR_L2, ACAN, ACAR, ATOT, ESC, LL, SE, MUN, DAT, REV, TEL, DES, TIP, REF*/
        [CommandMethod("k51951r")]
        public void LegendaWeltetra() {
            // Reads the drawn plot polylines and one database record, then publishes the legend
            // texts as LEG_* LISP symbols for use outside this code. Nothing at all is set when
            // the polyline selection fails.
            Document vDoc = Core.Application.DocumentManager.MdiActiveDocument;
            Database vDb = vDoc.Database;
            Editor vEd = vDoc.Editor;

            // A missing CODPROP symbol gives "0" through the ?? fallback.
            String _codprop = Convert.ToString(vDoc.GetLispSymbol("CODPROP") ?? 0);

            String _unid = VerificaUnidadeWeltetra();
            vDoc.SetLispSymbol("UNIDADE_WELTETRA", _unid);

            string _safra = DateTime.Now.Year.ToString("0");
            PromptIntegerOptions oSf = new PromptIntegerOptions("");
            oSf.Message = "\nQue safra deve aparecer na legenda? ";
            oSf.AllowZero = false;
            oSf.AllowNegative = false;
            oSf.AllowNone = false;
            oSf.DefaultValue = DateTime.Now.Year;

            PromptIntegerResult resSf = vEd.GetInteger(oSf);
            if (resSf.Status == PromptStatus.OK) {
                _safra = resSf.Value.ToString("0");
            }

            LEGENDA_VIR _legenda = new LEGENDA_VIR();

            List<WELTETRA_TAL> _lViral = new List<WELTETRA_TAL>();
            List<PROJETO_TAL> _lProjeto = new List<PROJETO_TAL>();

            try {
                TypedValue[] filList = new TypedValue[4];
                filList.SetValue(new TypedValue((int)DxfCode.Operator, "<AND"), 0); // Indicando o início do filtro "and"
                filList.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);  // Selecionar somente objetos do tipo lwpolyline
                filList.SetValue(new TypedValue((int)DxfCode.LayerName, "T*"), 2);
                filList.SetValue(new TypedValue((int)DxfCode.Operator, "AND>"), 3); // Indicando o término do filtro "and"
                SelectionFilter filter = new SelectionFilter(filList);

                acSSPrompt = vEd.SelectAll(filter);

                if (acSSPrompt.Status == PromptStatus.OK) {
                    SelectionSet acSSet = acSSPrompt.Value;
                    Transaction vTransaction = vDb.TransactionManager.StartTransaction();
                    // These values are declared outside the transaction so the database step and
                    // the symbols below can use them after it.
                    double _acantot = 0;
                    string _codtal = "";
                    double _utmx = 0;
                    double _utmy = 0;
                    using (vTransaction) {
                        try {
                            // Each pass overwrites _codtal and the coordinates, so after the loop
                            // they come from the last qualifying polyline, while the area is
                            // summed over all of them.
                            for (int i = 0; i < acSSet.Count; i++) {
                                ObjectId objectId = acSSet.GetObjectIds()[i];
                                Polyline acPoly = vTransaction.GetObject((objectId), OpenMode.ForRead) as Polyline;
                                
                                Point2dCollection ptCollection = new Point2dCollection();
                                // The code removes the leading T and then as many characters as
                                // the property code has: with property "123", layer "T12305" gives
                                // "05".
                                if (acPoly != null && acPoly.Layer.Length > _codprop.Length + 1) {
                                    _codtal = acPoly.Layer.Substring(1).Trim();
                                    _codtal = _codtal.Substring(_codprop.Length);

                                    // Each area is rounded to two decimals in hectares before it
                                    // is added: 1.234 ha and 2.341 ha add up to 1.23 + 2.34 =
                                    // 3.57.
                                    _acantot = _acantot + Convert.ToDouble(((acPoly.Area / 10000.0).ToString("0.00")));
                                    // The first vertex of the polyline serves as the reference
                                    // point for the UTM and latitude/longitude texts.
                                    _utmx = acPoly.GetPoint2dAt(0).X;
                                    _utmy = acPoly.GetPoint2dAt(0).Y;
                                }
                            }
                        } catch (Autodesk.AutoCAD.Runtime.Exception ex) {
                            MessageBox.Show(ex.Message.ToString());
                            vTransaction.Abort();
                        }
                    }

                    NpgsqlDataReader rd;
                    NpgsqlConnection cn = new NpgsqlConnection(PARALELISMO.STRCONEXAO_WELTETRA);
                    cn.Open();
                    // Only one row is read; any further rows returned by MontaSelect_VLG are
                    // ignored.
                    rd = new NpgsqlCommand(MontaSelect_VLG(_codtal, _safra, _codprop), cn).ExecuteReader();
                    // With no row the reader and connection are closed before returning, and no
                    // legend symbol is changed.
                    if (!rd.Read()) {
                        rd.Close();
                        cn.Close();
                        MessageBox.Show("Nenhum registro encontrado para o talhão/safra.");
                        return;
                    }

                    // Fields are read by column position. DBNull values turn into empty strings
                    // through ToString, so the Trim calls below never see null.
                    String _nom = rd[0].ToString(); //nome cliente
                    String _kmr = rd[6].ToString(); //kmr
                    String _ega = rd[7].ToString(); //ega
                    String _cod = rd[8].ToString(); //cod centro-de-custo
                    String _ctt = rd[8].ToString();
                    String _sec = rd[2].ToString();
                    String _tnp = rd[9].ToString();
                    String _tto = rd[3].ToString();
                    String _cnp = rd[4].ToString();
                    String _pdt = rd[5].ToString();
                    String _rns = rd[10].ToString();

                    String _con = "";
                    String _fon = "";
                    String _cen = "";
                    String _car = "";

                    // The one-letter ownership code becomes its label; any other code leaves the
                    // type empty.
                    switch (_cnp) {
                        case "R":
                            _car = "PARCERIA";
                            break;
                        case "F":
                            _car = "FORNECEDOR";
                            break;
                        case "P":
                            _car = "PRÓPRIA";
                            break;
                    }

                    // The phone text joins whichever of the three contact parts are non-empty with
                    // "/", so parts "A" and "C" give "A/C".
                    string _teltemp = "";
                    if (_con.Length > 0) {
                        _teltemp = _con;
                    }

                    if (_teltemp.Length > 0 && _fon.Length > 0) {
                        _teltemp = _teltemp + "/";
                    }

                    if (_fon.Length > 0) {
                        _teltemp = _teltemp + _fon;
                    }

                    if (_teltemp.Length > 0 && _cen.Length > 0) {
                        _teltemp = _teltemp + "/";
                    }

                    if (_cen.Length > 0) {
                        _teltemp = _teltemp + _cen;
                    }

                    rd.Close();

                    _legenda.SF = _safra; //SAFRA
                    _legenda.FA = _sec; //FAZENDA
                    _legenda.FU = _nom; //CLIENTE
                    _legenda.PR = _tnp; //PROPRIEDADE
                    
                    _legenda.KM = _kmr; //SEGMENTO (KM)
                    _legenda.PR_L1 = _rns; //CONTATO
                    _legenda.PR_L2 = _sec; //FAZENDA
                    _legenda.PR_L3 = _pdt; //TALHAO

                    // The total comes from the drawn polylines, not from the database.
                    _legenda.ACAN = _acantot.ToString("0.00"); //AREA CANA (ha)
                    _legenda.ACAR = "XXXXXXXXX"; //AREA CARRE AGRICOLA
                    _legenda.ATOT = "XXXXXXXXX"; //AREA TOTAL
                    _legenda.ESC = "1:XXXX"; //ESCALA
                    // UTM and LL get the same two coordinates, each rounded to two decimals.
                    _legenda.UTM = _utmx.ToString("0.00") + "," + _utmy.ToString("0.00"); //UTMP
                    _legenda.LL = _utmx.ToString("0.00") + "," + _utmy.ToString("0.00"); //LATLONG
                    _legenda.SE = _ega; //ESTADO
                    _legenda.MUN = _tto; //MUNICIPIO
                    _legenda.DAT = DateTime.Now.ToString("dd/MM/yyyy"); //DATA
                    _legenda.REV = "00/00/0000"; //REVISAO
                    _legenda.TEL = _teltemp; //TEL
                    _legenda.DES = "MARCOS"; //DESENHISTA
                    _legenda.TIP = _car; //TIPO
                    _legenda.REF = _cod; //REF - CENTRO DE CUSTO
                    _legenda.CSO = "--------"; //ARQUIVO DE ORIGEM
                    _legenda.UNI = "--------"; //UNIDADE

                    // Units other than "1" and "22" fall to the default branch, which gives the
                    // same name as "22".
                    switch (_unid) {
                        case "22":
                            _legenda.UNI = "Santa Inês";
                            break;
                        case "1":
                            _legenda.UNI = "Pitangueiras";
                            break;
                        default:
                            _legenda.UNI = "Santa Inês";
                            break;
                    }

                    // Each legend field is trimmed and stored under LEG_ plus its field name.
                    vDoc.SetLispSymbol("LEG_SF", _legenda.SF.Trim());
                    vDoc.SetLispSymbol("LEG_FA", _legenda.FA.Trim());
                    vDoc.SetLispSymbol("LEG_FU", _legenda.FU.Trim());
                    vDoc.SetLispSymbol("LEG_PR", _legenda.PR.Trim());
                    vDoc.SetLispSymbol("LEG_KM", _legenda.KM.Trim());
                    vDoc.SetLispSymbol("LEG_PR_L1", _legenda.PR_L1.Trim());
                    vDoc.SetLispSymbol("LEG_PR_L2", _legenda.PR_L2.Trim());
                    vDoc.SetLispSymbol("LEG_PR_L3", _legenda.PR_L3.Trim());
                    vDoc.SetLispSymbol("LEG_ACAN", _legenda.ACAN.Trim());
                    vDoc.SetLispSymbol("LEG_ACAR", _legenda.ACAR.Trim());
                    vDoc.SetLispSymbol("LEG_ATOT", _legenda.ATOT.Trim());
                    vDoc.SetLispSymbol("LEG_ESC", _legenda.ESC.Trim());
                    vDoc.SetLispSymbol("LEG_UTM", _legenda.UTM.Trim());
                    vDoc.SetLispSymbol("LEG_LL", _legenda.LL.Trim());
                    vDoc.SetLispSymbol("LEG_SE", _legenda.SE.Trim());
                    vDoc.SetLispSymbol("LEG_MUN", _legenda.MUN.Trim());
                    vDoc.SetLispSymbol("LEG_DAT", _legenda.DAT.Trim());
                    vDoc.SetLispSymbol("LEG_REV", _legenda.REV.Trim());
                    vDoc.SetLispSymbol("LEG_TEL", _legenda.TEL.Trim());
                    vDoc.SetLispSymbol("LEG_DES", _legenda.DES.Trim());
                    vDoc.SetLispSymbol("LEG_TIP", _legenda.TIP.Trim());
                    vDoc.SetLispSymbol("LEG_REF", _legenda.REF.Trim());
                    vDoc.SetLispSymbol("LEG_CSO", _legenda.CSO.Trim());
                    vDoc.SetLispSymbol("LEG_UNI", _legenda.UNI.Trim());

                    // UTM_E and UTM_N keep the coordinates at full precision, unlike the rounded
                    // LEG_UTM text.
                    vDoc.SetLispSymbol("UTM_E", _utmx.ToString());
                    vDoc.SetLispSymbol("UTM_N", _utmy.ToString());

                    // The connection closes only here or on the no-row return; an exception in
                    // between leaves it open.
                    cn.Close();

                }//if acSSPrompt.Status
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex) {
                MessageBox.Show(ex.Message.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Returns SQL text that lists active plots for a harvest under a key made of property and
        /// plot codes. It optionally prefixes caller-chosen fields and the smallest sc10parte. Any
        /// field passed in CAMPOS must be among the GROUP BY columns or be aggregated, or the query
        /// is invalid.
        /// </summary>
        public static string MontaSelect(string CAMPOS, string CODUNI, string CODTAL, string CODSAF) {
            string _sql = "select ";
            // An empty CAMPOS selects the key column alone, without the min(sc10parte) aggregate.
            if (CAMPOS != "") {
                _sql = _sql + CAMPOS + ", min(sc10t3.sc10parte), ";
            }
            // The key pads single-digit plot codes with a zero: property 123 and plot 5 give
            // "12305", matching the layer-based codes in the commands above.
            _sql = _sql + " case ";
            _sql = _sql + " when length(trim(sc10t1.sc10cod :: text)) = 1 ";
            _sql = _sql + " then ";
            _sql = _sql + " trim(sc10t1.cn02codpro :: text) || '0' || trim(sc10t1.sc10cod :: text) ";
            _sql = _sql + " else ";
            _sql = _sql + " trim(sc10t1.cn02codpro :: text) || trim(sc10t1.sc10cod :: text) ";
            _sql = _sql + " end as ChavePropriedadeTalhao ";
            _sql = _sql + " from sc10t1 ";
            // The join matches sc10t3 to sc10t1 on property, property sequence, plot code, plot
            // letter and company, so each harvest record pairs with its own plot.
            _sql = _sql + " inner join ";
            _sql = _sql + " sc10t3 on sc10t3.cn02codpro = sc10t1.cn02codpro ";
            _sql = _sql + " and sc10t3.cn02seqpro = sc10t1.cn02seqpro ";
            _sql = _sql + " and sc10t3.sc10cod = sc10t1.sc10cod ";
            _sql = _sql + " and sc10t3.sc10letra = sc10t1.sc10letra ";
            _sql = _sql + " AND sc10t3.cn02codemp = sc10t1.cn02codemp ";
            // Unit, plot and harvest are the parameters @coduni, @codtal and @codsaf, which the caller binds; with no
            // plot (CODTAL "") the plots are left to the caller.
            _sql = _sql + " where ";
            _sql = _sql + " sc10t1.cn02codemp = @coduni ";
            if (CODTAL != "") {
                _sql = _sql + " and sc10t1.sc10cod = @codtal ";
            }
            _sql = _sql + " and sc10t3.sc10safra = @codsaf ";
            _sql = _sql + " AND sc10t1.sc10ativo = 'S' ";

            // Grouping leaves one row per combination of these columns, so the same key can appear
            // more than once if km or sector differ.
            _sql = _sql + " GROUP BY sc10t3.cn02codpro, sc10t1.sc10km, sc10t1.sc07setor, sc10t3.cn02codemp, sc10t1.sc10cod, sc10t1.cn02codpro ";

            return _sql;
        }
    }
}
