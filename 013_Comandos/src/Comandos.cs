/*
 * Registers Civil 3D commands that, after a license login check, edit TIN surfaces of the active
 * drawing. They level vertices inside a polyline to its elevation, re-stitch a surface along a
 * polyline, add terrace lines, build a surface from selected points, and add boundaries. Each
 * command checks LicenseSystem.CheckLogin, registers code-page encodings, then does its reads and
 * writes inside a database transaction that it commits at the end. Static fields hold the language
 * code and culture used by TXT; Main loads them from I18n and the idioma command can overwrite
 * them. getAllVertices supplies polyline vertices as 2D points to two of the commands.
 */
using System;
using System.Linq;
using Teltano;
using Teltano.Licensing;
using System.Globalization;
using System.Resources;
using Microsoft.VisualBasic.CompilerServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using AGK_Translation_Loader;
using Microsoft.VisualBasic;
using OpenMode = Autodesk.AutoCAD.DatabaseServices.OpenMode;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using ObjectId = Autodesk.AutoCAD.DatabaseServices.ObjectId;
using ObjectIdCollection = Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection;
using TinSurface = Autodesk.Civil.DatabaseServices.TinSurface;
using TinSurfaceVertex = Autodesk.Civil.DatabaseServices.TinSurfaceVertex;
using Exception = Autodesk.AutoCAD.Runtime.Exception;

