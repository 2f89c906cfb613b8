/*
 * Marks where a second lightweight polyline strays from a first one, and shows how many times each
 * vertex is shared across a set of polylines. AgkDesvP walks the first polyline at a fixed spacing
 * and builds a short temporary probe across it at each sample through CriaEstaca. It intersects
 * each probe with the second polyline and passes every hit whose distance lies in a user-set band
 * back to CriaEstaca in red. cflu collects every vertex into parallel lists keyed by rounded
 * coordinates and counts repeats, then draws each segment once through PLTema with a colour and
 * width taken from that count. PLTema opens and commits its own transaction, so when cflu calls it
 * the lines are nested inside cflu's open transaction. Both commands store their selection result
 * in the shared acSSPrompt field.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using ANFA = Autodesk.AutoCAD.Colors;

namespace MELROVAN
{
    public partial class PARALELISMO : System.Windows.Forms.Form
    {
        /// <summary>
        /// Command agkdesvp uses only the first two ids of the selection: the first is sampled and
        /// the second is the target, and any further polylines are ignored.
        /// </summary>
        [CommandMethod("agkdesvp")]
        public static void AgkDesvP()
        {
            Document dwg = Application.DocumentManager.MdiActiveDocument;
            Editor ed = dwg.Editor;
            Database db = dwg.Database;

            // The DXF start-code filter limits the pick to LWPOLYLINE entities.
            TypedValue[] acTypValAr = new TypedValue[1];
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
            //Retorna apenas as polilinhas da seleção do usuário
            acSSPrompt = ed.GetSelection(acSelFtr);

            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;
                // The command ends here before any prompt, because the second id is read
                // unconditionally further down.
                if (acSSet.Count < 2)
                {
                    ed.WriteMessage("\nSelecione duas polilinhas.");
                    return;
                }
                // Deslocamento is the lower bound of the band that gets marked: a hit is passed on
                // only at a distance of at least this and under ten times this. With the default
                // of 2, that covers gaps from 2 up to, but not including, 20.
                PromptDistanceOptions pDisOpts = new PromptDistanceOptions("\nDeslocamento Máximo: ")
                {
                    AllowNegative = false,
                    AllowNone = false,
                    AllowZero = false,
                    AllowArbitraryInput = true,
                    DefaultValue = 2
                };
                // The command stops if the prompt is cancelled.
                PromptDoubleResult pDisRes = dwg.Editor.GetDistance(pDisOpts);
                if (pDisRes.Status != PromptStatus.OK) return;
                double Deslocamento = (double)pDisRes.Value;

                // Amostragem is the spacing between samples measured along the polyline; it
                // carries across vertices rather than restarting at each one.
                PromptDistanceOptions pDisOpts1 = new PromptDistanceOptions("\nEspaçamento Amostras: ")
                {
                    AllowNegative = false,
                    AllowNone = false,
                    AllowZero = false,
                    AllowArbitraryInput = true,
                    DefaultValue = 2
                };
                PromptDoubleResult pDisRes1 = dwg.Editor.GetDistance(pDisOpts1);
                if (pDisRes1.Status != PromptStatus.OK) return;
                double Amostragem = (double)pDisRes1.Value;

                // ObjectId.GetObject further down works against the top transaction, which is this
                // one, so committing it at the end is what makes the probe erasures stick.
                Transaction acTrans = db.TransactionManager.StartTransaction();

                using (acTrans)
                {
                    //Objeto para armazenar os pontos de cruzamento
                    List<string> lst = new List<string>();
                    // The two handles concatenated form a pair key; lst records each compared pair
                    // so the same two polylines, in either order, are queued only once.
                    string handlex = "";
                    string handley = "";

                    // acObjId, the first selected id, is the polyline being sampled, and it is the
                    // id skipped in the comparison loop.
                    ObjectId acObjId = acSSet.GetObjectIds()[0];
                    handlex = acObjId.Handle.ToString();

                    // The selection holds at least two polylines, as checked above.
                    handley = acSSet.GetObjectIds()[1].Handle.ToString();
                    DBObject acEnt = acTrans.GetObject(acObjId, OpenMode.ForRead);

                    // Só prosegue se conseguiu abrir como Polyline
                    Polyline acPoly = acEnt as Polyline;

                    if (acPoly != null)
                    {
                        // A polyline no longer than the spacing gets no samples, and the command
                        // just commits.
                        if (acPoly.Length > Amostragem)
                        {
                            try
                            {
                                int numberOfVertices = acPoly.NumberOfVertices;

                                switch (numberOfVertices)
                                {
                                    //Para segmento
                                    case 2:
                                        Point2d middleVertex1 = acPoly.GetPoint2dAt(0);
                                        Point2d middleVertex2 = acPoly.GetPoint2dAt(1);
                                        Point2d middleVertex = new Point2d(
                                            (middleVertex1.X + middleVertex2.X) / 2,
                                            (middleVertex1.Y + middleVertex2.Y) / 2);

                                        break;
                                    //Para polilinha com 3 pontos
                                    case 3:
                                        Point2d middleVertex4 = acPoly.GetPoint2dAt(1);
                                        Point2d middleVertex3 = acPoly.GetPoint2dAt(2);
                                        break;
                                    default:
                                        //Para polilinhas complexas
                                        Point2d middleVertex6 = acPoly.GetPoint2dAt(numberOfVertices / 2);
                                        Point2d middleVertex5 = acPoly.GetPoint2dAt((numberOfVertices / 2) + 1);
                                        break;
                                }

                                // Selected holds the comparison candidates; it stays empty, and
                                // nothing is tested, when both ids carry the same handle.
                                List<ObjectId> Selected = new List<ObjectId>();

                                // The single & evaluates all three tests; lst is still empty at
                                // this point, so only equal handles can keep the pair out.
                                if (handley != handlex & !lst.Contains(handlex + handley) & !lst.Contains(handley + handlex))
                                {
                                    //Adiciona as polilinhas que serão comparadas uma vez
                                    Selected.Add(acSSet.GetObjectIds()[0]);
                                    Selected.Add(acSSet.GetObjectIds()[1]);
                                    //salva as polilinhas que já foram comparadas
                                    lst.Add(handlex + handley);
                                }

                                // ptOld starts at the origin but is only read from the second
                                // vertex on, by which time it holds the previous vertex.
                                Point2d ptOld = new Point2d();


                                // restDistance is the length left over after the last sample of
                                // the previous segment, so the sample spacing stays even across
                                // vertices.
                                double restDistance = 0;
                                int Quants = 0;
                                double distancia = 0;
                                for (int i = 0; i < numberOfVertices; i++)
                                {
                                    Point2d point2d = acPoly.GetPoint2dAt(i);
                                    //Faz a primeira comparação apenas apartir do 2 ponto
                                    if (i > 0)
                                    {
                                        //calcula o total percorrido
                                        // dessa forma, no final do segmento, o total percorrido irá conter o que não entrou no alinhamento anterior entre os segmentos, assim, garante que a linha nunca terá nenhuma falha
                                        distancia = Math.Sqrt(Math.Pow(point2d.X - ptOld.X, 2) + Math.Pow(point2d.Y - ptOld.Y, 2));
                                        // This is the segment direction; probe ends are placed a
                                        // quarter turn either side of it.
                                        double angle = Math.Atan2(point2d.Y - ptOld.Y, point2d.X - ptOld.X);
                                        //Quant de estacas a serem feitas
                                        Quants = (int)Math.Truncate((distancia + restDistance) / Amostragem);
                                        //Distância da primeira estaca a partir do início do segmento
                                        double posEstaca = Amostragem - restDistance;

                                        // With spacing 2, a first segment of length 5 and rest 0
                                        // gives Quants 2, samples at 2 and 4 from its start, and
                                        // rest 1. A following segment of length 3 then gives
                                        // Quants trunc(4/2) = 2, samples at 1 and 3, and rest 0.
                                        for (int e = 0; e < Quants; e++)
                                        {
                                            Point3dCollection pts = new Point3dCollection();

                                            // XY is the sample point, found by calling PolarPoints
                                            // with the segment start, its angle and the running
                                            // distance posEstaca.
                                            Point2d XY = PolarPoints(ptOld, angle, posEstaca);
                                            // CriaEstaca receives two PolarPoints results 0.1
                                            // along each normal direction, green, on layer TEMP.
                                            // Only the probe's direction matters, because the
                                            // intersection below extends it.
                                            ObjectId ptTensao = CriaEstaca(PolarPoints(XY, angle + (Math.PI / 2), 0.1), PolarPoints(XY, angle - (Math.PI / 2), 0.1), ANFA.Color.FromRgb(0, 255, 0), "TEMP");
                                            // The probe is opened for write through the top
                                            // transaction so it can be erased after use.
                                            Polyline acPolyEst = ptTensao.GetObject(OpenMode.ForWrite) as Polyline;


                                            foreach (ObjectId id in Selected)
                                            {
                                                // Skipping the sampled polyline leaves only the
                                                // second selected polyline to test.
                                                if (id == acObjId) continue;
                                                Polyline acPlydwg = id.GetObject(OpenMode.ForRead) as Polyline;
                                                pts.Clear();
                                                // ExtendThis extends the probe, so a hit can fall
                                                // anywhere along the normal through the sample
                                                // point. The pts collection is cleared for every
                                                // id in Selected.
                                                acPolyEst.IntersectWith(acPlydwg, Intersect.ExtendThis, pts, (IntPtr)0, (IntPtr)0);

                                                foreach (Point3d pp in pts)
                                                {
                                                    // This is the planar distance from the sample to the
                                                    // hit; the hit's Z is ignored.
                                                    double distance = Math.Sqrt(Math.Pow(XY.X - pp.X, 2) + Math.Pow(XY.Y - pp.Y, 2));

                                                    // Each hit inside the band goes to CriaEstaca from
                                                    // the sample point to the hit, in red on layer 0, so
                                                    // the new line's length is the measured gap.
                                                    // ptTensao is overwritten, but acPolyEst still
                                                    // refers to the probe.
                                                    if (distance >= Deslocamento & distance < Deslocamento * 10)
                                                    {
                                                        ANFA.Color col = ANFA.Color.FromRgb(255, 0, 0);
                                                        ptTensao = CriaEstaca(XY, new Point2d(pp.X, pp.Y), col, "0");
                                                    }
                                                }
                                            }
                                            // The probe is erased after every sample, whether or
                                            // not any hit was marked.
                                            acPolyEst.Erase();

                                            posEstaca += Amostragem;
                                        }
                                        // This carries the unused tail of this segment, plus the
                                        // rest it started with, into the next segment; the result
                                        // stays below Amostragem.
                                        restDistance = distancia + restDistance - (Quants * Amostragem);
                                    }
                                    ptOld = point2d;
                                }
                            }
                            catch
                            {
                                // An exception ends the sampling loop, but the transaction is
                                // still committed below, so the work done up to that point is
                                // kept.
                                ed.WriteMessage("Erro!");
                            }
                        }
                    }
                    //2D
                    else
                    {
                        // For old-style 2D and 3D polylines the vertex positions are only written
                        // to the command line, one per line, and nothing is drawn.
                        Polyline2d acPoly2d = acEnt as Polyline2d;
                        if (acPoly2d != null)
                        {
                            foreach (ObjectId acVerId in acPoly2d)
                            {
                                Vertex2d acVer2d;
                                acVer2d = acTrans.GetObject(acVerId, OpenMode.ForRead) as Vertex2d;

                                ed.WriteMessage("\n" + acVer2d.Position.ToString());
                            }

                        }
                        else
                        {
                            Polyline3d acPoly3d = acEnt as Polyline3d;
                            if (acPoly3d != null)
                            {
                                foreach (ObjectId acVerId in acPoly3d)
                                {
                                    PolylineVertex3d acVer3d;
                                    acVer3d = acTrans.GetObject(acVerId, OpenMode.ForRead) as PolylineVertex3d;

                                    ed.WriteMessage("\n" + acVer3d.Position.ToString());
                                }

                            }
                        }
                    }
                    acTrans.Commit();
                }
            }
            else
            {
                // This is shown for any non-OK selection status, a cancelled pick included.
                Application.ShowAlertDialog("Number of objects selected: 0");
            }
        }
        //Função para criar polilinha temporária (estacas)
        public static ObjectId PLTema(Point2d P1, Point2d P2, ANFA.Color COR, String LAYER, double ESPE)
        {
            // PLTema adds a straight polyline from P1 to P2 to model space with colour COR, layer
            // LAYER and constant width ESPE. Any exception, including one from naming a layer the
            // drawing lacks, is swallowed and ObjectId.Null is returned, and cflu does not check
            // the result.
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            try
            {
                // Inside cflu this transaction is nested, so its commit folds into cflu's
                // transaction, which must itself commit for the line to persist.
                using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
                {
                    // Abre a Tabela de Bloco para Leitura asas
                    BlockTable acBlkTbl;
                    acBlkTbl = acTrans.GetObject(acCurDb.BlockTableId,
                                                    OpenMode.ForRead) as BlockTable;

                    // Abre o registro de tabela de bloco Espaço do Modelo para Gravação
                    BlockTableRecord acBlkTblRec;
                    acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                    OpenMode.ForWrite) as BlockTableRecord;

                    // Once AddNewlyCreatedDBObject has run, the database owns the entity, so
                    // leaving the using block only closes it; the ObjectId is read before that and
                    // stays valid.
                    using (Polyline acPoly = new Polyline())
                    {
                        acPoly.AddVertexAt(0, P1, 0, 0, 0);
                        acPoly.AddVertexAt(1, P2, 0, 0, 0);
                        acPoly.Color = COR;
                        acPoly.Layer = LAYER;
                        acPoly.ConstantWidth = ESPE;
                        acBlkTblRec.AppendEntity(acPoly);
                        acTrans.AddNewlyCreatedDBObject(acPoly, true);
                        acTrans.Commit();
                        return acPoly.ObjectId;
                    }
                }
            }
            catch
            {
                return ObjectId.Null;
            }
        }
        /// <summary>
        /// Command cflu keeps three parallel lists: lst holds text keys, lst_Contar holds counts
        /// and lst_pt2d holds points. They must stay the same length and order, because an index
        /// found in one is used on the others.
        /// </summary>
        [CommandMethod("cflu")]
        public static void cflu()
        {
            Document dwg = Application.DocumentManager.MdiActiveDocument;
            Editor ed = dwg.Editor;
            Database db = dwg.Database;

            //Objeto para armazenar os pontos
            List<string> lst = new List<string>();
            //Objeto para armazenar as linhas
            List<double> lst_Contar = new List<double>();

            List<Point2d> lst_pt2d = new List<Point2d>();

            TypedValue[] acTypValAr = new TypedValue[1];
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
            //Retorna apenas as polilinhas da seleção do usuário
            acSSPrompt = ed.GetSelection(acSelFtr);

            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;
                Transaction acTrans = db.TransactionManager.StartTransaction();
                string XY = "", XYA = "";
                using (acTrans)
                {
                    BlockTableRecord acBlkTblRec;
                    acBlkTblRec = acTrans.GetObject(db.CurrentSpaceId,
                                                    OpenMode.ForWrite) as BlockTableRecord;
                    ///
                    ///recebe as linhas e os vertices de uma a uma e os armazena no objeto de pontos
                    ///
                    for (int i = 0; i < acSSet.Count; i++)
                    {
                        //pega a linha i
                        ObjectId acObjId = acSSet.GetObjectIds()[i];
                        DBObject acEnt = acTrans.GetObject(acObjId, OpenMode.ForRead);
                        Polyline acPoly = acEnt as Polyline;

                        if (acPoly != null)
                        {
                            try
                            {
                                int numberOfVertices = acPoly.NumberOfVertices;

                                //Passa por cada vetice da polilinha e os salva em coordenadas para realizar os cálculos
                                for (int e = 0; e < numberOfVertices; e++)
                                {
                                    Point2d pt2d = acPoly.GetPoint2dAt(e);
                                    // The key is X and Y, each rounded to one decimal, joined with
                                    // no separator; for example (12.34, 4.56) gives "12.34.6".
                                    // Vertices that round to the same text count as the same
                                    // point.
                                    XY = pt2d.X.ToString("0.0") + pt2d.Y.ToString("0.0");

                                    //Se os pontos das polilinhas forem iguais, adiciona +1
                                    if (lst.Contains(XY))
                                    {
                                        // IndexOf returns the first occurrence, so a repeat raises
                                        // the count there and the new entry gets 0, keeping each
                                        // shared vertex's total in one place. A vertex found in
                                        // three polylines ends with 3 at its first entry and 0 at
                                        // the other two.
                                        lst_Contar[lst.IndexOf(XY)] = lst_Contar[lst.IndexOf(XY)] + 1;
                                        lst.Add(XY);
                                        lst_Contar.Add(0);
                                        lst_pt2d.Add(pt2d);
                                    }
                                    else
                                    {
                                        lst.Add(XY);
                                        lst_Contar.Add(1);
                                        lst_pt2d.Add(pt2d);
                                    }
                                }
                            }
                            catch
                            {
                                ed.WriteMessage("Erro!");
                            }
                        }
                        // A separator is appended to all three lists after each selected entity;
                        // its point is the origin, and the later passes use that to detect
                        // polyline boundaries.
                        lst.Add("---");
                        lst_Contar.Add(0);
                        lst_pt2d.Add(new Point2d(0, 0));
                    }
                    ///
                    /// Conta novamente as linhas e vertices de forma a pegar os segmentos não sobrepostos
                    ///
                    List<string> lst_PontosCruzamentos = new List<string>();
                    List<double> lst_ContarDificuldades = new List<double>();
                    List<List<Point2d>> lst_PtDificuldade = new List<List<Point2d>>();
                    // g starts at 1 so that a previous point exists; the last entry is always a
                    // separator and is not visited.
                    for (int g = 1; g < lst_pt2d.Count - 1; g++)
                    {
                        // Any point at exactly (0,0), whether separator or real vertex, takes the
                        // else branch. The first vertex of each polyline pairs with the separator
                        // before it, giving a segment that starts at the origin.
                        if (lst_pt2d[g] != new Point2d(0, 0))
                        {
                            // The segment key is the previous key followed by the current key, so
                            // direction matters: A-to-B and B-to-A are different keys. The
                            // segment's count is the total stored at the first entry of its end
                            // vertex.
                            XYA = lst_pt2d[g - 1].X.ToString("0.0") + lst_pt2d[g - 1].Y.ToString("0.0");
                            XY = lst_pt2d[g].X.ToString("0.0") + lst_pt2d[g].Y.ToString("0.0");
                            //Itera a list de quantidades de linhas sobrepostas, onde é indicado a quantidade de cada segmento
                            double Pontos = lst_Contar[lst.IndexOf(XY)];

                            //Verifica se já foi contado e aumenta quando necessário
                            //Garante que apenas cada segmento seja tomado como único, ao invés de como sobreposto a outros
                            if (lst_PontosCruzamentos.Contains(XYA + XY))
                            {
                                // A repeated segment keeps its first point pair, and its count is
                                // replaced by the same end-vertex total.
                                lst_ContarDificuldades[lst_PontosCruzamentos.IndexOf(XYA + XY)] = Pontos;
                            }
                            else
                            {
                                lst_PontosCruzamentos.Add(XYA + XY);
                                lst_PtDificuldade.Add(new List<Point2d> { lst_pt2d[g - 1], lst_pt2d[g] });
                                lst_ContarDificuldades.Add(Pontos);
                            }
                        }
                        else
                        {
                            // This placeholder keeps lst_PontosCruzamentos, lst_PtDificuldade and
                            // lst_ContarDificuldades aligned by index.
                            lst_PontosCruzamentos.Add("---");
                            lst_PtDificuldade.Add(new List<Point2d> { new Point2d(0, 0), new Point2d(0, 0) });
                            lst_ContarDificuldades.Add(0);
                        }

                    }
                    ///
                    ///Basicamente, terras ladas terão 2 passagens, depois 1, ou seja, esse 2 garante que as terras ladas sejam verdes
                    ///para essa comparação, é preciso subtrair os itens onde houve comparação com suas posições futuras no buffer
                    ///O buffer tem 2 posições, garante que a linha anterior e a próxima sejam testadas para terras ladas
                    ///
                    for (int t = 0; t < lst_PtDificuldade.Count; t++)
                    {
                        // Dropping segments with an end at the origin removes placeholders and the
                        // separator-to-first-vertex segments.
                        if (lst_PontosCruzamentos[t] != "---" & lst_PtDificuldade[t][0] != new Point2d(0, 0) & lst_PtDificuldade[t][1] != new Point2d(0, 0))
                        {
                            // A count of 1 means the end vertex is not shared and gives a blue
                            // line of width 0; a count of 2 gives a green line of width 1; higher
                            // counts give red.
                            if (lst_ContarDificuldades[t] == 1)
                            {
                                PLTema(lst_PtDificuldade[t][0], lst_PtDificuldade[t][1], ANFA.Color.FromRgb(0, 0, 255), "0", 0);
                            }
                            else if (lst_ContarDificuldades[t] == 2)
                            {
                                PLTema(lst_PtDificuldade[t][0], lst_PtDificuldade[t][1], ANFA.Color.FromRgb(0, 255, 0), "0", 1);
                            }
                            else
                            {
                                // For counts from 3 to 9 the red width equals the count, so a
                                // vertex shared by 4 polylines gives width 4; a count of 10 or
                                // more is capped at width 5.
                                if (lst_ContarDificuldades[t] < 10)
                                {
                                    PLTema(lst_PtDificuldade[t][0], lst_PtDificuldade[t][1], ANFA.Color.FromRgb(255, 0, 0), "0", lst_ContarDificuldades[t]);
                                }
                                else
                                {
                                    PLTema(lst_PtDificuldade[t][0], lst_PtDificuldade[t][1], ANFA.Color.FromRgb(255, 0, 0), "0", 5);
                                }
                            }
                        }
                    }
                    // This outer commit keeps the lines from PLTema's nested commits; without it
                    // they would be rolled back.
                    acTrans.Commit();
                }
            }
            else
            {
                // This is shown for any non-OK selection status, not only an empty pick.
                Application.ShowAlertDialog("Number of objects selected: 0");
            }
        }
        /// <summary>
        /// AddDonut adds a filled disk of the given diameter to btr inside the caller's
        /// transaction, and btr must be open for write. Two vertices with bulge 1 form two half
        /// circles, a closed circle of radius diameter/4, and a constant width of diameter/2
        /// spreads that outline to the centre and out to diameter/2. For diameter 4, the centreline
        /// radius is 1 and the width is 2, covering radius 0 to 2.
        /// </summary>
        public static void AddDonut(BlockTableRecord btr, Transaction tr, Point2d center, double diameter, ANFA.Color COR)
        {
            Polyline donut = new Polyline(2);

            double radius = diameter / 4.0;

            donut.AddVertexAt(0, new Point2d(center.X + radius, center.Y), 1.0, 0.0, 0.0);
            donut.AddVertexAt(1, new Point2d(center.X - radius, center.Y), 1.0, 0.0, 0.0);
            donut.Color = COR;
            donut.Closed = true;
            donut.ConstantWidth = (diameter / 2);
            btr.AppendEntity(donut);
            // The new entity belongs to the caller's transaction, which must commit for the disk
            // to remain.
            tr.AddNewlyCreatedDBObject(donut, true);
        }
    }
}
