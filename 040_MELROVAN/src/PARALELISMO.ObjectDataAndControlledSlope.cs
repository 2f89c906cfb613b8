/*
 * Copies Map object data from parent entities to child entities listed in a handle file, with
 * helpers that attach, create or update object data records and carry XData strings between
 * polylines. It also traces controlled-slope flow lines over the first TIN surface of the Civil
 * drawing. Each sample along a triangle edge is scored by how close its percent slope from a start
 * point is to a reference value of -0.5. The tracing pair works through the class fields TRIS and
 * LLPTS: slope_controlado resets both, and FluxoSlopeControlada records each triangle it visits in
 * TRIS and adds each finished path to LLPTS. Branch paths are added before the path that spawned
 * them, and slope_controlado then draws every collected path as a polyline on layer "0".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGK_Translation_Loader;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Gis.Map;
using Autodesk.Gis.Map.Constants;
using Autodesk.Gis.Map.ObjectData;
using Autodesk.Gis.Map.Project;
using Autodesk.Gis.Map.Utilities;
using Autodesk.Windows;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using OpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;
using Table = Autodesk.Gis.Map.ObjectData.Table;
using DataType = Autodesk.Gis.Map.Constants.DataType;

namespace MELROVAN
{
    public partial class PARALELISMO : Form
    {
        /// <summary>
        /// Works in two passes. The first pass reads parent records into three parallel lists:
        /// table name, row values and child id share the same index. The second pass replays each
        /// row onto its child through AtachaTabOD. The lists are filled before any attaching
        /// starts, so every read finishes before the first write.
        /// </summary>
        [CommandMethod("CopiaODS")]
        public void CopiaTabelasOD()
        {
            Cursor.Current = Cursors.WaitCursor;
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            Tables TABELAS = HostMapApplicationServices.Application.ActiveProject.ODTables;

            // The transaction is only used to scope the reads, and the using block below disposes
            // it whatever the outcome.
            Transaction TR = db.TransactionManager.StartTransaction();

            List<List<string>> FileHandles = new List<List<string>>();
            string[] Handles = File.ReadAllLines(@"c:\teltano\agrocad\data\handles.txt");
            // The loop starts at 1, so the first line of the file is always skipped as a header.
            for (int i = 1; i < Handles.Length; i++)
            {
                string h = Handles[i].Trim();
                if (h != "")
                {
                    string[] handle = h.Split(';');
                    // Lines with fewer or more than two ';'-separated fields are dropped without
                    // notice. For example "1A3;2F0" is kept and "1A3;2F0;X" is not.
                    if (handle.Count() == 2)
                    {
                        FileHandles.Add(handle.ToList());
                    }
                }
            }
            // Entry k in COLLECTION, TABELA and LTN all describe one record to copy, so the three
            // lists must always grow together.
            ObjectIdCollection COLLECTION = new ObjectIdCollection();
            List<List<object>> TABELA = new List<List<object>>();
            var LTN = new List<string>();
            using (TR)
            {
                try
                {
                    foreach (List<string> h in FileHandles)
                    {
                        string handlePAI = h[0];
                        string handleFILHO = h[1];
                        ObjectId objIdPAI = ObjectId.Null;
                        ObjectId objIdFILHO = ObjectId.Null;
                        try
                        {
                            // Handles are hexadecimal text, so "2F0" becomes 752. A parse error or
                            // an unknown handle drops into the catch and nulls both ids, which
                            // skips the whole pair.
                            Int64 handlePAIint = Convert.ToInt64(handlePAI, 16);
                            Handle handPAI = new Handle(handlePAIint);
                            objIdPAI = db.GetObjectId(false, handPAI, 0);

                            Int64 handleFILHOint = Convert.ToInt64(handleFILHO, 16);
                            Handle HANF = new Handle(handleFILHOint);
                            objIdFILHO = db.GetObjectId(false, HANF, 0);
                        }
                        catch
                        {
                            objIdPAI = ObjectId.Null;
                            objIdFILHO = ObjectId.Null;
                        }
                        if (objIdPAI != ObjectId.Null && objIdFILHO != ObjectId.Null)
                        {
                            // The first argument 0 with GetObjectRecords returns records from
                            // every table attached to the parent, so one parent line can yield
                            // several rows, one per record.
                            using (Records recordsAtached = TABELAS.GetObjectRecords(0, objIdPAI, Autodesk.Gis.Map.Constants.OpenMode.OpenForRead, false))
                            {
                                if (recordsAtached.Count > 0)
                                {
                                    for (int i = 0; i < recordsAtached.Count; i++)  // LOOP Records multiplos para o objeto
                                    {
                                        Record r = recordsAtached[i];
                                        Table tabPAI = TABELAS[r.TableName];
                                        List<object> linha = new List<object>();
                                        for (int j = 0; j < r.Count; j++)  // Campos do Record
                                        {
                                            string nomecampo = tabPAI.FieldDefinitions[j].Name;
                                            MapValue val = r[j];
                                            // Values are stored as boxed int, double, string or
                                            // Point3d. Any other field type becomes the integer 0,
                                            // so its original value is not copied.
                                            switch (val.Type)
                                            {
                                                case DataType.Integer:
                                                    int inteiro = val.Int32Value;
                                                    linha.Add(inteiro);
                                                    break;
                                                case DataType.Real:
                                                    double foat = val.DoubleValue;
                                                    linha.Add(foat);
                                                    break;
                                                case DataType.Character:
                                                    string texto = val.StrValue;
                                                    linha.Add(texto);
                                                    break;
                                                case DataType.Point:
                                                    Point3d ponto = val.Point;
                                                    linha.Add(ponto);
                                                    break;
                                                default:
                                                    linha.Add(0);
                                                    break;
                                            }
                                        }
                                        // All three adds sit in one block, which keeps the
                                        // parallel lists aligned.
                                        try
                                        {
                                            LTN.Add(r.TableName);
                                            TABELA.Add(linha);
                                            COLLECTION.Add(objIdFILHO);
                                        }
                                        catch { }
                                    }
                                }
                            }
                        }
                    }
                    TR.Commit();
                }
                catch { TR.Abort(); }
            }
            // If no pair produced any record, LTN is empty and there is nothing to copy.
            if (LTN.Count == 0)
            {
                Cursor.Current = Cursors.Default;
                return;
            }
            // tabPAI1 caches the Table of the previous row and is fetched again only when the
            // table name changes. Consecutive rows from the same table therefore share one lookup.
            string tabISRECORD = LTN[0];
            string tabRECORD = LTN[0];
            Table tabPAI1 = TABELAS[tabRECORD];
            for (int j = 0; j < COLLECTION.Count; j++)
            {
                try
                {
                    tabRECORD = LTN[j];
                    if (tabRECORD != tabISRECORD)
                    {
                        tabPAI1 = TABELAS[tabRECORD];
                    }
                    tabISRECORD = tabRECORD;

                    // A failure on one row is swallowed, and the loop goes on with the next row.
                    AtachaTabOD(tabPAI1, TABELA[j], COLLECTION[j]);
                }
                catch { }
            }
            Cursor.Current = Cursors.Default;
            // The completion message is shown even when individual attaches failed. Only an empty
            // LTN returns early without it.
            MessageBox.Show(I18n.TXT("@SEL_string19"));
        }

        /// <summary>
        /// Attaches one default-initialised record of the named table to the entity. If the table
        /// is not defined in the drawing's project, it returns without a message.
        /// </summary>
        private static void AtachaTabela(Document doc, ObjectId entId, string OD_TABLE)
        {
            ProjectModel projectModel = HostMapApplicationServices.Application.GetProjectForDB(doc.Database);
            if (!projectModel.ODTables.IsTableDefined(OD_TABLE))
            {
                return;
            }
            Table table = projectModel.ODTables[OD_TABLE];
            using (Record record = Record.Create())
            {
                table.InitRecord(record);
                table.AddRecord(record, entId);
            }
        }

        /// <summary>
        /// Returns empty strings for any of the three XData applications that are missing. When an
        /// application holds several 1000 (string) values, the last one wins. The table and record
        /// come straight from GetODRecords without being inspected here.
        /// </summary>
        public static (string AGKEXPORT, string AGKDATA, string AGKGROUP, Table TABELA, Record REGISTRO) reconhece_cla(Polyline lwp, Tables TABLES)
        {
            (Table TABELA, Record REGISTRO) tup = GetODRecords(TABLES, lwp.ObjectId);
            var tabPAI = tup.TABELA;
            var bRECORD = tup.REGISTRO;
            string AGKEXPORT = "";
            string AGKDATA = "";
            string AGKGROUP = "";
            // Each application's buffer is read independently, so a missing AGKEXPORT does not
            // stop AGKDATA or AGKGROUP from being read.
            ResultBuffer resBuf = lwp.GetXDataForApplication("AGKEXPORT");
            if (resBuf != null)
            {
                foreach (TypedValue tv in resBuf.AsArray())
                {
                    if (tv.TypeCode == 1000)
                    {
                        AGKEXPORT = tv.Value.ToString();
                    }
                }
            }
            resBuf = lwp.GetXDataForApplication("AGKDATA");
            if (resBuf != null)
            {
                foreach (TypedValue tv in resBuf.AsArray())
                {
                    if (tv.TypeCode == 1000)
                    {
                        AGKDATA = tv.Value.ToString();
                    }
                }
            }
            resBuf = lwp.GetXDataForApplication("AGKGROUP");
            if (resBuf != null)
            {
                foreach (TypedValue tv in resBuf.AsArray())
                {
                    if (tv.TypeCode == 1000)
                    {
                        AGKGROUP = tv.Value.ToString();
                    }
                }
            }
            return (AGKEXPORT, AGKDATA, AGKGROUP, tabPAI, bRECORD);
        }

        /// <summary>
        /// Writes back only the XData strings that are non-empty, which makes an empty string mean
        /// "leave this application absent". lwpNova must be open for write, and each application
        /// name must already be registered in the drawing for the assignment to succeed.
        /// </summary>
        public static void aplica_cla(string AGKEXPORT, string AGKDATA, string AGKGROUP, Polyline lwpNova, Table TABELA, Record REGISTRO, Document doc)
        {
            if (AGKEXPORT != "")
            {
                ResultBuffer resBuf = new ResultBuffer(new TypedValue[] {
                            new TypedValue (1001, "AGKEXPORT"),
                            new TypedValue (1000, AGKEXPORT)});
                // Assigning XData with one application's buffer replaces only that application's
                // data. This lets the three successive assignments accumulate on the same polyline
                // instead of overwriting each other.
                lwpNova.XData = resBuf;
                resBuf.Dispose();
            }

            if (AGKDATA != "")
            {
                ResultBuffer resBuf = new ResultBuffer(new TypedValue[] {
                            new TypedValue (1001, "AGKDATA"),
                            new TypedValue (1000, AGKDATA)});
                lwpNova.XData = resBuf;
                resBuf.Dispose();
            }
            if (AGKGROUP != "")
            {
                ResultBuffer resBuf = new ResultBuffer(new TypedValue[] {
                            new TypedValue (1001, "AGKGROUP"),
                            new TypedValue (1000, AGKGROUP)});
                lwpNova.XData = resBuf;
                resBuf.Dispose();
            }
        }

        /// <summary>
        /// Attaches a caller-built record instead of a default one. The caller keeps ownership of
        /// RECORD, and any exception, including a failed AddRecord, is swallowed silently.
        /// </summary>
        public static void AttachOdData2(ObjectId entId, string OD_TABLE, Record RECORD)
        {
            try
            {
                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor ed = doc.Editor;
                ProjectModel projectModel = HostMapApplicationServices.Application.GetProjectForDB(doc.Database);
                // A missing table is only reported on the command line, and the method then
                // returns without attaching anything.
                if (!projectModel.ODTables.IsTableDefined(OD_TABLE))
                {
                    doc.Editor.WriteMessage("\nOD Table {0} does not exist!\n", new object[]
                    {
                    OD_TABLE
                    });
                    return;
                }
                Table table = projectModel.ODTables[OD_TABLE];
                table.AddRecord(RECORD, entId);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same flow as AttachOdData2, but it builds a default record through InitRecord and
        /// disposes it once AddRecord has copied it to the entity.
        /// </summary>
        public static void AttachOdData(ObjectId entId, string OD_TABLE)
        {
            try
            {
                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor ed = doc.Editor;

                ProjectModel projectModel = HostMapApplicationServices.Application.GetProjectForDB(doc.Database);
                if (!projectModel.ODTables.IsTableDefined(OD_TABLE))
                {
                    doc.Editor.WriteMessage("\nOD Table {0} does not exist!\n", new object[]
                    {
                    OD_TABLE
                    });
                    return;
                }
                Table table = projectModel.ODTables[OD_TABLE];
                using (Record record = Record.Create())
                {
                    table.InitRecord(record);
                    table.AddRecord(record, entId);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ensures the object has at least one record of TableName, then writes value into the
        /// column named columnName in every such record. It returns true even if no field matches
        /// the column name. Only MapException is caught here; the table lookup on the next line
        /// runs outside the try.
        /// </summary>
        public static bool AddOrUpdODGeneric(string TableName, ObjectId objectID, string columnName, string value)
        {
            Table tableODApontadores = HostMapApplicationServices.Application.ActiveProject.ODTables[TableName];
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            int numberOfRecords = 0;
            try
            {
                using (Application.DocumentManager.MdiActiveDocument.LockDocument()) //precisa desta instrucao pois esta aberta a tela do painel
                {
                    using (Autodesk.Gis.Map.ObjectData.Records recordsApontador = tableODApontadores.GetObjectTableRecords(0, objectID, Autodesk.Gis.Map.Constants.OpenMode.OpenForRead, false))
                    {
                        numberOfRecords = recordsApontador.Count; // Retrieve number of records retrieved
                    }
                    // A default record is created only when none exists, so calling this
                    // repeatedly never stacks duplicate records.
                    if (numberOfRecords == 0)
                    {
                        Autodesk.Gis.Map.ObjectData.Record record = Autodesk.Gis.Map.ObjectData.Record.Create();
                        tableODApontadores.InitRecord(record);
                        tableODApontadores.AddRecord(record, objectID);
                    }

                    // The records are reopened for write after the possible AddRecord, so a
                    // freshly attached record is included in the update.
                    using (Autodesk.Gis.Map.ObjectData.Records recordsApontador = tableODApontadores.GetObjectTableRecords(0, objectID, Autodesk.Gis.Map.Constants.OpenMode.OpenForWrite, false))
                    {
                        // An empty set at this point means the attach above did not take effect,
                        // and false is returned.
                        if (recordsApontador.Count == 0)
                        {
                            ed.WriteMessage("\nObject Data attachment failed.");
                            return false;
                        }
                        foreach (Autodesk.Gis.Map.ObjectData.Record recordApontador in recordsApontador)
                        {
                            for (int j = 0; j < recordApontador.Count; j++)
                            {
                                // The name match uses CompareTo equality, and the loop stops at
                                // the first matching field of each record.
                                if (tableODApontadores.FieldDefinitions[j].Name.CompareTo(columnName) == 0)
                                {
                                    recordApontador[j].Assign(value);
                                    recordsApontador.UpdateRecord(recordApontador);
                                    break;
                                }
                            }
                        }
                    }
                }
                // true is returned once the loops end, whether or not a column matched.
                return true;
            }
            catch (Autodesk.Gis.Map.MapException exc)
            {
                MessageBox.Show("ERROR:" + Environment.NewLine + exc.Message + Environment.NewLine + exc.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// For every triangle of the first surface, searches the three edges for the point whose
        /// slope from the triangle's centroid is closest to SLOPE_REF. It then draws a two-point
        /// polyline from the centroid to that point. All triangles are handled inside one
        /// transaction.
        /// </summary>
        public static void slope_controlado_por_triangulo()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;

            Transaction TR = doc.Database.TransactionManager.StartTransaction();
            using (TR)
            {
                try
                {
                    // The reference is a percent slope, so -0.5 means a 0.5 % fall. For example, a
                    // point 20 units away and 0.1 lower gives (-0.1/20)*100 = -0.5, which is an
                    // exact match.
                    double SLOPE_REF = -0.5;
                    // GetSurfaceIds()[0] takes whichever surface is listed first, and it throws if
                    // the drawing has none.
                    ObjectId surfaceId = CivilApplication.ActiveDocument.GetSurfaceIds()[0];
                    TinSurface oSurface = TR.GetObject(surfaceId, OpenMode.ForRead) as TinSurface;
                    foreach (TinSurfaceTriangle Triangulo in oSurface.Triangles)
                    {
                        Point3d PT1 = Triangulo.Vertex1.Location;
                        Point3d PT2 = Triangulo.Vertex2.Location;
                        Point3d PT3 = Triangulo.Vertex3.Location;

                        List<Point3d> vertices = new List<Point3d>() { PT1, PT2, PT3 };
                        // The centroid is the mean of the three vertices in plan. It lies inside a
                        // non-degenerate triangle, which keeps the distance d below non-zero.
                        Point2d CENTRO = new Point2d((double)((PT1.X + PT2.X + PT3.X) / 3), (double)((PT1.Y + PT2.Y + PT3.Y) / 3));

                        Point2d a = new Point2d();
                        double ZT = 0;
                        // A failed elevation query yields 0 instead of aborting, so the triangle
                        // is still processed with that elevation.
                        try { ZT = oSurface.FindElevationAtXY(CENTRO.X, CENTRO.Y); }
                        catch { ZT = 0; }

                        // Plan lengths of edges 1-2, 2-3 and 3-1. Together with the Atan2 bearings
                        // below, they drive the sampling walk for edge i starting from vertex i.
                        double delta1 = Math.Sqrt(Math.Pow(PT2.X - PT1.X, 2) + Math.Pow(PT2.Y - PT1.Y, 2));
                        double delta2 = Math.Sqrt(Math.Pow(PT3.X - PT2.X, 2) + Math.Pow(PT3.Y - PT2.Y, 2));
                        double delta3 = Math.Sqrt(Math.Pow(PT1.X - PT3.X, 2) + Math.Pow(PT1.Y - PT3.Y, 2));

                        List<double> delta = new List<double>() { delta1, delta2, delta3 };
                        double DALT1 = Math.Atan2((PT2.Y - PT1.Y), (PT2.X - PT1.X));
                        double DALT2 = Math.Atan2((PT3.Y - PT2.Y), (PT3.X - PT2.X));
                        double DALT3 = Math.Atan2((PT1.Y - PT3.Y), (PT1.X - PT3.X));

                        List<double> alt = new List<double>() { DALT1, DALT2, DALT3 };

                        double _DZ = 0;
                        double D1 = 0;
                        double DCH = double.MaxValue;
                        Point2d PT4 = new Point2d();

                        for (int i = 0; i < 3; i++)
                        {
                            // PolarPoints is called with the start vertex, the edge bearing and
                            // distance p, and p steps by 0.01 up to the edge length. A 10-unit
                            // edge therefore costs about 1001 elevation queries.
                            for (double p = 0; p <= delta[i]; p = p + 0.01)
                            {
                                a = PolarPoints(new Point2d(vertices[i].X, vertices[i].Y), alt[i], p);
                                double _ZT = 0;
                                try { _ZT = oSurface.FindElevationAtXY(a.X, a.Y); }
                                catch { _ZT = 0; }
                                double d = Math.Sqrt(Math.Pow(a.X - CENTRO.X, 2) + Math.Pow(a.Y - CENTRO.Y, 2));
                                // The slope is the rise from the centroid divided by the plan
                                // distance, times 100, in percent.
                                double _SLOPE = ((_ZT - ZT) / (d)) * 100;
                                // DCH keeps the smallest deviation across all three edges. The
                                // first sample always wins because DCH starts at double.MaxValue,
                                // and ties keep the earlier sample.
                                if (Math.Abs(_SLOPE - SLOPE_REF) < DCH)
                                {
                                    DCH = Math.Abs(_SLOPE - SLOPE_REF);
                                    _DZ = Math.Atan2(a.Y - CENTRO.Y, a.X - CENTRO.X);
                                    // D1 is a quarter of the winning distance. For example, a
                                    // 12-unit distance gives 3.
                                    D1 = d * 0.25;
                                    PT4 = a;
                                }
                            }
                        }
                        // SLPTS holds a segment of length 2*D1 centred on the centroid along the
                        // winning bearing _DZ. Its third point lies D1/2.5 from the segment's far
                        // end, at 150 degrees back from _DZ; with D1 = 3 that is 1.2 units.
                        Point2dCollection SLPTS = new Point2dCollection();
                        SLPTS.Add(PolarPoints(CENTRO, _DZ, -D1));
                        SLPTS.Add(PolarPoints(CENTRO, _DZ, D1));
                        SLPTS.Add(PolarPoints(SLPTS[1], _DZ - (150 * Math.PI / 180), D1 / 2.5));

                        Point2dCollection SLOPE = new Point2dCollection();
                        SLOPE.Add(CENTRO);
                        SLOPE.Add(PT4);
                        // Only the centroid-to-best-point pair is drawn, on layer "0".
                        CriaPlineLayer(SLOPE, "0", false);
                    }
                    // An AutoCAD runtime exception in any triangle aborts the whole transaction,
                    // and any other exception type is not caught here.
                    TR.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception exc) { MessageBox.Show(exc.Message.ToString()); TR.Abort(); }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Asks for a start point, finds the surface triangle under it, and lets
        /// FluxoSlopeControlada fill LLPTS with the main path and its branches. Each path is then
        /// drawn as a polyline.
        /// </summary>
        public static void slope_controlado()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            PromptPointResult PT1;
            PromptPointOptions SLOPEpt = new PromptPointOptions("");
            // The surface id is taken before the prompt, so a drawing without surfaces throws
            // before any point is asked for.
            ObjectId surfaceId = CivilApplication.ActiveDocument.GetSurfaceIds()[0];
            SLOPEpt.Message = "\nClique no ponto de início: ";
            PT1 = ed.GetPoint(SLOPEpt);
            // Only Cancel returns early; every other prompt status goes on with the returned
            // value.
            if (PT1.Status == PromptStatus.Cancel) { return; }
            Point3d PT = PT1.Value;
            double SLOPE_REF = -0.5;
            Transaction TR = db.TransactionManager.StartTransaction();
            // TRIS and LLPTS are shared by every level of the recursion. They are reset here, so
            // each run starts with no visited triangles and no paths.
            TRIS = new List<TinSurfaceTriangle>();
            using (TR)
            {
                try
                {
                    TinSurface oSurface = TR.GetObject(surfaceId, OpenMode.ForRead) as TinSurface;
                    // The triangle is found inside the handler, so a point off the surface is
                    // reported and the transaction is disposed.
                    TinSurfaceTriangle TRI = oSurface.FindTriangleAtXY(PT.X, PT.Y);
                    LLPTS = new List<Point2dCollection>();

                    Cursor.Current = Cursors.WaitCursor;
                    // All drawing happens after the tracing ends, so LLPTS holds the complete set
                    // of paths by then.
                    FluxoSlopeControlada(PT, SLOPE_REF, oSurface, TRI);

                    foreach (Point2dCollection P2d in LLPTS)
                    {
                        CriaPlineLayer(P2d, "0", false);
                    }
                    Cursor.Current = Cursors.Default;
                    TR.Commit();
                }
                catch (System.Exception exc)
                {
                    MessageBox.Show(exc.Message.ToString());
                    TR.Abort();
                }
            }
        }

        /// <summary>
        /// Walks from PT across the surface one triangle at a time. In each triangle it picks the
        /// edge point whose slope from PT is closest to SLOPE_REF and steps across that edge. The
        /// best points on the other edges start recursive branches into unvisited neighbours.
        /// Because every step and every branch needs a triangle not yet in TRIS, the total work is
        /// bounded by the number of triangles.
        /// </summary>
        public static void FluxoSlopeControlada(Point3d PT, double SLOPE_REF, TinSurface oSurface, TinSurfaceTriangle TRI)
        {
            // The entry triangle is marked visited first, so no branch can re-enter it.
            TRIS.Add(TRI);

            List<TinSurfaceEdge> EDGES = new List<TinSurfaceEdge> { TRI.Edge1, TRI.Edge2, TRI.Edge3 };

            Point2dCollection SLOPE = new Point2dCollection();
            // Only plan coordinates are kept. The Z of PT is ignored because elevations are always
            // re-read from the surface.
            SLOPE.Add(new Point2d(PT.X, PT.Y));


            bool CONTINUA = true;
            int NEDGE = -1;


            while (CONTINUA)
            {

                Point3d PT1 = TRI.Vertex1.Location;
                Point3d PT2 = TRI.Vertex2.Location;
                Point3d PT3 = TRI.Vertex3.Location;

                var vertices = new List<Point3d> { PT1, PT2, PT3 };
                Point2d a = new Point2d();
                double ZT = 0;
                // The elevation is read at the current PT, which moves to the crossing point after
                // each step. Each step's slope is therefore measured from where the path entered
                // the triangle.
                try { ZT = oSurface.FindElevationAtXY(PT.X, PT.Y); }
                catch { ZT = 0; }


                double delta1 = Math.Sqrt(Math.Pow(PT2.X - PT1.X, 2) + Math.Pow(PT2.Y - PT1.Y, 2));
                double delta2 = Math.Sqrt(Math.Pow(PT3.X - PT2.X, 2) + Math.Pow(PT3.Y - PT2.Y, 2));
                double delta3 = Math.Sqrt(Math.Pow(PT1.X - PT3.X, 2) + Math.Pow(PT1.Y - PT3.Y, 2));

                var delta = new List<double> { delta1, delta2, delta3 };
                double DALT1 = Math.Atan2((PT2.Y - PT1.Y), (PT2.X - PT1.X));
                double DALT2 = Math.Atan2((PT3.Y - PT2.Y), (PT3.X - PT2.X));
                double DALT3 = Math.Atan2((PT1.Y - PT3.Y), (PT1.X - PT3.X));
                var alt = new List<double> { DALT1, DALT2, DALT3 };
                var MENOR = new List<double>();

                Point2d PT4 = new Point2d();
                Point2d PT5 = new Point2d();

                int NAR = 0;
                int NAC = 0;
                double DCH = double.MaxValue;

                var PT4s = new List<Point2d>();
                var NARs = new List<int>();

                for (int i = 0; i < 3; i++)
                {
                    if (i != NEDGE)
                    {
                        // _DCH is the per-edge best. If no sample on an edge improves on it, NAR
                        // and PT4 keep the values from the previous edge.
                        double _DCH = double.MaxValue;
                        for (double p = 0; p <= delta[i]; p = p + 0.01)
                        {
                            a = PolarPoints(new Point2d(vertices[i].X, vertices[i].Y), alt[i], p);
                            double _ZT = 0;
                            try { _ZT = oSurface.FindElevationAtXY(a.X, a.Y); }
                            catch { _ZT = 0; }
                            double d = Math.Sqrt(Math.Pow(a.X - PT.X, 2) + Math.Pow(a.Y - PT.Y, 2));
                            // If PT lies on a sampled point, d is 0 and the slope is NaN or
                            // infinite. Such a sample fails the comparison and is never chosen.
                            double _SLOPE = ((_ZT - ZT) / (d)) * 100;
                            if (Math.Abs(_SLOPE - SLOPE_REF) < _DCH)
                            {
                                _DCH = Math.Abs(_SLOPE - SLOPE_REF);
                                PT4 = a;
                                NAR = i;
                            }
                        }
                        // MENOR, PT4s and NARs are parallel per scanned edge. PT4s and NARs drive
                        // the branching below.
                        MENOR.Add(_DCH);
                        PT4s.Add(PT4);
                        NARs.Add(NAR);

                        // Tracks the overall winner across edges. With edges scoring 0.3, 0.1 and
                        // 0.7, edge 1 becomes NAC and its point becomes PT5.
                        if (_DCH < DCH)
                        {
                            DCH = _DCH;
                            NAC = NAR;
                            PT5 = PT4;
                        }
                    }
                }
                // From here NAR and PT4 refer to the winning edge, which the main path follows.
                NAR = NAC;
                PT4 = PT5;

                try
                {
                    // Every scanned edge except the winner can start a branch from its own best
                    // point. Any exception here ends the remaining branches of this step, but the
                    // main path still goes on.
                    for (int i = 0; i < NARs.Count; i++) //Isto no INTERNO
                    {
                        if (NARs[i] != NAR)
                        {
                            TinSurfaceTriangle NTRI;
                            // The neighbour is whichever of the edge's two triangles is not the
                            // current one.
                            if (EDGES[NARs[i]].Triangle1.Equals(TRI))
                            {
                                NTRI = EDGES[NARs[i]].Triangle2;
                            }
                            else
                            {
                                NTRI = EDGES[NARs[i]].Triangle1;
                            }
                            if (!TRIS.Contains(NTRI))
                            {
                                // The branch runs to completion and adds its own path to LLPTS
                                // before this path does. Its start Z of 0 is not used for
                                // elevation.
                                FluxoSlopeControlada(new Point3d(PT4s[i].X, PT4s[i].Y, 0), SLOPE_REF, oSurface, NTRI);
                            }
                        }
                    }

                }
                catch { }

                // The crossing point on the winning edge becomes the next vertex of this path.
                SLOPE.Add(PT4);

                TinSurfaceEdge TE = EDGES[NAR];

                try
                {
                    // Steps to the triangle on the far side of the winning edge. An exception
                    // here, for example with no triangle available, ends the path.
                    if (TE.Triangle1.Equals(TRI))
                    {
                        TRI = TE.Triangle2;
                    }
                    else { TRI = TE.Triangle1; }
                    EDGES = new List<TinSurfaceEdge> { TRI.Edge1, TRI.Edge2, TRI.Edge3 };
                    // Reaching a triangle already visited by this path or by any branch stops the
                    // walk, which prevents cycles.
                    if (!TRIS.Contains(TRI))
                    {
                        TRIS.Add(TRI);
                        // The crossing point becomes the new start, so the next slope search
                        // measures from where the path entered the new triangle.
                        PT = new Point3d(PT5.X, PT5.Y, 0);
                    }
                    else { CONTINUA = false; }
                }
                catch { CONTINUA = false; }
            }
            // The path is stored only after its own walk and all its branches end, so parent paths
            // come after their children in LLPTS.
            LLPTS.Add(SLOPE);
        }
    }
}
