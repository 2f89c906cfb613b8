/*
 * Turns the prepared thematic data into AutoCAD drawing objects when the user confirms the form.
 * Point data is drawn as coloured line segments, coloured points, or a Civil 3D TIN surface with
 * elevation banding, depending on the selected radio button; other geometry is drawn as filled
 * polygons through CriaMPolygon. Colours come either from the list view rows (subitem 3 back
 * colour) or from the parallel Globais.CORESFX and Globais.VALORESFX class tables, with
 * Globais.METODO 2 choosing the list-driven path. Most paths rewrite the legend text file, set the
 * TIPOTEMA LISP symbol, commit one transaction and then queue the LMT command with D or C.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using DotSpatial.Data;
using Autodesk.Civil.DatabaseServices;
using System.IO;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.AutoCAD.Windows;

namespace MELROVAN
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Single entry point for drawing the map; it reads shared state from Globais, the list
        /// view lv, the DESE lists and the progress bar barraCampos, and writes only to the
        /// drawing, the legend file and LISP symbols.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Document doc = AcadApp.DocumentManager.MdiActiveDocument;
            // Late-bound COM application object, used only for ZoomExtents.
            dynamic acapp = AcadApp.AcadApplication;

            // Shared loop counter reused by every loop below.
            int i;

            if (Globais.TipoGeom == "Pontos")
            {
                if (rbConectado.Checked == true)
                {
                    // Publishes the theme type as a LISP variable so LISP code run afterwards,
                    // such as the queued LMT command, can read which kind of map was drawn.
                    doc.SetLispSymbol("TIPOTEMA", "Linhas");
                    // All entities for this branch are created under one transaction; if anything
                    // throws before Commit, disposing the using block aborts it and nothing is
                    // kept.
                    using (Transaction acTrans = AcadApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())

                    {
                        if (Globais.METODO == 2)
                        {
                            barraCampos.Minimum = 0;
                            // In this branch each DESE entry is a list of [start Point2d, end
                            // Point2d, list view row index], so the bar counts DESE entries.
                            barraCampos.Maximum = DESE.Count;
                            // Legend file is overwritten (append false) with one line per list
                            // view row in the form subitem0;subitem1;subitem2;R,G,B, using the
                            // system ANSI code page.
                            using (StreamWriter ar = new StreamWriter(@"c:\teltano\agrocad\data\legmaptema.txt", false, Encoding.Default))
                            {
                                for (i = 0; i <= lv.Items.Count - 1; i++)
                                {
                                    ar.WriteLine(lv.Items[i].SubItems[0].Text + ";" + lv.Items[i].SubItems[1].Text + ";" + lv.Items[i].SubItems[2].Text + ";" + Convert.ToString(lv.Items[i].SubItems[3].BackColor.R) + "," + Convert.ToString(lv.Items[i].SubItems[3].BackColor.G) + "," + Convert.ToString(lv.Items[i].SubItems[3].BackColor.B));
                                }
                                ar.Close();
                            }
                            for (i = 0; i <= DESE.Count - 1; i++)
                            {
                                barraCampos.Value = i;
                                // The colour is the back colour of the list view row whose index
                                // is stored in element 2 of the DESE entry.
                                Autodesk.AutoCAD.Colors.Color color = Autodesk.AutoCAD.Colors.Color.FromRgb(lv.Items[(int)DESE[i][2]].SubItems[3].BackColor.R, lv.Items[(int)DESE[i][2]].SubItems[3].BackColor.G, lv.Items[(int)DESE[i][2]].SubItems[3].BackColor.B);

                                // Every entry except the last is filtered; the last entry is
                                // always drawn.
                                if (i < DESE.Count - 1)
                                {
                                    // An inner entry is drawn only when i > 0 and AnguloInterno
                                    // exceeds 130 for both the previous-start/start/end triple and
                                    // the start/end/next-end triple, so with more than one entry
                                    // the first one (i = 0) is never drawn.
                                    if (i > 0 && AnguloInterno((Point2d)DESE[i - 1][0], (Point2d)DESE[i][0], (Point2d)DESE[i][1]) > 130 && AnguloInterno((Point2d)DESE[i][0], (Point2d)DESE[i][1], (Point2d)DESE[i + 1][1]) > 130)
                                    {
                                        CriaPolyline((Point2d)DESE[i][0], (Point2d)DESE[i][1], color);
                                    }
                                }
                                else
                                {
                                    CriaPolyline((Point2d)DESE[i][0], (Point2d)DESE[i][1], color);
                                }
                            }
                            barraCampos.Value = 0;
                            barraCampos.Refresh();
                            // Commit follows the drawing loop so every polyline is kept together;
                            // setting DialogResult on a modal form also closes it.
                            acTrans.Commit();
                            this.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            barraCampos.Minimum = 0;
                            barraCampos.Maximum = Globais.points.Count;
                            List<double> VALORES = new List<double>();
                            List<Autodesk.AutoCAD.Colors.Color> CORES = new List<Autodesk.AutoCAD.Colors.Color>();
                            List<object> DIVISOES = new List<object>();
                            using (StreamWriter ar = new StreamWriter(@"c:\teltano\agrocad\data\legmaptema.txt", false, Encoding.Default))
                            {
                                for (i = 0; i <= lv.Items.Count - 1; i++)
                                {
                                    VALORES.Add(Convert.ToDouble(lv.Items[i].SubItems[1].Text));
                                    CORES.Add(Autodesk.AutoCAD.Colors.Color.FromRgb(lv.Items[i].SubItems[3].BackColor.R, lv.Items[i].SubItems[3].BackColor.G, lv.Items[i].SubItems[3].BackColor.B));
                                    ar.WriteLine(lv.Items[i].SubItems[0].Text + ";" + lv.Items[i].SubItems[1].Text + ";" + lv.Items[i].SubItems[2].Text + ";" + Convert.ToString(lv.Items[i].SubItems[3].BackColor.R) + "," + Convert.ToString(lv.Items[i].SubItems[3].BackColor.G) + "," + Convert.ToString(lv.Items[i].SubItems[3].BackColor.B));
                                }
                                // The last row's limit and colour are appended a second time, so
                                // VALORES and CORES have one more entry than the list view; this
                                // requires at least one row.
                                VALORES.Add(Convert.ToDouble(lv.Items[lv.Items.Count - 1].SubItems[1].Text));
                                CORES.Add(Autodesk.AutoCAD.Colors.Color.FromRgb(lv.Items[lv.Items.Count - 1].SubItems[3].BackColor.R, lv.Items[lv.Items.Count - 1].SubItems[3].BackColor.G, lv.Items[lv.Items.Count - 1].SubItems[3].BackColor.B));
                                ar.Close();
                            }
                            for (i = 0; i <= Globais.points.Count - 1; i++)
                            {
                                barraCampos.Value = i;
                                Point2d DE = new Point2d();
                                Point2d PARA = new Point2d();
                                // A segment runs from point i-1 to point i, so the loop starts
                                // drawing at i = 1 and n points give at most n-1 segments.
                                if (i > 0)
                                {
                                    DE = new Point2d(Globais.points[i - 1].X, Globais.points[i - 1].Y);
                                    PARA = new Point2d(Globais.points[i].X, Globais.points[i].Y);


                                    int ID = 0;
                                    // Picks the first class whose limit is at or above the start
                                    // point's Z. With limits [10, 20, 30, 30], Z = 15 gives ID 1;
                                    // Z = 35 matches none and ID keeps its default 0, the first
                                    // colour.
                                    for (int K = 0; K <= VALORES.Count - 1; K++)
                                    {
                                        if (Globais.points[i - 1].Z <= VALORES[K])
                                        {
                                            ID = K;
                                            break;
                                        }

                                    }


                                    // Segments longer than the txtArestaMax value are skipped.
                                    // From (0,0) to (3,4) the length is 5, so it is drawn when the
                                    // limit is 5 and skipped when it is 4.
                                    if (Math.Sqrt(Math.Pow(PARA.X - DE.X, 2) + Math.Pow(PARA.Y - DE.Y, 2)) <= Convert.ToDouble(this.txtArestaMax.Text))
                                    {
                                        Autodesk.AutoCAD.Colors.Color color = CORES[ID];
                                        CriaPolyline(DE, PARA, color);
                                    }
                                }
                            }
                            barraCampos.Value = 0;
                            barraCampos.Refresh();
                            acTrans.Commit();
                            this.DialogResult = DialogResult.OK;
                        }

                        // Zooms after Commit so the view includes the new polylines.
                        acapp.ZoomExtents();
                        if (Globais.METODO == 2)
                        {
                            // Queues the LMT command to run after this handler returns; the
                            // trailing space acts as Enter, and D or C follows the same METODO
                            // test used for drawing.
                            doc.SendStringToExecute("LMT D ", false, true, false);
                        }
                        else
                        {
                            doc.SendStringToExecute("LMT C ", false, true, false);
                        }
                    }
                }
                if (rbDireto.Checked == true)
                {

                    // Same structure as the connected branch, but each item becomes a single
                    // coloured point drawn by CriaPonto.
                    doc.SetLispSymbol("TIPOTEMA", "Pontos");
                    using (Transaction acTrans = AcadApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                    {
                        if (Globais.METODO == 2)
                        {
                            barraCampos.Minimum = 0;
                            barraCampos.Maximum = DESEDISCRETO.Count;

                            using (StreamWriter ar = new StreamWriter(@"c:\teltano\agrocad\data\legmaptema.txt", false, Encoding.Default))
                            {
                                for (i = 0; i <= lv.Items.Count - 1; i++)
                                {
                                    ar.WriteLine(lv.Items[i].SubItems[0].Text + ";" + lv.Items[i].SubItems[1].Text + ";" + lv.Items[i].SubItems[2].Text + ";" + Convert.ToString(lv.Items[i].SubItems[3].BackColor.R) + "," + Convert.ToString(lv.Items[i].SubItems[3].BackColor.G) + "," + Convert.ToString(lv.Items[i].SubItems[3].BackColor.B));
                                }
                                ar.Close();
                            }
                            // Each DESE entry is drawn at its first Point2d, coloured by the list
                            // view row in element 2.
                            for (i = 0; i <= DESE.Count - 1; i++)
                            {
                                Autodesk.AutoCAD.Colors.Color color = Autodesk.AutoCAD.Colors.Color.FromRgb(lv.Items[(int)DESE[i][2]].SubItems[3].BackColor.R, lv.Items[(int)DESE[i][2]].SubItems[3].BackColor.G, lv.Items[(int)DESE[i][2]].SubItems[3].BackColor.B);
                                CriaPonto((Point2d)DESE[i][0], color);
                            }
                            barraCampos.Value = 0;
                            barraCampos.Refresh();
                            acTrans.Commit();
                            this.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            barraCampos.Minimum = 0;
                            barraCampos.Maximum = Globais.points.Count;
                            List<double> VALORES = new List<double>();
                            List<Autodesk.AutoCAD.Colors.Color> CORES = new List<Autodesk.AutoCAD.Colors.Color>();
                            List<object> DIVISOES = new List<object>();
                            using (StreamWriter ar = new StreamWriter(@"c:\teltano\agrocad\data\legmaptema.txt", false, Encoding.Default))
                            {
                                for (i = 0; i <= lv.Items.Count - 1; i++)
                                {
                                    VALORES.Add(Convert.ToDouble(lv.Items[i].SubItems[1].Text));
                                    CORES.Add(Autodesk.AutoCAD.Colors.Color.FromRgb(lv.Items[i].SubItems[3].BackColor.R, lv.Items[i].SubItems[3].BackColor.G, lv.Items[i].SubItems[3].BackColor.B));
                                    ar.WriteLine(lv.Items[i].SubItems[0].Text + ";" + lv.Items[i].SubItems[1].Text + ";" + lv.Items[i].SubItems[2].Text + ";" + Convert.ToString(lv.Items[i].SubItems[3].BackColor.R) + "," + Convert.ToString(lv.Items[i].SubItems[3].BackColor.G) + "," + Convert.ToString(lv.Items[i].SubItems[3].BackColor.B));
                                }
                                VALORES.Add(Convert.ToDouble(lv.Items[lv.Items.Count - 1].SubItems[1].Text));
                                CORES.Add(Autodesk.AutoCAD.Colors.Color.FromRgb(lv.Items[lv.Items.Count - 1].SubItems[3].BackColor.R, lv.Items[lv.Items.Count - 1].SubItems[3].BackColor.G, lv.Items[lv.Items.Count - 1].SubItems[3].BackColor.B));
                                ar.Close();
                            }
                            // Unlike the connected branch every point is drawn, coloured by its
                            // own Z with the same first-limit-at-or-above lookup, and no distance
                            // limit applies.
                            for (i = 0; i <= Globais.points.Count - 1; i++)
                            {
                                barraCampos.Value = i;
                                Point2d DE = new Point2d(Globais.points[i].X, Globais.points[i].Y);

                                int ID = 0;
                                // Z = 25 with limits [10, 20, 30, 30] selects index 2; a Z above
                                // every limit falls back to index 0.
                                for (int K = 0; K <= VALORES.Count - 1; K++)
                                {
                                    if (Globais.points[i].Z <= VALORES[K])
                                    {
                                        ID = K;
                                        break;
                                    }
                                }

                                Autodesk.AutoCAD.Colors.Color color = CORES[ID];
                                CriaPonto(DE, color);
                            }
                            barraCampos.Value = 0;
                            barraCampos.Refresh();
                            acTrans.Commit();
                            this.DialogResult = DialogResult.OK;
                        }
                        acapp.ZoomExtents();
                        if (Globais.METODO == 2)
                        {
                            doc.SendStringToExecute("LMT D ", false, true, false);
                        }
                        else
                        {
                            doc.SendStringToExecute("LMT C ", false, true, false);
                        }
                    }

                }
                if (rbInterpolado.Checked == true)
                {
                    // Builds a Civil 3D TIN surface instead of AutoCAD entities; this branch sets
                    // no TIPOTEMA symbol, no DialogResult and queues no LMT command.
                    using (Transaction acTrans = AcadApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                    {
                        var civildoc = CivilApplication.ActiveDocument;
                        string NomeSuperficie = Globais.txtNomeMapa;
                        // The surface is first created with the document's first surface style and
                        // then switched to the thematic style further down.
                        var styleId = civildoc.Styles.SurfaceStyles[0];
                        var outId = TinSurface.Create(NomeSuperficie, styleId);
                        var tin = outId.GetObject(OpenMode.ForWrite) as TinSurface;

                        // Globais.points supplies the surface vertices; its Z values are what the
                        // elevation analysis colours.
                        tin.AddVertices(Globais.points);

                        // One elevation band per colour: CORESFX[i] gives R, G, B and VALORESFX[i]
                        // gives the band's minimum and maximum, so VALORESFX needs at least as
                        // many entries as CORESFX.
                        SurfaceAnalysisElevationData[] elevationData = new SurfaceAnalysisElevationData[Globais.CORESFX.Count];
                        for (i = 0; i < Globais.CORESFX.Count; i++)
                        {
                            Autodesk.AutoCAD.Colors.Color color = Autodesk.AutoCAD.Colors.Color.FromRgb((byte)Globais.CORESFX[i][0], (byte)Globais.CORESFX[i][1], (byte)Globais.CORESFX[i][2]);
                            elevationData[i] = new SurfaceAnalysisElevationData((double)Globais.VALORESFX[i][0], (double)Globais.VALORESFX[i][1], color);
                        }

                        tin.Analysis.SetElevationData(elevationData);
                        double MAXAREA = tin.Area;

                        // Triangles longer than Globais.maxAresta are excluded when the surface is
                        // built, which keeps long edges out of the surface across gaps in the
                        // data.
                        tin.BuildOptions.UseMaximumTriangleLength = true;
                        tin.BuildOptions.MaximumTriangleLength = Globais.maxAresta;

                        // The thematic style is created once and reused on later runs; its display
                        // settings are reapplied every time.
                        if (! civildoc.Styles.SurfaceStyles.Contains("MAPAS TEMÁTICOS"))
                        {

                            civildoc.Styles.SurfaceStyles.Add("MAPAS TEMÁTICOS");
                        }

                        var id1 = civildoc.Styles.SurfaceStyles["MAPAS TEMÁTICOS"];
                        SurfaceStyle st = (SurfaceStyle)id1.GetObject(OpenMode.ForWrite);
                        // In plan view only the elevation banding and the exterior boundary are
                        // left visible; triangles stay visible in model view.
                        st.GetDisplayStylePlan(SurfaceDisplayStyleType.Triangles).Visible = false;
                        st.GetDisplayStylePlan(SurfaceDisplayStyleType.Triangles).Visible = false; ;
                        st.GetDisplayStyleModel(SurfaceDisplayStyleType.Triangles).Visible = true;
                        st.GetDisplayStylePlan(SurfaceDisplayStyleType.Border).Visible = false;
                        st.BoundaryStyle.DisplayExteriorBoundaries = true;
                        st.BoundaryStyle.DisplayInteriorBoundaries = false;


                        st.GetDisplayStylePlan(SurfaceDisplayStyleType.MajorContour).Visible = false;
                        st.GetDisplayStylePlan(SurfaceDisplayStyleType.MinorContour).Visible = false;
                        st.GetDisplayStylePlan(SurfaceDisplayStyleType.UserContours).Visible = false;
                        st.GetDisplayStylePlan(SurfaceDisplayStyleType.Directions).Visible = false;
                        st.GetDisplayStylePlan(SurfaceDisplayStyleType.Elevations).Visible = true;
                        st.GetDisplayStylePlan(SurfaceDisplayStyleType.Slopes).Visible = false;
                        st.GetDisplayStylePlan(SurfaceDisplayStyleType.SlopeArrows).Visible = false;
                        st.GetDisplayStylePlan(SurfaceDisplayStyleType.Watersheds).Visible = false;

                        tin.StyleId = id1;
                        // Rebuild applies the maximum triangle length and the new style to the
                        // surface.
                        tin.Rebuild();

                        acapp.ZoomExtents();
                        acTrans.Commit();
                    }
                }
            }

            else
            {
                // Polygon data whose value field is numeric is coloured by value; any other field
                // type goes to the list-driven branch below.
                if ((Globais.TipoDado == "System.Double") || (Globais.TipoDado == "System.Int64") || (Globais.TipoDado == "System.Single"))
                {
                    using (Transaction acTrans = AcadApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                    {
                        double valor = 0;
                        string dados = "";
                        // Defaults to "0" and stays so when METODO is 2, since CriaLayer is called
                        // only in the else part.
                        string VALORESLAYER = "0";
                        if (Globais.METODO == 2)
                        {
                            using (StreamWriter ar = new StreamWriter(@"c:\teltano\agrocad\data\legmaptema.txt", false, Encoding.Default))
                            {
                                for (i = 0; i <= lv.Items.Count - 1; i++)
                                {
                                    ar.WriteLine(lv.Items[i].SubItems[0].Text + ";" + lv.Items[i].SubItems[1].Text + ";" + lv.Items[i].SubItems[2].Text + ";" + Convert.ToString(lv.Items[i].SubItems[3].BackColor.R) + "," + Convert.ToString(lv.Items[i].SubItems[3].BackColor.G) + "," + Convert.ToString(lv.Items[i].SubItems[3].BackColor.B));
                                }
                                ar.Close();
                            }
                        }
                        else
                        {
                        // Encodes every class as "min;max;R,G,B;" and concatenates them. For
                        // VALORESFX [[0,10]] and CORESFX [[255,0,0]] this gives "0;10;255,0,0;".
                        // The doubles are written with the current culture.
                        for (int K = 0; K <= Globais.VALORESFX.Count - 1; K++)
                        {
                            dados = dados + Convert.ToString(Globais.VALORESFX[K][0]);
                            dados = dados + ";" + Convert.ToString(Globais.VALORESFX[K][1]);
                            dados = dados + ";" + Convert.ToString(Globais.CORESFX[K][0]) + "," + Globais.CORESFX[K][1] + "," + Globais.CORESFX[K][2] + ";";
                        }

                        // CriaLayer receives the map name, the encoded classes and colour index 7;
                        // the string it returns is passed to every polygon created below.
                        VALORESLAYER = CriaLayer(Globais.txtNomeMapa, dados, Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 7));
                        }

                        barraCampos.Minimum = 0;
                        barraCampos.Maximum = Globais.VPoligonos.Count;
                        barraCampos.Value = 0;
                        doc.SetLispSymbol("TIPOTEMA", "Polígonos");

                        // Declared outside the loop, so a polygon whose value matches no class
                        // keeps the previous polygon's colour; the very first polygon then gets
                        // RGB(1,1,1).
                        Autodesk.AutoCAD.Colors.Color color = Autodesk.AutoCAD.Colors.Color.FromRgb(1, 1, 1);

                        foreach (var Pontos in Globais.VPoligonos)
                        {
                            // The polygon's value is carried in the Z coordinate of its first
                            // vertex.
                            valor = Pontos[0].Z;
                            if (Globais.METODO == 2)
                            {
                                for (int N = 0; N <= VVALS.Count - 1; N++)
                                {
                                    // Discrete values are matched by exact string equality of
                                    // valor.ToString() against VVALS, and the matching index N
                                    // also selects the CORESFX colour, so both lists must share
                                    // one order.
                                    if(valor.ToString() == VVALS[N])
                                    {
                                        color = Autodesk.AutoCAD.Colors.Color.FromRgb((byte)Globais.CORESFX[N][0], (byte)Globais.CORESFX[N][1], (byte)Globais.CORESFX[N][2]);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                for (int K = 0; K <= Globais.VALORESFX.Count - 1; K++)
                                {
                                    // Ranges are inclusive at both ends and the loop does not
                                    // break, so the last matching class wins: with classes [0,10]
                                    // and [10,20], a value of 10 gets the second colour.
                                    if (valor >= Globais.VALORESFX[K][0] && valor <= Globais.VALORESFX[K][1])
                                    {
                                        color = Autodesk.AutoCAD.Colors.Color.FromRgb((byte)Globais.CORESFX[K][0], (byte)Globais.CORESFX[K][1], (byte)Globais.CORESFX[K][2]);
                                    }
                                }
                            }
                            CriaMPolygon(Pontos, color, VALORESLAYER);
                            // The progress bar advances by one per polygon, reaching
                            // VPoligonos.Count at the end.
                            barraCampos.Value = barraCampos.Value + 1;
                            barraCampos.Refresh();
                        }
                        acapp.ZoomExtents();

                        // Commit follows the loop so all polygons are kept at once; LMT is queued
                        // after it.
                        acTrans.Commit();
                        if (Globais.METODO == 2)
                        {
                            doc.SendStringToExecute("LMT D ", false, true, false);
                            
                        }
                        else
                        {
                            doc.SendStringToExecute("LMT C ", false, true, false);
                            
                        }
                    }
                }
                else
                {
                    using (Transaction acTrans = AcadApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                    {
                        // In this branch each DESE entry is [List of Point3d vertices, list view
                        // row index], so the colour comes straight from the row and no value
                        // lookup happens.
                        string VALOR = "";
                        string VALORESLAYER = "";
                        barraCampos.Minimum = 0;
                        barraCampos.Maximum = DESE.Count;
                        using (StreamWriter ar = new StreamWriter(@"c:\teltano\agrocad\data\legmaptema.txt", false, Encoding.Default))
                        {
                            for (i = 0; i <= lv.Items.Count - 1; i++)
                            {
                                ar.WriteLine(lv.Items[i].SubItems[0].Text + ";" + lv.Items[i].SubItems[1].Text + ";" + lv.Items[i].SubItems[2].Text + ";" + Convert.ToString(lv.Items[i].SubItems[3].BackColor.R) + "," + Convert.ToString(lv.Items[i].SubItems[3].BackColor.G) + "," + Convert.ToString(lv.Items[i].SubItems[3].BackColor.B));
                            }
                            ar.Close();
                        }

                        doc.SetLispSymbol("TIPOTEMA", "Polígonos");
                        // One layer is created for the whole map and its returned value is passed
                        // to each polygon.
                        VALORESLAYER = CriaLayer(Globais.txtNomeMapa, VALOR, Autodesk.AutoCAD.Colors.Color.FromRgb(1, 6, 19));
                        foreach (List<object> Pontos in DESE)
                        {
                            Autodesk.AutoCAD.Colors.Color color;
                            color = Autodesk.AutoCAD.Colors.Color.FromRgb(lv.Items[(int)Pontos[1]].SubItems[3].BackColor.R, lv.Items[(int)Pontos[1]].SubItems[3].BackColor.G, lv.Items[(int)Pontos[1]].SubItems[3].BackColor.B);
                            CriaMPolygon((List<Autodesk.AutoCAD.Geometry.Point3d>)Pontos[0], color, VALORESLAYER);
                            barraCampos.Value = barraCampos.Value + 1;
                        }

                        barraCampos.Value = 0;
                        barraCampos.Refresh();
                        acTrans.Commit();
                        // Closes the modal form once the polygons are committed.
                        this.DialogResult = DialogResult.OK;

                        acapp.ZoomExtents();
                        if (Globais.METODO == 2)
                        {
                            doc.SendStringToExecute("LMT D ", false, true, false);
                        }
                        else
                        {
                            doc.SendStringToExecute("LMT C ", false, true, false);
                        }
                    }
                }
            }

            // Runs after every branch, including when no radio button matched and nothing was
            // drawn.
            acapp.ZoomExtents();
            return;
        }
    }
}
