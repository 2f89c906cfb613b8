/*
 * Civil 3D commands for TIN surfaces in the active drawing. They flag whether a visible surface
 * exists, measure mean slope and 2D area inside a polyline, remove a boundary, build a surface
 * from a comma-separated point file, restyle contours and apply vertical exaggeration. HaSurfaces
 * and DeclividadeMedia share state through the AutoLISP symbol HASURF: the first writes "1" or
 * "0", and the second measures only when it reads "1", so HASURFACES has to run first in the same
 * document. Measured values go back to AutoLISP as DECMED_AREA and DECMED_SLOPE. The commands that
 * call the license check return early when it fails. CreateTXSurface relies on
 * CalculateElevationRegions for its elevation colour bands.
 */
using System;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using OpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;
using System.IO;
using Teltano;
using System.Windows.Forms;
using AGK_Translation_Loader;


namespace Comandos
{
    public partial class Comandos
    {
        /// <summary>
        /// Reports through the LISP symbol HASURF whether the drawing has a usable surface. It
        /// writes "1" when at least one surface exists and the first one's layer is neither off nor
        /// frozen, and "0" otherwise. Only the first id returned by GetSurfaceIds is examined, so a
        /// second surface on a visible layer does not change the result.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("HASURFACES")]
        public void HaSurfaces()
        {
            Document activeDocument;
            Database currentDatabase;
            Editor edit;
            activeDocument = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            currentDatabase = activeDocument.Database;
            edit = activeDocument.Editor;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = currentDatabase.TransactionManager.StartTransaction())
            {
                try
                {
                    System.Object objId = new object();
                    Autodesk.Civil.DatabaseServices.TinSurface surface;
                    Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection surfaceIds = CivilApplication.ActiveDocument.GetSurfaceIds();
                    if (surfaceIds.Count > 0)
                    {
                        // ObjectId.GetObject is reached through reflection on the boxed id and
                        // opens the entity in the transaction started above. If the first surface
                        // is not a TinSurface, the cast throws and the catch block reports it.
                        surface = (Autodesk.Civil.DatabaseServices.TinSurface)surfaceIds[0].GetType().InvokeMember("GetObject", System.Reflection.BindingFlags.InvokeMethod, null, surfaceIds[0],
                                    new object[] { Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite });
                        // Written before the layer test, so "1" stays if the layer is visible or
                        // its name is not found in the layer table.
                        activeDocument.SetLispSymbol("HASURF", "1");// it has surface
                        Autodesk.AutoCAD.DatabaseServices.LayerTable acLyrTbl;
                        acLyrTbl = (LayerTable)trans.GetObject(currentDatabase.LayerTableId, OpenMode.ForRead);
                        if (acLyrTbl.Has(surface.Layer))
                        {
                            LayerTableRecord acLyrTblRec;
                            acLyrTblRec = (LayerTableRecord)trans.GetObject(acLyrTbl[surface.Layer], OpenMode.ForRead);
                            // The non-short-circuit | evaluates both flags; either one being set
                            // is enough to downgrade HASURF to "0".
                            if (acLyrTblRec.IsOff | acLyrTblRec.IsFrozen)
                            {
                                activeDocument.SetLispSymbol("HASURF", "0");//surface exists but it's not visble
                            }
                        }

                    }
                    else
                    {
                        activeDocument.SetLispSymbol("HASURF", "0");//it has not surface
                    }
                    // The surface was opened for write but not changed; committing ends the
                    // transaction normally.
                    trans.Commit();
                }
                catch (System.Exception excp)
                {
                    // On failure the message prefix comes from the translation table, and HASURF
                    // keeps whatever value was written before the exception.
                    edit.WriteMessage(I18n.TXT("@cmd_string8") + " {0}", excp.Message);
                    trans.Abort();
                }

            }
        }

