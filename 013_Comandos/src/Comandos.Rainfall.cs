/*
 * Civil 3D commands that work on TIN surfaces. The waterdrop commands take the first surface in
 * the drawing and pick a point at each triangle's centroid. The surface creates waterdrop paths
 * from that point, and the longest path of that batch is found. The end points of paths longer
 * than a quarter of it get a point entity each, all inside one transaction that is committed at
 * the end. Another command only stores the first surface in a shared field and opens a modeless
 * dialog. The grid command writes an export profile, draws elevated squares over a picked
 * surface's extents on layer TEMP, then queues a command string.
 */
using System;
using System.Resources;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;

using Teltano;
using Autodesk.AutoCAD.DatabaseServices;
using Microsoft.VisualBasic;
using OpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

namespace Comandos
{
    public partial class Comandos
    {
        /// <summary>
        /// Waterdrop pipeline with no command attribute and no license check, processing every
        /// triangle instead of a sample. Only the first id from GetSurfaceIds is used, and it is
        /// cast straight to TinSurface, so a first surface of another kind throws and lands in the
        /// catch block.
        /// </summary>
        public void AgkSChu_old()
        {
            // Registers the code-page encodings provider so code pages can be resolved through
            // Encoding.GetEncoding; each of the commands here repeats this call at its start.
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            Autodesk.Civil.ApplicationServices.CivilDocument cDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.EditorInput.Editor acDocEd = acDoc.Editor;
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = acDoc.Database;
            Autodesk.Civil.DatabaseServices.TinSurface oSurface;
            Autodesk.AutoCAD.DatabaseServices.BlockTable acBlkTbl;

            // Start a transaction
            using (Transaction acTrans = Autodesk.AutoCAD.ApplicationServices.Core.Application.
                                                     DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                // Sink points are added through acTrans, so an exception anywhere aborts the
                // transaction and discards every sink point made so far, not just those of the
                // current triangle.
                try
                {
                    Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection SurfaceIds = cDoc.GetSurfaceIds();
                    if (SurfaceIds.Count > 0)
                    {
                        Autodesk.AutoCAD.DatabaseServices.ObjectId SuperficieDesejada = SurfaceIds[0];
                        // ObjectId.GetObject without a transaction argument opens through the top
                        // transaction, here acTrans. The same rule lets calculateLongestWaterDrop
                        // and filterSinks open the drop ids without a transaction parameter.
                        oSurface = (TinSurface)SuperficieDesejada.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
                        Autodesk.Civil.DatabaseServices.GeneralSurfaceProperties m = oSurface.GetGeneralProperties();

                        Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection oDrops = new ObjectIdCollection();

                        // Open the Block table record Model space for write
                        acBlkTbl = acTrans.GetObject(acCurDb.BlockTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.BlockTable;
                        Autodesk.AutoCAD.DatabaseServices.BlockTableRecord acBlkTblRec;
                        acBlkTblRec = acTrans.GetObject(acBlkTbl[Autodesk.AutoCAD.DatabaseServices.BlockTableRecord.ModelSpace],
                                                        Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;

                        // Runs once per triangle, so the work and the number of waterdrop objects
                        // grow with the triangle count; AgkSChu samples the triangles instead.
                        foreach (var item in oSurface.Triangles)
                        {
                            // Get a point at the surface to calculate the waterdrop
                            Autodesk.AutoCAD.Geometry.Point2d tSur = getTriangleCentroid(item);

                            // Calculate the Waterdop
                            Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection theseDrops = oSurface.Analysis.CreateWaterdrop(tSur, Autodesk.Civil.WaterdropObjectType.Line);

                            // Add the objects to the ObjectIdCollection
                            foreach (var dp in theseDrops)
                            {
                                oDrops.Add((ObjectId)dp);
                            }

                            // Calculate the longest path
                            markSinks(acTrans, filterSinks(theseDrops, calculateLongestWaterDrop(theseDrops)));

                        }
                    }
                    else
                    {
                        // Reached when the drawing has no surfaces; the transaction is still
                        // committed below with nothing added.
                        acDocEd.WriteMessage(AGK_Translation_Loader.I18n.TXT("@cmd_string64"));
                    }
                    acTrans.Commit();
                }
                catch (System.Exception ex)
                {
                    // SetProjectError and ClearProjectError set and clear the Visual Basic
                    // runtime's Err state around the report; the message is a translated text with
                    // the exception message substituted for {0}.
                    ProjectData.SetProjectError(ex);
                    acDocEd.WriteMessage(AGK_Translation_Loader.I18n.TXT("@cmd_string29") + " {0}", ex.Message);
                    // Abort the operation gracefully
                    acTrans.Abort();
                    ProjectData.ClearProjectError();
                }
            }
        }
        /// <summary>
        /// QCHUVA command: the same waterdrop pipeline, run only when LicenseSystem.CheckLogin
        /// returns true and only on a sample of the triangles, so large surfaces process roughly
        /// 5000 of them.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("QCHUVA")]
        public void AgkSChu()
        {
            if (Teltano.LicenseSystem.CheckLogin())
            {
                System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                Autodesk.Civil.ApplicationServices.CivilDocument cDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
                Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Autodesk.AutoCAD.EditorInput.Editor acDocEd = acDoc.Editor;
                Autodesk.AutoCAD.DatabaseServices.Database acCurDb = acDoc.Database;
                // Start a transaction
                using (Transaction acTrans = Autodesk.AutoCAD.ApplicationServices.Core.Application.
                                                         DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        // GetSurfaceIds lists the surfaces in the drawing; only index 0 is used,
                        // whatever its name, and the direct cast below throws into the catch block
                        // if it is not a TIN surface.
                        Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection SurfaceIds = cDoc.GetSurfaceIds();
                        if (SurfaceIds.Count > 0)
                        {
                            // The wait cursor is set only once a surface is found and is put back
                            // after the loop on the normal path.
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                            Autodesk.AutoCAD.DatabaseServices.ObjectId SuperficieDesejada = SurfaceIds[0];
                            Autodesk.Civil.DatabaseServices.TinSurface oSurface;
                            oSurface = (TinSurface)SuperficieDesejada.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);

                            Autodesk.Civil.DatabaseServices.GeneralSurfaceProperties m = oSurface.GetGeneralProperties();

                            Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection oDrops = new ObjectIdCollection();

                            // Open the Block table record Model space for write
                            Autodesk.AutoCAD.DatabaseServices.BlockTable acBlkTbl;
                            acBlkTbl = acTrans.GetObject(acCurDb.BlockTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.BlockTable;
                            Autodesk.AutoCAD.DatabaseServices.BlockTableRecord acBlkTblRec;
                            acBlkTblRec = acTrans.GetObject(acBlkTbl[Autodesk.AutoCAD.DatabaseServices.BlockTableRecord.ModelSpace],
                                                            Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;

                            // Sampling stride: one more than the whole number of 5000s in the
                            // triangle count. For 3,000 triangles it is Truncate(0.6)+1 = 1, so
                            // every triangle is used; for 12,000 it is Truncate(2.4)+1 = 3; for
                            // exactly 5,000 it is already 2. The 5000.0 literal keeps the division
                            // in floating point.
                            double dblAuxIterador = Math.Truncate(oSurface.Triangles.Count / 5000.0) + 1;
                            // Zero-based index of the current triangle in enumeration order.
                            int iAuxCont = 0;


                            foreach (var item in oSurface.Triangles)
                            {
                                // True when iAuxCont is a whole multiple of the stride. With a
                                // stride of 3, triangles 0, 3, 6 and so on pass, so 12,000
                                // triangles give 4,000 processed. Because the stride is a whole
                                // number, the quotient for a multiple is exact and equals its
                                // truncation.
                                if (iAuxCont / dblAuxIterador == Math.Truncate(iAuxCont / dblAuxIterador))
                                {
                                    // Get a point at the surface to calculate the waterdrop
                                    Autodesk.AutoCAD.Geometry.Point2d tSur = getTriangleCentroid(item);

                                    // Calculate the Waterdop
                                    Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection theseDrops = oSurface.Analysis.CreateWaterdrop(tSur, Autodesk.Civil.WaterdropObjectType.Line);

                                    // Add the objects to the ObjectIdCollection
                                    foreach (var dp in theseDrops)
                                    {
                                        oDrops.Add((ObjectId)dp);
                                    }

                                    // Calculate the longest path
                                    markSinks(acTrans, filterSinks(theseDrops, calculateLongestWaterDrop(theseDrops)));
                                }
                                // Must stay outside the if. Inside it, the index would stop at the
                                // first skipped triangle, and no later triangle would ever pass
                                // the test.
                                iAuxCont += 1;


                            }

                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        }

                        else
                        {
                            acDocEd.WriteMessage(AGK_Translation_Loader.I18n.TXT("@cmd_string64"));
                        }

                        // Commits all sink points in one step once every sampled triangle has been
                        // processed.
                        acTrans.Commit();
                    }
                    catch (System.Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        acDocEd.WriteMessage(AGK_Translation_Loader.I18n.TXT("@cmd_string29") + " {0}", ex.Message);
                        // Abort the operation gracefully
                        acTrans.Abort();
                        ProjectData.ClearProjectError();
                    }
                }
            }
        }




        #region Métodos relacionados ao comando AgkSChu_old

        // Get the centroid of a triangle surface
        private Autodesk.AutoCAD.Geometry.Point2d getTriangleCentroid(TinSurfaceTriangle triangle)
        {
            // Mean of the three vertex locations, dropping Z: for vertices (0,0), (6,0) and (0,3)
            // the centroid is (2,1). A centroid always lies inside its triangle, so the start
            // point is on the surface.
            double x1 = (triangle.Vertex1.Location.X + triangle.Vertex2.Location.X + triangle.Vertex3.Location.X) / 3;
            double y1 = (triangle.Vertex1.Location.Y + triangle.Vertex2.Location.Y + triangle.Vertex3.Location.Y) / 3;
            return new Autodesk.AutoCAD.Geometry.Point2d(x1, y1);
        }

        // Calculate the longest waterdrop
        public double calculateLongestWaterDrop(Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection drops)
        {
            // Returns the greatest Length among the drop polylines, or 0 when the collection is
            // empty. Each id must open as a Polyline3d. Ids are opened through the current top
            // transaction, so the caller must have one active.
            double longest = 0;
            foreach (ObjectId dr in drops)
            {
                Autodesk.AutoCAD.DatabaseServices.Polyline3d pl = dr.GetObject(OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Polyline3d;
                longest = pl.Length > longest ? pl.Length : longest;
            }
            return longest;
        }
        // Filter any short waterdops
        public Autodesk.AutoCAD.Geometry.Point3dCollection filterSinks(Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection drops, double longest)
        {
            // Keeps the end point of each drop strictly longer than a quarter of longest. With
            // lengths 40, 12 and 8 the cut is 10, so the 40 and 12 paths add their end points and
            // the 8 does not; a path of exactly 10 is also left out. Passing 0 keeps every path of
            // positive length, and the result follows the order of the ids.
            Autodesk.AutoCAD.Geometry.Point3dCollection pointsColl3d = new Autodesk.AutoCAD.Geometry.Point3dCollection();
            foreach (ObjectId dr in drops)
            {
                Autodesk.AutoCAD.DatabaseServices.Polyline3d pl = dr.GetObject(OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Polyline3d;
                if (pl.Length > longest * 0.25)
                {
                    pointsColl3d.Add(pl.EndPoint);
                }
            }
            return pointsColl3d;
        }
        // Draw a point at each sink
        public void markSinks(Autodesk.AutoCAD.DatabaseServices.Transaction ts, Autodesk.AutoCAD.Geometry.Point3dCollection sinks)
        {
            // Adds one DBPoint per sink to model space inside the caller's transaction ts, so the
            // points are saved or discarded with it. An empty collection adds nothing but still
            // sets the point style.
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            //Open Block table Model Space
            Autodesk.AutoCAD.DatabaseServices.BlockTable bt = ts.GetObject(doc.Database.BlockTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.BlockTable;
            Autodesk.AutoCAD.DatabaseServices.BlockTableRecord btr = ts.GetObject(bt[Autodesk.AutoCAD.DatabaseServices.BlockTableRecord.ModelSpace], Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;
            // Set the PDMODE to something that will show a point nicely in the drawing e.g. 35 = Circle in a Circle
            doc.Database.Pdmode = 35;
            // Pdmode and Pdsize are database-wide settings, so every point in the drawing takes
            // this look, and they are set again on each call. A positive Pdsize is a size in
            // drawing units.
            doc.Database.Pdsize = 10;
            foreach (Autodesk.AutoCAD.Geometry.Point3d pt in sinks)
            {
                Autodesk.AutoCAD.DatabaseServices.DBPoint dp = new Autodesk.AutoCAD.DatabaseServices.DBPoint(pt);
                // SetDatabaseDefaults runs before the colour is set, so the explicit RGB colour is
                // not replaced by the database's current colour.
                dp.SetDatabaseDefaults();
                dp.Color = Autodesk.AutoCAD.Colors.Color.FromRgb(0, 255, 255);
                btr.AppendEntity(dp);
                // Both calls are needed: AppendEntity places the point in model space, and
                // AddNewlyCreatedDBObject lets ts own it, so it is committed or aborted with that
                // transaction.
                ts.AddNewlyCreatedDBObject(dp, true);
            }
        }
        #endregion










        /// <summary>
        /// Command registered as K56h354. It opens the first surface into the shared
        /// oSurface_Shared field within a short transaction. Only when that succeeds does it show
        /// the SCHUVA dialog modelessly, so the command returns while the dialog stays open.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("K56h354")]
        public void AgkSChuGradual()
        {
            if (Teltano.LicenseSystem.CheckLogin())
            {
                System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                Autodesk.Civil.ApplicationServices.CivilDocument cDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
                Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Autodesk.AutoCAD.EditorInput.Editor acDocEd = acDoc.Editor;
                Autodesk.AutoCAD.DatabaseServices.Database acCurDb = acDoc.Database;

                // Stays false when there is no surface or the open throws, which keeps the dialog
                // from opening.
                bool blnContinueFlag = false;

                //2016.08.09 - Declara a superficie do civil3D como um objeto compartilhado entre todos os comandos, para evitar 
                //perca de referência
                using (Transaction acTrans = Autodesk.AutoCAD.ApplicationServices.Core.Application.
                                                         DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection SurfaceIds = cDoc.GetSurfaceIds();
                        if (SurfaceIds.Count > 0)
                        {
                            // Only the first surface is taken; a surface of another kind makes the
                            // cast throw, leaving the flag false.
                            oSurface_Shared = (TinSurface)SurfaceIds[0].GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
                            blnContinueFlag = true;
                        }
                        else
                        {
                            acDocEd.WriteMessage(AGK_Translation_Loader.I18n.TXT("@cmd_string64"));
                        }

                        acTrans.Commit();

                    }
                    catch (System.Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        acDocEd.WriteMessage(AGK_Translation_Loader.I18n.TXT("@cmd_string29") + " {0}", ex.Message);
                        acTrans.Abort();
                        ProjectData.ClearProjectError();
                    }
                }

                // Checked after the using block, so the dialog opens only after the transaction
                // has been committed and disposed.
                if (blnContinueFlag)
                {
                    Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(new SCHUVA());
                }
            }
        }

        /// <summary>
        /// AgkMATV command: NoOptimization and NoInlining keep the JIT from optimising or inlining
        /// this method. It prompts for a TIN surface and a grid size, then tiles the surface's
        /// bounding box with closed squares whose elevation is sampled from the surface.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("AgkMATV")]
        [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
        public void AgkMATV()
        {
            if (Teltano.LicenseSystem.CheckLogin())
            {
                // TEMP is made first, in its own transaction, so the squares below and the
                // profile's layer filter have a layer to refer to.
                CriaLayer("TEMP");
                System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                Autodesk.Civil.ApplicationServices.CivilDocument cDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
                Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                // Not in a using block. Every exit inside the try calls Abort or Commit
                // explicitly, and the per-cell transactions below are started while this one is
                // open.
                Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
                Autodesk.AutoCAD.EditorInput.Editor acDocEd = acDoc.Editor;
                Autodesk.AutoCAD.DatabaseServices.Database acCurDb = acDoc.Database;

                try
                {
                    // promptForTinSurface returns ObjectId.Null when no surface is obtained, which
                    // ends the command with a message.
                    Autodesk.AutoCAD.DatabaseServices.ObjectId SuperficieDesejada = promptForTinSurface();

                    if (SuperficieDesejada == Autodesk.AutoCAD.DatabaseServices.ObjectId.Null)
                    {
                        acDocEd.WriteMessage("\n" + AGK_Translation_Loader.I18n.TXT("@cmd_string7"));
                        acTrans.Abort();
                        return;
                    }
                    cDoc.GetSurfaceIds();

                    // The picked id is cast straight to TinSurface and opened for write through
                    // acTrans as the top transaction.
                    Autodesk.Civil.DatabaseServices.TinSurface m = (Autodesk.Civil.DatabaseServices.TinSurface)SuperficieDesejada.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);

                    // The general properties supply the minimum and maximum X and Y that bound the
                    // grid.
                    Autodesk.Civil.DatabaseServices.GeneralSurfaceProperties gsp = m.GetGeneralProperties();
                    // Removes characters outside the pattern's set before the name is used as the
                    // profile's field name; "Terreno 01" becomes "Terreno01".
                    string surfacename = Regex.Replace(m.Name, "[^A-Za-z0-9-_]", "");

                    // Export profile text: SHP output, one file per entity type, closed polylines
                    // treated as polygons, selection limited to layer TEMP, coordinates converted
                    // to LL84, and one field named after the surface filled from .ELEVATION.
                    string sConfigExportApp_xml = "<AdMapExportProfile version=\"2.1.3\"><LoadedProfileName></LoadedProfileName><StorageOptions><StorageType>FileOneEntityType</StorageType><GeometryType>Polygon</GeometryType><FilePrefix></FilePrefix></StorageOptions><SelectionOptions><UseSelectionSet>1</UseSelectionSet><UseAutoSelection>1</UseAutoSelection></SelectionOptions><TranslationOptions><TreatClosedPolylinesAsPolygons>1</TreatClosedPolylinesAsPolygons><ExplodeBlocks>1</ExplodeBlocks><LayersToLevels><MapLayersToLevels>0</MapLayersToLevels><LayerToLevelMapping/></LayersToLevels></TranslationOptions><TopologyOptions><GroupComplexPolygons>0</GroupComplexPolygons><TopologyName></TopologyName></TopologyOptions><LayerOptions><DoFilterByLayer>1</DoFilterByLayer><LayerList>TEMP</LayerList></LayerOptions><FeatureClassOptions><DoFilterByFeatureClass>0</DoFilterByFeatureClass><FeatureClassList></FeatureClassList></FeatureClassOptions><TableDataOptions><TableDataType>None</TableDataType><Name></Name><SQLKeyOnly>0</SQLKeyOnly></TableDataOptions><CoordSysOptions><DoCoordinateConversion>1</DoCoordinateConversion><CoordSysName>LL84</CoordSysName></CoordSysOptions><TargetNameOptions><FormatName>SHP</FormatName></TargetNameOptions><DriverOptions><NameValuePair><Name>FME_ARC_CHORD_DISTANCE</Name><Value>0.0</Value></NameValuePair><NameValuePair><Name>FDO_SHAPE_DIMENSION</Name><Value>2D</Value></NameValuePair></DriverOptions><UseUniqueKeyField>0</UseUniqueKeyField><UseUniqueKeyFieldName>AdMapKey</UseUniqueKeyFieldName><ExpressionFieldMappings><NameValuePair><Name>" + surfacename + "</Name><Value>.ELEVATION</Value><Datatype>DoubleDataType</Datatype></NameValuePair></ExpressionFieldMappings></AdMapExportProfile>";
                    // Written to a fixed path with append false, so each run replaces the previous
                    // profile; Encoding.Default supplies the runtime's default encoding.
                    using (StreamWriter outfileExport = new StreamWriter(@"c:\teltano\agrocad\data\grid.epf", append: false, Encoding.Default))
                    {
                        outfileExport.Write(sConfigExportApp_xml);
                        outfileExport.Close();
                    }

                    Autodesk.AutoCAD.Geometry.Point3dCollection Pts3;
                    double Xi = 0;
                    double Yi = 0;
                    double blnGridSize = 0;
                    double blnAlt;

                    Pts3 = new Autodesk.AutoCAD.Geometry.Point3dCollection();
                    Xi = gsp.MinimumCoordinateX;
                    Yi = gsp.MinimumCoordinateY;
                    // -9999999999.0 is a sentinel meaning no elevation was found; the test further
                    // down compares against it with a strict greater-than.
                    blnAlt = -9999999999.0;


                    // The prompt rejects empty, zero and negative input, so the grid size is
                    // positive and both loops advance.
                    PromptDistanceOptions pdistGridSize = new PromptDistanceOptions("\n" + AGK_Translation_Loader.I18n.TXT("@cmd_string48"));
                    pdistGridSize.AllowNone = false;
                    pdistGridSize.AllowZero = false;
                    pdistGridSize.AllowNegative = false;
                    PromptDoubleResult pdrGridSize = acDocEd.GetDistance(pdistGridSize);
                    if (pdrGridSize.Status != PromptStatus.OK)
                    {
                        acTrans.Abort();
                        return;
                    }
                    // The value is converted to its string form and back to double.
                    blnGridSize = Conversions.ToDouble(pdrGridSize.Value.ToString());


                    // Rows start at the minimum Y and columns at the minimum X, stepping by the
                    // grid size, and both tests use <=, so a centre landing exactly on the maximum
                    // is still sampled. With X from 100 to 130 and size 10, the centres are 100,
                    // 110, 120 and 130, which gives four columns. Each square spans half a size on
                    // each side of its centre.
                    while (Yi <= gsp.MaximumCoordinateY)
                    {
                        while (Xi <= gsp.MaximumCoordinateX)
                        {
                            // Reset for each cell, so a value from the previous cell never carries
                            // over.
                            blnAlt = -9999999999.0;

                            // taDentro is tried at the cell centre, then at the corners
                            // lower-left, upper-left, upper-right and lower-right. Its result is
                            // read as a Boolean for the test. For the first point that passes, it
                            // is called again and read as a double that becomes the elevation, so
                            // a successful point calls taDentro twice.
                            if (Conversions.ToBoolean(taDentro(m, new Autodesk.AutoCAD.Geometry.Point2d(Xi, Yi))))
                            {
                                blnAlt = Conversions.ToDouble(taDentro(m, new Autodesk.AutoCAD.Geometry.Point2d(Xi, Yi)));
                            }
                            else if (Conversions.ToBoolean(taDentro(m, new Autodesk.AutoCAD.Geometry.Point2d((Xi) - blnGridSize / 2, (Yi) - blnGridSize / 2))))
                            {
                                blnAlt = Conversions.ToDouble(taDentro(m, new Autodesk.AutoCAD.Geometry.Point2d((Xi) - blnGridSize / 2, (Yi) - blnGridSize / 2)));
                            }
                            else if (Conversions.ToBoolean(taDentro(m, new Autodesk.AutoCAD.Geometry.Point2d((Xi) - blnGridSize / 2, (Yi) + blnGridSize / 2))))
                            {
                                blnAlt = Conversions.ToDouble(taDentro(m, new Autodesk.AutoCAD.Geometry.Point2d((Xi) - blnGridSize / 2, (Yi) + blnGridSize / 2)));
                            }
                            else if (Conversions.ToBoolean(taDentro(m, new Autodesk.AutoCAD.Geometry.Point2d((Xi) + blnGridSize / 2, (Yi) + blnGridSize / 2))))
                            {
                                blnAlt = Conversions.ToDouble(taDentro(m, new Autodesk.AutoCAD.Geometry.Point2d((Xi) + blnGridSize / 2, (Yi) + blnGridSize / 2)));
                            }
                            else if (Conversions.ToBoolean(taDentro(m, new Autodesk.AutoCAD.Geometry.Point2d((Xi) + blnGridSize / 2, (Yi) - blnGridSize / 2))))
                            {
                                blnAlt = Conversions.ToDouble(taDentro(m, new Autodesk.AutoCAD.Geometry.Point2d((Xi) + blnGridSize / 2, (Yi) - blnGridSize / 2)));
                            }

                            // A square is drawn only when one of the five points produced a value
                            // above the sentinel; cells whose centre and corners all fail are
                            // skipped.
                            if (blnAlt > -9999999999.0)
                            {
                                // Started while acTrans is still open, so AgkMATV's transaction
                                // manager nests it inside acTrans. The squares become permanent
                                // only when acTrans commits at the end, and an abort there
                                // discards them.
                                using (Transaction acTrans0 = acCurDb.TransactionManager.StartTransaction())
                                {
                                    BlockTable acBlkTbl = acTrans0.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;
                                    // Open the Block table record Model space for write
                                    BlockTableRecord acBlkTblRec;
                                    acBlkTblRec = acTrans0.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                                    OpenMode.ForWrite) as BlockTableRecord;

                                    using (Polyline PolyLin = new Polyline())
                                    {
                                        PolyLin.Layer = "TEMP";
                                        // Vertices run lower-left, upper-left, upper-right,
                                        // lower-right around (Xi, Yi): for centre (100, 200) and
                                        // size 10, the square spans (95, 195) to (105, 205). Zero
                                        // bulge and widths give straight, thin edges.
                                        PolyLin.AddVertexAt(0, new Autodesk.AutoCAD.Geometry.Point2d(Xi - blnGridSize / 2, Yi - blnGridSize / 2), 0, 0, 0);
                                        PolyLin.AddVertexAt(1, new Autodesk.AutoCAD.Geometry.Point2d(Xi - blnGridSize / 2, Yi + blnGridSize / 2), 0, 0, 0);
                                        PolyLin.AddVertexAt(2, new Autodesk.AutoCAD.Geometry.Point2d(Xi + blnGridSize / 2, Yi + blnGridSize / 2), 0, 0, 0);
                                        PolyLin.AddVertexAt(3, new Autodesk.AutoCAD.Geometry.Point2d(Xi + blnGridSize / 2, Yi - blnGridSize / 2), 0, 0, 0);
                                        // The vertices are 2D, so Elevation sets the height of the
                                        // whole square.
                                        PolyLin.Elevation = blnAlt;
                                        // Closed joins the fourth vertex back to the first,
                                        // matching the profile's option that treats closed
                                        // polylines as polygons.
                                        PolyLin.Closed = true;

                                        // Add the new object to the block table record and the transaction
                                        acBlkTblRec.AppendEntity(PolyLin);
                                        acTrans0.AddNewlyCreatedDBObject(PolyLin, true);
                                    }

                                    // Save the new object to the database
                                    acTrans0.Commit();
                                }
                            }

                            // Moves to the next column centre in the same row.
                            Xi = Xi + blnGridSize;

                        }
                        // After each row, Y advances one size and X returns to the minimum for the
                        // next row.
                        Yi = Yi + blnGridSize;
                        Xi = gsp.MinimumCoordinateX;
                    }
                    // SendStringToExecute queues expt_grade on the command line, where it runs
                    // only after this command ends, so the commit below happens first. The
                    // trailing space ends the input like Enter.
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute(@"expt_grade ",false,false,false);

                    acTrans.Commit();
                }
                catch (System.Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    // Only the raw exception message is shown here, without a translated prefix.
                    acDocEd.WriteMessage(ex.Message);
                    acTrans.Abort();
                    ProjectData.ClearProjectError();
                }
            }
        }


        /// <summary>
        /// Creates a layer with the given name and ACI colour index 3 when the active drawing has
        /// none of that name; an existing layer is left as it is. It uses its own transaction,
        /// committed before it returns.
        /// </summary>
        public static void CriaLayer(string sLayerName)
        {
            Autodesk.AutoCAD.DatabaseServices.Database db =
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction t =
                db.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.LayerTable layerTable =
                (Autodesk.AutoCAD.DatabaseServices.LayerTable)t.GetObject(
                db.LayerTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);

                // When the name already exists, the method only commits the empty transaction.
                if (!layerTable.Has(sLayerName))
                {
                    using (Autodesk.AutoCAD.DatabaseServices.LayerTableRecord layerTableRecord =
                    new Autodesk.AutoCAD.DatabaseServices.LayerTableRecord())
                    {
                        layerTableRecord.Color =
                        Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 3);
                        layerTableRecord.Name = sLayerName;

                        // Opening the layer table again for write in the same transaction upgrades
                        // the table already open for read, which lets layerTable.Add succeed; the
                        // returned reference itself is not needed.
                        Autodesk.AutoCAD.DatabaseServices.DBObject t2 = t.GetObject(db.LayerTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);

                        layerTable.Add(layerTableRecord);
                        // AddNewlyCreatedDBObject ties the new record to t, so the commit below
                        // saves it.
                        t.AddNewlyCreatedDBObject(layerTableRecord, true);
                    }
                }
                t.Commit();
            }
        }
    }
}
