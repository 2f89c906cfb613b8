/*
 * Builds contour lines from map data for a window the user picks and draws them as polylines,
 * imports KML polygons onto the fields layer and zooms to them, and exports selected polylines to
 * KML files. The export makes two passes over one selection. The first pass collects distinct
 * group keys from each polyline's AGKEXPORT xdata. The second pass, run once per key, sorts the
 * matching polylines into per-layer coordinate and color lists and writes one file per key.
 * ZoomObjects fits the current view around a set of entities, and two commands log out of, or
 * toggle, the license session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System.Windows.Forms;

using AGK_Translation_Loader;

namespace AGE {
    public partial class AUTOCAD {
    /// <summary>
    /// Asks for two corner points, reads map data inside their rectangle in the configured EPSG
    /// system and turns it into contours. DV and MAXTRI go unchanged to AGE_CREATE_CONTOURS. Each
    /// resulting contour becomes one polyline on the contours layer.
    /// </summary>
    public void aeMapsSurface(double DV,double MAXTRI) {

        // The contours layer is set up with its color before any contour polyline is placed on it.
        Cria_Layer(AGENGINE.LAY_CONTOURS, AGENGINE.RGB_CONTOURS);

        Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

        Database acCurDb = acDoc.Database;

        Editor acDocEd = acDoc.Editor;
        int EPSG = Convert.ToInt32(COORDINATES.AE_EPSG_CODE);

        try {

            PromptPointOptions Pini = new PromptPointOptions(I18n.TXT( "@GOFARM_string16" ));

            PromptPointResult pPtRes = acDocEd.GetPoint(Pini);
            // Cancelling either prompt returns before anything is read or drawn.
            if (pPtRes.Status != PromptStatus.OK) {
                return;

            }

            // The corner prompt is anchored on the first point, so the user drags a rectangle from
            // it.
            PromptCornerOptions onC = new PromptCornerOptions(I18n.TXT( "@GOFARM_string17" ), pPtRes.Value);

            PromptPointResult pPtRes2 = acDocEd.GetCorner(onC);
            if (pPtRes2.Status != PromptStatus.OK) {
                return;

            }

            Point3d L0 = pPtRes.Value;
            Point3d L1 = pPtRes2.Value;

            // A rectangle with zero width or height is rejected. For example, (10,5) and (10,20)
            // share X and give no area.
            if (L0.X == L1.X || L0.Y == L1.Y) {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(I18n.TXT( "@GOFARM_string18" ));
                return;

            }

            // Normalizes the corners so MIN is lower-left whatever order they were picked in. For
            // example, L0=(100,50) and L1=(20,80) give MIN=(20,50) and MAX=(100,80).
            Coordinate MIN = new Coordinate(Math.Min(L0.X,L1.X),Math.Min(L0.Y, L1.Y));
            Coordinate MAX = new Coordinate(Math.Max(L0.X, L1.X), Math.Max(L0.Y, L1.Y));


            List<AGENGINE.CNIVEL> CLS = AGENGINE.AGE_CREATE_CONTOURS(AGENGINE.AE_READ_MAPS( MIN,MAX, EPSG),DV, MAXTRI);

            for (int i = 0; i < CLS.Count; i++) {
                // Only X and Y of each contour vertex are copied. The contour's height travels
                // separately as COTA.
                List<Coordinate> CO = new List<Coordinate>();
                foreach(Coordinate p in CLS[i].COORDS) {
                    CO.Add(new Coordinate(p.X,p.Y));

                }

                // The contour's COTA is passed as the last argument, where the KML import passes
                // 0.
                CriaPlineLayer(CO, AGENGINE.LAY_CONTOURS, 0, false, CLS[i].COTA);

            }


        } catch (System.Exception ex) {
            // Any failure is written to the command line with its stack trace. Contours drawn
            // before the failure stay in the drawing.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.Message + "\n" + ex.StackTrace);
        }







    }

    /// <summary>
    /// Reads the polygons in ARQUIVO as coordinate lists in the configured EPSG system, draws each
    /// as a polyline on the fields layer and zooms to what was drawn.
    /// </summary>
    public void aeKmlIn(string ARQUIVO) {
        Cria_Layer(AGENGINE.LAY_FIELDS, AGENGINE.RGB_FIELDS);

       
        int EPSG = Convert.ToInt32(COORDINATES.AE_EPSG_CODE);

        // COORDS_G2A runs with the EPSG code before reading, but only when the CSSYS_UPDATE flag
        // is set.
        if (AGENGINE.CSSYS_UPDATE) COORDS_G2A(EPSG);

        List<List<Coordinate>> CKMLs = AGENGINE.AE_READ_KML(ARQUIVO, EPSG);


        ObjectIdCollection idCol = new ObjectIdCollection();

        foreach (List<Coordinate> POLY in CKMLs) {

            // Lists with a single point are skipped. The ObjectId of each created polyline is kept
            // for the zoom.
            if(POLY.Count > 1) idCol.Add(CriaPlineLayer(POLY, AGENGINE.LAY_FIELDS, 0, true, 0));


        }

        // The zoom runs only if something was drawn, because ZoomObjects reads idCol[0]
        // unconditionally.
        if (idCol.Count > 0) {

            this.ZoomObjects(idCol);

        }


    }

    /// <summary>
    /// Zooms the current view to the combined extents of the given entities. The extents are
    /// measured in the view's own eye coordinates, so the fit is correct for rotated or twisted
    /// views. The collection must not be empty.
    /// </summary>
    private void ZoomObjects(ObjectIdCollection idCol) {
        Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        Database db = doc.Database;
        Editor ed = doc.Editor;
        using (Autodesk.AutoCAD.DatabaseServices.Transaction _Trans = db.TransactionManager.StartTransaction()) {

            // Store the view parameters in a variable
            using (ViewTableRecord view = ed.GetCurrentView()) {

                // Calculate the ratio between the width and height of the current view
                double viewRatio;
                // Keeps the view's aspect when the new size is chosen. A view 200 wide and 100
                // high gives a ratio of 2.
                viewRatio = view.Width / view.Height;

                // Tranform the points from WCS to a DCS
                Matrix3d worldToEye = Matrix3d.PlaneToWorld(view.ViewDirection);
                worldToEye = Matrix3d.Displacement(view.Target - Point3d.Origin) * worldToEye;
                worldToEye = Matrix3d.Rotation(-view.ViewTwist, view.ViewDirection, view.Target) * worldToEye;
                // The matrix built so far maps eye coordinates to world through the view plane,
                // the target offset and the twist. Its inverse maps world coordinates into the eye
                // system used for the extents.
                worldToEye = worldToEye.Inverse();

                // The first entity seeds the extents, and the loop from index 1 adds each
                // remaining entity's transformed extents.
                Extents3d ext =((Entity)_Trans.GetObject(idCol[0],OpenMode.ForRead)).GeometricExtents;
                ext.TransformBy(worldToEye);

                for (int i = 1; i < idCol.Count; i++) {
                    Extents3d extTemp = ((Entity)_Trans.GetObject(idCol[i], OpenMode.ForRead)).GeometricExtents;
                    extTemp.TransformBy(worldToEye);

                    ext.AddExtents(extTemp);


                }




                double width;
                double height;

                width = ext.MaxPoint.X - ext.MinPoint.X;
                height = ext.MaxPoint.Y - ext.MinPoint.Y;

                // If the extents are wider than the view's aspect allows, the height grows to
                // match. For example, extents 300 by 100 with a ratio of 2: 300 is more than 200,
                // so the height becomes 150.
                if (width > (height * viewRatio)) height = width / viewRatio;

                // The center is taken from the transformed extents, so it lies in eye coordinates,
                // as CenterPoint expects.
                Point2d Centrox = new Point2d((ext.MaxPoint.X + ext.MinPoint.X) / 2.0,(ext.MaxPoint.Y + ext.MinPoint.Y) / 2.0);

                view.Height = height;
                view.Width = width;
                view.CenterPoint = Centrox;
                ed.SetCurrentView(view);

                // The transaction only reads entities. Committing it ends it normally after the
                // view is set.
                _Trans.Commit();
            }
        }
    }
    /// <summary>
    /// Command GOOUT ends the license session unconditionally.
    /// </summary>
    [Autodesk.AutoCAD.Runtime.CommandMethod("GOOUT")]
    public void aeLogout() {

        Teltano.LicenseSystem.Logout("GoFARM");


    }
    /// <summary>
    /// Command GOLOG toggles the session. If no one is logged in, it starts the login check and
    /// stops there. Otherwise it logs out.
    /// </summary>
    [Autodesk.AutoCAD.Runtime.CommandMethod("GOLOG")]
    public void aeLogInOut() {

        if (!Teltano.LicenseSystem.IsLogged()) {
            Teltano.LicenseSystem.CheckLogin();

            return;
        }

      

        Teltano.LicenseSystem.Logout("GoFARM");

    }


    /// <summary>
    /// Exports the selected tagged polylines to one KML file per group key in a folder the user
    /// picks. SIMPLIFICAR is passed straight to the writer.
    /// </summary>
    public void aePublishCFT(bool SIMPLIFICAR) {
       
        Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        Editor ed = acDoc.Editor;
        Database db = acDoc.Database;

        // LayerColors returns two parallel lists: layer names and their colors, matched by index.
        // They are used to resolve ByLayer colors.
        var LAYERS = LayerColors(db);
        var LYS = LAYERS.Item1;
        var LCS = LAYERS.Item2;

        // These are the default layer names for each category. The MATACAO name is empty unless
        // the Lisp symbols below supply one.
        string nomelayerTALHAO = AGENGINE.LAY_FIELDS;
        string nomelayPLANTIO = AGENGINE.LAY_GUIDELINES;
        string nomelayMATACAO = "";
        string nomelayCOLHEITA = AGENGINE.LAY_CROPLINES;
        string nomelayMANOBRAS = AGENGINE.LAY_OPTIMIZED_GUIDELINES;
        string nomelayTERRACO = AGENGINE.LAY_TERRACES;

        // If reading the product symbol throws, it is set to AGKEZ, so the check below keeps the
        // default layer names.
        try {

            string vaSymbolValue = acDoc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString();


        } catch {

            acDoc.SetLispSymbol("AGK_PRODUCT_DESCRIPTION","AGKEZ");


        }


        // For any product other than AGKEZ, every category's layer name is taken from its Lisp
        // symbol.
        if (acDoc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString() != "AGKEZ") {
            nomelayerTALHAO = acDoc.GetLispSymbol("NOM_LAY_TALHOES").ToString();
            nomelayPLANTIO = acDoc.GetLispSymbol("NOM_LAY_PLANTIO").ToString();
            nomelayMATACAO = acDoc.GetLispSymbol("NOM_LAY_MATACAO").ToString();
            nomelayCOLHEITA = acDoc.GetLispSymbol("NOM_LAY_COLHEITA").ToString();
            nomelayMANOBRAS = acDoc.GetLispSymbol("NOM_LAY_MANOBRAS").ToString();
            nomelayTERRACO = acDoc.GetLispSymbol("NOM_LAY_TERRACOS").ToString();
        }

        try {
            // SELECIONAR POLYLINES

            TypedValue[] @typeFilter = new TypedValue[4];
            // The selection is limited to LWPOLYLINE entities that carry xdata registered under
            // AGKEXPORT.
            @typeFilter[0] = new TypedValue(-4, "<or");
            @typeFilter[1] = new TypedValue((int)DxfCode.Start, "LWPOLYLINE");
            @typeFilter[2] = new TypedValue(-4, "or>");
            @typeFilter[3] = new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT");
            SelectionFilter sf = new SelectionFilter(@typeFilter);

            PromptSelectionResult pSelRes = ed.GetSelection(sf); // Solicita a selecao ao Usuário

            if (pSelRes.Status == PromptStatus.OK) {
                //OBETEND UM DIRETÓRIO DE SAÍDA PARA OS ARQUIVOS
                string DIR_SAIDA = "";
                // Cancelling the folder dialog returns before any file is written.
                System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
                dialog.Description = "Select Folder";

                if (dialog.ShowDialog() == DialogResult.OK) {
                    DIR_SAIDA = dialog.SelectedPath;

                } else {
                    return;
                }//OBETEND UM DIRETÓRIO DE SAÍDA PARA OS ARQUIVOS FIM

                //AVISO DE ACORDO COM A OPÇÃO ESCOLHIDA NO GERENCIADOR
                DialogResult dialogNOVO = System.Windows.Forms.MessageBox.Show(I18n.TXT("@PUBLISH_string3"), I18n.TXT("@PUBLISH_string4"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);



                SelectionSet acSSet = pSelRes.Value;
                

                // One transaction serves both passes. It only opens objects for reading.
                Transaction tr = db.TransactionManager.StartTransaction();
                using (tr) {
                    try {
                        //1. Obter a lista de fazendas
                        List<string> LSAZ = new List<string>();

                        // The first pass collects distinct group keys in first-seen order. Each
                        // key later produces one file.
                        for (int i = 0; i < acSSet.Count; i++) {
                            ObjectId acSSObj = acSSet.GetObjectIds()[i];

                            DBObject db0 = tr.GetObject(acSSObj, OpenMode.ForRead);
                            // The exact runtime type name is compared, so only objects whose type
                            // is exactly Polyline are processed.
                            if (db0.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline") {
                                Polyline AcPlPoly = db0 as Polyline;

                                if (AcPlPoly != null) {
                                    ResultBuffer rb = AcPlPoly.GetXDataForApplication("AGKEXPORT");


                                    if (rb != null) {

                                        foreach (Autodesk.AutoCAD.DatabaseServices.TypedValue TP in rb.AsArray()) {

                                            if (TP.TypeCode == (int)DxfCode.ExtendedDataAsciiString) {
                                                //1. FAZENDA#PROPRIEDADE#ANOCOLHEITA
                                                string[] VS = TP.Value.ToString().Split('#');//0 - FAZENDA, 1 - PROPRIEDADE, 2 - safra, 
                                                // Xdata strings with fewer than three #-separated
                                                // fields are ignored. Fields after the third are
                                                // dropped from the key.
                                                if (VS.Length < 3) continue;
                                                string DETALHE = VS[0] + "#" + VS[1] + "#" + VS[2];

                                                

                                                // A Yes answer keys groups on the first two fields
                                                // only. For example, A#B#X and A#B#Y both become A#B
                                                // and go into one file.
                                                if (dialogNOVO == DialogResult.Yes) {
                                                    DETALHE = VS[0] + "#" + VS[1];
                                                }


                                                // Contains compares with case, so keys differing
                                                // only in letter case stay separate here.
                                                if (!LSAZ.Contains(DETALHE)) LSAZ.Add(DETALHE);
                                            }
                                        }


                                    }


                                }
                            }
                        }

                        // 2. SEPARAR ARQUIVOS POR FAZENDA
                        foreach (string FAZENDA in LSAZ) {
                            //LISTAS
                            List<List<Coordinate>> TALHAO = new List<List<Coordinate>>();
                            List<List<Coordinate>> PLANTIO = new List<List<Coordinate>>();
                            List<List<Coordinate>> COLHEITA = new List<List<Coordinate>>();
                            List<List<Coordinate>> MERCADO = new List<List<Coordinate>>();
                            List<List<Coordinate>> MANOBRA = new List<List<Coordinate>>();
                            List<List<Coordinate>> TERRAS = new List<List<Coordinate>>();
                            List<List<Object>> TEXTOS = new List<List<Object>>();

                            // Each color list holds one KML color string per polyline of the
                            // matching geometry list, in the same order.
                            List<string> CTALHAO = new List<string>();
                            List<string> CPLANTIO = new List<string>();
                            List<string> CCOLHEITA = new List<string>();
                            List<string> CMERCADO = new List<string>();
                            List<string> CMANOBRA = new List<string>();
                            List<string> CTERRAS = new List<string>();


                            //EXTRAIR E COLSCOLATR A QUAL AS INFORMAÇÕES DAQUELA POLYLINE DEVE ESTAR INSERIDA
                            for (int i = 0; i < acSSet.Count; i++) {
                                // The second pass scans the whole selection again for every key,
                                // rebuilding each polyline's key the same way as the first pass.
                                ObjectId acSSObj = acSSet.GetObjectIds()[i];

                                DBObject db0 = tr.GetObject(acSSObj, OpenMode.ForRead);
                                if (db0.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline") {
                                    Polyline PL = db0 as Polyline;

                                    string POLY_LAYER = PL.Layer.ToUpper();

                                    bool POLY_CLOSED = PL.Closed;

                                    if (PL != null) {


                                        string safraG = "";

                                        string DETALHEG = "";

                                        // If several ASCII strings qualify, the last one sets
                                        // safraG and DETALHEG. If none qualify, DETALHEG stays
                                        // empty and matches no key.
                                        ResultBuffer rb = PL.GetXDataForApplication("AGKEXPORT");
                                        if (rb != null) {

                                            foreach (Autodesk.AutoCAD.DatabaseServices.TypedValue TP in rb.AsArray()) {

                                                if (TP.TypeCode == (int)DxfCode.ExtendedDataAsciiString) {

                                                    if (TP.Value.ToString().Split('#').Length < 3) continue;
                                                    safraG = TP.Value.ToString();

                                                    //1. FAZENDA#PROPRIEDADE#ANOCOLHEITA
                                                    string[] VS = safraG.Split('#');//0 - FAZENDA, 1 - PROPRIEDADE, 2 - safra,
                                                    DETALHEG = VS[0] + "#" + VS[1] + "#" + VS[2];

                                                    if (dialogNOVO == DialogResult.Yes) {
                                                        DETALHEG = VS[0] + "#" + VS[1];
                                                    }
                                                }
                                            }
                                        }

                                        // Keys are matched without regard to letter case.
                                        if(DETALHEG.ToUpper() == FAZENDA.ToUpper()) {

                                            List<Coordinate> CSS = new List<Coordinate>();



                                            // Only vertex positions are read, so arc segments come
                                            // out as straight lines between vertices.
                                            for (int cp = 0; cp < PL.NumberOfVertices; cp++) {
                                                CSS.Add(new Coordinate(PL.GetPoint2dAt(cp).X, PL.GetPoint2dAt(cp).Y));
                                            }


                                            // For a closed polyline, the first vertex is appended
                                            // so the ring closes. Four vertices give five
                                            // coordinates.
                                            if (POLY_CLOSED) CSS.Add(CSS[0]);


                                            //CARREGA AS CONFIGURAÇÕES DO LAYER QUE ESTÁ VINCULADA A POLYLINE
                                            int INDEXCOLORL = PL.Color.ColorValue.ToArgb();

                                            // A ByLayer color is looked up by the polyline's layer
                                            // name, as written, in the names returned by
                                            // LayerColors.
                                            if (PL.Color.IsByLayer) INDEXCOLORL = LCS[LYS.IndexOf(PL.Layer)];

                                            System.Drawing.Color cl = System.Drawing.Color.FromArgb(INDEXCOLORL);

                                            // The color is written in KML's aabbggrr order. Opaque
                                            // red, ARGB FF,FF,00,00, becomes FF0000FF.
                                            var strValue = cl.A.ToString("X2") + cl.B.ToString("X2") + cl.G.ToString("X2") + cl.R.ToString("X2");


                                            // Closed polylines get four label entries, each a
                                            // point, a text and a color. The texts are the three
                                            // xdata fields and the area. The points come from
                                            // PolarPoint at angle PI/2 with distances 4, 2, -2 and
                                            // -6 from the centroid.
                                            if (POLY_CLOSED) {
                                                // safraG is set here with at least three fields,
                                                // because only a qualifying xdata string can produce
                                                // a matching key.
                                                string[] VS = safraG.Split('#');



                                                Coordinate CTXT = AGENGINE.AGE_CENTROID(CSS);// CENTRÓIDE


                                                TEXTOS.Add(new List<object> { AGENGINE.PolarPoint(CTXT,Math.PI/2,4), VS[0].Trim(),strValue });//fazenda
                                                TEXTOS.Add(new List<object> { AGENGINE.PolarPoint(CTXT, Math.PI / 2, 2), VS[1].Trim(),strValue });//prop
                                                TEXTOS.Add(new List<object> { AGENGINE.PolarPoint(CTXT, Math.PI / 2, -2), VS[2].Trim(),strValue });//ano
                                                // The area is divided by 10000 and formatted with
                                                // two decimals. An area of 25000 gives "2.50 ha".
                                                TEXTOS.Add(new List<object> { AGENGINE.PolarPoint(CTXT, Math.PI / 2, -6), ((PL.Area/10000).ToString("0.00") + " ha").Trim(), strValue });//área

                                            }

                                            // The non-short-circuit | evaluates every comparison.
                                            // The MATACAO layer is exported together with PLANTIO.
                                            if (POLY_LAYER.ToUpper() == nomelayerTALHAO.ToUpper() |
                                                POLY_LAYER.ToUpper() == nomelayPLANTIO.ToUpper() |
                                                POLY_LAYER.ToUpper() == nomelayMATACAO.ToUpper() |
                                                POLY_LAYER.ToUpper() == nomelayCOLHEITA.ToUpper() |
                                                POLY_LAYER.ToUpper() == nomelayMANOBRAS.ToUpper() |
                                                POLY_LAYER.ToUpper() == nomelayTERRACO.ToUpper()) {



                                                if (POLY_LAYER.ToUpper() == nomelayerTALHAO.ToUpper()) {TALHAO.Add(CSS); CTALHAO.Add(strValue); }

                                                if (POLY_LAYER.ToUpper() == nomelayPLANTIO.ToUpper()) { PLANTIO.Add(CSS); CPLANTIO.Add(strValue); }

                                                if (POLY_LAYER.ToUpper() == nomelayMATACAO.ToUpper()) { PLANTIO.Add(CSS);  CPLANTIO.Add(strValue); }

                                                if (POLY_LAYER.ToUpper() == nomelayCOLHEITA.ToUpper()) {COLHEITA.Add(CSS); CCOLHEITA.Add(strValue); }

                                                if (POLY_LAYER.ToUpper() == nomelayMANOBRAS.ToUpper()) {MANOBRA.Add(CSS); CMANOBRA.Add(strValue); }

                                                if (POLY_LAYER.ToUpper() == nomelayTERRACO.ToUpper()) { TERRAS.Add(CSS); CTERRAS.Add(strValue); }

                                            } else {
                                                // Polylines on any other layer go to the MERCADO
                                                // lists.
                                                MERCADO.Add(CSS); CMERCADO.Add(strValue);
                                            }
                                        }
                                    }
                                }
                            }

                            // The file is named after the key, # characters included, and written
                            // in the configured EPSG system.
                            AGENGINE.AE_WRITE_KMZ(DIR_SAIDA + "\\" + FAZENDA + ".kml", Convert.ToInt32(COORDINATES.AE_EPSG_CODE), TALHAO, TERRAS, PLANTIO, COLHEITA, MANOBRA, TEXTOS,MERCADO,CTALHAO, CTERRAS, CPLANTIO, CCOLHEITA, CMANOBRA, CMERCADO, SIMPLIFICAR);

                        }

                        // The completion message appears once, after every group's file has been
                        // written.
                        MessageBox.Show(I18n.TXT("@PUBLISH_string1"), I18n.TXT("@PUBLISH_string2"), MessageBoxButtons.OK, MessageBoxIcon.Information);

                        tr.Commit();


                    } catch (Autodesk.AutoCAD.Runtime.Exception e) {
                        // Only AutoCAD runtime exceptions are caught here. The message is shown
                        // and the transaction is aborted.
                        MessageBox.Show(e.Message.ToString());
                        tr.Abort();
                    }
                }

            }

            // FIM DE SELECIONAR POLYLINES
        }

        catch (Autodesk.AutoCAD.Runtime.Exception) { }

    }
    }
}