namespace Comandos
{
    public partial class Comandos
    {
        public static TinSurface oSurface_Shared;
        /// <summary>
        /// Key handed to LicenseProvider.Initialize in Main.
        /// </summary>
        private static string secret = "<license-secret>";
        /// <summary>
        /// Captured from I18n.language during static initialization; static initializers run in
        /// textual order, so this must stay above myCultureInfo, which is built from it.
        /// </summary>
        public static string AGKLANG_ = I18n.language;
        /// <summary>
        /// Reads strings from the Comandos.Idioma resources in the assembly that holds the
        /// generated Idioma class; TXT is its only reader here.
        /// </summary>
        private static ResourceManager rm = new ResourceManager("Comandos.Idioma", typeof(global::Comandos.My.Resources.Idioma).Assembly);
        /// <summary>
        /// The culture of TXT, taken from AGKLANG_ when the class is first touched and again
        /// whenever Main or PedeIdioma sets AGKLANG_.
        /// </summary>
        public static CultureInfo myCultureInfo = new CultureInfo(AGKLANG_, false);
        /// <summary>
        /// Shows a message box, sets UTF-8 for I18n, loads its data, copies the language into
        /// AGKLANG_ and rebuilds myCultureInfo, then initializes licensing with the key and a fixed
        /// folder; it returns 0 on every path that reaches the end.
        /// </summary>
        public static int Main(string[] cmdArgs)
        {
            Interaction.MsgBox("AQUI", MsgBoxStyle.OkOnly);
            I18n.encoding = System.Text.Encoding.UTF8;
            I18n.Load();
            // Read after Load so any language Load sets is picked up instead of the value captured
            // at static initialization.
            AGKLANG_ = I18n.language;
            myCultureInfo = new CultureInfo(AGKLANG_, false);
            LicenseProvider.Initialize(secret, "c:\\\\Teltano\\\\AgroCAD\\\\DLLs");
            return 0;
        }       
        /// <summary>
        /// Returns the resource string for ID in myCultureInfo; ResourceManager falls back through
        /// parent cultures and gives null when no culture has the ID. The commands below call
        /// I18n.TXT, not this method.
        /// </summary>
        public static string TXT(string ID)
        {
            I18n.encoding = System.Text.Encoding.UTF8;
            return rm.GetString(ID, myCultureInfo);
        }
        /// <summary>
        /// Stores the typed text as the language code and the culture of TXT. It does not change
        /// I18n.language.
        /// </summary>
        [CommandMethod("idioma")]
        public void PedeIdioma()
        {
            if (LicenseSystem.CheckLogin())
            {
                // Registering the code-pages provider makes legacy code-page encodings available
                // through Encoding.GetEncoding.
                System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;              
                PromptStringOptions pKeyOpts = new PromptStringOptions("\nDefine Language: ");
                // With spaces disallowed the space bar ends input, so a code such as pt-BR is
                // typed in one word.
                pKeyOpts.AllowSpaces = false;
                // A cancelled prompt leaves the language as it was.
                PromptResult languageResult = doc.Editor.GetString(pKeyOpts);
                if (languageResult.Status == PromptStatus.OK)
                {
                    // The culture is built before AGKLANG_ is set, so a name CultureInfo rejects
                    // throws here and leaves both fields as they were.
                    myCultureInfo = new CultureInfo(languageResult.StringResult, false);
                    AGKLANG_ = languageResult.StringResult;
                }
            }
        }
        [CommandMethod("SQCorr")]
        public void ShQtCorr()
        {
            if (LicenseSystem.CheckLogin())
            {
                System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

                int cnt = CivilApplication.ActiveDocument.CorridorCollection.Count;
                // The count fills {0} through WriteMessage's format overload; with 3 corridors the
                // message ends in 3.
                ed.WriteMessage("Este arquivo contém {0}", cnt);
            }
        }
        [CommandMethod("editarSuperficie")]
        public void EditarSuperficie()
        {
            if (LicenseSystem.CheckLogin())
            {
                System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                
                PromptEntityOptions peo;
                peo = new PromptEntityOptions("Selecione o contorno do Platô: ");
                peo.SetRejectMessage("Apenas Polilinhas!");
                peo.AddAllowedClass(typeof(Polyline), true);
                // Cancelling either prompt ends the command before any transaction starts.
                PromptEntityResult promptEntityResult = ed.GetEntity(peo);

                if (promptEntityResult.Status == PromptStatus.OK)
                {
                    PromptEntityOptions peo2;
                    peo2 = new PromptEntityOptions("Selecione o terreno: ");
                    peo2.SetRejectMessage("Apenas Tin Surface!");
                    peo2.AddAllowedClass(typeof(TinSurface), true);
                    PromptEntityResult promptEntityResult2 = ed.GetEntity(peo2);

                    if (promptEntityResult2.Status == PromptStatus.OK)
                    {
                        using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                        {
                            // The surface is opened for write because SetVerticesElevation changes
                            // it; the polyline only supplies its outline and elevation.
                            TinSurface surf = (TinSurface)tr.GetObject(promptEntityResult2.ObjectId, OpenMode.ForWrite);
                            Polyline plateauContour = (Polyline)tr.GetObject(promptEntityResult.ObjectId, OpenMode.ForRead);

                            ObjectIdCollection plateauContourIds = new ObjectIdCollection();
                            plateauContourIds.Add(plateauContour.ObjectId);

                            // Only existing vertices move and none are added along the outline, so
                            // triangles crossing it slope between the new height inside and the
                            // old heights outside.
                            TinSurfaceVertex[] verticesInside = surf.GetVerticesInsidePolylines(plateauContourIds);

                            // Polyline.Elevation is the single Z of the whole polyline; an outline
                            // at 512.0 sets every inside vertex to 512.0.
                            double plateauElevation = plateauContour.Elevation;

                            surf.SetVerticesElevation(verticesInside, plateauElevation);
                            
                            // Without Commit the elevation edits are rolled back when the using
                            // block disposes the transaction.
                            tr.Commit();
                        }
                    }
                }
            }
        }

