/*
 * Registers AutoCAD commands that run Civil 3D kriging on TIN surfaces, plus one command that
 * computes volumes and extracts a watershed inside a picked polygon. Each command starts one
 * transaction on the active drawing and gathers its input: picked entities, a typed number, a
 * station file, or the surface's own extracted border. It copies the region points into
 * Point3dCollections. For kriging, a SurfacePointOutputOptions names the region and the count of
 * random output points, and a KrigingMethodOptions sets a Gaussian semivariogram and the sample
 * vertices; SmoothSurfaceByKriging then adds the kriged points to the surface. Two commands first
 * build a new surface from a semicolon-separated station file, and two take the region from the
 * surface's longest border. Any exception is printed on the command line and the transaction is
 * left uncommitted, so the drawing is rolled back when it is disposed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;

namespace MELROVAN
{
    public partial class Form1 : Form
    {

        // ---------------------------------------------------------------------------------
        // Krigagem geoestatistica, Dreno

        private static string GetItemValue(ICustomTypeDescriptor item)
        {
            // Looks up the property keyed "Name" among the descriptor's properties and casts its
            // value to string. If no property has that name, the collection indexer returns null
            // and the GetValue call throws NullReferenceException. A value that is not a string
            // throws InvalidCastException instead.
            return (string)item.GetProperties()["Name"].GetValue(item);
        }

        /// <summary>
        /// Command k49194 smooths an existing TIN by kriging inside a picked lightweight polyline
        /// and writes 1000 random output points into that region. The samples are either all of the
        /// surface's vertices or a random subset of at most 2500 taken inside the polyline.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("k49194")]
        public void AgkSmoothKgg()
        {
            // obtendo documento ativo e banco de dados
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = acDoc.Database;
            // editor
            Autodesk.AutoCAD.EditorInput.Editor acEd = acDoc.Editor;
            // Every change below happens in this one transaction. Only the Commit at the end keeps
            // the changes, so an early return or an exception leaves the drawing as it was when
            // the using block disposes the transaction.
            using (Autodesk.AutoCAD.DatabaseServices.Transaction acTAN = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    // Select Surface
                    Autodesk.AutoCAD.EditorInput.PromptEntityOptions peo = new Autodesk.AutoCAD.EditorInput.PromptEntityOptions("\nSelect a Tin Surface: ");
                    peo.SetRejectMessage("\nOnly Tin Surface is allowed");
                    // The true flag asks for an exact class match, so only TinSurface objects can
                    // be picked and other surface types are refused with the reject message.
                    peo.AddAllowedClass(typeof(Autodesk.Civil.DatabaseServices.TinSurface), true);

                    Autodesk.AutoCAD.EditorInput.PromptEntityResult per;
                    per = acEd.GetEntity(peo);

                    // A cancelled or failed pick returns at once. Nothing has been opened yet, and
                    // the uncommitted transaction is simply disposed.
                    if (per.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                        return;

                    Autodesk.AutoCAD.DatabaseServices.ObjectId preId = per.ObjectId;

                    // Select polygon
                    Autodesk.AutoCAD.EditorInput.PromptEntityOptions peo2 = new Autodesk.AutoCAD.EditorInput.PromptEntityOptions("\nSelect a polyline: ");
                    peo2.SetRejectMessage("\nOnly polylines allowed");
                    // With exact matching only lightweight Polyline entities pass, so Polyline2d
                    // and Polyline3d objects are rejected by the prompt.
                    peo2.AddAllowedClass(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline), true);

                    Autodesk.AutoCAD.EditorInput.PromptEntityResult per2;
                    per2 = acEd.GetEntity(peo2);

                    if (per2.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                        return;

                    Autodesk.AutoCAD.DatabaseServices.ObjectId poly2Id = per2.ObjectId;


                    //abre a superficie com permissao de escrita
                    Autodesk.Civil.DatabaseServices.TinSurface surf = (Autodesk.Civil.DatabaseServices.TinSurface)preId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);

                    // creates point collection with polyline vertices
                    Autodesk.AutoCAD.Geometry.Point3dCollection poli1 = new Autodesk.AutoCAD.Geometry.Point3dCollection();
                    // ObjectId.GetObject opens through the top transaction, which is acTAN here,
                    // so the surface and the polyline are closed together with it.
                    Autodesk.AutoCAD.DatabaseServices.Polyline pol2 = (Autodesk.AutoCAD.DatabaseServices.Polyline)poly2Id.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);
                    // Vertices are copied in their polyline order to form the region boundary.
                    // Only vertex positions are taken, so an arc segment becomes a straight chord
                    // between its two ends.
                    for (int i = 0; i < pol2.NumberOfVertices; i++)
                    {
                        poli1.Add(pol2.GetPoint3dAt(i));
                    }

                    //method to apply kriging
                    Autodesk.Civil.DatabaseServices.SurfacePointOutputOptions optionKrig = new Autodesk.Civil.DatabaseServices.SurfacePointOutputOptions();
                    // The region is the vertex list exactly as read. No closing point is appended
                    // here, unlike in the dreno command.
                    optionKrig.OutputRegions = new Autodesk.AutoCAD.Geometry.Point3dCollection[] { poli1 };
                    optionKrig.OutputLocations = Autodesk.Civil.SurfacePointOutputLocationsType.RandomPoints;
                    // Kriging estimates elevations at 1000 random locations inside the region and
                    // adds those points to the surface.
                    optionKrig.RandomPointsNumber = 1000;

                    // parameters of kriging
                    Autodesk.Civil.DatabaseServices.KrigingMethodOptions opt = new Autodesk.Civil.DatabaseServices.KrigingMethodOptions();
                    // Only the semivariogram model is set; every other KrigingMethodOptions
                    // parameter keeps its default value.
                    opt.SemivariogramModel = Autodesk.Civil.KrigingSemivariogramType.Gaussian;
                    //cria uma coleçao com as poliliunhas de borda
                    Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection IdColPoly = new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection();
                    // GetVerticesInsidePolylinesRandom takes boundary polylines by id, so the same
                    // picked polyline is wrapped in an id collection here.
                    IdColPoly.Add(poly2Id);

                    // verifica se a quantidade de vertices na superficie é menor que 2500 pela dinfidade de amostras por hectare!
                    if (surf.Vertices.Count <= 2500)
                    {
                        // Example: a surface with 1800 vertices uses all 1800 as samples. One with
                        // 4000 vertices falls to the else branch and gets 2500 vertices chosen at
                        // random inside the polyline, so vertices outside it no longer take part.
                        opt.SampleVertices = surf.Vertices;
                    }
                    else
                    {
                        opt.SampleVertices = surf.GetVerticesInsidePolylinesRandom(IdColPoly, 2500);
                    }

                    // apply kriging
                    surf.SmoothSurfaceByKriging(opt, optionKrig);

                    // Commit is reached only when kriging returns without throwing, and it keeps
                    // the added points.
                    acTAN.Commit();
                }
                catch (Exception ex)
                {
                    // The exception text goes to the command line. With no commit, disposal rolls
                    // back every change made so far.
                    acEd.WriteMessage(ex.Message);
                }
            }
        }

        //KRIG PLUVIO

        [Autodesk.AutoCAD.Runtime.CommandMethod("k912510")]
        public void AgkPluvio()
        {
            // obtendo documento ativo e banco de dados
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            // Command k912510 builds a new TIN named "Pluviosity Map" from station points read
            // from a file. It then krigs that surface inside a picked polyline, using the stations
            // as samples, and moves the surface to the bottom of the draw order.
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = acDoc.Database;
            // editor
            Autodesk.AutoCAD.EditorInput.Editor acEd = acDoc.Editor;
            // The Civil document is the Civil 3D view of the same drawing; it is used here only to
            // look up the surface style by name.
            Autodesk.Civil.ApplicationServices.CivilDocument acDocCiv = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            // All work runs in this transaction, so a failure anywhere also undoes the creation of
            // the new surface.
            using (Autodesk.AutoCAD.DatabaseServices.Transaction acTAN780 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {


                    // Select polygon
                    Autodesk.AutoCAD.EditorInput.PromptEntityOptions peoq = new Autodesk.AutoCAD.EditorInput.PromptEntityOptions("\nSelect a polyline: ");
                    peoq.SetRejectMessage("\nOnly polylines allowed");
                    // Exact match: only lightweight Polyline entities can be picked.
                    peoq.AddAllowedClass(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline), true);

                    Autodesk.AutoCAD.EditorInput.PromptEntityResult perq;
                    perq = acEd.GetEntity(peoq);

                    if (perq.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                        return;

                    // Only the id is kept for now. The polyline is opened after the new surface
                    // has been created and filled.
                    Autodesk.AutoCAD.DatabaseServices.ObjectId poly2Id = perq.ObjectId;

                    // reads the csv with all "PLUVIO" stations
                    Autodesk.AutoCAD.Geometry.Point3dCollection poliKRIG = new Autodesk.AutoCAD.Geometry.Point3dCollection();
                    // The whole file is read at once from a fixed path. A missing file throws
                    // before any surface exists; the catch reports it and nothing is added to the
                    // drawing.
                    string[] lines = System.IO.File.ReadAllLines("C:\\teltano\\agrocad\\data\\PLU_STATIONS.txt");
                    foreach (var line in lines)
                    {
                        string[] parts2 = line.Split(';');
                        double y = Convert.ToDouble(parts2[0]);
                        double x = Convert.ToDouble(parts2[1]);
                        double z = Convert.ToDouble(parts2[2]);
                        poliKRIG.Add(new Autodesk.AutoCAD.Geometry.Point3d(y, x, z));
                    }

                    // loads the style for "PLUVIO" surface
                    Autodesk.Civil.DatabaseServices.TinSurface surfX;
                    string surfaceName780 = "Pluviosity Map";
                    string styleNameX = "PLUVIO";
                    // The style is looked up by name among the drawing's surface styles, so the
                    // drawing must already contain a style called PLUVIO.
                    ObjectId surfSty = acDocCiv.Styles.SurfaceStyles[styleNameX];
                    // Create adds a new, empty TIN with this name and style to the drawing and
                    // returns its id, which is used both to open the surface and to reorder it
                    // later.
                    ObjectId surfId = Autodesk.Civil.DatabaseServices.TinSurface.Create(surfaceName780, surfSty);

                    //method to apply kriging
                    surfX = (Autodesk.Civil.DatabaseServices.TinSurface)surfId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
                    // The station points become the TIN's vertices, and these vertices are later
                    // passed as the kriging samples.
                    surfX.AddVertices(poliKRIG);
                    // The same collection is reused as the output region below. It must be cleared
                    // after AddVertices and before the polyline vertices go in, or the station
                    // points would become part of the region boundary.
                    poliKRIG.Clear();

                    Autodesk.AutoCAD.DatabaseServices.Polyline poly2 = (Autodesk.AutoCAD.DatabaseServices.Polyline)poly2Id.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);

                    // creates point collection with polyline vertices
                    for (int i = 0; i < poly2.NumberOfVertices; i++)
                    {
                        poliKRIG.Add(poly2.GetPoint3dAt(i));
                    }

                    // options to output region
                    Autodesk.Civil.DatabaseServices.SurfacePointOutputOptions optionKrig780 = new Autodesk.Civil.DatabaseServices.SurfacePointOutputOptions();
                    optionKrig780.OutputRegions = new Autodesk.AutoCAD.Geometry.Point3dCollection[] { poliKRIG };
                    optionKrig780.OutputLocations = Autodesk.Civil.SurfacePointOutputLocationsType.RandomPoints;
                    // 1000 random points inside the polygon receive kriged values and are added to
                    // the new surface next to the station vertices.
                    optionKrig780.RandomPointsNumber = 1000;

                    // parameters of kriging
                    Autodesk.Civil.DatabaseServices.KrigingMethodOptions opt = new Autodesk.Civil.DatabaseServices.KrigingMethodOptions();
                    opt.SemivariogramModel = Autodesk.Civil.KrigingSemivariogramType.Gaussian;
                    // The samples are exactly the station vertices added above. Stations that lie
                    // outside the polygon still act as samples, while the output points land only
                    // inside it.
                    opt.SampleVertices = surfX.Vertices;

                    // apply kriging
                    surfX.SmoothSurfaceByKriging(opt, optionKrig780);

                    // to enable the use of draw order
                    Autodesk.AutoCAD.DatabaseServices.BlockTableRecord btr = (Autodesk.AutoCAD.DatabaseServices.BlockTableRecord)acTAN780.GetObject(surfX.BlockId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);
                    // MoveToBottom works on the draw order table of the block that owns the
                    // surface, and that table must be opened for write. Afterwards the surface
                    // draws beneath the other entities in that space rather than covering them.
                    Autodesk.AutoCAD.DatabaseServices.DrawOrderTable dot = (Autodesk.AutoCAD.DatabaseServices.DrawOrderTable)acTAN780.GetObject(btr.DrawOrderTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
                    Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection IdCol = new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection();
                    IdCol.Add(surfId);
                    dot.MoveToBottom(IdCol);

                    // Commit keeps the new surface, its kriged points and the draw-order change
                    // together.
                    acTAN780.Commit();
                }
                catch (Exception ex)
                {
                    // On failure the message is printed and the uncommitted transaction discards
                    // the new surface.
                    acEd.WriteMessage(ex.Message);
                }
            }
        }

        //KRIGA TAXAS VARIAVEIS
        [Autodesk.AutoCAD.Runtime.CommandMethod("k7424")]
        public void AgkTaxa()
        {
            // obtendo documento ativo e banco de dados
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            // Command k7424 follows the same flow as k912510. It reads a different station file
            // and creates a surface named "VARIABLE RATES MAP" with the style "TAXAS VARIÁVEIS",
            // so the kriged values here are the third field of each station line.
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = acDoc.Database;
            // editor
            Autodesk.AutoCAD.EditorInput.Editor acEd = acDoc.Editor;
            Autodesk.Civil.ApplicationServices.CivilDocument acDocCiv = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction acTAN780 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {


                    // Select polygon
                    Autodesk.AutoCAD.EditorInput.PromptEntityOptions peoq = new Autodesk.AutoCAD.EditorInput.PromptEntityOptions("\nSelect a polyline: ");
                    peoq.SetRejectMessage("\nOnly polylines allowed");
                    peoq.AddAllowedClass(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline), true);

                    Autodesk.AutoCAD.EditorInput.PromptEntityResult perq;
                    perq = acEd.GetEntity(peoq);

                    if (perq.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                        return;

                    Autodesk.AutoCAD.DatabaseServices.ObjectId poly2Id = perq.ObjectId;

                    // reads the csv with all "VARIABLE RATES" stations
                    Autodesk.AutoCAD.Geometry.Point3dCollection poliKRIG = new Autodesk.AutoCAD.Geometry.Point3dCollection();
                    // The file must follow the same format: at least three semicolon-separated
                    // numbers on each line, parsed with the current culture. Any bad line throws
                    // and rolls everything back.
                    string[] lines = System.IO.File.ReadAllLines("C:\\teltano\\agrocad\\data\\TXV_STATIONS.txt");
                    foreach (var line in lines)
                    {
                        string[] parts2 = line.Split(';');
                        double y = Convert.ToDouble(parts2[0]);
                        double x = Convert.ToDouble(parts2[1]);
                        double z = Convert.ToDouble(parts2[2]);
                        poliKRIG.Add(new Autodesk.AutoCAD.Geometry.Point3d(y, x, z));
                    }

                    // loads the style for "VARIABLE RATE" surface
                    Autodesk.Civil.DatabaseServices.TinSurface surfX;
                    string surfaceName780 = "VARIABLE RATES MAP";
                    string styleNameX = "TAXAS VARIÁVEIS";
                    // The drawing must already contain a surface style with this exact name,
                    // accent included.
                    ObjectId surfSty = acDocCiv.Styles.SurfaceStyles[styleNameX];
                    ObjectId surfId = Autodesk.Civil.DatabaseServices.TinSurface.Create(surfaceName780, surfSty);

                    //method to apply kriging
                    surfX = (Autodesk.Civil.DatabaseServices.TinSurface)surfId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
                    surfX.AddVertices(poliKRIG);
                    // Clearing here lets the collection be reused for the polygon vertices, which
                    // then serve as the output region.
                    poliKRIG.Clear();

                    Autodesk.AutoCAD.DatabaseServices.Polyline poly2 = (Autodesk.AutoCAD.DatabaseServices.Polyline)poly2Id.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);

                    // creates point collection with polyline vertices
                    for (int i = 0; i < poly2.NumberOfVertices; i++)
                    {
                        poliKRIG.Add(poly2.GetPoint3dAt(i));
                    }

                    // options to output region
                    Autodesk.Civil.DatabaseServices.SurfacePointOutputOptions optionKrig780 = new Autodesk.Civil.DatabaseServices.SurfacePointOutputOptions();
                    optionKrig780.OutputRegions = new Autodesk.AutoCAD.Geometry.Point3dCollection[] { poliKRIG };
                    optionKrig780.OutputLocations = Autodesk.Civil.SurfacePointOutputLocationsType.RandomPoints;
                    optionKrig780.RandomPointsNumber = 1000;

                    // parameters of kriging
                    Autodesk.Civil.DatabaseServices.KrigingMethodOptions opt = new Autodesk.Civil.DatabaseServices.KrigingMethodOptions();
                    opt.SemivariogramModel = Autodesk.Civil.KrigingSemivariogramType.Gaussian;
                    // The samples are only the station vertices, so the variable-rate map is
                    // interpolated purely from the file's values.
                    opt.SampleVertices = surfX.Vertices;

                    // apply kriging
                    surfX.SmoothSurfaceByKriging(opt, optionKrig780);

                    // to enable the use of draw order
                    Autodesk.AutoCAD.DatabaseServices.BlockTableRecord btr = (Autodesk.AutoCAD.DatabaseServices.BlockTableRecord)acTAN780.GetObject(surfX.BlockId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);
                    Autodesk.AutoCAD.DatabaseServices.DrawOrderTable dot = (Autodesk.AutoCAD.DatabaseServices.DrawOrderTable)acTAN780.GetObject(btr.DrawOrderTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
                    Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection IdCol = new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection();
                    IdCol.Add(surfId);
                    // The surface is placed under the other entities of its owning space, so they
                    // stay visible on top of it.
                    dot.MoveToBottom(IdCol);

                    acTAN780.Commit();
                }
                catch (Exception ex)
                {
                    acEd.WriteMessage(ex.Message);
                }
            }
        }

        /// <summary>
        /// Command AgkSmKgg re-krigs the first surface in the drawing over its own outer border.
        /// The user chooses how many random output points to add, and every vertex of the surface
        /// is used as a sample.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("AgkSmKgg")]
        public void AgkKrigagem()
        {
            // obtendo documento ativo e banco de dados
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = acDoc.Database;
            // editor
            Autodesk.AutoCAD.EditorInput.Editor acEd = acDoc.Editor;

            Autodesk.Civil.ApplicationServices.CivilDocument acDocCiv = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;

            using (Autodesk.AutoCAD.DatabaseServices.Transaction acTAN = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    // number of points definition
                    Autodesk.AutoCAD.EditorInput.PromptIntegerOptions pInt2 = new Autodesk.AutoCAD.EditorInput.PromptIntegerOptions("Number of points to create: ");
                    // The default is 500, and the settings below accept only whole numbers from 1
                    // to 32000.
                    pInt2.DefaultValue = 500;
                    pInt2.UpperLimit = 32000;
                    pInt2.AllowArbitraryInput = false;
                    pInt2.AllowNegative = false;
                    pInt2.AllowNone = false;
                    pInt2.AllowZero = false;

                    // The entered count goes straight into RandomPointsNumber below.
                    int numPoints = (acDoc.Editor.GetInteger(pInt2)).Value;

                    // Select surface
                    Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection IdSurfCol = acDocCiv.GetSurfaceIds();
                    // When the drawing has no surfaces, nothing is changed and the empty
                    // transaction is committed.
                    if (IdSurfCol.Count > 0)
                    {
                        Autodesk.AutoCAD.DatabaseServices.ObjectId surfId = IdSurfCol[0];
                        Autodesk.Civil.DatabaseServices.TinSurface oSurface = (Autodesk.Civil.DatabaseServices.TinSurface)surfId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
                        Autodesk.AutoCAD.Geometry.Point3dCollection Point3dCol = new Autodesk.AutoCAD.Geometry.Point3dCollection();

                        //get surface outside limit
                        Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection lPolys = oSurface.ExtractBorder(Autodesk.Civil.SurfaceExtractionSettingsType.Plan);
                        // ExtractBorder adds the border polylines to the drawing. i holds the
                        // longest length seen so far, so that only the longest border's vertices
                        // are kept as the region.
                        double i = 0;
                        Autodesk.AutoCAD.DatabaseServices.Polyline3d outPoly = new Autodesk.AutoCAD.DatabaseServices.Polyline3d();
                        foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId pObj in lPolys)
                        {
                            Autodesk.AutoCAD.DatabaseServices.Polyline3d pPoly = (Autodesk.AutoCAD.DatabaseServices.Polyline3d)pObj.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
                            // Example: for borders of length 120, 300 and 80, the first is
                            // collected because 120 > 0. It is replaced by the second because 300
                            // > 120, and the third is skipped because 80 is not greater than 300.
                            // The region ends up being the 300-long border.
                            if (pPoly.Length > i)
                            {
                                i = pPoly.Length;
                                outPoly = pPoly;
                                // Clearing before each refill keeps only the current longest
                                // border. Without it, the vertices of shorter borders would stay
                                // mixed into the region.
                                Point3dCol.Clear();
                                if (outPoly != null)
                                {
                                    {
                                        // Enumerating a Polyline3d yields the ids of its vertices.
                                        // Each vertex is opened for read to copy its Position.
                                        foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId acPolyObject in outPoly)
                                        {
                                            Autodesk.AutoCAD.DatabaseServices.PolylineVertex3d acPoly3d = (Autodesk.AutoCAD.DatabaseServices.PolylineVertex3d)acTAN.GetObject(acPolyObject, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);
                                            Point3dCol.Add(acPoly3d.Position);
                                        }
                                    }
                                }
                            }
                            // Every extracted border, including the longest, is erased once it has
                            // been read, so extraction leaves no extra entities in the drawing.
                            // Point3dCol already holds copies of the positions it needs.
                            pPoly.Erase();
                        }

                        //creates region to be calculated
                        Autodesk.Civil.DatabaseServices.SurfacePointOutputOptions optionKrig2 = new Autodesk.Civil.DatabaseServices.SurfacePointOutputOptions();
                        optionKrig2.OutputRegions = new Autodesk.AutoCAD.Geometry.Point3dCollection[] { Point3dCol };
                        optionKrig2.OutputLocations = Autodesk.Civil.SurfacePointOutputLocationsType.RandomPoints;
                        // The count entered by the user controls how many kriged points are added
                        // inside the border.
                        optionKrig2.RandomPointsNumber = numPoints;

                        Autodesk.Civil.DatabaseServices.KrigingMethodOptions opt = new Autodesk.Civil.DatabaseServices.KrigingMethodOptions();
                        opt.SemivariogramModel = Autodesk.Civil.KrigingSemivariogramType.Gaussian;
                        // All vertices of the surface are used as samples here; this path has no
                        // 2500-vertex limit.
                        opt.SampleVertices = oSurface.Vertices;
                        oSurface.SmoothSurfaceByKriging(opt, optionKrig2);

                        Autodesk.AutoCAD.DatabaseServices.BlockTableRecord btr = (Autodesk.AutoCAD.DatabaseServices.BlockTableRecord)acTAN.GetObject(oSurface.BlockId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);
                        Autodesk.AutoCAD.DatabaseServices.DrawOrderTable dot = (Autodesk.AutoCAD.DatabaseServices.DrawOrderTable)acTAN.GetObject(btr.DrawOrderTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
                        Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection IdCol = new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection();
                        IdCol.Add(surfId);
                        // The surface is sent beneath the other entities of its owning space.
                        dot.MoveToBottom(IdCol);
                    }

                    // Commit runs both after a successful kriging and when there were no surfaces
                    // to process.
                    acTAN.Commit();
                }
                catch (Exception ex)
                {
                    // Exceptions, including a failed cast of the first surface, are printed, and
                    // the transaction is rolled back.
                    acEd.WriteMessage(ex.Message);
                }

            }

        }

        //Definição do método de krigagem na borda da superficie
        public void Agk_Áplica_Krigagem(Autodesk.Civil.DatabaseServices.TinSurface oSurface, int Amostras)
        {
            //Obter documento ativo e baco de dados
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            // Runs the same border kriging as AgkSmKgg but from code, with the surface and the
            // number of output points given by the caller. The surface is not opened again here,
            // so the object passed in must already be open for write, or the border extraction and
            // kriging calls that change it will fail.
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = acDoc.Database;
            //Editor
            Autodesk.AutoCAD.EditorInput.Editor acEd = acDoc.Editor;

            Autodesk.Civil.ApplicationServices.CivilDocument acDocCiv = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;

            // Starts its own transaction on the active document. If the caller already has a
            // transaction open, this one is nested inside it.
            using (Autodesk.AutoCAD.DatabaseServices.Transaction acTAN = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {

                    //Coleção de pontos da borda
                    Autodesk.AutoCAD.Geometry.Point3dCollection Point3dCol = new Autodesk.AutoCAD.Geometry.Point3dCollection();

                    //Extração da borda da superficie para aplicação do método de borda
                    Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection lPolys = oSurface.ExtractBorder(Autodesk.Civil.SurfaceExtractionSettingsType.Plan);

                    // i tracks the longest border length seen so far; only the vertices of that
                    // border form the kriging region.
                    double i = 0;
                    Autodesk.AutoCAD.DatabaseServices.Polyline3d outPoly = new Autodesk.AutoCAD.DatabaseServices.Polyline3d();
                    foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId pObj in lPolys)
                    {

                        Autodesk.AutoCAD.DatabaseServices.Polyline3d pPoly = (Autodesk.AutoCAD.DatabaseServices.Polyline3d)pObj.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
                        // A border replaces the stored one only when it is strictly longer. Of two
                        // borders with equal length, the first one extracted is kept.
                        if (pPoly.Length > i)
                        {
                            i = pPoly.Length;
                            outPoly = pPoly;
                            // The collection is emptied before each refill so that it holds only
                            // the longest border's vertices.
                            Point3dCol.Clear();
                            if (outPoly != null)
                            {
                                {
                                    foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId acPolyObject in outPoly)
                                    {
                                        Autodesk.AutoCAD.DatabaseServices.PolylineVertex3d acPoly3d = (Autodesk.AutoCAD.DatabaseServices.PolylineVertex3d)acTAN.GetObject(acPolyObject, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);
                                        Point3dCol.Add(acPoly3d.Position);
                                    }
                                }
                            }
                        }
                        // Each extracted border is erased after use, so the method leaves no
                        // border entities behind.
                        pPoly.Erase();
                    }

                    //Aplicação de krigagem
                    Autodesk.Civil.DatabaseServices.SurfacePointOutputOptions optionKrig2 = new Autodesk.Civil.DatabaseServices.SurfacePointOutputOptions();
                    optionKrig2.OutputRegions = new Autodesk.AutoCAD.Geometry.Point3dCollection[] { Point3dCol };
                    optionKrig2.OutputLocations = Autodesk.Civil.SurfacePointOutputLocationsType.RandomPoints;
                    // Amostras sets the number of random points to krig inside the border.
                    optionKrig2.RandomPointsNumber = Amostras;

                    Autodesk.Civil.DatabaseServices.KrigingMethodOptions opt = new Autodesk.Civil.DatabaseServices.KrigingMethodOptions();
                    opt.SemivariogramModel = Autodesk.Civil.KrigingSemivariogramType.Gaussian;
                    // Every vertex of the surface is used as a sample.
                    opt.SampleVertices = oSurface.Vertices;
                    oSurface.SmoothSurfaceByKriging(opt, optionKrig2);

                    //Move a superficie para o fundo da ordem de desenho
                    Autodesk.AutoCAD.DatabaseServices.BlockTableRecord btr = (Autodesk.AutoCAD.DatabaseServices.BlockTableRecord)acTAN.GetObject(oSurface.BlockId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);
                    Autodesk.AutoCAD.DatabaseServices.DrawOrderTable dot = (Autodesk.AutoCAD.DatabaseServices.DrawOrderTable)acTAN.GetObject(btr.DrawOrderTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
                    Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection IdCol = new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection();
                    // The surface's own ObjectId is used for the draw-order change, since no
                    // separate id is passed in.
                    IdCol.Add(oSurface.ObjectId);
                    dot.MoveToBottom(IdCol);

                    // Commit keeps the kriged points and the draw order; if this transaction is
                    // nested, the outer transaction still decides the final result.
                    acTAN.Commit();
                }
                catch (Exception ex)
                {
                    // Failures are only reported on the command line, and this method's
                    // transaction is rolled back.
                    acEd.WriteMessage(ex.Message);
                }
            }
        }


        //Definição do métodos dreno

        [Autodesk.AutoCAD.Runtime.CommandMethod("dreno")]
        public void AgkDreno()
        {
            // obtendo documento ativo e banco de dados
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            // Command dreno picks a TIN and a lightweight polyline. It computes bounded volumes on
            // the surface within the polyline's closed outline and extracts the surface's
            // watershed with Plan settings.
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = acDoc.Database;
            // editor
            Autodesk.AutoCAD.EditorInput.Editor acEd = acDoc.Editor;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction acTAN = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    // Select Surface
                    Autodesk.AutoCAD.EditorInput.PromptEntityOptions peo = new Autodesk.AutoCAD.EditorInput.PromptEntityOptions("\nSelect a Tin Surface: ");
                    peo.SetRejectMessage("\nOnly Tin Surface is allowed");
                    // Exact match: only TinSurface objects can be picked.
                    peo.AddAllowedClass(typeof(Autodesk.Civil.DatabaseServices.TinSurface), true);

                    Autodesk.AutoCAD.EditorInput.PromptEntityResult per;
                    per = acEd.GetEntity(peo);

                    if (per.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                        return;

                    Autodesk.AutoCAD.DatabaseServices.ObjectId preId = per.ObjectId;

                    // Select polygon
                    Autodesk.AutoCAD.EditorInput.PromptEntityOptions peo2 = new Autodesk.AutoCAD.EditorInput.PromptEntityOptions("\nSelect a polyline: ");
                    peo2.SetRejectMessage("\nOnly polylines allowed");
                    // Exact match: only lightweight Polyline entities can be picked.
                    peo2.AddAllowedClass(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline), true);

                    Autodesk.AutoCAD.EditorInput.PromptEntityResult per2;
                    per2 = acEd.GetEntity(peo2);

                    if (per2.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                        return;

                    Autodesk.AutoCAD.DatabaseServices.ObjectId poly2Id = per2.ObjectId;

                    // creates point3dcollection for dreno polygon
                    Autodesk.AutoCAD.Geometry.Point3dCollection poli1 = new Autodesk.AutoCAD.Geometry.Point3dCollection();
                    Autodesk.AutoCAD.DatabaseServices.Polyline pol2 = (Autodesk.AutoCAD.DatabaseServices.Polyline)poly2Id.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);
                    // After the loop, the first vertex is appended again to close the boundary.
                    // Example: a polyline with four vertices gives five points, the fifth equal to
                    // the first.
                    int a = pol2.NumberOfVertices;
                    for (int i = 0; i < a; i++)
                    {
                        poli1.Add(pol2.GetPoint3dAt(i));
                    }
                    // adds the starting point to close the polygon
                    poli1.Add(pol2.GetPoint3dAt(0));

                    // method to calculate the volumes within the polygon
                    Autodesk.Civil.DatabaseServices.TinSurface surf = (Autodesk.Civil.DatabaseServices.TinSurface)preId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);

                    // The closed point list built above is passed in as the boundary for the
                    // volume calculation.
                    surf.GetBoundedVolumes(poli1);

                    Autodesk.Civil.DatabaseServices.TinSurfaceVertexCollection verts = surf.Vertices;

                    // extracts the watershed
                    surf.ExtractWatershed(Autodesk.Civil.SurfaceExtractionSettingsType.Plan);

                    // Commit keeps the extracted watershed entities. An exception before this
                    // point rolls them back.
                    acTAN.Commit();
                }
                catch (Exception ex)
                {
                    // The error message is printed and the transaction is disposed without commit.
                    acEd.WriteMessage(ex.Message);
                }
            }
        }
    }
}
