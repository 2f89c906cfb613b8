/*
 * Adds AutoCAD commands that work on polylines and points in the active drawing, using the first
 * Civil 3D TIN surface and Map 3D object data. desaguadouro draws downhill segments of a chosen
 * length and slope from stations along polylines. d3d samples two polylines and marks their
 * nearest and farthest 3D separation. FIL recolours or erases objects, and AJEL sets their
 * elevation, each by reading one field of the object's first object-data record. AddOrUpdOD writes
 * one field, attaching a record first when none exists, and FILTRO_OD applies FIL's comparison
 * rules to a single object. Each command reads the active document when it runs and uses its own
 * transactions, so the drawing is the only state shared between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Gis.Map;
using Autodesk.Gis.Map.ObjectData;
using Autodesk.Gis.Map.Utilities;
using ms = System.Math;
using Table = Autodesk.Gis.Map.ObjectData.Table;
using DataType = Autodesk.Gis.Map.Constants.DataType;
using TinSurface = Autodesk.Civil.DatabaseServices.TinSurface;

namespace MELROVAN
{
    public partial class PARALELISMO : Form
    {
        /// <summary>
        /// Form load handler with an empty body; the static commands below do not rely on anything
        /// done when the form loads.
        /// </summary>
        private void PARALELISMO_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes value into the field columnName of the object's record in table TableName,
        /// creating and attaching a blank record first when the object has none in that table.
        /// Returns true on success and false when no record can be opened for write or a
        /// MapException occurs; exceptions of other types are not caught here.
        /// </summary>
        public static bool AddOrUpdOD(string TableName, ObjectId objectID, string columnName, string value)
        {

            Table tbl = HostMapApplicationServices.Application.ActiveProject.ODTables[TableName];
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            // n holds the number of records this table already has for the object, and it decides
            // whether a new record must be attached before writing.
            int n = 0;
            try
            {
                // Lock the document
                using (DocumentLock acLckDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
                {
                    // The records are opened read-only only to count them, and they are disposed
                    // before the write pass below.
                    using (Records tblRecs = tbl.GetObjectTableRecords(0, objectID, Autodesk.Gis.Map.Constants.OpenMode.OpenForRead, false))
                    {
                        n = tblRecs.Count;
                    }
                    if (n == 0)
                    {
                        // InitRecord shapes the new record after the table's field definitions,
                        // and AddRecord then attaches it to the object.
                        Record rcd = Record.Create();
                        tbl.InitRecord(rcd);
                        tbl.AddRecord(rcd, objectID);
                    }

                    // The records are reopened for write, so the record just attached is included
                    // along with any existing ones.
                    using (Records tblRecs = tbl.GetObjectTableRecords(0, objectID, Autodesk.Gis.Map.Constants.OpenMode.OpenForWrite, false))
                    {
                        if (tblRecs.Count > 0)
                        {
                            // Every record the object has in this table gets the same value.
                            // Within each record, the first field whose name compares equal to
                            // columnName is assigned, and the rest are skipped. If no field
                            // matches, the record is left unchanged and true is still returned.
                            foreach (Record rcd in tblRecs)
                            {
                                for (int i = 0; i < rcd.Count; i++)
                                {
                                    // Positions in the table's field definitions line up with
                                    // positions in the record, which is why i indexes both.
                                    if (tbl.FieldDefinitions[i].Name.CompareTo(columnName) == 0)
                                    {

                                        rcd[i].Assign(value);
                                        tblRecs.UpdateRecord(rcd);
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Reached only when the object has no record in the table even after
                            // the attach above.
                            ed.WriteMessage("\nObject Data attachment failed.");
                            return false;
                        }
                    }

                }
                return true;
            }
            catch (Autodesk.Gis.Map.MapException ex)
            {
                // The message and stack trace are shown in a dialog, and the method returns false
                // instead of rethrowing.
                System.Windows.Forms.MessageBox.Show("ERROR:" + Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
        }

        #region COMANDOS
        /// <summary>
        /// Command that draws short downhill segments from stations along selected lightweight
        /// polylines. The user gives a segment length, a station spacing and a target slope in
        /// percent. At each station every 2° direction is tested against the first surface. For
        /// each run of directions whose slope lies within 25% of the target, only the direction
        /// closest to the target is kept.
        /// </summary>
        [CommandMethod("k6355105")]
        public static void desaguadouro()
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.EditorInput.Editor ed = doc.Editor;
            Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;

            TypedValue[] acTypValAr = new TypedValue[1];

            // The filter restricts the selection to entities whose DXF type is LWPOLYLINE.
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);


            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
            PromptSelectionResult acSSPrompt;
            acSSPrompt = ed.GetSelection(acSelFtr);
           
            // All three values are requested before the selection status is checked, so the user
            // is prompted even after cancelling the selection.
            PromptDistanceOptions dis = new PromptDistanceOptions("\nComprimento: ");
            dis.AllowNegative = false;
            dis.AllowNone = false;
            dis.AllowZero = false;
            dis.AllowArbitraryInput = true;
            // Comprimento is both the length of each drawn segment and the distance at which the
            // downhill elevation is sampled.
            double Comprimento = (double)doc.Editor.GetDistance(dis).Value;

            PromptDistanceOptions dis2 = new PromptDistanceOptions("\nEspaçamento: ");
            dis2.AllowNegative = false;
            dis2.AllowNone = false;
            dis2.AllowZero = false;
            dis2.AllowArbitraryInput = true;
            // Espa is the distance between successive stations along each polyline.
            double Espa = (double)doc.Editor.GetDistance(dis2).Value;

            PromptDistanceOptions dis3 = new PromptDistanceOptions("\nDeclividade: ");
            dis3.AllowNegative = false;
            dis3.AllowNone = false;
            dis3.AllowZero = false;
            dis3.AllowArbitraryInput = true;
            // Declivi is the target slope in percent; it is read through a distance prompt that
            // accepts only positive values.
            double Declivi = (double)doc.Editor.GetDistance(dis3).Value;

            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;
                
                Transaction acT = db.TransactionManager.StartTransaction();
                using (acT)
                {
                    try
                    {
                        // The first surface of the drawing is used, so the command expects at
                        // least one surface to exist.
                        ObjectId s = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.GetSurfaceIds()[0];
                        TinSurface surf = acT.GetObject(s, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinSurface;
                        // lcoo collects the segments for the current polyline; it is replaced by
                        // an empty list after each polyline's segments are drawn.
                        List<Point2dCollection> lcoo = new List<Point2dCollection>();

                        for (int j = 0; j < acSSet.Count; j++)
                        {
                            ObjectId eId = acSSet.GetObjectIds()[j];
                            Polyline pl = acT.GetObject(eId, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                            // ent is the same object as pl, held as an Entity for the intersection
                            // test used on closed polylines.
                            Entity ent = (Entity)acT.GetObject(eId, OpenMode.ForWrite);
                            
                            if (pl != null)
                            {
                                // The station count is the truncated length/spacing, and stations
                                // start at 0, so the far end is never a station. For example, a
                                // length of 95 with a spacing of 10 gives 9 stations, at 0, 10, …,
                                // 80.
                                int ciclos = Convert.ToInt32(Math.Truncate(pl.Length / Espa));
                                double anda = 0;
                                // Sets the selected polyline's own elevation to 0, and this change
                                // is committed with the segments.
                                pl.Elevation = 0;
                                for (int n = 0; n < ciclos; n++)
                                {
                                    Point3d p1 = pl.GetPointAtDist(anda);
                                    // -1 marks a station where the elevation lookup threw, and
                                    // such stations produce no segments.
                                    double cc_cotaM = -1;

                                    try
                                    {
                                        cc_cotaM = surf.FindElevationAtXY(p1.X, p1.Y);
                                    }
                                    catch { }
                                    // axVar is true while the previous lower direction was inside
                                    // the slope band, and desdif is the smallest gap to the target
                                    // within that run. Both restart at every station.
                                    bool axVar = false;
                                    double desdif = 1000;
                                    if (cc_cotaM != -1)
                                    {
                                        // Sweeps 180 directions around the station in steps of
                                        // 2π/180, which is 2 degrees, beginning at angle 0.
                                        for (double angGira = 0; angGira < 2 * Math.PI; angGira += 2 * Math.PI / 180)
                                        {
                                            Point2d p2 = PolarPoints(new Point2d(p1.X, p1.Y), angGira, Comprimento);
                                            double cc_cotaP = -1;
                                            try
                                            {
                                                cc_cotaP = surf.FindElevationAtXY(p2.X, p2.Y);
                                            }
                                            catch { }
                                            // Only directions that reach a lower, known elevation
                                            // are candidates. Uphill or failed lookups neither add
                                            // a segment nor end the current run.
                                            if (cc_cotaP < cc_cotaM && cc_cotaP != -1)
                                            {
                                                // Slope in percent: a drop of 0.9 over a Comprimento
                                                // of 20 gives 4.5.
                                                double dec = Math.Abs(cc_cotaP - cc_cotaM) / Comprimento * 100;
                                                // The band is ±25% of the target, with both limits
                                                // excluded. Declivi 4 accepts slopes strictly
                                                // between 3 and 5, so 4.5 passes and 5 does not.
                                                if (dec > Declivi - (Declivi * 25 / 100) && dec < Declivi + (Declivi * 25 / 100))
                                                {
                                                    Point2dCollection coor = new Point2dCollection();
                                                    coor.Add(new Point2d(p1.X, p1.Y));
                                                    coor.Add(p2);
                                                    // Within a run of in-band directions only one
                                                    // segment is kept, because the last list entry is
                                                    // replaced whenever a direction comes closer to the
                                                    // target. With a target of 4, a slope of 4.5 is
                                                    // added (gap 0.5), then 4.2 replaces it (gap 0.2),
                                                    // and then 3.6 is ignored (gap 0.4).
                                                    if (axVar)
                                                    {
                                                        if (Math.Abs(dec - Declivi) < desdif)
                                                        {
                                                            desdif = Math.Abs(dec - Declivi);
                                                            lcoo.RemoveAt(lcoo.Count - 1);
                                                            lcoo.Add(coor);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        lcoo.Add(coor);
                                                        desdif = Math.Abs(dec - Declivi);
                                                    }
                                                    axVar = true;
                                                }
                                                else
                                                {
                                                    // A lower point outside the band ends the run, so
                                                    // the next in-band direction adds a new segment
                                                    // instead of replacing one.
                                                    axVar = false;
                                                    desdif = 1000;
                                                }
                                            }
                                        }
                                    }

                                    anda += Espa;

                                }

                                // Segments are created only after every station of this polyline
                                // has been processed.
                                foreach (var item in lcoo)
                                {
                                    
                                    // On a closed polyline a segment is drawn only if its far end
                                    // lies outside the boundary. A 100000-unit ray continues past
                                    // the far end in the segment's direction. By the even-odd
                                    // rule, an even number of crossings with the polyline means
                                    // the end point is outside.
                                    if (pl.Closed) //plinha fechada
                                    {
                                        double a1 = ms.Atan2(item[1].Y - item[0].Y, item[1].X - item[0].X);
                                        var p2 = PolarPoints(item[1], a1, 100000);
                                        var cor = new Point2dCollection { item[1], p2 };
                                        // The ray is a temporary polyline created through
                                        // CriaPlineLayer; it is opened for write and erased right
                                        // after the crossings are collected.
                                        ObjectId idc = CriaPlineLayer(cor, "0");
                                        Point3dCollection col = new Point3dCollection();
                                        var curv = (Entity)acT.GetObject(idc, OpenMode.ForRead);
                                        Polyline pc = idc.GetObject(OpenMode.ForWrite) as Polyline;
                                        // OnBothOperands keeps only crossings that lie on both the
                                        // ray and the selected polyline, not on their extensions.
                                        pc.IntersectWith(ent, Intersect.OnBothOperands, col, System.IntPtr.Zero, System.IntPtr.Zero);
                                        pc.Erase();
                                        

                                        if (col.Count % 2 == 0)
                                        {
                                            //add polilinha
                                            CriaPlineLayer(item, "0");
                                        }       
                                    }
                                    else
                                    {
                                        // Open polylines have no inside, so every segment is
                                        // drawn.
                                        CriaPlineLayer(item, "0");
                                    }
                                }

                                lcoo = new List<Point2dCollection>();

                            }

                        }
                        // The surface is rebuilt once after all polylines, before the single
                        // commit.
                        surf.Rebuild();
                        acT.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        // Only AutoCAD runtime exceptions are caught here, and they roll back the
                        // whole command, including the elevation reset on the polylines.
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        acT.Abort();
                    }
                }


            }
            
            // The cursor is reset whether or not the selection succeeded.
            System.Windows.Forms.Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Command that compares two selected lightweight polylines in 3D. It samples the first one
        /// about every 0.5 units and pairs each sample with the nearest point on the second. Both
        /// points are lifted onto the first surface, and the smallest and largest 3D distances are
        /// reported. The pairs found are drawn with CriaEstacaEsp, in red for the smallest and
        /// green for the largest.
        /// </summary>
        [CommandMethod("k615742614")]
        public static void d3d()
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.EditorInput.Editor ed = doc.Editor;
            Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;

            TypedValue[] acTypValAr = new TypedValue[1];

            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);


            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
            PromptSelectionResult acSSPrompt;
            acSSPrompt = ed.GetSelection(acSelFtr);

            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;

                Transaction acT = db.TransactionManager.StartTransaction();
                using (acT)
                {
                    try
                    {

                        ObjectId s = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.GetSurfaceIds()[0];
                        TinSurface surf = acT.GetObject(s, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinSurface;

                        // Exactly two objects must be selected; any other count commits without
                        // doing anything. The first object in the selection set is the one that is
                        // sampled.
                        if (acSSet.Count == 2)
                        {
                            ObjectId eId = acSSet.GetObjectIds()[0];
                            Polyline pl1 = acT.GetObject(eId, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                            Entity ent1 = (Entity)acT.GetObject(eId, OpenMode.ForWrite);

                            ObjectId eId2 = acSSet.GetObjectIds()[1];
                            Polyline pl2 = acT.GetObject(eId2, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                            Entity ent2 = (Entity)acT.GetObject(eId2, OpenMode.ForWrite);

                            {
                                if (pl1 != null && pl2 != null)
                                {
                                    // The step is the length divided into whole 0.5 pieces, so it
                                    // is never below 0.5: a length of 10.3 gives 20 pieces of
                                    // 0.515. Sampling runs from i = 0 to ciclos-1, so the far end
                                    // is not sampled. A polyline shorter than 0.5 gives no
                                    // samples, and the dialog then shows the starting extremes.
                                    int ciclos = Convert.ToInt32(Math.Truncate(pl1.Length / 0.5));
                                    double Anda = (pl1.Length / ciclos); // aumento em metros para percorrer a polilinha


                                    double menDis = double.MaxValue; // menor distancia entre a polilinhas
                                    double maiDis = double.MinValue; // maior distancia entre a polilinhas

                                    // koo and koo2 hold the 2D end points of the current shortest
                                    // and longest pairs. They stay empty if no sample qualifies,
                                    // and then no marker is drawn.
                                    List<Point2d> koo = new List<Point2d>();
                                    List<Point2d> koo2 = new List<Point2d>();

                                    for (int i = 0; i < ciclos; i++)
                                    {
                                        try
                                        {
                                            //Pegar ponto na pl1
                                            Point3d pt1 = pl1.GetPointAtDist(i * Anda); // primeiro iteraçao é 0 , assim esta no inicio
                                            // false keeps the closest point on the second polyline
                                            // itself rather than on its extension.
                                            Point3d pt2 = pl2.GetClosestPointTo(pt1, false); // ponto mais proximo da polilinha 2

                                            // A nearest point within 0.1 of either end of the
                                            // second polyline usually means the first polyline
                                            // runs past it, so the sample is skipped.
                                            if (pl2.GetDistAtPoint(pt2) < pl2.Length - 0.1 && pl2.GetDistAtPoint(pt2) > 0.1) // nao sao pontos extremidades
                                            {
                                                // Any exception in this block, such as a failed
                                                // elevation lookup, is swallowed by the empty catch
                                                // below, and the sample is skipped.
                                                double E1 = surf.FindElevationAtXY(pt1.X, pt1.Y); // encontrar cota 1
                                                double E2 = surf.FindElevationAtXY(pt2.X, pt2.Y); // encontrar cota 2
                                                Point3d nPt1 = new Point3d(pt1.X, pt1.Y, E1); //ponto 1 com cota
                                                Point3d nPt2 = new Point3d(pt2.X, pt2.Y, E2); //ponto 2 com cota
                                                // The distance is measured in 3D, so the elevation
                                                // difference between the two points counts.
                                                double DisEnt = nPt1.DistanceTo(nPt2); // distancia entre eles 

                                                // The comparisons are strict, so on a tie the
                                                // earlier sample is kept.
                                                if (DisEnt < menDis) // encontrado menor dstancia
                                                {
                                                    menDis = DisEnt;
                                                    koo = new List<Point2d>();
                                                    koo.Add(new Point2d(nPt1.X, nPt1.Y));
                                                    koo.Add(new Point2d(nPt2.X, nPt2.Y));
                                                }
                                                if (DisEnt > maiDis) // encontrado maior dstancia
                                                {
                                                    maiDis = DisEnt;
                                                    koo2 = new List<Point2d>();
                                                    koo2.Add(new Point2d(nPt1.X, nPt1.Y));
                                                    koo2.Add(new Point2d(nPt2.X, nPt2.Y));
                                                }
                                            }

                                        }
                                        catch
                                        {
                                        }

                                    }
                                    MessageBox.Show("Maior Distancia (VERDE): " + maiDis.ToString("0.00") + "\nMenor Distancia (VERMELHA): " + menDis.ToString("0.00"));

                                    if (koo.Count == 2) //exite alguma menor distancia
                                    {
                                        // The red marker goes on the shortest pair and the green
                                        // marker on the longest, matching the colours named in the
                                        // message.
                                        CriaEstacaEsp(koo[0], koo[1], Autodesk.AutoCAD.Colors.Color.FromRgb(255, 0, 0), "0", 0.5);
                                    }

                                    if (koo2.Count == 2) //exite alguma maior distancia
                                    {
                                        CriaEstacaEsp(koo2[0], koo2[1], Autodesk.AutoCAD.Colors.Color.FromRgb(0, 255, 0), "0", 0.5);
                                    }
                                }

                            }
                        }

                        // The surface is opened for write but is not changed or rebuilt by this
                        // command.
                        acT.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        acT.Abort();
                    }
                }


            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;

        }
         
        /// <summary>
        /// Command that reads a filter from a text file and applies it to the user's selection.
        /// Objects whose first object-data record matches the condition on the named field are
        /// recoloured with an ACI index or erased.
        /// </summary>
        [CommandMethod("k700700")]
        public static void FIL()
        {
            //atividade-09
            //filtro de desenho
            try
            {
                Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;
                Tables tables = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables;
                PromptSelectionResult acSSPrompt = ed.GetSelection();
                // The file holds the object type, field name, operator and colour index on its
                // first four lines, then one comparison value per line. It is read before the
                // selection is checked. A missing file, or one with fewer than four lines, ends
                // the command silently through the outermost catch.
                string[] linhas = File.ReadAllLines("c:\\teltano\\agrocad\\data\\ltransfer.txt");
                string objtipo = linhas[0]; // tipo objeto
                string campofiltro = linhas[1]; // nome campo
                string opera = linhas[2]; // operador
                string cor = linhas[3]; // cor, "0" apaga
                List<string> valores = new List<string>();
                // With no value lines nothing can match, so no object is changed.
                for (int k = 4; k < linhas.Length; k++)
                {
                    valores.Add(linhas[k]);
                }

                if (acSSPrompt.Status == PromptStatus.OK)
                {
                    using (Transaction trans = db.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            SelectionSet sset = acSSPrompt.Value;
                            for (int p = 0; p < sset.Count; p++)
                            {
                                ObjectId id = sset[p].ObjectId;
                                bool achou = false;
                                // Records from all object-data tables on the object are returned,
                                // but only the first one is examined.
                                using (Records tblRecs = tables.GetObjectRecords(0, id, Autodesk.Gis.Map.Constants.OpenMode.OpenForWrite, false))
                                {
                                    try
                                    {
                                        if (tblRecs.Count > 0) //Tem OD no objeto selecionado
                                        {
                                            Record rcd = tblRecs[0];
                                            Table tbl2 = tables[rcd.TableName];
                                            int valor = 0;
                                            double valor2 = 0;
                                            string valor3 = null;
                                            FieldDefinitions defs = tbl2.FieldDefinitions;
                                            // The field is looked up by name in the table of that
                                            // first record, and its type decides which comparison
                                            // block runs. Fields of any other type never match.
                                            int fieldIndex = defs.GetColumnIndex(campofiltro);
                                            FieldDefinition def = defs[fieldIndex];
                                            MapValue mapValue = rcd[fieldIndex];
                                            // An object matches if any value satisfies the
                                            // operator. With "/=" and the values A and B, a field
                                            // holding A still matches, because A differs from B.
                                            for (int i = 0; i < valores.Count; i++)
                                            {
                                                if (mapValue.Type == DataType.Integer)
                                                {
                                                    valor = mapValue.Int32Value;
                                                    // Numeric fields accept =, /=, >, >=, < and <=, and
                                                    // any other operator never matches. A value line
                                                    // that does not parse throws, and the object is
                                                    // skipped even if an earlier value already matched.
                                                    int y = System.Convert.ToInt32(valores[i]);
                                                    if ((opera == "=" && valor == y) || (opera == "/=" && valor != y) ||
                                                        (opera == ">" && valor > y) || (opera == ">=" && valor >= y) ||
                                                        (opera == "<" && valor < y) || (opera == "<=" && valor <= y))
                                                    {
                                                        achou = true;
                                                    }
                                                }
                                                if (mapValue.Type == DataType.Real)
                                                {
                                                    valor2 = mapValue.DoubleValue;
                                                    double y = System.Convert.ToDouble(valores[i]);
                                                    if ((opera == "=" && valor2 == y) || (opera == "/=" && valor2 != y) ||
                                                        (opera == ">" && valor2 > y) || (opera == ">=" && valor2 >= y) ||
                                                        (opera == "<" && valor2 < y) || (opera == "<=" && valor2 <= y))
                                                    {
                                                        achou = true;
                                                    }
                                                }
                                                if (mapValue.Type == DataType.Character)
                                                {
                                                    // Text fields are compared case-insensitively
                                                    // through ToUpper, and only the = and /= operators
                                                    // apply to them.
                                                    valor3 = mapValue.StrValue.ToUpper();
                                                    string y = valores[i].ToUpper();
                                                    if ((opera == "=" && valor3 == y) || (opera == "/=" && valor3 != y))
                                                    {
                                                        achou = true;
                                                    }
                                                }
                                            }

                                            if (achou)
                                            {
                                                // The object is cast to the type named in the file,
                                                // not its actual type. If the cast yields null, the
                                                // next call throws and the per-object catch skips
                                                // the object.
                                                if (objtipo == "LWPOLYLINE")
                                                {
                                                    Polyline pm = trans.GetObject(id, OpenMode.ForWrite) as Polyline;
                                                    // A colour of "0" erases the object; any other text
                                                    // is parsed as a 16-bit ACI colour index.
                                                    if (cor == "0")
                                                    {
                                                        pm.Erase();
                                                    }
                                                    else
                                                    {
                                                        pm.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, System.Convert.ToInt16(cor));
                                                    }
                                                }
                                                else
                                                {
                                                    DBPoint pm = trans.GetObject(id, OpenMode.ForWrite) as DBPoint;
                                                    if (cor == "0")
                                                    {
                                                        pm.Erase();
                                                    }
                                                    else
                                                    {
                                                        pm.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, System.Convert.ToInt16(cor));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            // A single commit covers all objects. An exception that escapes the
                            // per-object catch, for example from reading the records, aborts every
                            // change.
                            trans.Commit();
                        }
                        catch
                        {
                            trans.Abort();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies the same test as FIL to one object. The field CAMPO of the object's first
        /// object-data record is compared with each entry of LVALORES using OPERA, and true is
        /// returned if any entry matches. False is returned when the object has no records, or when
        /// any exception occurs, such as a missing field or an unparsable value.
        /// </summary>
        public static bool FILTRO_OD(Tables tables, string CAMPO, string OPERA, List<string>LVALORES,ObjectId id)
        {
            //atividade-09
            //filtro de desenho
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            try
            {
                // True here means the object matched.
                bool Atende=false;
                // The records are opened for write, although the record is only read here.
                using (Records tblRecs = tables.GetObjectRecords(0, id, Autodesk.Gis.Map.Constants.OpenMode.OpenForWrite, false))
                {
                    if (tblRecs.Count == 0) //Nao Tem OD no objeto selecionado
                    {
                        return false;
                    }
                    Record rcd = tblRecs[0];
                    int valor = 0;
                    double valor2 = 0;
                    string valor3 = null;
                    Table tbl2 = tables[rcd.TableName];
                    FieldDefinitions defs = tbl2.FieldDefinitions;
                    int fieldIndex = defs.GetColumnIndex(CAMPO);
                    FieldDefinition def = defs[fieldIndex];
                    MapValue mapValue = rcd[fieldIndex];
                    // Same rules as FIL: numeric fields accept =, /=, >, >=, < and <=; text fields
                    // accept = and /= ignoring case; fields of other types and unknown operators
                    // never match.
                    for (int i = 0; i < LVALORES.Count; i++)
                    {
                        if (mapValue.Type == DataType.Integer)
                        {
                            valor = mapValue.Int32Value;
                            // A value that does not parse as an int throws, and the catch returns
                            // false even if an earlier value already matched.
                            int y = System.Convert.ToInt32(LVALORES[i]);
                            if (OPERA == "=")
                            {
                                if (valor == y)
                                {
                                    Atende = true;
                                }
                            }
                            if (OPERA == "/=")
                            {
                                if (valor != y)
                                {
                                    Atende = true;
                                }
                            }
                            if (OPERA == ">")
                            {
                                if (valor > y)
                                {
                                    Atende = true;
                                }
                            }
                            if (OPERA == ">=")
                            {
                                if (valor >= y)
                                {
                                    Atende = true;
                                }
                            }
                            if (OPERA == "<")
                            {
                                if (valor < y)
                                {
                                    Atende = true;
                                }
                            }
                            if (OPERA == "<=")
                            {
                                if (valor <= y)
                                {
                                    Atende = true;
                                }
                            }
                        }
                        if (mapValue.Type == DataType.Real)
                        {
                            valor2 = mapValue.DoubleValue;
                            // Real values are compared exactly, so a value written as 2.1 matches
                            // only if the stored double is the same double.
                            double y = System.Convert.ToDouble(LVALORES[i]);
                            if (OPERA == "=")
                            {
                                if (valor2 == y)
                                {
                                    Atende = true;
                                }
                            }
                            if (OPERA == "/=")
                            {
                                if (valor2 != y)
                                {
                                    Atende = true;
                                }
                            }
                            if (OPERA == ">")
                            {
                                if (valor2 > y)
                                {
                                    Atende = true;
                                }
                            }
                            if (OPERA == ">=")
                            {
                                if (valor2 >= y)
                                {
                                    Atende = true;
                                }
                            }
                            if (OPERA == "<")
                            {
                                if (valor2 < y)
                                {
                                    Atende = true;
                                }
                            }
                            if (OPERA == "<=")
                            {
                                if (valor2 <= y)
                                {
                                    Atende = true;
                                }
                            }
                        }
                        if (mapValue.Type == DataType.Character)
                        {
                            // The stored text and each value are upper-cased, so "abc" equals
                            // "ABC".
                            valor3 = mapValue.StrValue.ToUpper();
                            string y = LVALORES[i].ToUpper();
                            if (OPERA == "=")
                            {
                                if (valor3 == y)
                                {
                                    Atende = true;
                                }
                            }
                            if (OPERA == "/=")
                            {
                                if (valor3 != y)
                                {
                                    Atende = true;
                                }
                            }
                        }
                    }
                    return Atende;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Command that moves each selected object to the elevation stored in a field of its first
        /// object-data record. The field name and object type come from the LISP variables CAMPO
        /// and TIPOBJ. A new PARALELISMO window is shown as a progress bar while the objects are
        /// processed.
        /// </summary>
        [CommandMethod("k4131")]
        public static void AJEL()
        {
            try
            {
                Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor ed1 = doc.Editor;
                Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;
                Tables tables = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables;
                PromptSelectionResult acSSPrompt = ed.GetSelection();
                // Both names are upper-cased, so TIPOBJ must read LWPOLYLINE in any case for
                // objects to be treated as polylines. Any other value treats them as points.
                string CAMPO = doc.GetLispSymbol("CAMPO").ToString().ToUpper();// nome campo
                string TIPOBJ = doc.GetLispSymbol("TIPOBJ").ToString().ToUpper();// tipo objeto
                if (acSSPrompt.Status == PromptStatus.OK)
                {
                    SelectionSet sset = acSSPrompt.Value;
                    PARALELISMO FormComp = new PARALELISMO();
                    FormComp.Show();

                    // The progress bar runs from 0 to the number of selected objects, one step per
                    // object.
                    FormComp.andamento.Maximum = sset.Count;
                    FormComp.andamento.Minimum = 0;
                    FormComp.andamento.Value = 0;
                    FormComp.txtAndamento.Visible = false;
                    for (int p = 0; p < sset.Count; p++)
                    {
                        // Progress advances before the object is handled, so skipped objects still
                        // count toward the total.
                        FormComp.andamento.Value = FormComp.andamento.Value + 1;
                        ObjectId id = acSSPrompt.Value.GetObjectIds()[p];
                        using (Records tblRecs = tables.GetObjectRecords(0, id, Autodesk.Gis.Map.Constants.OpenMode.OpenForWrite, false))
                        {
                            try
                            {
                                if (tblRecs.Count > 0) //Tem OD no objeto selecionado
                                {
                                    Record rcd = tblRecs[0];
                                    // valor starts at 0, so integer and real fields yield their
                                    // own value. A text field is parsed as a double using the
                                    // current culture, and a non-number skips the object.
                                    double valor = 0;
                                    Table tbl2 = tables[rcd.TableName];
                                    FieldDefinitions defs = tbl2.FieldDefinitions;
                                    int fieldIndex = defs.GetColumnIndex(CAMPO);
                                    FieldDefinition def = defs[fieldIndex];
                                    MapValue mapValue = rcd[fieldIndex];
                                    if (mapValue.Type == DataType.Integer)
                                    {
                                        valor += mapValue.Int32Value;
                                    }
                                    if (mapValue.Type == DataType.Real)
                                    {
                                        valor += mapValue.DoubleValue;
                                    }
                                    // A field of any other type leaves valor at 0, and the object
                                    // is then set to elevation 0.
                                    if (mapValue.Type == DataType.Character)
                                    {
                                        valor = Convert.ToDouble(mapValue.StrValue);
                                    }

                                    // Each object gets its own transaction, so objects already
                                    // committed keep their new elevation if a later one fails.
                                    using (Transaction trans = db.TransactionManager.StartTransaction())
                                    {
                                        try
                                        {
                                            DBObject selObj1 = trans.GetObject(id, OpenMode.ForWrite);
                                            // Polylines receive the value as their Elevation;
                                            // points keep their X and Y and take it as Z. A cast
                                            // that does not fit the actual object yields null, the
                                            // assignment throws, and the object is left unchanged.
                                            if (TIPOBJ == "LWPOLYLINE")
                                            {
                                                Polyline pm = selObj1 as Polyline;
                                                pm.Elevation = valor;
                                            }
                                            else
                                            {
                                                DBPoint pm = selObj1 as DBPoint;
                                                pm.Position = new Point3d(pm.Position.X, pm.Position.Y, valor);
                                            }
                                            trans.Commit();
                                        }
                                        catch
                                        {
                                            trans.Abort();
                                        }
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }
                    }
                    // Reached only after the loop. Per-object failures are swallowed above, so the
                    // window closes once every object has been tried.
                    FormComp.Close();
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
