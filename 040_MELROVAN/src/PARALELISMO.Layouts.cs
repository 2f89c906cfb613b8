/*
 * Builds paper-space layouts from template drawings and frames groups of model-space entities in
 * them. ImportLayout reads a template file into a side database. It clones the entities of one of
 * its layouts into a new paper-space block in the open drawing and gives the new layout its own
 * name and plot settings. monta_lay_cft and monta_lay_aplicacao call it first. Then, in one
 * transaction, they move each entity group onto a layer named after its layout, compute the
 * group's bounding box and pass it to Zoom while the layout's viewport is active in model space.
 * Zoom reads the CVPORT system variable, which MudaViewport sets from the active viewport's
 * number.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AGK_Translation_Loader;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace MELROVAN
{
    public partial class PARALELISMO : Form
    {
        /// <summary>
        /// LCFTU, LOIDS and LSTAT are read by the same index i, so the i-th entity group goes to
        /// layout and layer LCFTU[i] and is tabled with LSTAT[i]. LCFTU and LSTAT need at least as
        /// many entries as LOIDS, or the indexing throws into the catch. Every name in LCFTU gets a
        /// layout even when LOIDS is shorter.
        /// </summary>
        public static void monta_lay_cft(List<String> LCFTU, List<List<ObjectId>> LOIDS, List<List<List<string>>> LSTAT)
        {

            // Get the current document and database
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            Editor ed = acDoc.Editor;

            // OLEFRAME is set before the transaction starts and is not set back when the method
            // returns, whether it succeeds or fails.
            Application.SetSystemVariable("OLEFRAME", 0); //esconde o OLE do START TRANSACTION

            // Start a transaction
            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                try
                {

                    foreach(String lcftu in LCFTU)
                    {
                        // Every layout is built from the same template layout named STATISTICS;
                        // only the new layout's name differs. ImportLayout starts its own
                        // transaction on the current database, which here runs nested inside
                        // acTrans.
                        ImportLayout("STATISTICS", "C:\\teltano\\agrocad\\config\\template-sts.dwg", lcftu);
                    }                   

                    foreach (String lcftu in LCFTU)
                    {
                        // Each layout name is reused as a layer name so the group's entities can
                        // be moved onto it; the same list is later handed to TurnLayerOnVP.
                        CriaLayer(lcftu, 7);
                    }

                    SelectionSet selectionSetInside;
                    List<List<Point3d>> pontos = new List<List<Point3d>>();

                    for(int i=0; i< LOIDS.Count;i++)
                    {
                        selectionSetInside = SelectionSet.FromObjectIds(LOIDS[i].ToArray());

                        double xminAll;
                        double yminAll;
                        double xmaxAll;
                        double ymaxAll;
                        // The extremes start at the opposite ends of the double range so the first
                        // entity's extents replace all four at once. For example, extents
                        // (2,3)-(5,4) and (1,6)-(4,7) give the box (1,3)-(5,7).
                        xminAll = double.MaxValue;
                        yminAll = double.MaxValue;
                        xmaxAll = double.MinValue;
                        ymaxAll = double.MinValue;

                        ObjectIdCollection objectIdCollection = new ObjectIdCollection();

                        for (int j = 0; j < LOIDS[i].Count; j++)
                        {
                            // Entities are opened for write because their layer changes. The as
                            // cast yields null for an id that is not an Entity, and the next line
                            // then throws into the catch.
                            Entity e = acTrans.GetObject(LOIDS[i][j], OpenMode.ForWrite) as Entity;
                            e.Layer = LCFTU[i];

                            // Only X and Y of the extents are kept; the box is stored flattened to
                            // Z = 0.
                            Extents3d extentsA = e.GeometricExtents; //tanto faz qual eu uso pra pegar os extents, pois todos tambem estao no mesmo layer
                            if (extentsA.MinPoint.X < xminAll)
                            {
                                xminAll = extentsA.MinPoint.X;
                            }
                            if (extentsA.MinPoint.Y < yminAll)
                            {
                                yminAll = extentsA.MinPoint.Y;
                            }
                            if (extentsA.MaxPoint.X > xmaxAll)
                            {
                                xmaxAll = extentsA.MaxPoint.X;
                            }
                            if (extentsA.MaxPoint.Y > ymaxAll)
                            {
                                ymaxAll = extentsA.MaxPoint.Y;
                            }

                            objectIdCollection.Add(LOIDS[i][j]);
                        }
                        // pontos grows by one pair per group, so pontos[i] below is always the box
                        // just computed.
                        pontos.Add(new List<Point3d> { new Point3d(xminAll, yminAll, 0), new Point3d(xmaxAll, ymaxAll, 0) });

                        // The order matters. The layout is made current, then the editor enters
                        // model space through its viewport so TurnLayerOnVP and Zoom act on that
                        // viewport. Only then does it return to paper space, where the statistics
                        // table is drawn.
                        LayoutManager.Current.CurrentLayout = LCFTU[i];
                        ed.SwitchToModelSpace();
                        TurnLayerOnVP(LCFTU, i);

                        Point3d pmin = pontos[i][0];
                        Point3d pmax = pontos[i][1];
                        // A center at the origin tells Zoom to fit the box rather than keep the
                        // current view size, and factor 1.0 fits it with no extra margin.
                        Point3d center = new Point3d(0, 0, 0);
                        Zoom(pmin, pmax, center, 1.0);

                        ed.SwitchToPaperSpace();
                        // The table goes into paper space at (200,170); the values 3 and 1.0 are
                        // passed through to CriaTabStats unchanged.
                        STATISTICS.CriaTabStats(I18n.TXT("@STATISTICS_string66"), LSTAT[i], new Point3d(200, 170, 0), 3,1.0, BlockTableRecord.PaperSpace);
                    }

                    acTrans.Commit();
                }
                catch
                {
                    
                    // Any exception in the loop or in the imports lands here. The transaction is
                    // aborted and the method returns without a message or rethrow, so the caller
                    // gets no sign that the layouts were not built.
                    acTrans.Abort();
                    return;
                }
            }
        }

        /// <summary>
        /// Sets the current view of the active viewport. With a non-origin pCenter it keeps the
        /// view size and moves the center; otherwise it fits the box pMin-pMax. When both corners
        /// are the origin it falls back to the drawing's extents. dFactor multiplies the final
        /// width and height.
        /// </summary>
        private static void Zoom(Point3d pMin, Point3d pMax, Point3d pCenter, double dFactor) //com factor = 1 faz zoom extends 
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            // maxtilemode holds CVPORT; in a layout, 1 means the paper-space view itself is
            // active, and any other number means a model-space viewport.
            int maxtilemode = Convert.ToInt32(Application.GetSystemVariable("CVPORT"));

            // Two origin corners mean no box was given. In model space (TileMode true) or a
            // model-space viewport the model extents are used; only when the paper-space view is
            // active are Pextmin/Pextmax used.
            if (db.TileMode == true)
            {
                if (pMin.Equals(new Point3d()) == true && pMax.Equals(new Point3d()) == true)
                {
                    pMin = db.Extmin;
                    pMax = db.Extmax;
                }
            }
            else
            {
                if (maxtilemode == 1)
                {
                    if (pMin.Equals(new Point3d()) == true && pMax.Equals(new Point3d()) == true)
                    {
                        pMin = db.Pextmin;
                        pMax = db.Pextmax;
                    }
                }
                else
                {
                    if (pMin.Equals(new Point3d()) == true && pMax.Equals(new Point3d()) == true)
                    {
                        pMin = db.Extmin;
                        pMax = db.Extmax;
                    }
                }
            }

            // Start a transaction
            using (Transaction acTrans = db.TransactionManager.StartTransaction())
            {
                using (var view = doc.Editor.GetCurrentView())
                {
                    // These three steps build a matrix from the view's display coordinates to
                    // world coordinates: the plane of the view direction, shifted to the target,
                    // turned by minus the twist. It maps world to display only after the inversion
                    // further down.
                    var matWCS2DCS = Matrix3d.PlaneToWorld(view.ViewDirection);
                    matWCS2DCS = Matrix3d.Displacement(view.Target - Point3d.Origin) * matWCS2DCS;
                    matWCS2DCS = Matrix3d.Rotation(-view.ViewTwist, view.ViewDirection, view.Target) * matWCS2DCS;
                    // A non-origin center replaces the box with one the size of the current view
                    // around that center.
                    if (pCenter.DistanceTo(Point3d.Origin) != 0)
                    {
                        pMin = new Point3d(pCenter.X - view.Width / 2.0, pCenter.Y - view.Height / 2.0, 0.0);
                        pMax = new Point3d(view.Width / 2.0 + pCenter.X, view.Height / 2.0 + pCenter.Y, 0.0);
                    }

                    Extents3d ext3d;
                    // A temporary Line through the two corners is used only for its Bounds, which
                    // orders each axis. Corners (5,1) and (2,4) come out as min (2,1) and max
                    // (5,4).
                    using (var line = new Line(pMin, pMax))
                        ext3d = new Extents3d(line.Bounds.Value.MinPoint, line.Bounds.Value.MaxPoint);

                    var viewRatio = view.Width / view.Height;
                    matWCS2DCS = matWCS2DCS.Inverse();
                    // The box is moved into display coordinates, where the view's Width, Height
                    // and CenterPoint are measured.
                    ext3d.TransformBy(matWCS2DCS);

                    double width;
                    double height;
                    Point2d newCentre;
                    if (pCenter.DistanceTo(Point3d.Origin) != 0)
                    {
                        width = view.Width;
                        height = view.Height;
                        // With dFactor 0 the center is transformed into display coordinates first;
                        // with any other factor it is used as given.
                        if (dFactor == 0)
                        {
                            pCenter = pCenter.TransformBy(matWCS2DCS);
                        }
                        newCentre = new Point2d(pCenter.X, pCenter.Y);
                    }
                    else
                    {
                        width = (ext3d.MaxPoint.X - ext3d.MinPoint.X);
                        height = (ext3d.MaxPoint.Y - ext3d.MinPoint.Y);
                        newCentre = new Point2d(((ext3d.MaxPoint.X + ext3d.MinPoint.X) * 0.5), (ext3d.MaxPoint.Y + ext3d.MinPoint.Y) * 0.5);
                    }
                    // The height is raised to the view's aspect ratio when the box is relatively
                    // wider than the view, so its full width stays visible. A 400x200 view (ratio
                    // 2) and a 300x100 box give height 300/2 = 150. A relatively taller box keeps
                    // its own width and height.
                    if (width > (height * viewRatio)) height = width / viewRatio;

                    // dFactor scales the size: 1.0 fits the box, 2.0 shows twice the width and
                    // height around the same center, and 0 skips resizing so only the center
                    // moves.
                    if (dFactor != 0)
                    {
                        view.Height = height * dFactor;
                        view.Width = width * dFactor;
                    }
                    view.CenterPoint = newCentre;
                    doc.Editor.SetCurrentView(view);
                }
                // Nothing is opened in this transaction; the view is changed by SetCurrentView
                // alone.
                acTrans.Commit();
            }

        }

        /// <summary>
        /// Copies the number of the editor's active viewport into CVPORT, the value Zoom reads to
        /// choose between paper and model extents.
        /// </summary>
        public static void MudaViewport()
        {
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;

            // Start a transaction
            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                ViewportTable vpTable = acTrans.GetObject(acCurDb.ViewportTableId, OpenMode.ForWrite) as ViewportTable;
                ObjectId idActViewport = acDoc.Editor.ActiveViewportId;
                acTrans.GetObject(idActViewport, OpenMode.ForWrite);

                // Open the viewport and get its viewport number
                ViewportTableRecord vpRecord = acTrans.GetObject(idActViewport, OpenMode.ForRead) as ViewportTableRecord;
                int vpNumber = vpRecord.Number;

                // Set CVPORT to the viewport number just retrieved.
                Application.SetSystemVariable("CVPORT", vpNumber);

                acTrans.Commit();
            }
        }


        /// <summary>
        /// Copies layout layoutName from the drawing file filename into the active drawing under
        /// the name novoNome. If the template has no such layout, a message goes to the command
        /// line and the drawing is left as it was.
        /// </summary>
        public static void ImportLayout(string layoutName, string filename, string novoNome)
        {
            Document document = Application.DocumentManager.MdiActiveDocument;
            Database currentDb = document.Database;

            // The template is read into a side database with no document and no default contents.
            // It is disposed at the end, once its objects have been cloned.
            Database otherDb = new Database(false, true);
            otherDb.ReadDwgFile(filename, FileOpenMode.OpenForReadAndAllShare, true, "");

            using (Transaction tr = otherDb.TransactionManager.StartTransaction())
            {
                DBDictionary layouts = tr.GetObject(otherDb.LayoutDictionaryId, OpenMode.ForRead) as DBDictionary;
                if (layouts.Contains(layoutName))
                {
                    Layout layout = layouts.GetAt(layoutName).GetObject(OpenMode.ForRead) as Layout;
                    BlockTableRecord layoutBTR = tr.GetObject(layout.BlockTableRecordId, OpenMode.ForRead) as BlockTableRecord;
                    ObjectIdCollection entitiesIdCollection = new ObjectIdCollection();
                    // Every object id in the layout's block record is collected. This includes its
                    // viewports as well as the drawn entities.
                    foreach (ObjectId entityId in layoutBTR)
                    {
                        entitiesIdCollection.Add(entityId);
                    }

                    using (Transaction tr2 = currentDb.TransactionManager.StartTransaction())
                    {
                        BlockTable blockTable = tr2.GetObject(currentDb.BlockTableId, OpenMode.ForWrite) as BlockTable;

                        // The new paper-space block record must be added to the block table and
                        // registered with tr2 before WblockCloneObjects can target its ObjectId.
                        using (BlockTableRecord btr = new BlockTableRecord())
                        {
                            int contador = layouts.Count - 1;
                            // The suffix starts at the template's layout count minus one, so a
                            // template holding Model and STATISTICS starts at "*Paper_Space1", and
                            // grows past any name the current drawing already holds.
                            while (blockTable.Has("*Paper_Space" + contador)) contador++;
                            btr.Name = "*Paper_Space" + contador;
                            blockTable.Add(btr);
                            tr2.AddNewlyCreatedDBObject(btr, true);
                            // DuplicateRecordCloning.Ignore keeps records the current drawing
                            // already has, such as same-named layers or styles, instead of taking
                            // the template's.
                            otherDb.WblockCloneObjects(entitiesIdCollection, btr.ObjectId, new IdMapping(), DuplicateRecordCloning.Ignore, false);

                            // The layout dictionary is opened for write in tr2 before
                            // AddToLayoutDictionary adds the new entry to it.
                            tr2.GetObject(currentDb.LayoutDictionaryId, OpenMode.ForWrite);

                            using (Layout newLayout = new Layout())
                            {
                                newLayout.LayoutName = novoNome;
                                // The layout is tied to the new block record before CopyFrom
                                // copies the template layout's settings onto it.
                                newLayout.AddToLayoutDictionary(currentDb, btr.ObjectId);
                                tr2.AddNewlyCreatedDBObject(newLayout, true);
                                newLayout.CopyFrom(layout);
                                DBDictionary plotSettingsDic = tr2.GetObject(currentDb.PlotSettingsDictionaryId, OpenMode.ForRead) as DBDictionary;
                                // A named page setup the copied layout refers to is recreated only
                                // when the current drawing lacks it. An empty name means none is
                                // referenced, and an existing one of the same name is kept
                                // unchanged.
                                if (newLayout.PlotSettingsName != "" && !plotSettingsDic.Contains(newLayout.PlotSettingsName))
                                {
                                    tr2.GetObject(currentDb.PlotSettingsDictionaryId, OpenMode.ForWrite);

                                    using (PlotSettings plotSetting = new PlotSettings(newLayout.ModelType))
                                    {
                                        plotSetting.PlotSettingsName = newLayout.PlotSettingsName;
                                        plotSetting.AddToPlotSettingsDictionary(currentDb);
                                        tr2.AddNewlyCreatedDBObject(plotSetting, true);
                                        // The source settings are read through tr, because ps
                                        // belongs to otherDb.
                                        var ps = tr.GetObject(otherDb.PlotSettingsDictionaryId, OpenMode.ForRead) as DBDictionary;
                                        var ps2 = (ps.GetAt(newLayout.PlotSettingsName).GetObject(OpenMode.ForRead) as PlotSettings);
                                        plotSetting.CopyFrom(ps2);
                                    }
                                }
                            }

                        }
                        document.Editor.Regen();
                        tr2.Commit();
                    }
                }
                else
                {
                    document.Editor.WriteMessage("\nLayout '" + layoutName + "' could not be imported from '" + filename + "'.");
                }
                // tr only read from the template, so it is aborted rather than committed in both
                // branches.
                tr.Abort();
            }
            otherDb.Dispose();
        }

        /// <summary>
        /// Follows the same steps as monta_lay_cft for a single layout. The template's STATISTICS
        /// layout from template-app.dwg becomes APPLICATION, and every group goes onto layer
        /// APPLICATION. No statistics table is drawn and OLEFRAME is left alone. Each group's box
        /// is zoomed in turn while APPLICATION is current.
        /// </summary>
        public static void monta_lay_aplicacao(List<List<ObjectId>> LOIDS)
        {

            // Get the current document and database
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            Editor ed = acDoc.Editor;

            // Start a transaction
            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                try
                {
                    ImportLayout("STATISTICS", "C:\\teltano\\agrocad\\config\\template-app.dwg", "APPLICATION");

                    CriaLayer("APPLICATION", 7);

                    SelectionSet selectionSetInside;
                    List<List<Point3d>> pontos = new List<List<Point3d>>();

                    for (int i = 0; i < LOIDS.Count; i++)
                    {
                        selectionSetInside = SelectionSet.FromObjectIds(LOIDS[i].ToArray());

                        double xminAll;
                        double yminAll;
                        double xmaxAll;
                        double ymaxAll;
                        xminAll = double.MaxValue;
                        yminAll = double.MaxValue;
                        xmaxAll = double.MinValue;
                        ymaxAll = double.MinValue;

                        ObjectIdCollection objectIdCollection = new ObjectIdCollection();

                        for (int j = 0; j < LOIDS[i].Count; j++)
                        {
                            Entity e = acTrans.GetObject(LOIDS[i][j], OpenMode.ForWrite) as Entity;
                            e.Layer = "APPLICATION";

                            Extents3d extentsA = e.GeometricExtents; //tanto faz qual eu uso pra pegar os extents, pois todos tambem estao no mesmo layer
                            if (extentsA.MinPoint.X < xminAll)
                            {
                                xminAll = extentsA.MinPoint.X;
                            }
                            if (extentsA.MinPoint.Y < yminAll)
                            {
                                yminAll = extentsA.MinPoint.Y;
                            }
                            if (extentsA.MaxPoint.X > xmaxAll)
                            {
                                xmaxAll = extentsA.MaxPoint.X;
                            }
                            if (extentsA.MaxPoint.Y > ymaxAll)
                            {
                                ymaxAll = extentsA.MaxPoint.Y;
                            }

                            objectIdCollection.Add(LOIDS[i][j]);
                        }
                        pontos.Add(new List<Point3d> { new Point3d(xminAll, yminAll, 0), new Point3d(xmaxAll, ymaxAll, 0) });

                        LayoutManager.Current.CurrentLayout = "APPLICATION";
                        ed.SwitchToModelSpace();
                        TurnLayerOnVP(new List<String> { "APPLICATION" }, i);

                        Point3d pmin = pontos[i][0];
                        Point3d pmax = pontos[i][1];
                        Point3d center = new Point3d(0, 0, 0);
                        Zoom(pmin, pmax, center, 1.0);

                        ed.SwitchToPaperSpace();
                    }

                    acTrans.Commit();
                }
                catch
                {
                    
                    // As in monta_lay_cft, any failure aborts this transaction and the method
                    // returns silently.
                    acTrans.Abort();
                    return;
                }
            }
        }

    }
}