        /// <summary>
        /// Computes the mean slope and 2D area of the part of a TIN surface inside a picked
        /// polyline, and hands both to AutoLISP. It depends on HASURF holding "1"; with any other
        /// value the prompts still run, but no boundary is added and no symbols are written.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("k6336")]
        public void DeclividadeMedia()
        {

            if (!Teltano.LicenseSystem.CheckLogin())
            {
                return;
            }
            // Makes the code-page encodings available to Encoding lookups for the rest of the
            // process.
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);

            Document activeDocument;
            Database currentDatabase;
            Editor edit;
            activeDocument = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            currentDatabase = activeDocument.Database;
            edit = activeDocument.Editor;
            // Both stay 0.0 unless the measurement branch runs.
            double slope = 0.0;
            double area = 0.0;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = currentDatabase.TransactionManager.StartTransaction())
            {
                try
                {
                    System.Object surfaceId = new object();

                    Autodesk.Civil.DatabaseServices.TinSurface surface;


                    Autodesk.AutoCAD.EditorInput.PromptEntityOptions pneo = new Autodesk.AutoCAD.EditorInput.PromptEntityOptions("\n" + I18n.TXT("@cmd_string4"));  //Selecionar POLILINHA que coincida com o contorno da superfície.
                    pneo.SetRejectMessage("\n" + I18n.TXT("@cmd_string5")); //Selecione uma POLILINHA!
                    // Passing true restricts the pick to exactly the Polyline class.
                    pneo.AddAllowedClass(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline), true);
                    Autodesk.AutoCAD.EditorInput.PromptEntityResult pner = edit.GetEntity(pneo);
                    if (pner.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                    {
                        return;
                    }

                    // The polyline is picked before the surface list is read, so with no surfaces
                    // in the drawing the pick is discarded and the command ends without a message.
                    Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection surfaceIds = CivilApplication.ActiveDocument.GetSurfaceIds();

                    if (surfaceIds.Count > 0)
                    {
                        // A single surface is used without asking; with two or more the user must
                        // pick one, and cancelling that prompt ends the command.
                        if (surfaceIds.Count == 1)
                        {
                            surfaceId = surfaceIds[0];
                        }
                        else
                        {
                            Autodesk.AutoCAD.EditorInput.PromptEntityOptions peo = new Autodesk.AutoCAD.EditorInput.PromptEntityOptions("\n" + I18n.TXT("@cmd_string6"));  //Selecionar SUPERFICIE na qual será executada a Declividade Média
                            peo.SetRejectMessage("\n" + I18n.TXT("@cmd_string7")); //Selecione uma SUPERFÍCIE!
                            // Exact-match filter again, so only TinSurface entities are accepted.
                            peo.AddAllowedClass(typeof(Autodesk.Civil.DatabaseServices.TinSurface), true);
                            Autodesk.AutoCAD.EditorInput.PromptEntityResult per = edit.GetEntity(peo);
                            if (per.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                            {
                                return;
                            }
                            surfaceId = per.ObjectId;
                        }

                        Autodesk.AutoCAD.DatabaseServices.ObjectId polylineId = pner.ObjectId;
                        // AddBoundaries takes a collection, so the single polyline id is wrapped
                        // in an array first.
                        Autodesk.AutoCAD.DatabaseServices.ObjectId[] ids = { polylineId };


                        // surfaceId holds a boxed ObjectId, so GetObject is invoked through
                        // reflection exactly as in HaSurfaces.
                        surface = (Autodesk.Civil.DatabaseServices.TinSurface)surfaceId.GetType().InvokeMember("GetObject", System.Reflection.BindingFlags.InvokeMethod, null, surfaceId,
                                         new object[] { Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite });

                        // Compares the text form of HASURF, so the string "1" written by
                        // HASURFACES matches here.
                        if (activeDocument.GetLispSymbol("HASURF").ToString() == "1")
                        {
                            // The polyline becomes a data clip boundary, so the terrain properties
                            // read next describe only the area inside it. The arguments are the
                            // mid-ordinate distance (100), the boundary type, and true for
                            // non-destructive breaklines.
                            surface.BoundariesDefinition.AddBoundaries(new ObjectIdCollection(ids),
                                                                             100,
                                                                            Autodesk.Civil.SurfaceBoundaryType.DataClip,
                                                                            true);

                            // Scaled by 100 and rounded to two decimals with halves away from
                            // zero. For example, a raw value of 0.04567 gives 4.567 and then 4.57.
                            slope = Math.Round(surface.GetTerrainProperties().MeanGradeOrSlope * 100, 2, MidpointRounding.AwayFromZero);
                            // The planimetric area is rounded to two decimals the same way,
                            // without the 100 scaling.
                            area = Math.Round(surface.GetTerrainProperties().SurfaceArea2D, 2, MidpointRounding.AwayFromZero);


                            // A second data clip boundary from the same polyline is added after
                            // the values have been read, so it has no effect on the slope and area
                            // above.
                            surface.BoundariesDefinition.AddBoundaries(new ObjectIdCollection(ids),
                                                                             100,
                                                                            Autodesk.Civil.SurfaceBoundaryType.DataClip,
                                                                            true);
                            // The LISP symbols receive the rounded doubles themselves, not strings
                            // as HASURF does.
                            activeDocument.SetLispSymbol("DECMED_AREA", area);
                            activeDocument.SetLispSymbol("DECMED_SLOPE", slope);


                        }
                    }

                }
                catch (System.Exception excp)
                {
                    // Any exception from the prompts, the boundary calls or the property reads
                    // ends here with a translated message.
                    edit.WriteMessage(I18n.TXT("@cmd_string8") + " {0}", excp.Message);
                    trans.Abort();
                }

            }
        }


        /// <summary>
        /// Inserts the drawing at path Arq into the current space as a block. The file is read into
        /// a side database, copied in as a block definition named after the file, and referenced at
        /// a point the user picks. Nothing happens if the point prompt is not answered with OK.
        /// </summary>
        public void InsertFromFileCommand(string Arq)
        {
            Document activeDocument;
            Database currentDatabase;
            Editor edit;
            activeDocument = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            currentDatabase = activeDocument.Database;
            edit = activeDocument.Editor;

            Autodesk.AutoCAD.EditorInput.PromptPointOptions ppo = new Autodesk.AutoCAD.EditorInput.PromptPointOptions("\nInsertion point: ");//pergunta o ponto de insercao
            Autodesk.AutoCAD.EditorInput.PromptPointResult ppr = edit.GetPoint(ppo);
            if (ppr.Status == PromptStatus.OK)
            {
                // The arguments mean no default drawing objects and no associated document, as
                // suits a database that is only filled by ReadDwgFile.
                using (Database sourceDb = new Database(false, true))
                {
                    // FileShare.Read lets other readers keep the file open, and true allows
                    // code-page conversion. A missing or unreadable file throws here, before the
                    // transaction starts, and there is no catch in this method.
                    sourceDb.ReadDwgFile(Arq, System.IO.FileShare.Read, true, null);
                    using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = activeDocument.TransactionManager.StartTransaction())
                    {

                        // The block name comes from the path with folder and extension stripped;
                        // for example, a path ending in X.dwg gives the block name X.
                        string sourceFileName = SymbolUtilityServices.GetBlockNameFromInsertPathName(Arq);
                        // Copies the source drawing into a new block table record of the current
                        // drawing; true keeps sourceDb usable afterwards.
                        Autodesk.AutoCAD.DatabaseServices.ObjectId blkRecId = currentDatabase.Insert(sourceFileName, sourceDb, true);
                        if (blkRecId.IsNull)
                        {
                            edit.WriteMessage("\nFailed to insert block");
                            // Returning inside the using disposes the transaction without Commit,
                            // so nothing is kept.
                            return;
                        }
                        else
                        {
                            Autodesk.AutoCAD.DatabaseServices.BlockTableRecord curSpace =
                                                 (Autodesk.AutoCAD.DatabaseServices.BlockTableRecord)
                                                 trans.GetObject(currentDatabase.CurrentSpaceId,
                                                                 OpenMode.ForWrite);

                            Point3d ptIns = ppr.Value;
                            // The coordinate system from the picked point and the current UCS axes
                            // is used only for its Z axis. That axis becomes the reference's
                            // normal, so the block lies in the UCS plane.
                            CoordinateSystem3d csIns = new Autodesk.AutoCAD.Geometry.CoordinateSystem3d(ptIns, currentDatabase.Ucsxdir, currentDatabase.Ucsydir);
                            Autodesk.AutoCAD.DatabaseServices.BlockReference acBlkRef = new Autodesk.AutoCAD.DatabaseServices.BlockReference(ptIns, blkRecId);

                            acBlkRef.Normal = csIns.Zaxis;

                            curSpace.AppendEntity(acBlkRef);
                            // Applied after AppendEntity, so the reference takes the drawing's
                            // current defaults such as layer and colour.
                            acBlkRef.SetDatabaseDefaults();

                            // Registering the new reference with the transaction makes Commit keep
                            // it.
                            trans.AddNewlyCreatedDBObject(acBlkRef, true);
                            trans.Commit();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Lets the user pick a TIN surface, removes only the first entry of its boundary
        /// definitions, then rebuilds it. With no boundaries the surface is just rebuilt, and
        /// repeated runs remove boundaries one at a time in list order.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("AgkDesReco")]
        public void RemoveSurfaceBoundary()
        {
            if (!Teltano.LicenseSystem.CheckLogin())
            {
                return;
            }
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);

            Autodesk.AutoCAD.ApplicationServices.Document activeDocument = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database currentDatabase = activeDocument.Database;
            Autodesk.AutoCAD.EditorInput.Editor edit = activeDocument.Editor;

            using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = currentDatabase.TransactionManager.StartTransaction())
            {
                try
                {
                    Autodesk.AutoCAD.EditorInput.PromptEntityOptions peo = new Autodesk.AutoCAD.EditorInput.PromptEntityOptions("\n" + I18n.TXT("@cmd_string6"));  //Selecionar SUPERFICIE que será desrecortada
                    peo.SetRejectMessage("\n" + I18n.TXT("@cmd_string7")); //Selecione uma SUPERFÍCIE!
                    peo.AddAllowedClass(typeof(Autodesk.Civil.DatabaseServices.TinSurface), true);
                    Autodesk.AutoCAD.EditorInput.PromptEntityResult per = edit.GetEntity(peo);
                    if (per.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                    {
                        return;
                    }

                    Autodesk.AutoCAD.DatabaseServices.ObjectId surface = per.ObjectId;


                    // ObjectId.GetObject opens the entity in the transaction started above, so the
                    // Commit below keeps the removal.
                    Autodesk.Civil.DatabaseServices.TinSurface mySurface = (Autodesk.Civil.DatabaseServices.TinSurface)surface.GetObject(OpenMode.ForWrite);
                    if (mySurface.BoundariesDefinition.Count > 0)
                    {
                        mySurface.BoundariesDefinition.RemoveAt(0);
                    }
                    // Rebuild recomputes the TIN so the removed boundary no longer clips it.
                    mySurface.Rebuild();


                    trans.Commit();
                }
                catch (System.Exception excp)
                {
                    edit.WriteMessage(I18n.TXT("@cmd_string9") + " {0}", excp.Message);
                    trans.Abort();
                }

            }
        }



        /// <summary>
        /// Creates a new TIN surface from points in a comma-separated text file and colours it by
        /// elevation using eleven bands from CalculateElevationRegions. It then turns on the plan
        /// Elevations component of the first surface style. Each line needs at least three fields,
        /// X, Y and Z, with a dot as the decimal separator; extra fields are ignored.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("AgkCrSfTx")]
        public void CreateTXSurface()
        {
            if (!Teltano.LicenseSystem.CheckLogin())
            {
                return;
            }
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            CivilDocument civilDocument = CivilApplication.ActiveDocument;
            Autodesk.AutoCAD.EditorInput.Editor edit = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;

            using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    string surfaceName = I18n.TXT("@cmd_string10");
                    // The new surface takes the first style in the collection; the same style is
                    // edited again further down.
                    ObjectId styleId = civilDocument.Styles.SurfaceStyles[0];
                    // TinSurface.Create adds the surface to the active drawing and returns its id,
                    // which is then opened for write through the transaction.
                    ObjectId surface = Autodesk.Civil.DatabaseServices.TinSurface.Create(surfaceName, styleId);
                    Autodesk.Civil.DatabaseServices.TinSurface mySurface = (Autodesk.Civil.DatabaseServices.TinSurface)surface.GetObject(OpenMode.ForWrite);

                    //read surface vertices from text file
                    System.IO.StreamReader objReader = System.IO.File.OpenText("c:\\teltano\\agrocad\\data\\apout.txt");
                    Point3dCollection surfaceVertices = new Point3dCollection();

                    // Peek returns -1 only at end of file, so a last line without a newline is
                    // still read. A blank line splits into one empty field, and that field throws
                    // on conversion.
                    while (objReader.Peek() != -1)
                    {
                        // A line with fewer than three fields or a non-numeric field throws, which
                        // stops reading and sends control to the catch block that aborts the
                        // transaction.
                        var temp = objReader.ReadLine().Split(',');
                        // InvariantCulture fixes the decimal separator to a dot regardless of the
                        // Windows locale, so "12.5" always reads as twelve and a half.
                        double X = Convert.ToDouble(temp[0], System.Globalization.CultureInfo.InvariantCulture);
                        double Y = Convert.ToDouble(temp[1], System.Globalization.CultureInfo.InvariantCulture);
                        double Z = Convert.ToDouble(temp[2], System.Globalization.CultureInfo.InvariantCulture);

                        surfaceVertices.Add(new Point3d(X, Y, Z));
                    }
                    objReader.Close();

                    //add points to TIN surface
                    mySurface.AddVertices(surfaceVertices);

                    //configure TIN surface analysis for visualization

                    int steps = 10;

                    // The surface is opened again for write before its elevation analysis is
                    // configured.
                    Autodesk.Civil.DatabaseServices.TinSurface instSurface = (Autodesk.Civil.DatabaseServices.TinSurface)surface.GetObject(OpenMode.ForWrite);

                    instSurface.Analysis.GetElevationData();
                    // With steps 10 the array holds eleven bands: ten equal bands plus one top
                    // band. These replace the surface's elevation analysis ranges.
                    Autodesk.Civil.DatabaseServices.SurfaceAnalysisElevationData[] surfaceElevationData = CalculateElevationRegions(instSurface, steps, 100);
                    instSurface.Analysis.SetElevationData(surfaceElevationData);


                    // This is the same first style used at creation. Switching on its plan
                    // Elevations component shows the analysis colours on every surface using that
                    // style.
                    ObjectId surfaceStyleId = civilDocument.Styles.SurfaceStyles[0];//id of the first style style found usually it is the only one
                    Autodesk.Civil.DatabaseServices.Styles.SurfaceStyle surfaceStyle =
                        (Autodesk.Civil.DatabaseServices.Styles.SurfaceStyle)surfaceStyleId.GetObject(OpenMode.ForWrite);

                    Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyle elv = surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Elevations);
                    elv.Visible = true;

                    tr.Commit();
                }
                catch (System.Exception excp)
                {
                    edit.WriteMessage(I18n.TXT("@cmd_string9") + " {0}", excp.Message);
                    tr.Abort();
                }

            }
        }

        /// <summary>
        /// Rewrites the contour intervals and component visibility of the surface style named
        /// TERRENO from two prompted values, then rebuilds the first surface. When the style is
        /// absent or the drawing has no surfaces, only a translated message is written.
        /// </summary>
        public void SurfaceStyle()
        {
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);

            CivilDocument civilDocument = CivilApplication.ActiveDocument;
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.EditorInput.Editor edit = doc.Editor;

            if (civilDocument.Styles.SurfaceStyles.Contains("TERRENO") == true)
            {

                using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = doc.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection surfaceIds = civilDocument.GetSurfaceIds(); //get list of surfaces

                        if (surfaceIds.Count > 0)
                        {
                            Autodesk.AutoCAD.EditorInput.PromptDoubleOptions minorc = new Autodesk.AutoCAD.EditorInput.PromptDoubleOptions("\n" + I18n.TXT("@cmd_string11"));
                            // The prompt itself rejects zero and negatives, so the zero test below
                            // only catches a result without a typed value, which falls back to 6.
                            minorc.AllowNone = true; minorc.AllowZero = false; minorc.AllowNegative = false;
                            double minorcontour = Convert.ToDouble(edit.GetDouble(minorc).Value.ToString());
                            if (minorcontour == 0)
                                minorcontour = 6;

                            Autodesk.AutoCAD.EditorInput.PromptIntegerOptions majorc = new Autodesk.AutoCAD.EditorInput.PromptIntegerOptions("\n" + I18n.TXT("@cmd_string12"));
                            majorc.AllowNone = true; majorc.AllowZero = false; majorc.AllowNegative = false;
                            // The major value is a count of minor intervals, not a distance; a
                            // result of 0 falls back to 5.
                            int majorcontour = edit.GetInteger(majorc).Value;
                            if (majorcontour == 0)
                                majorcontour = 5;

                            ObjectId surfaceStyleId = civilDocument.Styles.SurfaceStyles["TERRENO"];//id of the TERRENO style

                            // Only this first surface is rebuilt, though the style edits apply to
                            // every surface that uses TERRENO.
                            Autodesk.AutoCAD.DatabaseServices.ObjectId surfaceId = surfaceIds[0];//Gets first surface id in list

                            Autodesk.Civil.DatabaseServices.TinSurface mySurface = (Autodesk.Civil.DatabaseServices.TinSurface)surfaceId.GetObject(OpenMode.ForWrite);
                            Autodesk.Civil.DatabaseServices.Styles.SurfaceStyle surfaceStyle = (Autodesk.Civil.DatabaseServices.Styles.SurfaceStyle)surfaceStyleId.GetObject(OpenMode.ForWrite);  //gets the surface style for writing

                            surfaceStyle.ContourStyle.MinorContourInterval = minorcontour;
                            // Major contours are a multiple of the minor interval, so they fall on
                            // minor contours. For example, minor 6 and factor 5 give intervals of
                            // 6 and 30.
                            surfaceStyle.ContourStyle.MajorContourInterval = Convert.ToDouble(majorcontour) * minorcontour;//muliply to be consitent

                            // Triangles are hidden in plan and shown in model view. Of the plan
                            // components set below, only the major and minor contours are switched
                            // on.
                            Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyle tri = surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Triangles);
                            tri.Visible = false;

                            Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyle tric = surfaceStyle.GetDisplayStyleModel(SurfaceDisplayStyleType.Triangles);
                            tric.Visible = true;

                            Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyle bound = surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Boundary);
                            bound.Visible = false;

                            // Exterior boundaries are enabled on the boundary style itself, even
                            // though the plan Boundary component was just hidden.
                            surfaceStyle.BoundaryStyle.DisplayExteriorBoundaries = true;
                            surfaceStyle.BoundaryStyle.DisplayInteriorBoundaries = false;

                            Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyle cont = surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.MajorContour);
                            cont.Visible = true;
                            Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyle conm = surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.MinorContour);
                            conm.Visible = true;

                            Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyle usr = surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.UserContours);
                            usr.Visible = false;

                            Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyle dir = surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Directions);
                            dir.Visible = false;

                            Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyle elv = surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Elevations);
                            elv.Visible = false;
                            Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyle sa = surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.SlopeArrows);
                            sa.Visible = false;
                            Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyle sln = surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Slopes);
                            sln.Visible = false;
                            Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyle wt = surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Watersheds);
                            wt.Visible = false;

                            // Rebuild refreshes the first surface so the new style settings show
                            // on it.
                            mySurface.Rebuild();


                            // Shows the values actually applied after the fallbacks; for example,
                            // "6 --- 5" when both prompts return zero.
                            Interaction.MsgBox("\n" + minorcontour.ToString() + " --- " + majorcontour.ToString(), MsgBoxStyle.OkOnly, null);




                        }
                        else
                        {
                            edit.WriteMessage(I18n.TXT("@cmd_string64"));

                        }
                        // Commit also runs in the no-surface branch, where nothing was changed.
                        trans.Commit();
                    }
                    catch (System.Exception excp)
                    {
                        edit.WriteMessage(I18n.TXT("@cmd_string13") + " {0}", excp.Message);
                        trans.Abort();
                    }
                }
            }
            else
            {
                edit.WriteMessage(I18n.TXT("@cmd_string14"));
            }
        }

        /// <summary>
        /// Applies one vertical exaggeration factor to ten component styles of the surface style
        /// TERRENO and selects exaggerated-elevation display on each. It then rebuilds the first
        /// surface. With a factor of 3, triangles, contours, points and the other components all
        /// use the same tripled elevation scale.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("AgkExv")]
        public void ExageroVert()//funcao de exagero vertical
        {

            if (!Teltano.LicenseSystem.CheckLogin())
            {
                return;
            }
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            CivilDocument civilDocument = CivilApplication.ActiveDocument;
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.EditorInput.Editor edit = doc.Editor;

            if (civilDocument.Styles.SurfaceStyles.Contains("TERRENO") == true)
            {

                using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = doc.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection surfaceIds = civilDocument.GetSurfaceIds(); //get list of surfaces

                        if (surfaceIds.Count > 0)
                        {
                            Autodesk.AutoCAD.EditorInput.PromptDoubleOptions slcon = new Autodesk.AutoCAD.EditorInput.PromptDoubleOptions("\n" + I18n.TXT("@cmd_string15"));
                            // Zero and negatives are rejected by the prompt. A result without a
                            // typed value reads as 0 and falls back to 1, which leaves elevations
                            // unscaled.
                            slcon.AllowNone = true; slcon.AllowZero = false; slcon.AllowNegative = false;
                            double exaggeration = Convert.ToDouble(edit.GetDouble(slcon).Value.ToString());
                            if (exaggeration == 0)
                                exaggeration = 1;


                            ObjectId surfaceStyleId = civilDocument.Styles.SurfaceStyles["TERRENO"];//id of the TERRENO style
                            Autodesk.Civil.DatabaseServices.Styles.SurfaceStyle surfaceStyle = (Autodesk.Civil.DatabaseServices.Styles.SurfaceStyle)surfaceStyleId.GetObject(OpenMode.ForWrite);  //gets the surface style for writing

                            // Each pair below sets a component's factor and then selects
                            // ExaggerateElevation as that component's 3D display mode.
                            surfaceStyle.TriangleStyle.ExaggerateElevationBy = exaggeration;
                            surfaceStyle.TriangleStyle.DisplayMode = Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplay3dType.ExaggerateElevation;
                            surfaceStyle.BoundaryStyle.ExaggerateElevationBy = exaggeration;
                            surfaceStyle.BoundaryStyle.DisplayMode = Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplay3dType.ExaggerateElevation;
                            surfaceStyle.ContourStyle.ExaggerateElevationBy = exaggeration;
                            surfaceStyle.ContourStyle.DisplayMode = Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplay3dType.ExaggerateElevation;
                            surfaceStyle.PointStyle.ExaggerateElevationBy = exaggeration;
                            surfaceStyle.PointStyle.DisplayMode = Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplay3dType.ExaggerateElevation;
                            surfaceStyle.DirectionStyle.ExaggerateElevationBy = exaggeration;
                            surfaceStyle.DirectionStyle.DisplayMode = Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplay3dType.ExaggerateElevation;
                            surfaceStyle.WatershedStyle.ExaggerateElevationBy = exaggeration;
                            surfaceStyle.WatershedStyle.DisplayMode = Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplay3dType.ExaggerateElevation;
                            surfaceStyle.GridStyle.ExaggerateElevationBy = exaggeration;
                            surfaceStyle.GridStyle.DisplayMode = Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplay3dType.ExaggerateElevation;
                            surfaceStyle.ElevationStyle.ExaggerateElevationBy = exaggeration;
                            surfaceStyle.ElevationStyle.DisplayMode = Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplay3dType.ExaggerateElevation;
                            surfaceStyle.SlopeArrowStyle.ExaggerateElevationBy = exaggeration;
                            surfaceStyle.SlopeArrowStyle.DisplayMode = Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplay3dType.ExaggerateElevation;
                            surfaceStyle.SlopeStyle.ExaggerateElevationBy = exaggeration;
                            surfaceStyle.SlopeStyle.DisplayMode = Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplay3dType.ExaggerateElevation;

                            // Only the first surface in the list is rebuilt after the style
                            // change.
                            Autodesk.AutoCAD.DatabaseServices.ObjectId surfaceId = surfaceIds[0];//Gets first surface id in list
                            Autodesk.Civil.DatabaseServices.TinSurface mySurface = (Autodesk.Civil.DatabaseServices.TinSurface)surfaceId.GetObject(OpenMode.ForWrite);
                            mySurface.Rebuild();

                        }
                        else
                        {
                            edit.WriteMessage(I18n.TXT("@cmd_string64"));

                        }
                        trans.Commit();
                    }
                    catch (System.Exception excp)
                    {
                        // A failure here leaves the style unchanged, because the abort discards
                        // every assignment above.
                        edit.WriteMessage(I18n.TXT("@cmd_string16") + " {0}", excp.Message);
                        trans.Abort();
                    }
                }
            }
            else
            {
                edit.WriteMessage(I18n.TXT("@cmd_string14"));
            }
        }

        /// <summary>
        /// Builds steps + 1 elevation bands that start at the surface minimum, each
        /// elevationInterval tall. The first steps bands get ACI colours 100, 102, 104 and so on,
        /// and the last gets colour 1. Together they span (steps + 1) intervals above the minimum,
        /// so elevations higher than that fall outside every band.
        /// </summary>
        public static Autodesk.Civil.DatabaseServices.SurfaceAnalysisElevationData[] CalculateElevationRegions(Autodesk.Civil.DatabaseServices.Surface surface, int steps, short startColor)
        {
            double elevationMin = surface.GetGeneralProperties().MinimumElevation;
            Autodesk.AutoCAD.Colors.Color color;
            // Simplifies to 2 × (mean − minimum) / steps. With minimum 100, mean 110 and 10 steps
            // the interval is 2, giving bands 100–102, 102–104 … 118–120.
            double elevationInterval = ((surface.GetGeneralProperties().MeanElevation + (surface.GetGeneralProperties().MeanElevation - surface.GetGeneralProperties().MinimumElevation)) - elevationMin) / steps;
            // One extra slot holds the top band added after the loop.
            Autodesk.Civil.DatabaseServices.SurfaceAnalysisElevationData[] surfaceElevationData = new Autodesk.Civil.DatabaseServices.SurfaceAnalysisElevationData[steps + 1];

            int n;
            for (n = 0; n < steps; n++)
            {
                // The colour index rises by 2 per band, so with 10 steps bands 0 to 9 get ACI 100
                // to 118.
                color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, (short)(((n * 2) + 100)));
                surfaceElevationData[n] = new Autodesk.Civil.DatabaseServices.SurfaceAnalysisElevationData(elevationMin + (elevationInterval * n), elevationMin + (elevationInterval * (n + 1)), color);
            }

            // After the loop n equals steps, so this band continues directly above the last one.
            // With the numbers above it covers 120–122 in ACI colour 1.
            color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 1);
            surfaceElevationData[n] = new Autodesk.Civil.DatabaseServices.SurfaceAnalysisElevationData(elevationMin + (elevationInterval * n), elevationMin + (elevationInterval * (n + 1)), color);
            return surfaceElevationData;
        }



    }
}
