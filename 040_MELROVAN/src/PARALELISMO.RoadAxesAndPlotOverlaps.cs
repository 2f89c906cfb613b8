/*
 * Provides three AutoCAD commands. xcarr treats each selected lightweight polyline as a closed
 * ring and walks its boundary at a fixed spacing. At each station it casts a perpendicular segment
 * and, while the nearest hit stays on the same neighbouring polyline, records the midpoint of the
 * gap, so runs of midpoints become yellow centre lines between adjacent boundaries. csyslist
 * writes every coordinate system in the MapGuide catalog to a text file as Lisp list entries. k589
 * sums the selected areas, calls checa_vizinhos for each polyline, then turns the ids left in the
 * class-level SbpIds and ObjIds collections into green and red solid hatches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using OSGeo.MapGuide;

namespace MELROVAN
{
    public partial class PARALELISMO : System.Windows.Forms.Form
    {
        /// <summary>
        /// Works in two passes over each boundary. The first places offset points at each station
        /// only to select nearby entities. The second repeats the station walk and intersects a
        /// temporary segment per station with those entities. Pairs of linked handles are kept
        /// across the whole selection, so once one boundary has added midpoints facing a neighbour,
        /// that neighbour adds none facing it back.
        /// </summary>
        [CommandMethod("xcarr")]
        public static void EixosCarreadores()
        {
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Database db = acDoc.Database;
            // Only LWPOLYLINE entities can be picked, and the result is stored in the class-level
            // acSSPrompt field rather than a local.
            TypedValue[] acTypValAr = new TypedValue[1];
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
            acSSPrompt = ed.GetSelection(acSelFtr);

            if (acSSPrompt.Status == PromptStatus.OK)
            {
                // Only the first line of this settings file is read, as semicolon-separated
                // numbers; this read sits outside any try block, so a missing or empty file ends
                // the command here or at the split.
                var reader = new System.IO.StreamReader(@"c:\teltano\agrocad\data\agkpllism.txt");
                var angleSize = reader.ReadLine();
                reader.Close();

                // The form serves only as a progress window while the selection is processed.
                PARALELISMO form_paralelismo = new PARALELISMO();
                form_paralelismo.Show();

                string[] valores = angleSize.Split(';');
                Convert.ToDouble(valores[0]);
                Convert.ToDouble(valores[1]);
                // Field 2 is the station spacing along the boundary, field 3 the length of the
                // perpendicular cast at each station, and field 4 the distance a hit must exceed
                // to count.
                double movimentacao = Convert.ToDouble(valores[2]);
                double eixo0 = Convert.ToDouble(valores[3]);
                double diferencaMinima = Convert.ToDouble(valores[4]);

                SelectionSet acSSet = acSSPrompt.Value;

                // Collects finished runs of midpoints from all boundaries; each run becomes one
                // yellow polyline after the loop.
                List<Point2dCollection> eixosTratados = new List<Point2dCollection>();

                using (Transaction acTran = db.TransactionManager.StartTransaction())
                {

                    // The bar's maximum is the selection count, and it is advanced once per
                    // entity, skipped ones included.
                    form_paralelismo.andamento.Maximum = acSSet.Count;
                    form_paralelismo.andamento.Minimum = 0;
                    form_paralelismo.andamento.Value = 0;
                    form_paralelismo.txtAndamento.Text = "GERANDO EIXOS...";
                    form_paralelismo.txtAndamento.Refresh();

                    // Pair keys are two handle strings joined and stored in both orders, so a
                    // lookup does not depend on which boundary came first.
                    List<string> eixosLigados = new List<string>();
                    string textbp = "";
                    string textby = "";
                    for (int i = 0; i < acSSet.Count; i++)
                    {
                        form_paralelismo.andamento.Value = form_paralelismo.andamento.Value + 1;
                        ObjectId id = acSSet.GetObjectIds()[i];
                        // textbp is this boundary's handle; selected entities with the same handle
                        // are left out of the conflicts so a boundary never pairs with itself.
                        textbp = id.Handle.ToString();
                        List<string> eixosLigadosTemp = new List<string>();
                        DBObject obj = acTran.GetObject(id, OpenMode.ForRead);
                        Polyline pline = obj as Polyline;
                        // baseCarryover holds the current edge length in both walks.
                        double baseCarryover = 0;
                        Point3dCollection pontosBackslope = new Point3dCollection();
                        Point3dCollection pontosEixo = new Point3dCollection();
                        Point2d pontoperp;
                        Point2d pontoprox;
                        if (pline != null)
                        {
                            // Boundaries whose length does not exceed one spacing are skipped
                            // entirely.
                            if (pline.Length > movimentacao)
                            {
                                try
                                {
                                    int num_vertices = pline.NumberOfVertices;

                                    // Copies the vertices for the inside test, dropping a vertex
                                    // equal to the one just before it; a repeat that is not
                                    // adjacent is kept.
                                    for (int i2 = 0; i2 < num_vertices; i2++)
                                    {
                                        if (pontosEixo.Count > 0)
                                        {
                                            if (pontosEixo[pontosEixo.Count - 1] != pline.GetPoint3dAt(i2))
                                            {
                                                pontosEixo.Add(pline.GetPoint3dAt(i2));
                                            }
                                        }
                                        else
                                        {
                                            pontosEixo.Add(pline.GetPoint3dAt(i2));
                                        }
                                    }

                                    // Picks two consecutive points near the middle of the vertex
                                    // list to decide the side: with 2 vertices the midpoint of the
                                    // only edge and vertex 1, with 3 vertices vertices 1 and 2,
                                    // otherwise vertices n/2 and n/2+1 (for 6 vertices, 3 and 4).
                                    switch (num_vertices)
                                    {
                                        case 2:
                                            Point2d firstpoint1 = pline.GetPoint2dAt(0);
                                            Point2d secondpoint1 = pline.GetPoint2dAt(1);
                                            pontoperp = new Point2d((firstpoint1.X + secondpoint1.X) / 2, (firstpoint1.Y + secondpoint1.Y) / 2);
                                            pontoprox = secondpoint1;
                                            break;
                                        case 3:
                                            pontoperp = pline.GetPoint2dAt(1);
                                            pontoprox = pline.GetPoint2dAt(2);
                                            break;
                                        default:
                                            pontoperp = pline.GetPoint2dAt(num_vertices / 2);
                                            pontoprox = pline.GetPoint2dAt(num_vertices / 2 + 1);
                                            break;
                                    }

                                    // rotation1 points from pontoprox back to pontoperp, against
                                    // the direction of travel; 90 / (180 / π) is 90 degrees in
                                    // radians.
                                    double rotation1 = Math.Atan2((pontoperp.Y - pontoprox.Y), (pontoperp.X - pontoprox.X));
                                    // Adding 90 degrees to that backward angle puts p1_test 0.1
                                    // units to the right of the direction of travel, beside the
                                    // midpoint of the chosen pair.
                                    Point2d p1_test = PolarPoints(new Point2d((pontoperp.X + pontoprox.X) / 2, (pontoperp.Y + pontoprox.Y) / 2), rotation1 + 90 / (180 / Math.PI), 0.1);
                                    Point2d p2_test = PolarPoints(new Point2d((pontoperp.X + pontoprox.X) / 2, (pontoperp.Y + pontoprox.Y) / 2), rotation1 - 90 / (180 / Math.PI), 0.1);
                                    // inout is 1 when p1_test is reported inside; the offset angle
                                    // a1 + π·inout/2 then turns left of travel, opposite p1_test,
                                    // and with -1 it turns right, toward a p1_test not reported
                                    // inside.
                                    int inout = (IsPointInPolygon(pontosEixo, p1_test)) ? 1 : -1;

                                    // vertice1 and adu persist across edges: vertice1 is the
                                    // previous vertex and adu the distance walked since the last
                                    // station.
                                    Point2d vertice1 = new Point2d();
                                    double adu = 0;
                                    int num = 0;
                                    double resto = 0;
                                    double dist_1 = 0;
                                    Point2d vertice2 = new Point2d();

                                    // Runs one step past the last vertex so the final pass closes
                                    // the ring back to vertex 0, whether or not the polyline is
                                    // flagged closed.
                                    for (int i3 = 0; i3 <= num_vertices; i3++)
                                    { //percorrendo os vertices              

                                        if (i3 < num_vertices)
                                        {
                                            vertice2 = pline.GetPoint2dAt(i3);
                                        }

                                        if (i3 > 0)
                                        {
                                            if (i3 == num_vertices)
                                            {
                                                vertice2 = pline.GetPoint2dAt(0);
                                            }

                                            // Zero-length edges are skipped and leave adu
                                            // unchanged.
                                            if (vertice2 != vertice1)
                                            {
                                                baseCarryover = Math.Sqrt(Math.Pow(vertice2.X - vertice1.X, 2) + Math.Pow(vertice2.Y - vertice1.Y, 2));
                                                double a1 = Math.Atan2(vertice2.Y - vertice1.Y, vertice2.X - vertice1.X);
                                                // Stations fall every movimentacao along the whole
                                                // perimeter, not per edge. With spacing 10, a
                                                // 25-unit edge from adu 0 gives num 2, stations at
                                                // 10 and 20, and adu 5. A following 12-unit edge
                                                // gives num trunc(17/10) = 1, one station 10 - 5 = 5
                                                // along it, and adu 12 + 5 - 10 = 7.
                                                num = (int)Math.Truncate((baseCarryover + adu) / movimentacao);
                                                resto = movimentacao - adu;
                                                for (int l = 0; l < num; l++)
                                                {
                                                    Point3dCollection intercpts = new Point3dCollection();
                                                    Point2d ptinic = PolarPoints(vertice1, a1, resto);
                                                    // pointT lies eixo0 units from the station,
                                                    // perpendicular to the edge, on the side chosen by
                                                    // inout.
                                                    Point2d pointT = PolarPoints(ptinic, a1 + ((Math.PI) * (inout)) / 2, eixo0);
                                                    pontosBackslope.Add(new Point3d(pointT.X, pointT.Y, 0));
                                                    resto = resto + movimentacao;
                                                }
                                                adu = baseCarryover + adu - (num * movimentacao); //Se nao multiplicar num igual 0
                                            }
                                        }
                                        vertice1 = vertice2; //Mudando metro final para o inicio
                                    }

                                    // Gathers the other entities the offset points touch, without
                                    // duplicates and without this boundary.
                                    List<ObjectId> Lconflitantes = new List<ObjectId>();
                                    try
                                    {
                                        // The offset points act as a crossing polygon; if this
                                        // selection fails or returns nothing, the empty catch
                                        // leaves the list to the fence selection below.
                                        PromptSelectionResult AcSSet = ed.SelectCrossingPolygon(pontosBackslope);
                                        SelectionSet AcSSet2 = AcSSet.Value;

                                        for (int i6 = 0; i6 < AcSSet2.Count; i6++)
                                        {
                                            ObjectId id2 = AcSSet2.GetObjectIds()[i6];
                                            textby = id2.Handle.ToString();
                                            if (textby != textbp)
                                            {
                                                Lconflitantes.Add(AcSSet2.GetObjectIds()[i6]);
                                            }
                                        }
                                    }
                                    catch { }

                                    // The same points as an open fence catch entities lying along
                                    // the offset path; ids already taken by the crossing selection
                                    // are not repeated.
                                    PromptSelectionResult AcSSet3 = ed.SelectFence(pontosBackslope);
                                    SelectionSet AcSSet4 = AcSSet3.Value;

                                    for (int i4 = 0; i4 < AcSSet4.Count; i4++)
                                    {
                                        ObjectId id2 = AcSSet4.GetObjectIds()[i4];
                                        textby = id2.Handle.ToString();
                                        if (textby != textbp && !Lconflitantes.Contains(AcSSet4.GetObjectIds()[i4]))
                                        {
                                            Lconflitantes.Add(AcSSet4.GetObjectIds()[i4]);
                                        }
                                    }

                                    Point2dCollection eixos = new Point2dCollection();
                                    bool hasVizinho = false;

                                    // Reading index 0 throws when no neighbour was found, which
                                    // drops to the outer catch, prints Erro! and gives this
                                    // boundary no centre line.
                                    _ = Lconflitantes[0];
                                    // eixoatual is the neighbour the current run faces; starting
                                    // at Null means the first hit only sets it and adds no point.
                                    ObjectId eixoatual = ObjectId.Null;
                                    // Walks the ring again with the same spacing rules, this time
                                    // testing each station against the gathered neighbours.
                                    for (int i5 = 0; i5 <= num_vertices; i5++)
                                    { //percorrendo os vertices              
                                        if (i5 < num_vertices)
                                        {
                                            vertice2 = pline.GetPoint2dAt(i5);
                                        }

                                        if (i5 > 0)
                                        {
                                            if (i5 == num_vertices)
                                            {
                                                vertice2 = pline.GetPoint2dAt(0);
                                            }

                                            if (vertice2 != vertice1)
                                            {
                                                baseCarryover = Math.Sqrt(Math.Pow(vertice2.X - vertice1.X, 2) + Math.Pow(vertice2.Y - vertice1.Y, 2));
                                                double a1 = Math.Atan2(vertice2.Y - vertice1.Y, vertice2.X - vertice1.X);
                                                num = (int)Math.Truncate((baseCarryover + adu) / movimentacao);
                                                resto = movimentacao - adu;
                                                for (int l = 0; l < num; l++)
                                                {
                                                    Point3dCollection intercpts = new Point3dCollection();
                                                    //calculando ponto de inicio da transformação
                                                    Point2d ptinic = PolarPoints(vertice1, a1, resto);

                                                    // ptinic_eixo is the far end of the cast, eixo0
                                                    // units out from the station on the inout side.
                                                    Point2d ptinic_eixo = PolarPoints(ptinic, a1 + ((Math.PI) * (inout)) / 2, eixo0);

                                                    // CriaEstaca builds a temporary segment from the
                                                    // station to that end; it is opened for write and
                                                    // erased once every neighbour has been tested.
                                                    ObjectId id_eixocen = CriaEstaca(ptinic, ptinic_eixo, Color.FromRgb(0, 255, 0), "0");
                                                    Polyline pline_eixocen = id_eixocen.GetObject(OpenMode.ForWrite) as Polyline;

                                                    var interceptos = new List<List<object>>();
                                                    hasVizinho = false;
                                                    foreach (ObjectId idconf in Lconflitantes)
                                                    {
                                                        try
                                                        {
                                                            Polyline pline_conf = idconf.GetObject(OpenMode.ForRead) as Polyline;
                                                            // OnBothOperands keeps only points lying on both the
                                                            // segment and the neighbour; if the call throws, the
                                                            // catch clears any partial result so that neighbour
                                                            // counts as not hit.
                                                            pline_eixocen.IntersectWith(pline_conf, Autodesk.AutoCAD.DatabaseServices.Intersect.OnBothOperands, intercpts, (System.IntPtr)0, (System.IntPtr)0);
                                                        }
                                                        catch
                                                        {
                                                            intercpts.Clear();
                                                        }

                                                        // Per neighbour, the hit nearest the station wins.
                                                        // hasVizinho turns true on any hit, even one within
                                                        // diferencaMinima, but interceptos only receives
                                                        // hits farther than diferencaMinima, stored as
                                                        // station, hit point, distance and neighbour id.
                                                        double menordis = double.MaxValue;
                                                        if (intercpts.Count > 0)
                                                        {
                                                            hasVizinho = true;
                                                            Point3d menorpt = intercpts[0];
                                                            for (int j = 0; j < intercpts.Count; j++)
                                                            {
                                                                dist_1 = Math.Sqrt(Math.Pow(ptinic.X - intercpts[j].X, 2) + Math.Pow(ptinic.Y - intercpts[j].Y, 2));
                                                                if (dist_1 < menordis)
                                                                {
                                                                    menordis = dist_1;
                                                                    menorpt = intercpts[j];
                                                                }
                                                            }

                                                            dist_1 = Math.Sqrt(Math.Pow(ptinic.X - menorpt.X, 2) + Math.Pow(ptinic.Y - menorpt.Y, 2));
                                                            if (dist_1 > diferencaMinima)
                                                            {
                                                                interceptos.Add(new List<object>() { ptinic, menorpt, dist_1, idconf });
                                                            }
                                                            // intercpts is reused for every neighbour, so it is
                                                            // cleared after each one to keep their hits apart.
                                                            intercpts.Clear();

                                                        }
                                                    }

                                                    // The temporary segment is erased in the same
                                                    // transaction, so it is gone once the command
                                                    // commits.
                                                    pline_eixocen.Erase(true);
                                                    //Checar se tem eixo vizinho
                                                    if (!hasVizinho)
                                                    {
                                                        //Atribuir hipoteticamente Centro sem cruzamento
                                                        if (eixos.Count > 1) //recortando eixos com muitos pontos
                                                        {
                                                            //Procurando outro Eixo Centro e recortando eixo com muitos pontos
                                                            eixosTratados.Add(eixos);
                                                            eixos = new Point2dCollection();
                                                        }
                                                        else
                                                        {
                                                            // A run of one point or none cannot form a line, so
                                                            // it is discarded; eixoatual is kept, so a later hit
                                                            // on the same neighbour starts a new run at once.
                                                            eixos = new Point2dCollection();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Among hits farther than diferencaMinima, the one
                                                        // nearest the station picks the neighbour. If every
                                                        // hit was closer, menordata stays empty and this
                                                        // station changes nothing, so the open run
                                                        // continues.
                                                        var menorDif = double.MaxValue;
                                                        var menordata = new List<object>();
                                                        for (int k = 0; k < interceptos.Count; k++)
                                                        {
                                                            if (Convert.ToDouble(interceptos[k][2]) < menorDif)
                                                            {
                                                                menorDif = Convert.ToDouble(interceptos[k][2]);
                                                                menordata = interceptos[k];
                                                            }
                                                        }
                                                        if (menordata.Count > 0)
                                                        {
                                                            // Same neighbour as the open run: the midpoint
                                                            // between station and hit is added, half way across
                                                            // the gap, e.g. station (0,0) and hit (0,8) give
                                                            // (0,4).
                                                            if ((ObjectId)menordata[3] == eixoatual)
                                                            {
                                                                Point3d ptfinaleixo = (Point3d)menordata[1];

                                                                textby = eixoatual.Handle.ToString();
                                                                // Skipped when this pair was linked while walking an
                                                                // earlier boundary, so the shared centre line comes
                                                                // from one side only.
                                                                if (!eixosLigados.Contains(textbp + textby) && !eixosLigados.Contains(textby + textbp))
                                                                {
                                                                    eixos.Add(new Point2d((ptinic.X + ptfinaleixo.X) / 2, (ptinic.Y + ptfinaleixo.Y) / 2));
                                                                    // The pair goes only into the per-boundary list; it
                                                                    // joins eixosLigados after this boundary is
                                                                    // finished, so later runs on this same boundary are
                                                                    // not blocked.
                                                                    if (!eixosLigadosTemp.Contains(textbp + textby) && !eixosLigadosTemp.Contains(textby + textbp))
                                                                    {
                                                                        eixosLigadosTemp.Add(textbp + textby);
                                                                        eixosLigadosTemp.Add(textby + textbp);
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // A different neighbour closes the open run, kept if
                                                                // it has two or more points, and starts an empty
                                                                // one; this station adds no midpoint, so the new run
                                                                // begins at the next station.
                                                                if (eixos.Count > 1)
                                                                {
                                                                    eixosTratados.Add(eixos);
                                                                }
                                                                eixos = new Point2dCollection();
                                                                eixoatual = (ObjectId)menordata[3];
                                                            }
                                                        }
                                                    }

                                                    // Advances to the next station on the same edge.
                                                    resto = resto + movimentacao;
                                                }

                                                adu = baseCarryover + adu - (num * movimentacao); //Se nao multiplicar num igual 0
                                            }
                                        }

                                        vertice1 = vertice2; //Mudando metro final para o inicio
                                    }

                                    // Flushes the run still open when the walk ends.
                                    if (eixos.Count > 1)
                                    {
                                        eixosTratados.Add(eixos);
                                        eixos = new Point2dCollection();
                                    }
                                }
                                catch
                                {
                                    // Any failure on one boundary, including no neighbour found,
                                    // is reported here and the loop moves on; runs it already
                                    // flushed to eixosTratados remain.
                                    ed.WriteMessage("Erro!");
                                }
                            }
                        }
                        else
                        {

                            // For 2D and 3D polylines only the vertex positions are printed; no
                            // axes are built from them.
                            Polyline2d pline2d = obj as Polyline2d;
                            if (pline2d != null)
                            {
                                foreach (ObjectId id2 in pline2d)
                                {
                                    Vertex2d vert2d = (Vertex2d)acTran.GetObject(id2, OpenMode.ForRead);
                                    ed.WriteMessage("\n" + vert2d.Position.ToString());
                                }
                            }
                            else
                            {
                                Polyline3d pline3d = obj as Polyline3d;
                                if (pline3d != null)
                                {
                                    foreach (ObjectId id2 in pline3d)
                                    {
                                        PolylineVertex3d vert3d = (PolylineVertex3d)acTran.GetObject(id2, OpenMode.ForRead);
                                        ed.WriteMessage("\n" + vert3d.Position.ToString());
                                    }
                                }
                            }
                        }

                        // Pairs from this boundary become visible to the duplicate check only now.
                        if (eixosLigadosTemp.Count > 0)
                        {
                            eixosLigados.AddRange(eixosLigadosTemp);
                        }
                    }

                    if (eixosTratados.Count > 0)
                    {
                        for (int k = 0; k < eixosTratados.Count; k++)
                        {
                            // Each run is drawn in yellow inside the transaction, before the
                            // commit.
                            CriaPolilinha(eixosTratados[k], Color.FromRgb(255, 255, 0));
                        }
                    }
                    acTran.Commit();
                }
                form_paralelismo.Close();
            }
            else
            {
                // Any non-OK selection status, a cancel included, reaches this alert.
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog("Number of objects selected: 0");
            }
        }

        /// <summary>
        /// Writes the name and code of every coordinate system in the MapGuide catalog, one Lisp
        /// list expression per line, in the order the enumerator returns them.
        /// </summary>
        [CommandMethod("csyslist")]
        public static void csysList()
        {
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            MgCoordinateSystemFactory factory = new MgCoordinateSystemFactory();
            MgCoordinateSystemCatalog catalog = factory.GetCatalog();
            MgCoordinateSystemDictionary dictionary = catalog.GetCoordinateSystemDictionary();
            MgCoordinateSystemEnum enumerator = dictionary.GetEnum();

            Editor ed = acDoc.Editor;

            int csysCount = dictionary.GetSize();
            // Asking NextName for the full dictionary size fetches every name in one call,
            // matching the loop bound below.
            MgStringCollection names = enumerator.NextName(csysCount);

            string name = null;
            MgCoordinateSystem csys = null;

            // A StreamWriter opened on a path replaces any existing file, and the using block
            // flushes and closes it even if a lookup throws.
            using (StreamWriter sw = new StreamWriter("C:\\teltano\\agrocad\\data\\COORDINATES.TXT"))
            {
                for (int i = 0; i < csysCount; i++)
                {
                    name = names.GetItem(i);
                    csys = dictionary.GetCoordinateSystem(name);
                    //New Line Pattern - (list "Corrego Alegre / UTM zone 23S" "SAD69.SR-ORG.Z-23")
                    sw.WriteLine("        (list \"" + name.ToString() + "\"" + "  " + "\"" + csys.CsCode.ToString() + "\")");
                }
            }
        }

        /// <summary>
        /// Totals the area of the selected polylines and hatches the ids found in SbpIds and ObjIds
        /// afterwards; what gets hatched depends on what checa_vizinhos leaves in those static
        /// collections.
        /// </summary>
        [CommandMethod("k589")]
        public static void TalhoesSobrepostos()
        {
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Database db = acDoc.Database;
            // The static state is reset on every run, so nothing from a previous call carries into
            // this one.
            ObjIds = new ObjectIdCollection();
            SbpIds = new ObjectIdCollection();
            Hachurar = new List<ObjectIdCollection>();
            LHAND = new List<string>();
            AREABRUTA = 0;

            try
            {
                TypedValue[] acTypValAr = new TypedValue[1];
                acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
                acSSPrompt = ed.GetSelection(acSelFtr);

                if (acSSPrompt.Status == PromptStatus.OK)
                {
                    SelectionSet acSSet = acSSPrompt.Value;
                    List<Point2dCollection> eixosTratados = new List<Point2dCollection>();
                    for (int i = 0; i < acSSet.Count; i++)
                    {
                        ObjectId id = acSSet.GetObjectIds()[i];
                        // Each polyline gets its own transaction: an AutoCAD runtime error aborts
                        // only that polyline and the loop continues, while any other exception
                        // disposes the transaction and escapes to the outer catch, ending the
                        // loop.
                        using (Transaction acTran2 = db.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                Polyline pline2 = acTran2.GetObject(id, OpenMode.ForWrite) as Polyline;
                                // AREABRUTA adds each polyline's area before checa_vizinhos runs,
                                // so the total counts every polyline reached without error.
                                AREABRUTA += pline2.Area;
                                Point2d barin = new Point2d();
                                double barix1 = 0;
                                double barix2 = 0;
                                Point3d auxbarin = new Point3d();
                                int points = pline2.NumberOfVertices;
                                for (int ib = 0; ib < points; ib++)
                                {
                                    auxbarin = pline2.GetPoint3dAt(ib);
                                    barix1 = barix1 + auxbarin.X;
                                    barix2 = barix2 + auxbarin.Y;
                                }
                                // barin is the vertex average shifted by 1 on each axis, since the
                                // division binds before the + 1: a square
                                // (0,0),(10,0),(10,10),(0,10) averages to (5,5) and gives (6,6).
                                barin = new Point2d(barix1 / points + 1, barix2 / points + 1);

                                checa_vizinhos(id, barin, id.Handle.ToString());
                                acTran2.Commit();
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception ex)
                            {
                                System.Windows.Forms.MessageBox.Show(ex.Message);
                                acTran2.Abort();
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }

            // More than one entry is required, and the first entry is dropped before hatching, so
            // with exactly one entry nothing is hatched.
            if (SbpIds.Count > 1)
            {
                using (Autodesk.AutoCAD.DatabaseServices.Transaction acTran = db.TransactionManager.StartTransaction())
                {
                    SbpIds.RemoveAt(0);
                    try
                    {
                        //Pegando espaço modelo
                        Autodesk.AutoCAD.DatabaseServices.ObjectId modelSpaceId = SymbolUtilityServices.GetBlockModelSpaceId(db);
                        Autodesk.AutoCAD.DatabaseServices.BlockTableRecord btr = acTran.GetObject(modelSpaceId, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;
                        foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId idacTranado_SBP in SbpIds)
                        {
                            using (Hatch hat = new Hatch())
                            {
                                // The hatch is added to model space and the transaction before
                                // associativity and loops are set, since an associative hatch must
                                // be in the database to link to its boundary objects.
                                btr.AppendEntity(hat);
                                acTran.AddNewlyCreatedDBObject(hat, true);
                                hat.Associative = true;
                                hat.Color = Autodesk.AutoCAD.Colors.Color.FromRgb(0, 255, 0);
                                hat.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                                // Each remaining id becomes the outer boundary of its own solid
                                // green hatch.
                                hat.AppendLoop(HatchLoopTypes.Outermost, new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection { idacTranado_SBP });
                                hat.EvaluateHatch(true);
                            }
                        }
                        acTran.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                        acTran.Abort();
                    }
                }
            }

            // One red hatch is built with the first id as its outer loop and every later id
            // appended as a further derived loop of the same hatch.
            if (ObjIds.Count > 1)
            {
                using (Autodesk.AutoCAD.DatabaseServices.Transaction acTran = db.TransactionManager.StartTransaction())
                {
                    var RecarregarHatch = new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection { ObjIds[0] };
                    ObjIds.RemoveAt(0);
                    try
                    {

                        // The area total reaches Lisp as AREABRUTA_VB only on this path, when
                        // ObjIds held more than one id.
                        acDoc.SetLispSymbol("AREABRUTA_VB", AREABRUTA);

                        //Pegando espaço modelo
                        Autodesk.AutoCAD.DatabaseServices.ObjectId modelSpaceId = SymbolUtilityServices.GetBlockModelSpaceId(db);
                        Autodesk.AutoCAD.DatabaseServices.BlockTableRecord btr = acTran.GetObject(modelSpaceId, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;
                        using (Hatch hat = new Hatch())
                        {
                            btr.AppendEntity(hat);
                            acTran.AddNewlyCreatedDBObject(hat, true);
                            hat.Associative = true;
                            hat.Color = Autodesk.AutoCAD.Colors.Color.FromRgb(255, 0, 0);
                            hat.SetHatchPattern(HatchPatternType.PreDefined, "SOLID");
                            hat.AppendLoop(HatchLoopTypes.Outermost, RecarregarHatch);
                            foreach (ObjectId idacTranado in ObjIds)
                            {
                                hat.AppendLoop(HatchLoopTypes.Derived, new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection { idacTranado });
                            }
                            hat.EvaluateHatch(true);
                            var newHatchId = hat.Id;
                        }
                        acTran.Commit();
                        return;
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                        acTran.Abort();
                        return;
                    }
                }
            }
        }


    }
}
