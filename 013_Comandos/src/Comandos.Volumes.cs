/*
 * Holds Civil 3D commands that work on TIN surfaces: kriging smoothing, simplification with a
 * display style, a switch for triangle display, a dialog for variable rates, and a cut/fill volume
 * between two surfaces built from picked points. Every command runs only after
 * LicenseSystem.CheckLogin succeeds, and each one registers the code page encoding provider first.
 * Many steps share the surface style named "TERRENO", and several commands act only on the first
 * id returned by GetSurfaceIds. AgkVolBag erases surfaces left by earlier runs, then calls
 * AgkSupBase and AgkSupComparison to build two new TIN surfaces, then creates a TinVolumeSurface
 * from them. AgkTxv clears the static TxVar.AGK_TXVAR_POINTS list before its dialog opens, and
 * hands that list to ModeloTX only when the dialog returns OK.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
//Autodesk
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using AutoCADOpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;
using AutoCADApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Teltano;
using System.Text;
using static AGK_Translation_Loader.I18n;

namespace Comandos {
    public partial class Comandos {
        /// <summary>
        /// Smooths the first surface by kriging inside a rectangle built from its extents, asking
        /// for 100 random output points, and then rebuilds it so the new points take effect.
        /// </summary>
        [CommandMethod("Krig")]
        public void test() {
            // If the license check fails, the command ends at once and writes no message.
            if (LicenseSystem.CheckLogin()) {
                //habilita caracteres acentuados
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

                CivilDocument civilDoc = CivilApplication.ActiveDocument;
                Autodesk.AutoCAD.ApplicationServices.Document doc = AutoCADApp.DocumentManager.MdiActiveDocument;
                // The transaction is started before any ObjectId.GetObject call, because those
                // calls open objects through the top transaction.
                Transaction trans = AutoCADApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
                Editor ed = doc.Editor;
                try {
                    // Only the first surface id is used; any other surfaces in the drawing are
                    // left alone.
                    ObjectIdCollection sIds = civilDoc.GetSurfaceIds();
                    if (sIds.Count > 0) {
                        ObjectId objId = sIds[0];
                        // If the first surface is not a TinSurface, the cast throws; the catch
                        // below writes the message and aborts.
                        TinSurface surface = (TinSurface)objId.GetObject(AutoCADOpenMode.ForWrite);
                        GeneralSurfaceProperties surfaceProp = surface.GetGeneralProperties();
                        Point3dCollection BorderLimit = new Point3dCollection();

                        // The corners are added in order (minX,minY), (minX,maxY), (maxX,maxY),
                        // (maxX,minY), all at Z 0. For example, extents X 100..200 and Y 50..80
                        // give (100,50), (100,80), (200,80), (200,50).
                        BorderLimit.Add(new Point3d(surfaceProp.MinimumCoordinateX, surfaceProp.MinimumCoordinateY, 0));
                        BorderLimit.Add(new Point3d(surfaceProp.MinimumCoordinateX, surfaceProp.MaximumCoordinateY, 0));
                        BorderLimit.Add(new Point3d(surfaceProp.MaximumCoordinateX, surfaceProp.MaximumCoordinateY, 0));
                        BorderLimit.Add(new Point3d(surfaceProp.MaximumCoordinateX, surfaceProp.MinimumCoordinateY, 0));

                        KrigingMethodOptions krigingMethodOptions = new KrigingMethodOptions();
                        SurfacePointOutputOptions outputOptions = new SurfacePointOutputOptions();
                        // The output region array holds this single rectangle.
                        outputOptions.OutputRegions = new Point3dCollection[] { BorderLimit };
                        outputOptions.RandomPointsNumber = 100;
                        krigingMethodOptions.SemivariogramModel = KrigingSemivariogramType.MixedLogarithmic;
                        krigingMethodOptions.SampleVertices = surface.GetVerticesInsideBorder(BorderLimit);
                        krigingMethodOptions.SampleVertices = surface.Vertices;
                        surface.SmoothSurfaceByKriging(krigingMethodOptions, outputOptions);
                        // Rebuild runs after the smoothing so the surface is recomputed with the
                        // added points.
                        surface.Rebuild();
                    }
                    else
                        ed.WriteMessage(TXT("@cmd_string64"));
                    // The commit also runs when no surface exists, in which case only the message
                    // was written.
                    trans.Commit();
                }
                catch (System.Exception ex) {
                    // The error text is the translated prefix followed by the exception message,
                    // then the transaction is aborted.
                    ed.WriteMessage(TXT("@cmd_string29") + ex.Message);
                    trans.Abort();
                }
            }
        }
        /// <summary>
        /// Simplifies the first surface by edge contraction. If the "TERRENO" style exists, it also
        /// sets that style to show plan triangles, the exterior border and watersheds, and hides
        /// contours, slopes, directions and elevations.
        /// </summary>
        [CommandMethod("AgkAcAg")]
        public void AgkAcAg() {
            if (LicenseSystem.CheckLogin()) {
                //habilita caracteres acentuados
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

                CivilDocument civilDoc = CivilApplication.ActiveDocument;
                Autodesk.AutoCAD.ApplicationServices.Document doc = AutoCADApp.DocumentManager.MdiActiveDocument;
                Transaction trans = AutoCADApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
                Editor ed = doc.Editor;
                try {
                    ObjectIdCollection sIds = civilDoc.GetSurfaceIds();
                    if (sIds.Count > 0) {
                        ObjectId objId = sIds[0];
                        TinSurface surface = (TinSurface)objId.GetObject(AutoCADOpenMode.ForWrite);
                        GeneralSurfaceProperties surfaceProp = surface.GetGeneralProperties();
                        // The style is changed only when it already exists; this command never
                        // creates it. Because a style is shared, the changes affect every surface
                        // that uses "TERRENO".
                        if (civilDoc.Styles.SurfaceStyles.Contains("TERRENO")) {
                            ObjectId objidStyle = civilDoc.Styles.SurfaceStyles["TERRENO"];
                            SurfaceStyle surfaceStyle = (SurfaceStyle)objidStyle.GetObject(AutoCADOpenMode.ForWrite);
                            surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Slopes).Visible = false;
                            surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Triangles).Visible = true;
                            // Triangles are shown in plan view but hidden in model view.
                            surfaceStyle.GetDisplayStyleModel(SurfaceDisplayStyleType.Triangles).Visible = false;
                            surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Border).Visible = true;
                            // Only exterior boundaries are drawn; interior boundaries are switched
                            // off.
                            surfaceStyle.BoundaryStyle.DisplayExteriorBoundaries = true;
                            surfaceStyle.BoundaryStyle.DisplayInteriorBoundaries = false;
                            surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.MajorContour).Visible = false;
                            surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.MinorContour).Visible = false;
                            surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.UserContours).Visible = false;
                            surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Directions).Visible = false;
                            surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Elevations).Visible = false;
                            surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Slopes).Visible = false;
                            surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.SlopeArrows).Visible = false;
                            surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Watersheds).Visible = true;
                        }
                        Point3dCollection BorderLimit = new Point3dCollection();

                        BorderLimit.Add(new Point3d(surfaceProp.MinimumCoordinateX, surfaceProp.MinimumCoordinateY, 0));
                        BorderLimit.Add(new Point3d(surfaceProp.MinimumCoordinateX, surfaceProp.MaximumCoordinateY, 0));
                        BorderLimit.Add(new Point3d(surfaceProp.MaximumCoordinateX, surfaceProp.MaximumCoordinateY, 0));
                        BorderLimit.Add(new Point3d(surfaceProp.MaximumCoordinateX, surfaceProp.MinimumCoordinateY, 0));

                        //Simplificar a superficie
                        SurfaceSimplifyOptions opts = new SurfaceSimplifyOptions(SurfaceSimplifyType.EdgeContraction);
                        // The elevation limit is set, but its flag below is false, so only the
                        // percentage criterion is switched on.
                        opts.MaximumChangeInElevation = 0.1D;
                        opts.PercentageToRemove = 0.25D;
                        opts.UseMaximumChangeInElevation = false;
                        opts.UsePercentageToRemove = true;
                        // The simplification changes the surface opened for write inside this
                        // transaction, so it is saved only if the commit below runs.
                        surface.SimplifySurface(opts);

                        // The success message is written only after SimplifySurface returns
                        // without throwing.
                        ed.WriteMessage("\n" + TXT("@cmd_string30"));
                    }
                    else
                        ed.WriteMessage(TXT("@cmd_string64"));
                    trans.Commit();
                }
                catch (System.Exception ex) {
                    // Unlike the kriging command, the raw exception message is written here with
                    // no translated prefix.
                    ed.WriteMessage(ex.Message);
                    trans.Abort();
                }
            }
        }
        /// <summary>
        /// Switches triangle display in the "TERRENO" style and rebuilds the first surface so the
        /// change shows.
        /// </summary>
        [CommandMethod("AgkTri")]
        public void MostraTriangulos() {
            if (LicenseSystem.CheckLogin()) {
                //habilita caracteres acentuados
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

                CivilDocument civilDoc = CivilApplication.ActiveDocument;
                Autodesk.AutoCAD.ApplicationServices.Document doc = AutoCADApp.DocumentManager.MdiActiveDocument;
                Editor ed = doc.Editor;
                // When the style is missing, the command writes @cmd_string14 and starts no
                // transaction.
                if (civilDoc.Styles.SurfaceStyles.Contains("TERRENO")) {
                    using (Transaction trans = doc.Database.TransactionManager.StartTransaction()) {
                        try {
                            ObjectIdCollection sIds = civilDoc.GetSurfaceIds();
                            if (sIds.Count > 0) {
                                ObjectId objidStyle = civilDoc.Styles.SurfaceStyles["TERRENO"];
                                SurfaceStyle surfaceStyle = (SurfaceStyle)objidStyle.GetObject(AutoCADOpenMode.ForWrite);
                                // If plan or model triangles are hidden, both are turned on.
                                // Otherwise plan triangles are turned off and model triangles stay
                                // on. For example, plan on and model off gives both on; both on
                                // gives plan off and model on.
                                if (!surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Triangles).Visible | !surfaceStyle.GetDisplayStyleModel(SurfaceDisplayStyleType.Triangles).Visible) {
                                    surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Triangles).Visible = true;
                                    surfaceStyle.GetDisplayStyleModel(SurfaceDisplayStyleType.Triangles).Visible = true;
                                }
                                else {
                                    surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.Triangles).Visible = false;
                                    surfaceStyle.GetDisplayStyleModel(SurfaceDisplayStyleType.Triangles).Visible = true;
                                }
                                // The first surface is rebuilt after the style change. If it is
                                // not a TinSurface, the cast throws and the catch aborts.
                                TinSurface surface = (TinSurface)sIds[0].GetObject(AutoCADOpenMode.ForWrite);
                                surface.Rebuild();
                            }
                            else
                                ed.WriteMessage(TXT("@cmd_string64"));

                            // The commit also runs when no surface exists, after the message is
                            // written.
                            trans.Commit();
                        }
                        catch (System.Exception ex) {
                            ed.WriteMessage(TXT("@cmd_string31") + " ", ex.Message);
                            trans.Abort();
                        }
                    }
                }
                else
                    ed.WriteMessage(TXT("@cmd_string14"));
            }
        }
        /// <summary>
        /// Opens the variable-rate dialog and passes its collected points to ModeloTX only when the
        /// user confirms.
        /// </summary>
        [CommandMethod("AgkTxv")]
        public void TaxasVariaveis() {
            if (LicenseSystem.CheckLogin()) {
                //habilita caracteres acentuados
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

                // The shared static list is cleared before the dialog opens, so points from an
                // earlier run do not carry over into this one.
                TxVar.AGK_TXVAR_POINTS.Clear();
                TxVar txVar = new TxVar();
                // ShowDialog blocks until the dialog closes, so DialogResult is final when it is
                // read on the next line.
                txVar.ShowDialog();

                if (txVar.DialogResult == DialogResult.OK) {
                    // The static field is passed by reference, so ModeloTX may reassign the shared
                    // list itself and not only change its contents.
                    ModeloTX(ref TxVar.AGK_TXVAR_POINTS);
                }
            }
        }
        /// <summary>
        /// Asks the user to pick point entities and builds a new TIN surface from their positions,
        /// styled with "TERRENO". Returns the new surface id, or ObjectId.Null when the selection
        /// is cancelled or an AutoCAD runtime exception occurs.
        /// </summary>
        public ObjectId AgkSupBase() {
            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            Editor ed = AutoCADApp.DocumentManager.MdiActiveDocument.Editor;
            // The DXF start filter "POINT" limits the selection to DBPoint entities, so each
            // selected id opens as a DBPoint below.
            TypedValue[] typedValue = { new TypedValue((int)DxfCode.Start, "POINT") };
            SelectionFilter selectionFilter = new SelectionFilter(typedValue);
            Autodesk.AutoCAD.ApplicationServices.Document doc = AutoCADApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor editor = doc.Editor;

            editor.WriteMessage("\n" + TXT("@cmd_string32"));

            // The selection status is checked later, inside the second transaction.
            PromptSelectionResult promptObj = editor.GetSelection(selectionFilter);
            if (promptObj != null) {
                // The style is created before the selection status is checked, so a missing
                // "TERRENO" style is added even when the user cancels.
                if (!civilDoc.Styles.SurfaceStyles.Contains("TERRENO")) {
                    using (Transaction trans = db.TransactionManager.StartTransaction()) {
                        try {
                            // Add returns the id of the new style, which is opened for write so
                            // its contour display can be set.
                            ObjectId objId = civilDoc.Styles.SurfaceStyles.Add("TERRENO");

                            SurfaceStyle surfaceStyle = objId.GetObject(AutoCADOpenMode.ForWrite) as SurfaceStyle;
                            surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.MajorContour).Visible = true;
                            surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.MinorContour).Visible = true;

                            // The style is committed in its own transaction so the lookup by name
                            // below finds it.
                            trans.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex) {
                            editor.WriteMessage(ex.ToString());
                            trans.Abort();
                        }
                    }
                }

                using (Transaction trans = db.TransactionManager.StartTransaction()) {
                    try {
                        // Returning inside the using block disposes the transaction without a
                        // commit, which aborts it.
                        if (promptObj.Status != PromptStatus.OK) {
                            return ObjectId.Null;
                        }
                        else {
                            //Criar uma nova superficie base
                            string superNameBase = TXT("@cmd_string33");
                            ObjectId stylId = civilDoc.Styles.SurfaceStyles["TERRENO"];
                            // Create adds a new TIN surface to the drawing with the translated
                            // name and the "TERRENO" style.
                            ObjectId surfaceId = Autodesk.Civil.DatabaseServices.TinSurface.Create(superNameBase, stylId);
                            TinSurface surface = (TinSurface)surfaceId.GetObject(AutoCADOpenMode.ForWrite);

                            Point3dCollection collPt = new Point3dCollection();
                            ObjectId[] idArray = promptObj.Value.GetObjectIds();		// Get the entity ids from the selection set
                            foreach (ObjectId id in idArray) {
                                DBObject dbObj = trans.GetObject(id, AutoCADOpenMode.ForRead);		// Open the selected entity for read
                                DBPoint dbPt = trans.GetObject(id, AutoCADOpenMode.ForRead, true) as DBPoint;
                                // Each point's X, Y and Z are copied, so Z becomes the vertex
                                // elevation. For example, a point at (10, 20, 5.3) adds a vertex
                                // with elevation 5.3.
                                collPt.Add(new Point3d(dbPt.Position.X, dbPt.Position.Y, dbPt.Position.Z));
                            }

                            // All picked positions are added in one call after the loop.
                            surface.AddVertices(collPt);
                            trans.Commit();
                            // The id is returned only after the commit, so callers receive a
                            // surface that is already saved.
                            return surfaceId;
                        }
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex) {
                        editor.WriteMessage(ex.ToString());
                        trans.Abort();
                        // After an AutoCAD runtime exception, the transaction is aborted and
                        // ObjectId.Null tells the caller that no surface was made.
                        return ObjectId.Null;
                    }
                }
            }
            else
                return ObjectId.Null;
        }
        /// <summary>
        /// Does the same work as AgkSupBase, with a different prompt and surface name. It builds
        /// the comparison surface from picked points and returns its id, or ObjectId.Null on cancel
        /// or error.
        /// </summary>
        public ObjectId AgkSupComparison() {
            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            Editor ed = AutoCADApp.DocumentManager.MdiActiveDocument.Editor;
            TypedValue[] typedValue = { new TypedValue((int)DxfCode.Start, "POINT") };
            SelectionFilter selectionFilter = new SelectionFilter(typedValue);
            Autodesk.AutoCAD.ApplicationServices.Document doc = AutoCADApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor editor = doc.Editor;

            // The prompt asks for the points of the comparison surface.
            editor.WriteMessage("\n" + TXT("@cmd_string34"));

            PromptSelectionResult promptObj = editor.GetSelection(selectionFilter);
            if (promptObj != null) {
                // As in AgkSupBase, a missing "TERRENO" style is created even if the selection is
                // later found to be cancelled.
                if (!civilDoc.Styles.SurfaceStyles.Contains("TERRENO")) {
                    using (Transaction trans = db.TransactionManager.StartTransaction()) {
                        try {
                            ObjectId objId = civilDoc.Styles.SurfaceStyles.Add("TERRENO");

                            SurfaceStyle surfaceStyle = objId.GetObject(AutoCADOpenMode.ForWrite) as SurfaceStyle;
                            surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.MajorContour).Visible = true;
                            surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.MinorContour).Visible = true;

                            trans.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex) {
                            editor.WriteMessage(ex.ToString());
                            trans.Abort();
                        }
                    }
                }

                using (Transaction trans = db.TransactionManager.StartTransaction()) {
                    try {
                        // A cancelled or failed selection returns ObjectId.Null, and the
                        // transaction is aborted when the using block disposes it.
                        if (promptObj.Status != PromptStatus.OK) {
                            return ObjectId.Null;
                        }
                        else {
                            //Criar uma nova superficie de projecto
                            string superNameProjecto = TXT("@cmd_string35");
                            ObjectId stylId = civilDoc.Styles.SurfaceStyles["TERRENO"];
                            // The surface name comes from @cmd_string35, which AgkVolBag also uses
                            // to find and erase this surface on its next run.
                            ObjectId surfaceId = Autodesk.Civil.DatabaseServices.TinSurface.Create(superNameProjecto, stylId);
                            TinSurface surface = (TinSurface)surfaceId.GetObject(AutoCADOpenMode.ForWrite);

                            Point3dCollection collPt = new Point3dCollection();
                            ObjectId[] idArray = promptObj.Value.GetObjectIds();		// Get the entity ids from the selection set
                            foreach (ObjectId id in idArray) {
                                DBObject dbObj = trans.GetObject(id, AutoCADOpenMode.ForRead);		// Open the selected entity for read
                                DBPoint dbPt = trans.GetObject(id, AutoCADOpenMode.ForRead, true) as DBPoint;
                                // The X, Y and Z of every picked point become a vertex of the
                                // comparison surface.
                                collPt.Add(new Point3d(dbPt.Position.X, dbPt.Position.Y, dbPt.Position.Z));
                            }

                            // The vertices are added before the commit, so the returned surface
                            // already holds them.
                            surface.AddVertices(collPt);
                            trans.Commit();
                            return surfaceId;
                        }
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex) {
                        editor.WriteMessage(ex.ToString());
                        trans.Abort();
                        return ObjectId.Null;
                    }
                }
            }
            else
                return ObjectId.Null;
        }
        /// <summary>
        /// Computes cut and fill between a base surface and a comparison surface, both built from
        /// picked points, and shows the volumes in a message box.
        /// </summary>
        [CommandMethod("AgkVolBag")]
        public void CreateTinVolumeSurface() {
            if (LicenseSystem.CheckLogin()) {
                //habilita caracteres acentuados
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

                Autodesk.AutoCAD.ApplicationServices.Document doc = AutoCADApp.DocumentManager.MdiActiveDocument;
                Editor edt = doc.Editor;

                //Criar Terreno
                CivilDocument civilDoc = CivilApplication.ActiveDocument;
                Database db = doc.Database;
                using (Transaction trans = db.TransactionManager.StartTransaction()) {
                    try {
                        //eliminar superficies anteriores
                        ObjectId iD = civilDoc.GetSurfaceIds()[0];
                        Surface surface = (Surface)iD.GetObject(AutoCADOpenMode.ForWrite);
                        foreach (ObjectId curSuperficie in civilDoc.GetSurfaceIds()) {
                            surface = (Surface)curSuperficie.GetObject((AutoCADOpenMode.ForWrite));
                            // Surfaces are matched by exact name against the translated text of
                            // the keys used to name the base, comparison and volume surfaces, so
                            // only surfaces with those names are erased.
                            if (surface.Name == TXT("@cmd_string33") || surface.Name == TXT("@cmd_string35") || surface.Name == TXT("@cmd_string37"))
                                surface.Erase();
                        }
                        // The erasures are committed before the new surfaces are created, so a new
                        // surface never shares a name with an old one still in the drawing.
                        trans.Commit();
                    }
                    catch (System.Exception ex) {
                        edt.WriteMessage(TXT("@cmd_string36") + " {0}", ex.Message);
                        trans.Abort();
                    }
                }

                // Select the surfaces.
                ObjectId firstsurface = AgkSupBase();
                // The comparison points are requested only when the base surface was created.
                if (firstsurface != ObjectId.Null) {
                    ObjectId secondSurface = AgkSupComparison();
                    string AgkVol = TXT("@cmd_string37");
                    using (Transaction trans = db.TransactionManager.StartTransaction()) {
                        try {
                            // The argument order sets the first surface as the base and the second
                            // as the comparison for the cut and fill figures.
                            ObjectId agkVol = TinVolumeSurface.Create(AgkVol, firstsurface, secondSurface);
                            TinVolumeSurface selAgkVol = (TinVolumeSurface)agkVol.GetObject(AutoCADOpenMode.ForWrite);
                            // Fill, cut and their sum are each rounded to two decimals with
                            // Math.Round. For example, fill 123.456 and cut 78.9 show as 123.46,
                            // 78.9 and 202.36. The "m³" label is fixed text and does not depend on
                            // the drawing units.
                            _ = Interaction.MsgBox(TXT("@cmd_string38") + " " + Conversions.ToString(Math.Round(selAgkVol.GetVolumeProperties().AdjustedFillVolume, 2)) + " m³\r\n" + TXT("@cmd_string39") + " " + Conversions.ToString(Math.Round(selAgkVol.GetVolumeProperties().AdjustedCutVolume, 2)) + " m³\r\n\r\n" + TXT("@cmd_string40") + " " + Conversions.ToString(Math.Round(selAgkVol.GetVolumeProperties().AdjustedFillVolume + selAgkVol.GetVolumeProperties().AdjustedCutVolume, 2)) + " m³", MsgBoxStyle.Information, TXT("@cmd_string41") + " ");
                            // The commit keeps the volume surface in the drawing after the message
                            // box closes.
                            trans.Commit();
                        }
                        catch (System.Exception ex) {
                            // On failure, the translated error prefix and the exception message
                            // are written, and the volume surface creation is aborted.
                            edt.WriteMessage(TXT("@cmd_string42") + " {0}", ex.Message);
                            trans.Abort();
                        }
                    }
                }
            }
        }
    }
}
