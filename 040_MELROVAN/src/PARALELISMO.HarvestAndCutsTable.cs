/*
 * Walks a chain of neighbouring LWPOLYLINEs on layer 0 and erases every second one, reads Map
 * object data into name/value lists, formats decimal degrees as degree-minute-second text, and
 * builds a harvest-cut area table. The TCORTES command sums polyline areas per code taken from
 * layers named T*, queries the sc10t3 PostgreSQL table for those codes in the chosen unit and crop
 * year, and groups the returned areas by cut. It then passes the sorted rows to
 * Tabela_Dinamica_Cortes, which asks for an insertion point and adds a Table to model space.
 * colheita_2linhas and TabelaCortes both store their selection result in the shared acSSPrompt
 * member.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Gis.Map.ObjectData;
using Autodesk.Gis.Map.Utilities;

using Npgsql;
using NpgsqlTypes;

using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using SelectionSet = Autodesk.AutoCAD.EditorInput.SelectionSet;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace MELROVAN
{
    public partial class PARALELISMO : Form
    {
        /// <summary>
        /// Starting from the first polyline the user picks, it draws two fences perpendicular to
        /// the current polyline at its midpoint and steps to a neighbour not yet visited. It
        /// repeats until no new neighbour is found. Each step runs in its own transaction, and
        /// polylines at even step numbers are erased, so only every other line of a run of parallel
        /// lines stays.
        /// </summary>
        public static void colheita_2linhas()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;

            TypedValue[] acTypValAr = new TypedValue[1];
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);

            // Fence length on each side of the midpoint, so only neighbours within 10 drawing
            // units of it are found.
            double distancia = 10.0;//metros

            // The result goes into the shared acSSPrompt member, and only the first selected
            // object is used as the starting line.
            acSSPrompt = ed.GetSelection(acSelFtr);

            if (acSSPrompt.Status == PromptStatus.OK)
            {
                Autodesk.AutoCAD.DatabaseServices.ObjectId es = acSSPrompt.Value.GetObjectIds()[0];
                // Handles of every polyline already visited; the walk never returns to one, so it
                // cannot bounce between two lines forever.
                List<string> idlines = new List<string>();
                // Counts visited polylines from 1, and its parity decides erasure below.
                int contador = 0;
                bool continuar = true;
                while (continuar)
                {
                    // A new transaction per step means each erase is committed before the next
                    // step's fence selection is made.
                    Autodesk.AutoCAD.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction();
                    using (tr)
                    {
                        try
                        {
                            contador ++;

                            string handle = es.Handle.ToString();
                            // Opened for write because it may be erased in this step, and its
                            // handle is recorded even if it turns out not to be a usable polyline.
                            DBObject fentp = tr.GetObject(es, OpenMode.ForWrite);
                            idlines.Add(handle);

                            Polyline li = fentp as Polyline;

                            Point3dCollection pontosIntercept = new Point3dCollection();

                            Point3dCollection pontosIntercept2 = new Point3dCollection();
                            Point3d ponto1;
                            Point3d ponto2;

                            // A non-polyline, or a polyline 0.05 units long or shorter, ends the
                            // walk.
                            if (li != null && li.Length > 0.05)
                            {

                                try
                                {


                                    double comp = li.Length;

                                    // ponto1 is the midpoint and ponto2 lies 0.1 further along,
                                    // e.g. the points at distance 10 and 10.1 on a 20-unit line;
                                    // their difference gives the local direction at the midpoint
                                    // even on a bent polyline.
                                    ponto1 = li.GetPointAtDist(comp / 2);
                                    ponto2 = li.GetPointAtDist(comp / 2 + 0.1);




                                    // Angle of the vector from ponto2 back to ponto1, pointing
                                    // toward the start of the polyline.
                                    var angle = Math.Atan2(ponto1.Y - ponto2.Y, ponto1.X - ponto2.X);


                                    // Adding and subtracting π/2 gives the two perpendicular
                                    // directions, so pt1 and pt2 sit distancia away on opposite
                                    // sides of the midpoint; both sides are searched, so which one
                                    // is which does not matter.
                                    Point2d pt1 = PolarPoints(new Point2d(ponto1.X, ponto1.Y), angle + 1.5707963267948966, distancia);
                                    Point2d pt2 = PolarPoints(new Point2d(ponto1.X, ponto1.Y), angle - 1.5707963267948966, distancia);


                                    // Each fence runs from the midpoint out to one of the side
                                    // points.
                                    pontosIntercept.Add(ponto1);
                                    pontosIntercept2.Add(ponto1);

                                    pontosIntercept.Add(new Point3d(pt1.X, pt1.Y, 0));
                                    pontosIntercept2.Add(new Point3d(pt2.X, pt2.Y, 0));

                                    int resultado = -1;
                                    // resultado is contador mod 2: steps 1, 3 and 5 keep their
                                    // polyline while steps 2, 4 and 6 erase it; the erased handle
                                    // is already in idlines.
                                    int valor = Math.DivRem(contador, 2, out resultado);
                                    if(resultado == 0)
                                    {
                                        fentp.Erase();
                                    }
                                        




                                    // Only LWPOLYLINEs on layer "0" count as neighbours.
                                    TypedValue[] acTypValAr2 = new TypedValue[2];
                                    acTypValAr2.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                                    acTypValAr2.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.LayerName, "0"), 1);
                                    SelectionFilter acSelFtr2 = new SelectionFilter(acTypValAr2);

                                    PromptSelectionResult PL1 = ed.SelectFence(pontosIntercept, acSelFtr2);
                                    PromptSelectionResult PL2 = ed.SelectFence(pontosIntercept2, acSelFtr2);

                                    Autodesk.AutoCAD.DatabaseServices.ObjectId id = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;

                                    // The first side is searched first, and the first crossing
                                    // polyline whose handle is not in idlines becomes the next
                                    // one; the fence also touches the current polyline at ponto1,
                                    // which the idlines check skips.
                                    if (PL1.Status == PromptStatus.OK)
                                    {
                                        SelectionSet temp = PL1.Value;
                                        if (temp.Count > 0)
                                        {
                                            for (int i = 0; i < temp.Count; i++)
                                        {
                                            es = temp.GetObjectIds()[i];
                                            handle = es.Handle.ToString();
                                            if (!idlines.Contains(handle))
                                            {
                                                id = es;
                                                break;
                                            }
                                        }
                                        }
                                        
                                    }

                                    // The opposite side is tried only when the first side found
                                    // nothing new, so the walk can turn back when one side runs
                                    // out.
                                    if (id == Autodesk.AutoCAD.DatabaseServices.ObjectId.Null)
                                    {
                                        if (PL2.Status == PromptStatus.OK)
                                        {
                                            SelectionSet temp = PL2.Value;
                                            if (temp.Count > 0)
                                            {
                                                for (int i = 0; i < temp.Count; i++)
                                                {
                                                    es = temp.GetObjectIds()[i];
                                                    handle = es.Handle.ToString();
                                                    if (!idlines.Contains(handle))
                                                    {
                                                        id = es;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (!id.IsNull)
                                    {
                                        es = id;
                                    }
                                    else
                                    {
                                        // No new neighbour was found on either side. This ends
                                        // the while loop after the Commit below.
                                        continuar = false;
                                    }
                                }
                                catch
                                {
                                    // A failure in the geometry or selection ends the walk, but
                                    // the transaction is still committed below, keeping any erase
                                    // already made in this step.
                                    ed.WriteMessage("Erro!");
                                    continuar = false;

                                }
                            }
                            else
                            {
                                continuar = false;
                            }



                        // Committed whether or not the walk continues.
                        tr.Commit();
                        }
                        catch
                        {
                            // Errors outside the inner try, such as opening the object, roll back
                            // this step and stop the walk.
                            tr.Abort();
                            continuar = false;
                        }
                    }
                }


            }
        }


        /// <summary>
        /// Retorna informações do objeto, Campos e Dados
        /// </summary>
        /// <param name="tables">Tebelas relacionadas ao objeto</param>
        /// <param name="id">Id do objeto</param>
        /// <returns>(Campos, Dados)</returns>
        public static (List<string>, List<string>) GetODInfo(Tables tables, ObjectId id)
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;

            try
            {
                List<string> ODCamp = new List<string>();
                List<string> ODInformation = new List<string>();

                // Reads the Map object data attached to id; only the first record is used, and its
                // table supplies the field names by position.
                using (Records records = tables.GetObjectRecords(0, id, Autodesk.Gis.Map.Constants.OpenMode.OpenForRead, false))
                {
                    // An object without object data yields two empty lists.
                    if (records.Count == 0)
                        return (new List<string>(), new List<string>());

                    Record record = records[0];
                    Autodesk.Gis.Map.ObjectData.Table table = tables[record.TableName];

                    int ODInt = 0;
                    double ODDbl = 0.0;
                    string ODStr = null;

                    // For integer, real, character and point fields, each field adds its name to
                    // ODCamp and one text value to ODInformation at the same position.
                    for (int i = 0; i < record.Count; i++)
                    {
                        string name = table.FieldDefinitions[i].Name;
                        MapValue mapValue = record[i];
                        ODCamp.Add(name);

                        switch (mapValue.Type)
                        {
                            case Autodesk.Gis.Map.Constants.DataType.Integer:
                                ODInt = mapValue.Int32Value;
                                ODInformation.Add(Convert.ToString(ODInt));
                                break;

                            case Autodesk.Gis.Map.Constants.DataType.Real:
                                ODDbl = mapValue.DoubleValue;
                                ODInformation.Add(Convert.ToString(ODDbl));
                                break;

                            case Autodesk.Gis.Map.Constants.DataType.Character:
                                ODStr = mapValue.StrValue;
                                ODInformation.Add(ODStr);
                                break;

                            case Autodesk.Gis.Map.Constants.DataType.Point:
                                var point = mapValue.Point;
                                double x = point.X, y = point.Y, z = point.Z;
                                // Points are written as "x,y,z" using the current culture's number
                                // format.
                                ODInformation.Add(Convert.ToString(point.X + "," + point.Y + "," + point.Z));
                                break;

                            // Any other type replaces ODInformation with an empty list, discarding
                            // values gathered so far, while its field name is still added to
                            // ODCamp.
                            default:
                                ODInformation = new List<string>();
                                break;
                        }
                    }
                }

                return (ODCamp, ODInformation);
            }
            catch
            {
                // Any exception while reading the tables returns two empty lists instead of
                // propagating.
                return (new List<string>(), new List<string>());
            }
        }

        /// <summary>
        /// Converts decimal degrees to degree-minute-second text and returns a list holding the
        /// latitude text and then the longitude text.
        /// </summary>
        public List<string> DEC2DMS(double lat, double lon)
        {
            List<string> finaldeg = new List<string>();

            // The hemisphere letter comes from the sign before the value is made positive, so zero
            // counts as N (or E for longitude).
            string slat = lat >= 0 ? "N" : "S";
            lat = Math.Abs(lat);
            // (int)lat / 1 is integer division, so this subtracts the whole degrees and leaves the
            // fraction. Example: -23.5 gives S, fraction 0.5, 30 minutes and 0 seconds, i.e. 23°
            // 30' 0.00" S.
            var vlat1 = lat - (int)lat / 1;
            var vlat2 = vlat1 * 60;
            // The leftover fraction of a minute times 60 gives the seconds, shown with two
            // decimals.
            var vlat3 = vlat2 - (int)vlat2 / 1;
            var vlat4 = vlat3 * 60;


            string slon = lon >= 0 ? "E" : "W";
            lon = Math.Abs(lon);
            var vlon1 = lon - (int)lon / 1;
            var vlon2 = vlon1 * 60;
            var vlon3 = vlon2 - (int)vlon2 / 1;
            var vlon4 = vlon3 * 60;

            finaldeg.Add((int)lat + "° " + (int)vlat2 + "' " + vlat4.ToString("0.00") + "\" " + slat);
            finaldeg.Add((int)lon + "° " + (int)vlon2 + "' " + vlon4.ToString("0.00") + "\" " + slon);


            return finaldeg;

        }

        /// <summary>
        /// TCORTES command: sums drawn polyline areas per code, queries the cuts recorded for those
        /// codes, and draws a table of area per cut.
        /// </summary>
        [CommandMethod("TCORTES")]
        public void TabelaCortes()
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = acDoc.Database;
            Editor acDocEd = acDoc.Editor;

            // The unit code is also stored as the LISP symbol UNIDADE_WELTETRA in the active
            // document.
            string unidade = VerificaUnidadeWeltetra();
            acDoc.SetLispSymbol("UNIDADE_WELTETRA", unidade);

            string safra = DateTime.Now.Year.ToString("0");
            PromptIntegerOptions pio = new PromptIntegerOptions(""); ;
            pio.Message = "\n" + "Qual a SAFRA desejada? ";
            pio.AllowZero = false;
            pio.AllowNegative = false;
            pio.AllowNone = false;
            // The crop year defaults to the current year, and if the prompt is cancelled safra
            // keeps that year.
            pio.DefaultValue = DateTime.Now.Year;

            PromptIntegerResult pir = acDocEd.GetInteger(pio);
            if (pir.Status == PromptStatus.OK)
            {
                safra = pir.Value.ToString("0");
            }

            List<WELTETRA_TAL> lstTALvir = new List<WELTETRA_TAL>();
            List<PROJETO_TAL> lstTALproj = new List<PROJETO_TAL>();

            

            try
            {
                List<string> ids = new List<string>();


                // Selects every LWPOLYLINE in the drawing whose layer name starts with T.
                TypedValue[] acTypValAr = new TypedValue[4];
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<AND"), 0);
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
                acTypValAr.SetValue(new TypedValue((int)DxfCode.LayerName, "T*"), 2);
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "AND>"), 3);
                SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);



                // Stored in the shared acSSPrompt member.
                acSSPrompt = acDocEd.SelectAll(acSelFtr);


                if (acSSPrompt.Status == PromptStatus.OK)
                {
                    SelectionSet acSSet = acSSPrompt.Value;

                    Transaction tr = acCurDb.TransactionManager.StartTransaction();
                    using (tr)
                    {
                        try
                        {

                            List<string> nome = new List<string>();

                            List<double> area = new List<double>();

                            for (int i = 0; i < acSSet.Count; i++)
                            {
                                Autodesk.AutoCAD.DatabaseServices.ObjectId es = acSSet.GetObjectIds()[i];

                                Entity sede_est = tr.GetObject(es, OpenMode.ForRead) as Entity;
                                Autodesk.AutoCAD.Geometry.Point2dCollection pts = new Autodesk.AutoCAD.Geometry.Point2dCollection();


                                if (sede_est != null)
                                {
                                    // Entities that are not Polyline objects are skipped.
                                    Polyline teste_t = tr.GetObject(es, OpenMode.ForRead) as Polyline;

                                    if (teste_t != null)
                                    {

                                        // The code is the layer name without its first character,
                                        // trimmed; e.g. layer "T12" gives "12".
                                        string cod = sede_est.Layer.Substring(1).Trim();



                                        // nome, area and lstTALproj are parallel lists, and a
                                        // code's index in nome locates its running area and its
                                        // PROJETO_TAL entry. Example: two polylines on T12 with
                                        // areas 30000 and 20000 give ARETAL "5.00", the sum
                                        // divided by 10000.
                                        if (nome.Contains(cod))
                                        {
                                            double ar = teste_t.Area + area[nome.IndexOf(cod)];
                                            area[nome.IndexOf(cod)] = ar;
                                            lstTALproj[nome.IndexOf(cod)].ARETAL = (ar / 10000).ToString("0.00");
                                        }
                                        else
                                        {
                                            PROJETO_TAL tal = new PROJETO_TAL();
                                            tal.CODTAL = cod;
                                            tal.ARETAL = (teste_t.Area / 10000).ToString("0.00");
                                            lstTALproj.Add(tal);
                                            nome.Add(cod);
                                            area.Add(teste_t.Area);
                                        }

                                        // One entry per polyline, so a code appears once for each
                                        // of its polylines.
                                        ids.Add(sede_est.Layer.Substring(1).Trim());
                                    }
                                }
                            }


                            tr.Commit();

                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex2)
                        {
                            // An AutoCAD error here shows its message and rolls back; ids keeps
                            // whatever was gathered, and the query still runs with it.
                            System.Windows.Forms.MessageBox.Show(ex2.Message.ToString());
                            tr.Abort();
                        }

                    }
                }






                // With nothing selected, or no polyline found, the method ends before touching the
                // database.
                if (ids.Count == 0)
                {
                    return;
                }

                NpgsqlConnection cnn1 = new NpgsqlConnection(STRCONEXAO_WELTETRA);
                cnn1.Open();
                NpgsqlCommand cmd1 = new NpgsqlCommand();
                cmd1.Connection = cnn1;
                List<string> marcadores = new List<string>();
                // Each code gets its own named parameter @cod0, @cod1, ..., so the IN list is
                // built from placeholders, not from the code text.
                for (int i = 0; i < ids.Count; i++)
                {
                    marcadores.Add("@cod" + i);
                    cmd1.Parameters.Add(new NpgsqlParameter("cod" + i, NpgsqlDbType.Unknown) { Value = ids[i] });
                }
                // coduni and codsaf are added for the text MontaSelect returns; the IN clause and
                // ordering are appended after that text.
                cmd1.Parameters.Add(new NpgsqlParameter("coduni", NpgsqlDbType.Unknown) { Value = unidade });
                cmd1.Parameters.Add(new NpgsqlParameter("codsaf", NpgsqlDbType.Unknown) { Value = safra });
                string query1 = MontaSelect("sc10cod, sc10corte, sc10arepla from sc10t3", unidade, "", safra) + " and sc10cod in (" + string.Join(",", marcadores) + ")  ORDER BY sc10cod";
                cmd1.CommandText = query1;
                NpgsqlDataReader sqldr1 = cmd1.ExecuteReader();

                List<List<string>> pr = new List<List<string>>();


                while (sqldr1.Read())
                {
                    // Each row is kept as sc10cod, sc10corte and sc10arepla, all in text form.
                    pr.Add(new List<string> { (sqldr1[0]).ToString(), (sqldr1[1]).ToString(), (sqldr1[2]).ToString() });
                }
                sqldr1.Close();


                // tt and ss are parallel lists of distinct cut values and the summed area for
                // each. Example: rows (cut 2, 10.5), (cut 2, 4.5), (cut 0, 3) give tt [2, 0] and
                // ss [15, 3].
                List<string> tt = new List<string>();
                List<double> ss = new List<double>();

                for (int i = 0; i < pr.Count; i++)
                {
                    if (!tt.Contains(pr[i][1]))
                    {
                        tt.Add(pr[i][1]);
                        // An unreadable area on a cut's first row counts as 0; on later rows it is
                        // skipped, leaving the sum unchanged.
                        try
                        {
                            ss.Add(Convert.ToDouble(pr[i][2]));
                        }
                        catch
                        {
                            ss.Add(0);
                        }
                        
                    }
                    else
                    {
                        try
                        {
                            ss[tt.IndexOf(pr[i][1])] += Convert.ToDouble(pr[i][2]);

                            ;
                        }
                        catch
                        {

                        }
                        
                    }
                }

                List<List<string>> msh = new List<List<string>> { };

                for (int i = 0; i < tt.Count; i++)
                {
                    // Areas are formatted with two decimals in the current culture, and
                    // Tabela_Dinamica_Cortes parses them back to compute the total.
                    msh.Add(new List<string> { tt[i], ss[i].ToString("0.00") });
                }


                // Rows are ordered by the cut value as text, so "10" sorts before "2".
                Tabela_Dinamica_Cortes(msh.OrderBy(lst => lst[0]).ToList()); ; 
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex2)
            {
                // Only AutoCAD exceptions are caught here.
                System.Windows.Forms.MessageBox.Show(ex2.Message.ToString());
            }
        }

        /// <summary>
        /// Draws a two-column table at a picked point: a CICLO title row, a CORTE/AREA header row,
        /// one row per DADOS entry, and a merged TOTAL row. Each entry must hold exactly a cut and
        /// an area text that parses as a number, since index 1 is summed and the table has two
        /// columns.
        /// </summary>
        public static void Tabela_Dinamica_Cortes(List<List<string>> DADOS)
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = acDoc.Database;

            // Cancelling the point prompt creates nothing.
            PromptPointResult pr2 = acDoc.Editor.GetPoint("\nPonto de inserção da tabela: ");

            if (pr2.Status == PromptStatus.OK)
            {
                Autodesk.AutoCAD.DatabaseServices.Table acTable = new Autodesk.AutoCAD.DatabaseServices.Table();

                acTable.TableStyle = acCurDb.Tablestyle;



                // Data starts at row 2 and the total sits at row DADOS.Count + 2; e.g. 3 cuts give
                // 6 rows with the total in row 5.
                acTable.SetSize(DADOS.Count + 3, 2);
                acTable.SetRowHeight(3.5);
                acTable.Columns[0].Width = 15;
                acTable.Columns[1].Width = 15;

                // The same text style id is applied to the title, header, data and total cells.
                ObjectId estiloTexto = Weltetra_Estilo_Texto();


                acTable.Position = pr2.Value;
                acTable.Cells[0, 0].TextHeight = 1.5;
                acTable.Cells[0, 0].Alignment = CellAlignment.MiddleCenter;
                acTable.Cells[0, 0].TextString = "CICLO";
                acTable.Cells[0, 0].TextStyleId = estiloTexto;
                acTable.SetRowHeight(3);


                acTable.Rows[1].TextHeight = 1.5;
                acTable.Cells[1, 0].TextString = "CORTE";
                acTable.Cells[1, 0].TextStyleId = estiloTexto;
                acTable.Cells[1, 1].TextString = "AREA";
                acTable.Cells[1, 1].TextStyleId = estiloTexto;



                double total = 0;

                for (int i = 0; i < DADOS.Count; i++)
                {
                    for(int j = 0; j < DADOS[i].Count; j++)
                    {
                        acTable.Cells[i + 2, j].TextHeight = 1.5;
                        acTable.Cells[i + 2, j].Alignment = CellAlignment.MiddleCenter;
                        acTable.Cells[i + 2, j].TextStyleId = estiloTexto;
                        string conteudo = DADOS[i][j];
                        // A cut value of "0" in the first column is shown as REFORMA.
                        if (j == 0 && conteudo == "0")
                        {
                            conteudo = "REFORMA";
                        }
                        acTable.Cells[i + 2, j].TextString = conteudo;
                        acTable.Cells[i + 2, j].TextStyleId = estiloTexto;

                    }
                    // Sums the area column, e.g. "15.00" and "3.00" give TOTAL: 18.00 ha.
                    total += Convert.ToDouble(DADOS[i][1]);
                }
                CellRange cr = CellRange.Create(acTable, DADOS.Count + 2, 0, DADOS.Count + 2, 1);   // Mescla células
                acTable.MergeCells(cr);                                                             // Mescla células
                acTable.Cells[DADOS.Count + 2, 0].TextHeight = 1.5;
                acTable.Cells[DADOS.Count + 2, 0].Alignment = CellAlignment.MiddleCenter;
                acTable.Cells[DADOS.Count + 2, 0].TextString = "TOTAL: " + total.ToString("0.00") + " ha";
                acTable.Cells[DADOS.Count + 2, 0].TextStyleId = estiloTexto;
                acTable.GenerateLayout();



                // The table exists only in memory until it is appended to model space in this
                // transaction.
                Autodesk.AutoCAD.DatabaseServices.Transaction tran = acDoc.TransactionManager.StartTransaction();
                using (tran)
                {
                    BlockTable acBlkTbl;
                    acBlkTbl = (BlockTable)tran.GetObject(acDoc.Database.BlockTableId,OpenMode.ForRead);

                    BlockTableRecord acBlkTblRec;
                    acBlkTblRec = (BlockTableRecord)tran.GetObject(acBlkTbl[Autodesk.AutoCAD.DatabaseServices.BlockTableRecord.ModelSpace], OpenMode.ForWrite);

                    acBlkTblRec.AppendEntity(acTable);
                    tran.AddNewlyCreatedDBObject(acTable, true);
                    tran.Commit();
                }
            }
            else
            {
                return;
            }
        }




    }
}
