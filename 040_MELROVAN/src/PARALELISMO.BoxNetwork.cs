/*
 * Turns selected polylines into chains of half-disc "box" outlines on layer CAIXAS, places single
 * boxes by clicking, flips boxes already drawn, rewrites the styles of a KML file, and feeds
 * picked curves one at a time to Encontra_Paralelas_LOC. caixas_rede keeps prompting until a
 * prompt is cancelled and then calls caixas_ret. In its line mode the paths can first be clipped
 * by closed boundary polylines using NetTopologySuite, and the clipped pieces then stand in for
 * the selection as the paths along which boxes are spaced. Boxes from all three modes share one
 * shape, a closed fan of centre plus 37 arc points, and each is tagged with XData under the
 * registered application CXR, which is how the flip mode finds boxes again. Each change to the
 * drawing runs in a transaction that is committed on success and aborted on failure.
 */
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AutoCAD = Autodesk.AutoCAD;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;


namespace MELROVAN
{
    public partial class PARALELISMO : System.Windows.Forms.Form
    {
        //FUNÇÃO PARALELISMO
        //CRIA PARALELISMOS A PARTIR DE UM ALINHAMENTO

        #region "FUNÇÕES DE COMANDOS DO CAD"

        public static void caixas_rede(double LCAIXAS, double ECAIXAS, double LCARR, double LFAIXA, bool CUTTAL, bool GCARR, bool INVERT, string TIPO)
        {
            // caixas_rede picks one of three modes from INVERT and TIPO. With INVERT false and
            // TIPO "L" it spaces boxes along selected polylines, with INVERT false and any other
            // TIPO it places one box per clicked point, and with INVERT true it flips existing
            // boxes. LCAIXAS is the straight edge of a box, so its arc radius is LCAIXAS/2.
            // ECAIXAS sets the spacing along a path. LFAIXA, LCARR and GCARR are used only when
            // CUTTAL clips the paths.
            AutoCAD.ApplicationServices.Document ThisDrawing = Application.DocumentManager.MdiActiveDocument;
            AutoCAD.EditorInput.Editor ed = ThisDrawing.Editor;
            AutoCAD.DatabaseServices.Database db = ThisDrawing.Database;

            // Every mode draws its boxes on CAIXAS, so the layer is set up once before the loop
            // starts.
            CriaLayer("CAIXAS", 3);
            var stopper = false;

            // Each mode sets stopper only when one of its prompts does not return OK. An error
            // inside a transaction therefore does not end the loop, and the user is asked again.
            while (stopper == false)
            {
                if (INVERT == false)
                {
                    if (TIPO == "L")
                    {
                        ed.WriteMessage("\nSelecione as linhas de transmissão: ");
                        // The DXF start-type filter offers only lightweight polylines. Any other
                        // entity cannot be picked.
                        AutoCAD.EditorInput.SelectionFilter filterType = new AutoCAD.EditorInput.SelectionFilter(new AutoCAD.DatabaseServices.TypedValue[] { new AutoCAD.DatabaseServices.TypedValue((int)AutoCAD.DatabaseServices.DxfCode.Start, "LWPOLYLINE") });
                        acSSPrompt = ed.GetSelection(filterType);
                        if (acSSPrompt.Status == AutoCAD.EditorInput.PromptStatus.OK)
                        {
                            var selSet = acSSPrompt.Value;
                            // lista holds the ids that the box-placing loop further down walks. It
                            // starts as the user's selection and can be replaced by the clipped
                            // pieces.
                            List<AutoCAD.DatabaseServices.ObjectId> lista = selSet.GetObjectIds().ToList();
                            // caixas gathers the ids of the temporary pieces cut out by the
                            // boundaries. A non-zero count also tells the box loop to erase each
                            // piece once its boxes are drawn.
                            List<AutoCAD.DatabaseServices.ObjectId> caixas = new List<AutoCAD.DatabaseServices.ObjectId>();

                            using (AutoCAD.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction())
                            {
                                try
                                {
                                    // These NetTopologySuite copies of the paths are used only for
                                    // buffering and clipping. The boxes themselves are measured
                                    // along AutoCAD polylines again.
                                    List<LineString> lines = new List<LineString>();

                                    // OBTENÇÃO DAS COORDENADAS DAS PLINHAS EM UMA LISTA
                                    for (int ii = 0; ii < lista.Count; ii++)
                                    {
                                        AutoCAD.DatabaseServices.ObjectId entId = lista[ii];
                                        // The "as" cast gives null for any object that is not a
                                        // Polyline, and those ids are skipped here.
                                        AutoCAD.DatabaseServices.Polyline line = tr.GetObject(entId, AutoCAD.DatabaseServices.OpenMode.ForRead) as AutoCAD.DatabaseServices.Polyline;
                                        if (line != null)
                                        {
                                            var numberOfVertices = line.NumberOfVertices;

                                            //OBTENÇÃO DAS COORDENADAS DOS VÉRTICES DAS LINHAS
                                            List<Coordinate> coordenadas = new List<Coordinate>();
                                            // Only vertex positions are copied and bulge values
                                            // are not read, so an arc segment becomes a straight
                                            // chord in the NetTopologySuite line.
                                            for (int i = 0; i < numberOfVertices; i++)
                                            {
                                                coordenadas.Add(new Coordinate(line.GetPoint2dAt(i).X, line.GetPoint2dAt(i).Y));
                                            }
                                            LineString linestring = new LineString(coordenadas.ToArray());
                                            lines.Add(linestring);
                                        }
                                    }

                                    // If no selected id opened as a Polyline, nothing is drawn,
                                    // but the empty transaction is still committed.
                                    if (lines.Count > 0)
                                    {
                                        if (CUTTAL)
                                        {
                                            ed.WriteMessage("\nSelecione os talhões: ");
                                            // The boundaries must be lightweight polylines whose
                                            // group 70 flag is 1 or 129, which are the closed flag
                                            // with and without linetype generation. Open polylines
                                            // are therefore filtered out.
                                            AutoCAD.EditorInput.SelectionFilter filter = new AutoCAD.EditorInput.SelectionFilter(new AutoCAD.DatabaseServices.TypedValue[] { new AutoCAD.DatabaseServices.TypedValue((int)AutoCAD.DatabaseServices.DxfCode.Start, "LWPOLYLINE"), new AutoCAD.DatabaseServices.TypedValue((int)AutoCAD.DatabaseServices.DxfCode.Operator, "<OR"), new AutoCAD.DatabaseServices.TypedValue((int)AutoCAD.DatabaseServices.DxfCode.Int16, 1), new AutoCAD.DatabaseServices.TypedValue((int)AutoCAD.DatabaseServices.DxfCode.Int16, 129), new AutoCAD.DatabaseServices.TypedValue((int)AutoCAD.DatabaseServices.DxfCode.Operator, "OR>") });
                                            acSSPrompt = ed.GetSelection(filter);
                                            // If the boundary prompt is cancelled, clipping is
                                            // skipped and boxes go on the original selection. The
                                            // outer loop is not stopped by this.
                                            if (acSSPrompt.Status == AutoCAD.EditorInput.PromptStatus.OK)
                                            {
                                                List<Polygon> talhoes = new List<Polygon>();
                                                selSet = acSSPrompt.Value;
                                                for (int tal = 0; tal < selSet.GetObjectIds().Length; tal++)
                                                {
                                                    AutoCAD.DatabaseServices.ObjectId entId = selSet.GetObjectIds()[tal];
                                                    AutoCAD.DatabaseServices.Polyline line = tr.GetObject(entId, AutoCAD.DatabaseServices.OpenMode.ForRead) as AutoCAD.DatabaseServices.Polyline;
                                                    if (line != null)
                                                    {
                                                        var numberOfVertices = line.NumberOfVertices;

                                                        //OBTENÇÃO DAS COORDENADAS DOS VÉRTICES DAS LINHAS
                                                        List<Coordinate> coordenadas = new List<Coordinate>();
                                                        for (int i = 0; i < numberOfVertices; i++)
                                                        {
                                                            coordenadas.Add(new Coordinate(line.GetPoint2dAt(i).X, line.GetPoint2dAt(i).Y));
                                                        }
                                                        // NetTopologySuite needs a LinearRing to end on its
                                                        // first coordinate. A closed polyline does not
                                                        // repeat its first vertex, so it is appended here.
                                                        coordenadas.Add(coordenadas.First());
                                                        Polygon poly = new Polygon(new LinearRing(coordenadas.ToArray()));
                                                        talhoes.Add(poly);
                                                    }
                                                }

                                                // With no readable boundary, no buffers or cuts are
                                                // made, caixas stays empty, and lista still holds
                                                // the user's polylines.
                                                if (talhoes.Count > 0)
                                                {
                                                    List<Geometry> buffer1 = new List<Geometry>();
                                                    List<Geometry> buffer2 = new List<Geometry>();

                                                    foreach (LineString line in lines)
                                                    {
                                                        // Buffer grows the line by its distance on every
                                                        // side. LFAIXA = 15 gives a band 30 wide centred on
                                                        // the path.
                                                        Geometry buffer = line.Buffer(LFAIXA);
                                                        if (buffer != null)
                                                        {
                                                            buffer1.Add(buffer);
                                                        }

                                                        // The outer band adds LCARR twice to the inner
                                                        // buffer distance. For example, LFAIXA = 15 and
                                                        // LCARR = 3 give a distance of 21, so the band is 42
                                                        // wide.
                                                        Geometry buffer_two = line.Buffer(LFAIXA + (LCARR * 2));
                                                        if (buffer_two != null)
                                                        {
                                                            buffer2.Add(buffer_two);
                                                        }

                                                        foreach (Polygon talhao in talhoes)
                                                        {
                                                            // Only boundaries that the path actually crosses or
                                                            // touches are used to cut it.
                                                            if (talhao.Intersects(line))
                                                            {
                                                                // The intersection keeps the parts of the path
                                                                // inside the boundary. A path that leaves and
                                                                // re-enters yields several parts, each drawn as its
                                                                // own polyline below.
                                                                Geometry corte = line.Intersection(talhao);
                                                                if (corte != null)
                                                                {
                                                                    lista = new List<AutoCAD.DatabaseServices.ObjectId>();
                                                                    // NumGeometries is 1 for a single line and equals
                                                                    // the part count for a multi-part result, so each
                                                                    // separate stretch is handled once.
                                                                    for (int i = 0; i < corte.NumGeometries; i++)
                                                                    {
                                                                        Point2dCollection pontos = new Point2dCollection();
                                                                        Geometry polilinha = corte.GetGeometryN(i);

                                                                        for (int j = 0; j < polilinha.Coordinates.Count(); j++)
                                                                        {
                                                                            pontos.Add(new Point2d(polilinha.Coordinates[j].X, polilinha.Coordinates[j].Y));
                                                                        }
                                                                        // The pieces go on layer "0" and their ids are
                                                                        // stored in caixas. The box loop walks them in place
                                                                        // of the selection and erases each one afterwards.
                                                                        var idPline = CriaPlineLayerLw(pontos, "0", false, false);
                                                                        caixas.Add(idPline);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }

                                                    foreach (Polygon talhao in talhoes)
                                                    {
                                                        // With GCARR, each boundary clips both buffer bands
                                                        // and the results are drawn on layer "0". These
                                                        // outlines are not added to caixas, so they stay in
                                                        // the drawing.
                                                        if (GCARR == true)
                                                        {
                                                            // CORTE DOS BUFFERS PELO TALHÃO
                                                            foreach (Geometry poly in buffer1)
                                                            {
                                                                if (talhao.Intersects(poly))
                                                                {
                                                                    // Clipping a boundary by a band gives one or more
                                                                    // polygons. Coordinates of a polygon lists its outer
                                                                    // ring first and then any holes, and all of them are
                                                                    // written into a single polyline.
                                                                    Geometry corte = talhao.Intersection(poly);
                                                                    if (corte != null)
                                                                    {
                                                                        for (int i = 0; i < corte.NumGeometries; i++)
                                                                        {
                                                                            Point2dCollection pontos = new Point2dCollection();
                                                                            Geometry polilinha = corte.GetGeometryN(i);
                                                                            for (int j = 0; j < polilinha.Coordinates.Count(); j++)
                                                                            {
                                                                                pontos.Add(new Point2d(polilinha.Coordinates[j].X, polilinha.Coordinates[j].Y));
                                                                            }
                                                                            CriaPlineLayerLw(pontos, "0", true, false);
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                            foreach (Geometry poly in buffer2)
                                                            {
                                                                if (talhao.Intersects(poly))
                                                                {
                                                                    Geometry corte = talhao.Intersection(poly);
                                                                    if (corte != null)
                                                                    {
                                                                        for (int i = 0; i < corte.NumGeometries; i++)
                                                                        {
                                                                            Point2dCollection pontos = new Point2dCollection();
                                                                            Geometry polilinha = corte.GetGeometryN(i);
                                                                            for (int j = 0; j < polilinha.Coordinates.Count(); j++)
                                                                            {
                                                                                pontos.Add(new Point2d(polilinha.Coordinates[j].X, polilinha.Coordinates[j].Y));
                                                                            }
                                                                            CriaPlineLayerLw(pontos, "0", true, false);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // The clipped pieces replace lista only if at least
                                            // one was created.
                                            if (caixas.Count > 0)
                                            {
                                                lista = caixas;
                                            }
                                        }

                                        // CRIA O OBJETO NO AUTOCAD
                                        AutoCAD.DatabaseServices.RegAppTable regAppTable = (AutoCAD.DatabaseServices.RegAppTable)tr.GetObject(db.RegAppTableId, AutoCAD.DatabaseServices.OpenMode.ForRead, false);
                                        // XData can only be attached under an application name
                                        // that is registered in the RegApp table. CXR is added
                                        // once, and later passes find it already there.
                                        if (!regAppTable.Has("CXR"))
                                        {
                                            regAppTable.UpgradeOpen();
                                            AutoCAD.DatabaseServices.RegAppTableRecord regAppTableRecord = new AutoCAD.DatabaseServices.RegAppTableRecord();
                                            regAppTableRecord.Name = "CXR";
                                            regAppTable.Add(regAppTableRecord);
                                            tr.AddNewlyCreatedDBObject(regAppTableRecord, true);
                                        }
                                        for (int i = 0; i < lista.Count; i++)
                                        {
                                            AutoCAD.DatabaseServices.ObjectId entId = lista[i];
                                            // The polyline is opened for write because a clipped
                                            // piece is erased once its boxes are computed.
                                            AutoCAD.DatabaseServices.Polyline line = tr.GetObject(entId, AutoCAD.DatabaseServices.OpenMode.ForWrite) as AutoCAD.DatabaseServices.Polyline;
                                            if (line != null)
                                            {
                                                List<Point2dCollection> lista2 = new List<Point2dCollection>();

                                                // The first box sits ECAIXAS from the start, and
                                                // each next one is ECAIXAS + LCAIXAS/2 further on,
                                                // while its centre stays short of the end by more
                                                // than LCAIXAS/2. For example, ECAIXAS = 10, LCAIXAS
                                                // = 4 and length 50 give a step of 12, with centres
                                                // at 10, 22, 34 and 46 (all below 48).
                                                for (double j = ECAIXAS; j < line.Length - LCAIXAS / 2; j += ECAIXAS + LCAIXAS / 2)
                                                {
                                                    Point3d firstPoint = line.GetPointAtDist(j);
                                                    // The path direction at the box is taken from its
                                                    // centre to a point 0.1 further along the curve,
                                                    // which follows the local tangent, curves included.
                                                    Point3d secondPoint = line.GetPointAtDist(j + 0.1);
                                                    var ang1 = Math.Atan2(secondPoint.Y - firstPoint.Y, secondPoint.X - firstPoint.X);

                                                    Point2d caixaPoint = new Point2d(firstPoint.X, firstPoint.Y);
                                                    Point2dCollection contorno = new Point2dCollection();
                                                    contorno.Add(caixaPoint);

                                                    // t runs from 0 to 18 in steps of 0.5, giving 37
                                                    // points spaced 5° apart from ang1 − 90° to ang1 +
                                                    // 90°. This is a half circle of radius LCAIXAS/2
                                                    // bulging forward along the path. With ang1 = 0 and
                                                    // LCAIXAS = 4, it starts at (0,−2) from the centre,
                                                    // passes (2,0) and ends at (0,2).
                                                    for (double t = 0; t <= 18; t += (double)1 / 2)
                                                    {
                                                        contorno.Add(MELROVAN.PARALELISMO.PolarPoints(caixaPoint, ang1 - Math.PI / 2 + ((double)10 / 180) * Math.PI * t, LCAIXAS / 2));
                                                    }

                                                    // The centre is repeated at both ends, so the flat
                                                    // side of the fan is the diameter, lying across the
                                                    // path through the centre.
                                                    contorno.Add(caixaPoint);
                                                    lista2.Add(contorno);
                                                }

                                                // Only the temporary clipped pieces are erased. When
                                                // the boxes were placed on the user's own polylines,
                                                // those polylines are kept.
                                                if (caixas.Count > 0)
                                                {
                                                    line.Erase();
                                                }

                                                foreach (Point2dCollection lisContorno in lista2)
                                                {
                                                    // The new box is opened again in the same
                                                    // transaction so the CXR tag can be set on it.
                                                    entId = CriaPlineLayerLw(lisContorno, "CAIXAS", true, false);
                                                    AutoCAD.DatabaseServices.Polyline cTn = tr.GetObject(entId, AutoCAD.DatabaseServices.OpenMode.ForWrite) as AutoCAD.DatabaseServices.Polyline;
                                                    if (cTn != null)
                                                    {
                                                        // The XData holds the application name CXR followed
                                                        // by the string CXR. The flip-mode filter matches on
                                                        // the application name.
                                                        AutoCAD.DatabaseServices.ResultBuffer resUserData = new AutoCAD.DatabaseServices.ResultBuffer(new AutoCAD.DatabaseServices.TypedValue((int)AutoCAD.DatabaseServices.DxfCode.ExtendedDataRegAppName, "CXR"), new AutoCAD.DatabaseServices.TypedValue((int)AutoCAD.DatabaseServices.DxfCode.ExtendedDataAsciiString, "CXR"));
                                                        cTn.XData = resUserData;
                                                        resUserData.Dispose();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Commit is reached only if nothing threw. The catch below
                                    // takes only AutoCAD runtime exceptions, shows their message
                                    // and rolls back every piece and box from this pass.
                                    tr.Commit();
                                }
                                catch (AutoCAD.Runtime.Exception ex)
                                {
                                    System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                                    tr.Abort();
                                }
                            }
                        }
                        else
                        {
                            // Cancelling the path selection ends the loop.
                            stopper = true;
                        }
                    }
                    else
                    {
                        AutoCAD.EditorInput.PromptPointResult ponto;
                        AutoCAD.EditorInput.PromptPointOptions newOptions1 = new AutoCAD.EditorInput.PromptPointOptions("");
                        newOptions1.Message = "\nClique no ponto: ";
                        // AllowNone lets Enter end the prompt. Enter returns a non-OK status, and
                        // the else branch treats it as a request to stop.
                        newOptions1.AllowNone = true;
                        ponto = ThisDrawing.Editor.GetPoint(newOptions1);
                        if (ponto.Status == AutoCAD.EditorInput.PromptStatus.OK)
                        {
                            var pto1 = ponto.Value;
                            var Rotacao = 0.0;
                            newOptions1 = new AutoCAD.EditorInput.PromptPointOptions("");
                            newOptions1.Message = "\nIndique a rotação: ";
                            newOptions1.UseBasePoint = true;
                            newOptions1.UseDashedLine = true;
                            // The rotation prompt draws a dashed rubber band from the clicked
                            // point, so the second click shows the way the box will face.
                            newOptions1.BasePoint = pto1;
                            newOptions1.AllowNone = true;
                            ponto = ThisDrawing.Editor.GetPoint(newOptions1);
                            if (ponto.Status == AutoCAD.EditorInput.PromptStatus.OK)
                            {
                                var pto2 = ponto.Value;
                                // The arc faces from the first click towards the second. A click
                                // at (0,0) then (0,5) gives π/2, so the box bulges towards +Y.
                                Rotacao = Math.Atan2(pto2.Y - pto1.Y, pto2.X - pto1.X);
                                Point2d caixaPoint = new Point2d(pto1.X, pto1.Y);
                                Point2dCollection contorno = new Point2dCollection();
                                contorno.Add(caixaPoint);

                                // This is the same 37-point half circle as in line mode, centred
                                // on the clicked point.
                                for (double t = 0; t <= 18; t += (double)1 / 2)
                                {
                                    contorno.Add(MELROVAN.PARALELISMO.PolarPoints(caixaPoint, Rotacao - Math.PI / 2 + ((double)10 / 180) * Math.PI * t, LCAIXAS / 2));
                                }

                                contorno.Add(caixaPoint);

                                // Each clicked box gets its own transaction, so boxes already
                                // placed stay if a later one fails.
                                using (AutoCAD.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction())
                                {
                                    try
                                    {
                                        // CRIA O OBJETO NO AUTOCAD
                                        AutoCAD.DatabaseServices.RegAppTable regAppTable = (AutoCAD.DatabaseServices.RegAppTable)tr.GetObject(db.RegAppTableId, AutoCAD.DatabaseServices.OpenMode.ForRead, false);
                                        if (!regAppTable.Has("CXR"))
                                        {
                                            regAppTable.UpgradeOpen();
                                            AutoCAD.DatabaseServices.RegAppTableRecord regAppTableRecord = new AutoCAD.DatabaseServices.RegAppTableRecord();
                                            regAppTableRecord.Name = "CXR";
                                            regAppTable.Add(regAppTableRecord);
                                            tr.AddNewlyCreatedDBObject(regAppTableRecord, true);
                                        }
                                        AutoCAD.DatabaseServices.ObjectId entId = CriaPlineLayerLw(contorno, "CAIXAS", true, false);
                                        AutoCAD.DatabaseServices.Polyline cTn = tr.GetObject(entId, AutoCAD.DatabaseServices.OpenMode.ForWrite) as AutoCAD.DatabaseServices.Polyline;
                                        if (cTn != null)
                                        {
                                            AutoCAD.DatabaseServices.ResultBuffer resUserData = new AutoCAD.DatabaseServices.ResultBuffer(new AutoCAD.DatabaseServices.TypedValue((int)AutoCAD.DatabaseServices.DxfCode.ExtendedDataRegAppName, "CXR"), new AutoCAD.DatabaseServices.TypedValue((int)AutoCAD.DatabaseServices.DxfCode.ExtendedDataAsciiString, "CXR"));
                                            cTn.XData = resUserData;
                                            resUserData.Dispose();
                                        }
                                        tr.Commit();
                                    }
                                    catch
                                    {
                                        tr.Abort();
                                    }
                                }
                            }
                            else
                            {
                                // An empty or cancelled rotation prompt stops the loop without
                                // drawing the box for the first click.
                                stopper = true;
                            }
                        }
                        else
                        {
                            stopper = true;
                        }
                    }
                }
                else
                {
                    ed.WriteMessage("\nSelecione as caixas para inverter: ");
                    // The filter adds an XData application-name test for CXR, so only polylines
                    // carrying that tag can be selected for flipping.
                    AutoCAD.EditorInput.SelectionFilter filterType = new AutoCAD.EditorInput.SelectionFilter(new AutoCAD.DatabaseServices.TypedValue[] { new AutoCAD.DatabaseServices.TypedValue((int)AutoCAD.DatabaseServices.DxfCode.Start, "LWPOLYLINE"), new AutoCAD.DatabaseServices.TypedValue((int)AutoCAD.DatabaseServices.DxfCode.ExtendedDataRegAppName, "CXR"), });
                    acSSPrompt = ed.GetSelection(filterType);
                    if (acSSPrompt.Status == AutoCAD.EditorInput.PromptStatus.OK)
                    {
                        AutoCAD.EditorInput.SelectionSet selSet = acSSPrompt.Value;
                        using (AutoCAD.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                // CRIA O OBJETO NO AUTOCAD
                                AutoCAD.DatabaseServices.RegAppTable regAppTable = (AutoCAD.DatabaseServices.RegAppTable)tr.GetObject(db.RegAppTableId, AutoCAD.DatabaseServices.OpenMode.ForRead, false);
                                // The CXR name is registered here too, so the replacement boxes
                                // can be tagged.
                                if (!regAppTable.Has("CXR"))
                                {
                                    regAppTable.UpgradeOpen();
                                    AutoCAD.DatabaseServices.RegAppTableRecord regAppTableRecord = new AutoCAD.DatabaseServices.RegAppTableRecord();
                                    regAppTableRecord.Name = "CXR";
                                    regAppTable.Add(regAppTableRecord);
                                    tr.AddNewlyCreatedDBObject(regAppTableRecord, true);
                                }

                                for (int i = 0; i < selSet.Count; i++)
                                {
                                    AutoCAD.DatabaseServices.ObjectId entId = selSet.GetObjectIds()[i];
                                    AutoCAD.DatabaseServices.Polyline line = tr.GetObject(entId, AutoCAD.DatabaseServices.OpenMode.ForWrite) as AutoCAD.DatabaseServices.Polyline;
                                    if (line != null)
                                    {
                                        // Vertex 0 of a box is its centre and vertex 1 is the
                                        // first arc point, one radius away at the original
                                        // direction minus 90°. The angle computed here is that
                                        // rotated direction.
                                        Point3d firstPoint = line.GetPoint3dAt(0);
                                        Point3d secondPoint = line.GetPoint3dAt(1);
                                        var ang1 = Math.Atan2(secondPoint.Y - firstPoint.Y, secondPoint.X - firstPoint.X);
                                        // LCAIXAS is overwritten from each box's own radius, so
                                        // every box is rebuilt at its own size whatever value the
                                        // caller passed.
                                        LCAIXAS = (firstPoint.DistanceTo(secondPoint) * 2);

                                        // Stepping one radius along the original direction moves
                                        // the centre to the apex of the old arc.
                                        Point2d caixaPoint = PolarPoints(new AutoCAD.Geometry.Point2d(firstPoint.X, firstPoint.Y), ang1 + Math.PI / 2, firstPoint.DistanceTo(secondPoint));
                                        // Turning a further 90° makes ang1 the reverse of the
                                        // original direction. Example: a box at (0,0) facing +X
                                        // with radius 2 gets its new centre at (2,0), and its arc
                                        // bulges towards −X back to (0,0), so it fills the same
                                        // strip facing the other way.
                                        ang1 = ang1 - Math.PI / 2;

                                        Point2dCollection contorno = new Point2dCollection();
                                        contorno.Add(caixaPoint);

                                        for (double t = 0; t <= 18; t += (double)1 / 2)
                                        {
                                            contorno.Add(PolarPoints(caixaPoint, ang1 - Math.PI / 2 + ((double)10 / 180) * Math.PI * t, LCAIXAS / 2));
                                        }
                                        contorno.Add(caixaPoint);
                                        // The old box is erased before its replacement is drawn.
                                        // Both changes share the transaction, so an abort restores
                                        // the original.
                                        line.Erase();

                                        entId = CriaPlineLayerLw(contorno, "CAIXAS", true, false);
                                        AutoCAD.DatabaseServices.Polyline cTn = tr.GetObject(entId, AutoCAD.DatabaseServices.OpenMode.ForWrite) as AutoCAD.DatabaseServices.Polyline;
                                        if (cTn != null)
                                        {
                                            AutoCAD.DatabaseServices.ResultBuffer resUserData = new AutoCAD.DatabaseServices.ResultBuffer(new AutoCAD.DatabaseServices.TypedValue((int)AutoCAD.DatabaseServices.DxfCode.ExtendedDataRegAppName, "CXR"), new AutoCAD.DatabaseServices.TypedValue((int)AutoCAD.DatabaseServices.DxfCode.ExtendedDataAsciiString, "CXR"));
                                            cTn.XData = resUserData;
                                            resUserData.Dispose();
                                        }
                                    }
                                }
                                tr.Commit();
                            }
                            catch
                            {
                                // Any failure rolls back the whole batch without a message, and
                                // the loop offers a new selection.
                                tr.Abort();
                            }
                        }
                    }
                    else
                    {
                        stopper = true;
                    }
                }
            }
            // caixas_ret runs once after the loop ends, in whichever mode the loop ran.
            caixas_ret();
        }

        [CommandMethod("ccpolygon")]
        public static void ccpolygon()
        {
            // ccpolygon reads the file path held in the AutoLISP symbol ARQ and turns off polygon
            // fill in that KML file. Any failure in reading the symbol or the file is swallowed,
            // so the command then does nothing visible.
            AutoCAD.ApplicationServices.Document ThisDrawing = Application.DocumentManager.MdiActiveDocument;
            try
            {
                string fileKML = ThisDrawing.GetLispSymbol("ARQ").ToString();
                // A path that does not exist leaves everything unchanged.
                if (File.Exists(fileKML))
                {
                    string strContent = File.ReadAllText(fileKML);
                    // The PolyStyle with fill 0 is inserted before every closing Style tag, so
                    // each style draws its polygons unfilled. Running the command twice on the
                    // same file adds a second PolyStyle to each style.
                    strContent = strContent.Replace("</Style>", "<PolyStyle><fill>0</fill></PolyStyle></Style>");
                    File.WriteAllText(fileKML, strContent);
                }
            }
            catch { }
        }

        public static void Adiciona_Linhas_Ref(int STEP, double SPC)
        {
            // Adiciona_Linhas_Ref repeatedly asks for a curve and passes each one, with its pick
            // point, SPC and STEP, to Encontra_Paralelas_LOC. Each pick runs in its own
            // transaction and undo group.
            AutoCAD.ApplicationServices.Document ThisDrawing = Application.DocumentManager.MdiActiveDocument;
            AutoCAD.DatabaseServices.Database db = ThisDrawing.Database;
            Autodesk.AutoCAD.EditorInput.Editor ed = ThisDrawing.Editor;

            // The active document stays locked for the whole picking loop, since AutoCAD requires
            // a lock for edits made outside a command context.
            using (Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                // A failed license check returns before any prompt, and the final call after the
                // loop is skipped as well.
                if (!Teltano.LicenseSystem.CheckLogin())
                {
                    return;
                }

                ///VARIÁVEIS DO CAD
                Autodesk.AutoCAD.ApplicationServices.Application.SetSystemVariable("LWDISPLAY", 1);
                // The variable named var holds the current pick. It is refreshed at the end of
                // each pass and drives the loop condition.
                AutoCAD.EditorInput.PromptEntityResult var = ed.GetEntity("\nSelecione a curva: ");

                // The loop ends at the first pick that is not OK, such as a cancel or a click on
                // empty space.
                while (var.Status == AutoCAD.EditorInput.PromptStatus.OK)
                {
                    AutoCAD.DatabaseServices.ObjectId id = var.ObjectId;
                    AutoCAD.Geometry.Point3d pickPt = var.PickedPoint;
                    // The undo marks around each pick make one undo revert all the changes made
                    // for that curve.
                    Autodesk.AutoCAD.Internal.Utils.SetUndoMark(true);

                    using (AutoCAD.DatabaseServices.Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            // The pick point goes along with the curve, so the callee receives
                            // where on the curve the user clicked as well as which curve it was.
                            Encontra_Paralelas_LOC(tr, id, pickPt, ed, SPC, STEP);
                            tr.Commit();
                        }
                        catch
                        {
                            tr.Abort();
                        }
                    }
                    Autodesk.AutoCAD.Internal.Utils.SetUndoMark(false);
                    var = ed.GetEntity("\nSelecione a curva: ");
                }
            }

            // This runs after the lock is released, once, when picking has ended.
            ZLOC.Seleciona_Proximidade();
        }

        #endregion "FUNÇÕES DE COMANDOS DO CAD"
    }
}