    /// <summary>
    /// Re-stitches a surface along a picked polyline: vertices inside it are deleted, the polyline
    /// is added as a breakline, and the boundary points and polyline vertices are added back.
    /// </summary>
    [CommandMethod("k7737")]
        public void Costura()
        {
            if (LicenseSystem.CheckLogin())
            {
                System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                PromptEntityOptions peo = new PromptEntityOptions("\n" + I18n.TXT("@cmd_string4"));
                peo.SetRejectMessage("Must select a polyline");
                peo.AddAllowedClass(typeof(Polyline), true);
                PromptEntityResult peoEntityID = ed.GetEntity(peo);
                // A cancelled pick returns before any transaction is opened.
                if (peoEntityID.Status != PromptStatus.OK) return;
                using (var tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    ObjectIdCollection surfaceIDs = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.GetSurfaceIds();
                    // With no surfaces in the drawing the block is skipped and the transaction
                    // commits with no changes.
                    if (surfaceIDs.Count > 0)
                    {
                        ObjectId surfaceID = surfaceIDs[0];
                        // One surface is used without asking; with several the user picks one, and
                        // cancelling returns with the uncommitted transaction disposed, so nothing
                        // changes.
                        if (surfaceIDs.Count > 1) // more than 1 surface found, select the surface
                        {

                            PromptEntityOptions peoS = new PromptEntityOptions("\n" + I18n.TXT("@cmd_string6"));
                            peoS.SetRejectMessage("\n" + I18n.TXT("@cmd_string7"));
                            peoS.AddAllowedClass(typeof(TinSurface), true);
                            PromptEntityResult peoEntity = ed.GetEntity(peoS);
                            if (peoEntity.Status != PromptStatus.OK) return;
                            surfaceID = peoEntity.ObjectId;
                        }

                        // open the surface for modification
                        TinSurface surface = (TinSurface)tr.GetObject(surfaceID, OpenMode.ForWrite);
                        // get the surface boundaries collection
                        SurfaceDefinitionBoundaries bc = surface.BoundariesDefinition;

                        Point3dCollection point3DCollection = new Point3dCollection();
                        if (bc.Count == 0) // if it has no boundaries, add the outer boundary
                        {
                            // A surface with no boundary gets its plan border as an outer
                            // boundary, so the loop below has points to collect; 1000.0 is the
                            // mid-ordinate distance for curved segments.
                            bc.AddBoundaries(surface.ExtractBorder(SurfaceExtractionSettingsType.Plan), 1000.0, SurfaceBoundaryType.Outer, true);
                        }
                        // Flattens every boundary entry's Vertices into one list; two entries of 4
                        // and 5 vertices append 9 points.
                        for (int i = 0; i <= bc.Count - 1; i++)
                        {
                            Point3dCollection point3DCollection2 = new Point3dCollection();
                            for (int j = 0; j <= bc[i].Count - 1; j++)
                            {
                                point3DCollection2 = bc[i][j].Vertices;
                                for (int k = 0; k <= point3DCollection2.Count - 1; k++)
                                {
                                    point3DCollection.Add(point3DCollection2[k]);
                                }
                            }
                        }

                        //get debenture polyline inside TIN
                        Polyline debenture = (Polyline)tr.GetObject(peoEntityID.ObjectId, OpenMode.ForRead);
                        // Vertices come as 2D points, so they carry no Z of their own when added
                        // later.
                        Point2dCollection debVertexes = getAllVertices(debenture);
                        ObjectIdCollection debParameters = new ObjectIdCollection();
                        debParameters.Add(debenture.ObjectId);
                        TinSurfaceVertex[] oldDebentureVertices = surface.GetVerticesInsidePolylines(debParameters);
                        // Edits happen only when the polyline encloses at least one vertex;
                        // otherwise only the border added above, if any, is kept at commit.
                        if (oldDebentureVertices.Count() > 0)
                        {
                            // Deleting the inside vertices first clears the old triangulation
                            // there before the breakline and points go back in.
                            surface.DeleteVertices(oldDebentureVertices);
                            surface.BreaklinesDefinition.AddNonDestructiveBreaklines(debParameters, 1.0);
                            surface.BreaklinesDefinition.AddNonDestructiveBreaklines(debParameters, 1.0);


                            if (point3DCollection.Count > 0)
                            {
                                // Boundary points go back as 3D vertices with their stored Z.
                                surface.AddVertices(point3DCollection);
                            }
                            if (debVertexes.Count > 0)
                            {
                                surface.AddVertices(debVertexes);
                            }
                        }
                    }
                    // Commit sits outside the surface check, so runs without a surface also end
                    // with a committed transaction.
                    tr.Commit();
                }
            }
        }
        /// <summary>
        /// Models a terrace between a base and a top polyline on the drawing's only surface: base
        /// vertices over the surface become a breakline and 3D vertices at surface height, the top
        /// polyline is added as contour data, and the earlier border is re-applied.
        /// </summary>
        [CommandMethod("t3d")]
        public void t3d()
        {
            if (LicenseSystem.CheckLogin())
            {
                System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                PromptEntityOptions peo;
                peo = new PromptEntityOptions("Selecione a base do terraço: ");
                peo.SetRejectMessage("Apenas Polilinhas!");
                peo.AddAllowedClass(typeof(Polyline), true);
                PromptEntityResult baseResult = ed.GetEntity(peo);
                if (baseResult.Status == PromptStatus.OK)
                {
                    PromptEntityOptions peo2;
                    peo2 = new PromptEntityOptions("Selecione o topo do terraço: ");
                    peo2.SetRejectMessage("Apenas Polilinhas!");
                    peo2.AddAllowedClass(typeof(Polyline), true);
                    PromptEntityResult topResult = ed.GetEntity(peo2);
                    if (topResult.Status == PromptStatus.OK)
                    {

                        using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                        {

                            ObjectIdCollection surfaceIDs = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.GetSurfaceIds();

                            // The command acts only when exactly one surface exists; with none or
                            // several it commits an empty transaction.
                            if (surfaceIDs.Count > 0 && surfaceIDs.Count == 1)
                            {
                                ObjectId surfaceID = surfaceIDs[0];

                                TinSurface surface = (TinSurface)tr.GetObject(surfaceID, OpenMode.ForWrite);
                                SurfaceDefinitionBoundaries bc = surface.BoundariesDefinition;

                                Point3dCollection point3DCollection = new Point3dCollection();
                               
                                ObjectIdCollection mostRecentBoundary = new ObjectIdCollection();
                                // The plan border is captured before any vertex is added and is
                                // re-applied as an outer boundary at the end.
                                mostRecentBoundary = surface.ExtractBorder(SurfaceExtractionSettingsType.Plan);
             
                                // Flattens every boundary entry's Vertices into one list, as in
                                // Costura, for re-adding below.
                                for (int i = 0; i <= bc.Count - 1; i++)
                                {
                                    Point3dCollection point3DCollection2 = new Point3dCollection();
                                    for (int j = 0; j <= bc[i].Count - 1; j++)
                                    {
                                        point3DCollection2 = bc[i][j].Vertices;
                                        for (int k = 0; k <= point3DCollection2.Count - 1; k++)
                                        {
                                            point3DCollection.Add(point3DCollection2[k]);
                                        }
                                    }
                                }
                                
                                Polyline oP = (Polyline)tr.GetObject(baseResult.ObjectId, OpenMode.ForRead);
                                Point2dCollection p2Base = getAllVertices(oP);
                                Point3dCollection p3Base = new Point3dCollection();
                                // Keeps only base vertices that taDentro reports as on the
                                // surface, each raised to the surface elevation at its XY; a
                                // 5-vertex base with one vertex off the surface leaves 4 points in
                                // both p2Base and p3Base.
                                foreach(Point2d P in p2Base.Cast<Point2d>().ToArray())
                                {
                                    if (Conversions.ToBoolean(taDentro(surface, P)))
                                    {

                                        p3Base.Add(new Point3d(P.X, P.Y, surface.FindElevationAtXY(P.X, P.Y)));
                                    }
                                    else
                                    {
                                        // The loop runs over a copy, so removing from p2Base
                                        // leaves the enumeration whole.
                                        p2Base.Remove(P);
                                    }

                                }
                                    
                                Polyline oP2 = (Polyline)tr.GetObject(topResult.ObjectId, OpenMode.ForRead);
                                Point2dCollection p2Topo = getAllVertices(oP2);
                                Point3dCollection p3Topo = new Point3dCollection();
                                // Same filtering as for the base, applied to the top polyline's
                                // vertices.
                                foreach (Point2d P in p2Topo.Cast<Point2d>().ToArray())
                                {
                                    if (Conversions.ToBoolean(taDentro(surface, P)))
                                    {
                                        
                                        p3Topo.Add(new Point3d(P.X, P.Y, surface.FindElevationAtXY(P.X, P.Y)));
                                    } else
                                    {
                                        p2Topo.Remove(P);
                                    }

                                }

                                ObjectIdCollection linhaBase = new ObjectIdCollection();
                                linhaBase.Add(oP.ObjectId);
                                ObjectIdCollection linhaTopo = new ObjectIdCollection();
                                linhaTopo.Add(oP2.ObjectId);

                                // The filtered base points become a non-destructive breakline, so
                                // vertices off the surface take no part in it.
                                surface.BreaklinesDefinition.AddNonDestructiveBreaklines(p2Base, 1.0);
                                // The top polyline is added as contour data by its ObjectId.
                                surface.ContoursDefinition.AddContours(linhaTopo, 1, 3, 1, 1);

                                if (p3Base.Count > 0)
                                {
                                    // Base vertices are added at the surface heights sampled
                                    // above, pinning the breakline to the terrain.
                                    surface.AddVertices(p3Base);
                                }
                                if (point3DCollection.Count > 0)
                                {
                                    surface.AddVertices(point3DCollection);
                                }
                                // Re-applying the border captured before the additions clips
                                // triangles formed outside the surface's earlier plan extent.
                                if (mostRecentBoundary.Count > 0)
                                {
                                    bc.AddBoundaries(mostRecentBoundary, 1000.0, SurfaceBoundaryType.Outer, true);

                                }

                            }
                            tr.Commit();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies each polyline vertex in index order as a 2D point; with 0 vertices loopTo is -1
        /// and the result is empty, and checked arithmetic throws rather than wraps on overflow.
        /// </summary>
        public static Point2dCollection getAllVertices(Polyline ent)
        {
            Point2dCollection pc2d = new Point2dCollection();
            Point2d pt;
            int loopTo = checked(ent.NumberOfVertices - 1);
            for (int c = 0; c <= loopTo; c = checked(c + 1))
            {
                pt = ent.GetPoint2dAt(c);
                pc2d.Add(pt);
            }
            return pc2d;
        }
        public static void ModeloTX(ref Point3dCollection points)
        {
            CivilDocument civilDocument = CivilApplication.ActiveDocument;
            Document mdiActiveDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor editor = mdiActiveDocument.Editor;
            Autodesk.AutoCAD.DatabaseServices.Transaction transaction = mdiActiveDocument.Database.TransactionManager.StartTransaction();
            Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database database = document.Database;
            Editor editor2 = document.Editor;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction2 = database.TransactionManager.StartTransaction())
            {
                try
                {
                    string name2 = I18n.TXT("@cmd_string1");
                    // The style is looked up by name, so an existing TERRENO style is reused with
                    // whatever display settings it already has.
                    if (!civilDocument.Styles.SurfaceStyles.Contains("TERRENO"))
                    {
                        SurfaceStyle surfaceStyle = (SurfaceStyle)civilDocument.Styles.SurfaceStyles.Add("TERRENO").GetObject(OpenMode.ForWrite);
                        surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.MajorContour).Visible = true;
                        surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.MinorContour).Visible = true;
                    }
                    ObjectId objectId = civilDocument.Styles.SurfaceStyles["TERRENO"];
                    ObjectId objectId2 = TinSurface.Create(name2, objectId);
                    TinSurface tinSurface = (TinSurface)objectId2.GetObject(OpenMode.ForWrite);
                    // A TIN needs at least 3 points to form a triangle.
                    if (points.Count >= 3)
                    {
                        tinSurface.AddVertices(points);
                    }
                    else
                    {
                        Interaction.MsgBox(I18n.TXT("@cmd_string2"), MsgBoxStyle.OkOnly);
                    }
                    transaction2.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    // SetProjectError and ClearProjectError keep the Visual Basic Err object in
                    // step with the caught exception.
                    ProjectData.SetProjectError(ex);
                    editor2.WriteMessage(ex.ToString());
                    // Abort rolls back what this transaction did; only AutoCAD runtime exceptions
                    // are caught, others propagate.
                    transaction2.Abort();
                    ProjectData.ClearProjectError();
                }
            }
            transaction.Commit();
        }
        
        /// <summary>
        /// Builds a new TERRENO-styled surface from POINT entities the user selects, keeping each
        /// point's full 3D position.
        /// </summary>
        [CommandMethod("AgkCrTinSf")]
        public void CreateTINSurface()
        {
            if (LicenseSystem.CheckLogin())
            {
                System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                CivilDocument civilDocument = CivilApplication.ActiveDocument;
                Editor editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                TypedValue[] array = new TypedValue[1];
                // DxfCode.Start filters by entity type name, so only POINT entities can be
                // selected.
                array.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 0);
                SelectionFilter selectionFilter = new SelectionFilter(array);
                Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Database database = document.Database;
                Editor editor2 = document.Editor;
                DBPoint dbpoint;
                using (Transaction transaction = database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        editor2.WriteMessage(I18n.TXT("@cmd_string3"));
                        PromptSelectionResult selection = editor2.GetSelection(selectionFilter);
                        // Returning here disposes the uncommitted transaction, so a cancelled
                        // selection creates nothing.
                        if (selection.Status != PromptStatus.OK) return;
                        string name = I18n.TXT("@cmd_string1");
                        // As in ModeloTX, the TERRENO style is created when the drawing lacks it.
                        if (!civilDocument.Styles.SurfaceStyles.Contains("TERRENO"))
                        {
                            SurfaceStyle surfaceStyle = (SurfaceStyle)civilDocument.Styles.SurfaceStyles.Add("TERRENO").GetObject(OpenMode.ForWrite);
                            surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.MajorContour).Visible = true;
                            surfaceStyle.GetDisplayStylePlan(SurfaceDisplayStyleType.MinorContour).Visible = true;
                        }
                        ObjectId objectId = civilDocument.Styles.SurfaceStyles["TERRENO"];
                        ObjectId objectId2 = TinSurface.Create(name, objectId);
                        TinSurface tinSurface = (TinSurface)objectId2.GetObject(OpenMode.ForWrite);
                        Point3dCollection point3DCollection = new Point3dCollection();
                        ObjectId[] objectIds = selection.Value.GetObjectIds();
                        for (int i = 0; i < objectIds.Length; i = checked(i + 1))
                        {
                            ObjectId id = objectIds[i];
                            transaction.GetObject(id, OpenMode.ForRead);
                            // Opened with openErased true; the as cast gives null for any object
                            // that is not a DBPoint.
                            dbpoint = transaction.GetObject(id, OpenMode.ForRead, true) as DBPoint;
                            point3DCollection.Add(new Point3d(dbpoint.Position.X, dbpoint.Position.Y, dbpoint.Position.Z));
                        }
                        tinSurface.AddVertices(point3DCollection);
                        transaction.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        editor2.WriteMessage(ex.ToString());
                        // Abort discards the new surface and any style this run added.
                        transaction.Abort();
                        ProjectData.ClearProjectError();
                    }
                }
            }
        }
        /// <summary>
        /// Adds selected lightweight polylines as boundaries of a picked TIN surface: the first in
        /// selection order becomes the outer boundary and the rest hide boundaries, then the
        /// surface is rebuilt.
        /// </summary>
        [CommandMethod("AgkCrLim")]
        public void AddSurfaceBoundary()
        {
            if (LicenseSystem.CheckLogin())
            {
                System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Database database = document.Database;
                Editor editor = document.Editor;

                using (var transaction = database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        // LWPOLYLINE is the DXF type name of Polyline entities.
                        TypedValue[] array = new TypedValue[] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") };

                        var filter = new SelectionFilter(array);
                        var selection = editor.GetSelection(filter);
                        if (selection.Status == PromptStatus.OK)
                        {
                            var selectionSet = selection.Value;
                            PromptEntityOptions PEO = new PromptEntityOptions("\n" + I18n.TXT("@cmd_string6"));
                            PEO.SetRejectMessage("\n" + I18n.TXT("@cmd_string7"));
                            PEO.AddAllowedClass(typeof(TinSurface), true);
                            PromptEntityResult PER = editor.GetEntity(PEO);
                            // Cancelling the surface prompt returns before Commit, so the disposed
                            // transaction leaves the surface untouched.
                            if (PER.Status != PromptStatus.OK) return;
                            ObjectId surfaceID = PER.ObjectId;

                            // ObjectId.GetObject opens through the top transaction started above,
                            // so these edits commit or abort with it.
                            var surfaceObj = (TinSurface)surfaceID.GetObject(OpenMode.ForWrite);

                            for (int i = 0; i < selectionSet.Count; i++)
                            {
                                ObjectId id = selectionSet[i].ObjectId;

                                ObjectId[] idCol = new[] { id };
                                // A polyline that fails to be added is skipped and the loop
                                // continues with the next one.
                                try
                                {

                                    // Selection order, not size or position, decides which
                                    // polyline is outer.
                                    if (i == 0)
                                    {
                                        // 100 is the mid-ordinate distance for curved segments;
                                        // true adds the boundary as non-destructive breaklines.
                                        surfaceObj.BoundariesDefinition.AddBoundaries(new ObjectIdCollection(idCol), 100, SurfaceBoundaryType.Outer, true);
                                    }
                                    else
                                    {
                                        surfaceObj.BoundariesDefinition.AddBoundaries(new ObjectIdCollection(idCol), 100, SurfaceBoundaryType.Hide, true);
                                    }
                                }
                                catch (System.Exception)
                                {
                                }
                            }
                            // Rebuild applies the new boundaries to the triangulation before the
                            // commit.
                            surfaceObj.Rebuild();
                        }
                        transaction.Commit();
                    }
                    catch (System.Exception ex)
                    {
                        // Any failure is reported with its message text, and the transaction is
                        // aborted.
                        editor.WriteMessage(I18n.TXT("@cmd_string8") + " {0}", ex.Message);
                        transaction.Abort();
                    }
                }
            }
        }
    }
}
