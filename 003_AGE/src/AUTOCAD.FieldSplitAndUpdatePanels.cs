/*
 * Adds AutoCAD commands and helpers for field polylines on a shared field layer. k60div splits
 * selected field polygons with selected cutting polylines through AGENGINE.AGE_ROAD and draws the
 * pieces it returns. numerar_talhoes places an area label block on each selected closed field
 * polyline. Three ribbon commands choose which of three language-keyed panel groups is shown and
 * how it is coloured. The field code overwrites the static AGENGINE.LAY_FIELDS and
 * AGENGINE.RGB_FIELDS from LISP symbols, so that layer choice carries over to later calls; each
 * field command does its work in one transaction and commits only after all output entities exist.
 */
using NetTopologySuite.Geometries;
using ManagedMapApi;
using Autodesk.AutoCAD.ApplicationServices.Core;
using GeoDesk;
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.GraphicsInterface;
using Engine.etc;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Windows = System.Windows;
using Forms = System.Windows.Forms;
using Autodesk.Windows;
using Autodesk.AutoCAD.Ribbon;
using System.Drawing.Imaging;
using System.Windows.Media;
using AGK_Translation_Loader;
using Arc = Autodesk.AutoCAD.DatabaseServices.Arc;

namespace AGE
{
    public partial class AUTOCAD
    {

        /// <summary>
        /// Command that splits field polygons: the user first picks lightweight polylines on the
        /// field layer, then picks cutting polylines. Both sets go to AGENGINE.AGE_ROAD, and the
        /// returned coordinate lists are drawn as new polylines in the same transaction; the flags
        /// below decide whether source entities are erased.
        /// </summary>
        [CommandMethod("k60div")]
        public void split_polygon()
        {
            Autodesk.AutoCAD.ApplicationServices.Document L_DOCument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.EditorInput.Editor L_EDITOr = L_DOCument.Editor;
            Autodesk.AutoCAD.DatabaseServices.Database L_DATAbase = L_DOCument.Database;
            //
            Boolean GRAVAR_SOBRA = true;
            // When true, each cutting polyline is erased after its vertices have been copied; the
            // second loop opens them for write for that reason.
            Boolean APAGAR_PLINE = false;
            // Tolerance handed to AGE_ROAD together with the fields and the cut lines.
            double TOLER_P_CORTE = 0.01; 

            //IDIOMA
            try
            {
                // The read only tests the symbol; if it throws, the catch stores the default
                // value, the comparison below then fails, and the current AGENGINE layer settings
                // are left unchanged.
                Convert.ToString(L_DOCument.GetLispSymbol("AGK_PRODUCT_DESCRIPTION"));
            }
            catch
            {
                L_DOCument.SetLispSymbol("AGK_PRODUCT_DESCRIPTION", "AGKEZ");
            }

            // Verifica se foi alterado o nome do LAYER
            if (Convert.ToString(L_DOCument.GetLispSymbol("AGK_PRODUCT_DESCRIPTION")) != "AGKEZ")
               {
                    //AGK-852
                    AGENGINE.LAY_FIELDS = Convert.ToString(L_DOCument.GetLispSymbol("NOM_LAY_TALHOES"));
                    // The colour text is converted by AGE_STR2COLOR; with the layer name read just
                    // above, both land in static AGENGINE fields, so they feed the selection
                    // filter below and persist into later commands.
                    AGENGINE.RGB_FIELDS = AGENGINE.AGE_STR2COLOR(Convert.ToString(L_DOCument.GetLispSymbol("COR_LAY_TALHOES")));
               }

            // The current layer is captured before Cria_Layer runs; leftover pieces are later
            // drawn on this layer rather than on the field layer.
            string c_layer_back = Convert.ToString(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("CLAYER"));
            // Called with the field layer name and colour before any prompt.
            Cria_Layer(AGENGINE.LAY_FIELDS, AGENGINE.RGB_FIELDS);

            L_EDITOr.WriteMessage(AGK_Translation_Loader.I18n.TXT("@0216_$002")); // Indique a área do talhão a partir da qual deseja cortar uma área.: 
            // The first selection accepts only lightweight polylines on the field layer, so fields
            // drawn on other layers cannot be picked.
            TypedValue[] filList = new TypedValue[2] { 
            new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 
            new TypedValue((int)DxfCode.LayerName, AGENGINE.LAY_FIELDS) };
            SelectionFilter filter = new SelectionFilter(filList);
            PromptSelectionResult psrMain = L_EDITOr.GetSelection(filter);
            if (psrMain.Status == PromptStatus.OK)
            {
                SelectionSet ssetMain = psrMain.Value;
                L_EDITOr.WriteMessage(AGK_Translation_Loader.I18n.TXT("@0251_$001")); //Indique a área que deseja cortar.: 

                TypedValue[] filList2 = new TypedValue[1] { 
                    new TypedValue((int)DxfCode.Start, "LWPOLYLINE") };
                SelectionFilter filter2 = new SelectionFilter(filList2);
                // This prompt is given no filter, so any entity can be picked; non-polylines fall
                // out at the as-cast in the loop below.
                PromptSelectionResult psrMainChild = L_EDITOr.GetSelection();

                if (psrMainChild.Status == PromptStatus.OK)
                {
                    SelectionSet ssetMainChild = psrMainChild.Value;

                    // All reads, erasures and new polylines belong to this one transaction, so an
                    // aborted run leaves the drawing as it was.
                    Transaction tr = L_DATAbase.TransactionManager.StartTransaction();
                    using (tr)
                    {
                        try
                        {
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                            // leitura dos talhões
                            List<MultiPolygon> Talhoes = new List<MultiPolygon>();
                            List<LineString> Sobras;
                            List<List<Coordinate>> Lista_Talhoes_Resultantes;
                            List<List<Coordinate>> Lista_Sobras_Resultantes;

                            // LEITURA DA PLYLINE QUARTEIROES
                            for (int i = 0; i < ssetMain.Count; i++) //N de Quarteiroes
                            {
                                ObjectId obj_princ = ssetMain.GetObjectIds()[i];
                                // The as-cast yields null for anything that is not a Polyline, and
                                // such entities are skipped.
                                Polyline P_principal = tr.GetObject(obj_princ, OpenMode.ForRead) as Polyline;
                                var MATRIZ_X_Y = new List<List<Coordinate>>();

                                if (P_principal != null)
                                {
                                    List<Coordinate> pr = new List<Coordinate>();
                                    for (int j = 0; j < P_principal.NumberOfVertices; j++) // Número de VERTICES do talhão
                                    {
                                        pr.Add(new Coordinate(P_principal.GetPoint2dAt(j).X, P_principal.GetPoint2dAt(j).Y));
                                    }
                                    // Repeating the first vertex closes the ring: a four-vertex
                                    // rectangle gives five coordinates.
                                    pr.Add(new Coordinate(P_principal.GetPoint2dAt(0).X, P_principal.GetPoint2dAt(0).Y));
                                    // A one-vertex polyline gives only two coordinates and is left
                                    // out, so MATRIZ_X_Y stays empty for it; the list still goes
                                    // to AGE_MPOLYGON and the result is added.
                                    if (pr.Count > 2)
                                    {
                                        MATRIZ_X_Y.Add(pr);
                                    }

                                    // Each field becomes its own MultiPolygon from a single outer
                                    // ring, so Talhoes holds one entry per selected polyline, in
                                    // selection order.
                                    MultiPolygon multi = AGENGINE.AGE_MPOLYGON(MATRIZ_X_Y);
                                    Talhoes.Add(multi);
                                }
                            }

                            // Leitura das Sobras.
                            Sobras = new List<LineString>();
                            // Cutting polylines are read as open LineStrings: unlike the fields,
                            // the first vertex is not repeated, so the closing segment of a closed
                            // polyline is not part of the cut line.
                            for (int i = 0; i < ssetMainChild.Count; i++) //N de Quarteiroes
                            {
                                ObjectId obj_princ = ssetMainChild.GetObjectIds()[i];
                                Polyline P_principal = tr.GetObject(obj_princ, OpenMode.ForWrite) as Polyline;
                                var MATRIZ_X_Y = new List<List<Coordinate>>();

                                if (P_principal != null)
                                {
                                    List<Coordinate> pr = new List<Coordinate>();
                                    for (int j = 0; j < P_principal.NumberOfVertices; j++) // Número de VERTICES do talhão
                                    {
                                        pr.Add(new Coordinate(P_principal.GetPoint2dAt(j).X, P_principal.GetPoint2dAt(j).Y));
                                    }

                                    // AGE_LINESTRING gets the raw vertex list in polyline order.
                                    LineString ln = AGENGINE.AGE_LINESTRING(pr);
                                    Sobras.Add(ln);
                                }
                                // Erasing comes after the copy, so the cut geometry is already in
                                // Sobras.
                                if (APAGAR_PLINE) P_principal.Erase();
                            }


                            (var Talhoes_Sobras, var Sobras_Resultantes) = AGENGINE.AGE_ROAD(Talhoes, Sobras, TOLER_P_CORTE);
                            
                            // AGE_ROAD returns two lists of coordinate lists, the field pieces and
                            // the leftover pieces, which the two loops below draw.
                            Lista_Talhoes_Resultantes = Talhoes_Sobras;
                            Lista_Sobras_Resultantes = Sobras_Resultantes;

                            // Gravar Talhoes
                            foreach (var item in Lista_Talhoes_Resultantes)
                            {
                                // GRAVAR_SOBRA is true here, so each piece is drawn on the field
                                // layer and the source fields stay in the drawing; with false,
                                // every piece also erases all polylines of the first selection.
                                if (GRAVAR_SOBRA)
                                {
                                    CriaPlineLayer(item, AGENGINE.LAY_FIELDS);
                                }
                                else
                                {
                                    CriaPlineLayer(item, AGENGINE.LAY_FIELDS);
                                    for (int i = 0; i < ssetMain.Count; i++) //
                                    {
                                        ObjectId obj_princ = ssetMain.GetObjectIds()[i];
                                        Polyline P_principal = tr.GetObject(obj_princ, OpenMode.ForWrite) as Polyline;
                                        if (P_principal != null)
                                        {
                                            P_principal.Erase();
                                        }
                                    }
                                }
                            }

                            // Gravar Sobras
                            foreach (var item in Lista_Sobras_Resultantes)
                            {
                                // Leftovers go to the layer that was current when the command
                                // started.
                                CriaPlineLayer(item, c_layer_back);
                            }

                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                             
                            // Commit makes the new polylines and any erasures permanent;
                            // UpdateScreen then redraws the view.
                            tr.Commit();
                            L_EDITOr.UpdateScreen();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            // Only AutoCAD runtime exceptions are caught: the message is shown and
                            // the transaction aborted. Other exception types leave the method, and
                            // disposing the uncommitted transaction at the end of the using block
                            // discards its changes as well.
                            System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                            tr.Abort();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the first panel group in red RGB(174,31,36) and hides the other two. Each lookup
        /// has its own try with an empty catch, so a failed symbol read or ribbon lookup in one
        /// block does not stop the others.
        /// </summary>
        [CommandMethod("EZKUPDATEON")]
        public static void MostraUpdate()
        {
            Autodesk.AutoCAD.ApplicationServices.Document L_DOCument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database L_DATAbase = L_DOCument.Database;
            Autodesk.AutoCAD.EditorInput.Editor L_EDITOr = L_DOCument.Editor;
            string nomeSistema = "";
            try
            {
                // The language code is upper-cased before matching, so "pt-br" and "PT-BR" pick
                // the same panel name; any other code gets a placeholder name, and when FindPanel
                // returns null the block changes nothing.
                string L_LANG = Convert.ToString(L_DOCument.GetLispSymbol("#EZKLANG_")).ToUpper();
                switch (L_LANG)
                {
                    case "ES": nomeSistema = "RBNU_243_B3D64"; break;
                    case "EN-US": nomeSistema = "RBNU_243_4E9CC"; break;
                    case "PT-BR": nomeSistema = "RBNU_243_CCDCE"; break;
                    default: nomeSistema = "----"; break;
                }
                int theme = Convert.ToInt32(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("COLORTHEME"));
                RibbonPanel panel = ComponentManager.Ribbon.FindPanel(nomeSistema, false);
                if (panel != null)
                {
                    // Styling is applied before IsVisible is set, so the panel appears already
                    // coloured.
                    panel.AnimationMode = Autodesk.Internal.Windows.RibbonPanelAnimationMode.Slide;
                    panel.HighlightPanelTitleBar = true;
                    panel.HighlightWhenCollapsed = true;
                    panel.CustomPanelBackground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(174, 31, 36));
                    if (theme == 0)
                    {
                        panel.CustomPanelTitleBarBackground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(174, 31, 36));
                    }
                    else
                    {
                        panel.CustomPanelTitleBarBackground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(174, 31, 36));
                    }
                    if (panel != null) panel.IsVisible = true;
                }
            }
            catch { }

            // The second group is hidden, using the same language-to-name rule.
            try
            {
                string L_LANG = Convert.ToString(L_DOCument.GetLispSymbol("#EZKLANG_")).ToUpper();
                switch (L_LANG)
                {
                    case "ES": nomeSistema = "RBNU_243_3469A"; break;
                    case "EN-US": nomeSistema = "RBNU_243_2B52A"; break;
                    case "PT-BR": nomeSistema = "RBNU_243_ED2C5"; break;
                    default: nomeSistema = "----"; break;
                }

                RibbonPanel panel = ComponentManager.Ribbon.FindPanel(nomeSistema, false);
                if (panel != null) panel.IsVisible = false;
            }
            catch { }
        
            // The third group is hidden as well.
            try
            {
                string L_LANG = Convert.ToString(L_DOCument.GetLispSymbol("#EZKLANG_")).ToUpper();
                switch (L_LANG)
                {
                    case "ES": nomeSistema = "RBNU_243_6CE9B"; break;
                    case "EN-US": nomeSistema = "RBNU_243_4666C"; break;
                    case "PT-BR": nomeSistema = "RBNU_243_4AD57"; break;
                    default: nomeSistema = "----"; break;
                }

                int theme = Convert.ToInt32(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("COLORTHEME"));

                RibbonPanel panel = ComponentManager.Ribbon.FindPanel(nomeSistema, false);
                if (panel != null) panel.IsVisible = false;
            }
            catch { }
        }

        /// <summary>
        /// Hides the first and third panel groups, then shows the second in green RGB(0,160,0).
        /// Because the hiding comes first, only the green panel remains visible when all three are
        /// found.
        /// </summary>
        [CommandMethod("EZKUPDATEOFF")]
        public static void OcultaUpdate()
        {
            Autodesk.AutoCAD.ApplicationServices.Document L_DOCument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database L_DATAbase = L_DOCument.Database;
            Autodesk.AutoCAD.EditorInput.Editor L_EDITOr = L_DOCument.Editor;
            string nomeSistema = "";
            try
            {
                string L_LANG = Convert.ToString(L_DOCument.GetLispSymbol("#EZKLANG_")).ToUpper();
                switch (L_LANG)
                {
                    case "ES": nomeSistema = "RBNU_243_B3D64"; break;
                    case "EN-US": nomeSistema = "RBNU_243_4E9CC"; break;
                    case "PT-BR": nomeSistema = "RBNU_243_CCDCE"; break;
                    default: nomeSistema = "----"; break;
                }
                RibbonPanel panel = ComponentManager.Ribbon.FindPanel(nomeSistema, false);
                if (panel != null) panel.IsVisible = false;
            }
            catch { }

            try
            {
                string L_LANG = Convert.ToString(L_DOCument.GetLispSymbol("#EZKLANG_")).ToUpper();
                switch (L_LANG)
                {
                    case "ES": nomeSistema = "RBNU_243_6CE9B"; break;
                    case "EN-US": nomeSistema = "RBNU_243_4666C"; break;
                    case "PT-BR": nomeSistema = "RBNU_243_4AD57"; break;
                    default: nomeSistema = "----"; break;
                }

                RibbonPanel panel = ComponentManager.Ribbon.FindPanel(nomeSistema, false);
                if (panel != null) panel.IsVisible = false;
            }
            catch { }

            

            // The second group gets the slide animation, highlighted title bar and green
            // background, then becomes visible.
            try
            {
                string L_LANG = Convert.ToString(L_DOCument.GetLispSymbol("#EZKLANG_")).ToUpper();
                switch (L_LANG)
                {
                    case "ES": nomeSistema = "RBNU_243_3469A"; break;
                    case "EN-US": nomeSistema = "RBNU_243_2B52A"; break;
                    case "PT-BR": nomeSistema = "RBNU_243_ED2C5"; break;
                    default: nomeSistema = "----"; break;
                }
                int theme = Convert.ToInt32(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("COLORTHEME"));
                RibbonPanel panel = ComponentManager.Ribbon.FindPanel(nomeSistema, false);
                if (panel != null)
                {
                    panel.AnimationMode = Autodesk.Internal.Windows.RibbonPanelAnimationMode.Slide;
                    panel.HighlightPanelTitleBar = true;
                    panel.HighlightWhenCollapsed = true;
                    panel.CustomPanelBackground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 160, 0));
                    if (theme == 0)
                    {
                        panel.CustomPanelTitleBarBackground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 160, 0));
                    }
                    else
                    {
                        panel.CustomPanelTitleBarBackground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 160, 0));
                    }
                    if (panel != null) panel.IsVisible = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Hides the first two groups and shows the third in grey RGB(200,200,200). Together with
        /// EZKUPDATEON and EZKUPDATEOFF, each command leaves one of the three groups visible when
        /// all panels are found.
        /// </summary>
        [CommandMethod("EZKUPDATEPND")]
        public static void UpdatePendente()
        {
            Autodesk.AutoCAD.ApplicationServices.Document L_DOCument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database L_DATAbase = L_DOCument.Database;
            Autodesk.AutoCAD.EditorInput.Editor L_EDITOr = L_DOCument.Editor;
            string nomeSistema = "";

            try
            {
                string L_LANG = Convert.ToString(L_DOCument.GetLispSymbol("#EZKLANG_")).ToUpper();
                switch (L_LANG)
                {
                    case "ES": nomeSistema = "RBNU_243_B3D64"; break;
                    case "EN-US": nomeSistema = "RBNU_243_4E9CC"; break;
                    case "PT-BR": nomeSistema = "RBNU_243_CCDCE"; break;
                    default: nomeSistema = "----"; break;
                }
                RibbonPanel panel = ComponentManager.Ribbon.FindPanel(nomeSistema, false);
                if (panel != null) panel.IsVisible = false;
            }
            catch { }

            try
            {
                string L_LANG = Convert.ToString(L_DOCument.GetLispSymbol("#EZKLANG_")).ToUpper();
                switch (L_LANG)
                {
                    case "ES": nomeSistema = "RBNU_243_3469A"; break;
                    case "EN-US": nomeSistema = "RBNU_243_2B52A"; break;
                    case "PT-BR": nomeSistema = "RBNU_243_ED2C5"; break;
                    default: nomeSistema = "----"; break;
                }
                RibbonPanel panel = ComponentManager.Ribbon.FindPanel(nomeSistema, false);
                if (panel != null) panel.IsVisible = false;
            }
            catch { }

            try
            {
                string L_LANG = Convert.ToString(L_DOCument.GetLispSymbol("#EZKLANG_")).ToUpper();
                switch (L_LANG)
                {
                    case "ES": nomeSistema = "RBNU_243_6CE9B"; break;
                    case "EN-US": nomeSistema = "RBNU_243_4666C"; break;
                    case "PT-BR": nomeSistema = "RBNU_243_4AD57"; break;
                    default: nomeSistema = "----"; break;
                }

                int theme = Convert.ToInt32(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("COLORTHEME"));

                RibbonPanel panel = ComponentManager.Ribbon.FindPanel(nomeSistema, false);
                if (panel != null)
                {
                    panel.AnimationMode = Autodesk.Internal.Windows.RibbonPanelAnimationMode.Slide;
                    panel.HighlightPanelTitleBar = true;
                    panel.HighlightWhenCollapsed = true;
                    panel.CustomPanelBackground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(200, 200, 200));

                    if (theme == 0)
                    {
                        panel.CustomPanelTitleBarBackground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(200, 200, 200));
                    }
                    else
                    {
                        panel.CustomPanelTitleBarBackground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(200, 200, 200));
                    }
                    if (panel != null) panel.IsVisible = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Labels fields: the user selects closed lightweight polylines on the field layer, and
        /// each gets a block reference at the point returned by AGE_LABEL_AREA. Three attribute
        /// values go with it: a sequence number starting at NROINI, the area formatted with the
        /// unit text UNIDADE, and the raw scaled area.
        /// </summary>
        public void numerar_talhoes(Int32 NROINI, String UNIDADE)
        {
            Autodesk.AutoCAD.ApplicationServices.Document L_DOCument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.EditorInput.Editor L_EDITOr = L_DOCument.Editor;
            Autodesk.AutoCAD.DatabaseServices.Database L_DATAbase = L_DOCument.Database;

            // ATTMODE 2 makes all attributes display, whatever their own visibility setting.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("ATTMODE", 2);

            // Fator de conversão da área conforme a unidade
            double FATOR = 1d;
            // The factor scales the area from AGE_LABEL_AREA: 1 for m, 0.0001 for ha, 0.000247105
            // for ac, which are the square-metre conversions. An unknown unit keeps 1, and UNIDADE
            // must not be null. Example: an area of 25000 with "ha" gives 2.5, printed "2.50 ha".
            switch (UNIDADE.ToLower().Trim())
            {
                case "m": FATOR = 1d; break;
                case "ha": FATOR = 0.0001; break;
                case "ac": FATOR = 0.000247105; break;
            }

            // The template's file name without extension serves as the block name, so whether the
            // block table already has that name decides how each label is inserted.
            string c_template = @"C:\geoforma\agrocad\dwg\area_de_talhao.dwg";

            String TEMLATE_DEFAULT = Path.GetFileNameWithoutExtension(c_template);

            //IDIOMA
            try
            {
                Convert.ToString(L_DOCument.GetLispSymbol("AGK_PRODUCT_DESCRIPTION"));
            }
            catch
            {
                L_DOCument.SetLispSymbol("AGK_PRODUCT_DESCRIPTION", "AGKEZ");
            }

            // Verifica se foi alterado o nome do LAYER 
            if (Convert.ToString(L_DOCument.GetLispSymbol("AGK_PRODUCT_DESCRIPTION")) != "AGKEZ")
               {
                    // Same layer override as in k60div; it rewrites the static AGENGINE fields for
                    // later calls too.
                    AGENGINE.LAY_FIELDS = Convert.ToString(L_DOCument.GetLispSymbol("NOM_LAY_TALHOES"));

                    AGENGINE.RGB_FIELDS = AGENGINE.AGE_STR2COLOR(Convert.ToString(L_DOCument.GetLispSymbol("COR_LAY_TALHOES")));
               }


            // Verifica qual é o Layer Atual
            string c_layer_back = Convert.ToString(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("CLAYER"));

        
            Cria_Layer(AGENGINE.LAY_FIELDS, AGENGINE.RGB_FIELDS);

            // Seleciona as polilinhas fechadas do layer de talhões
            TypedValue[] filList = new TypedValue[8] { 
            new TypedValue((int)DxfCode.Operator, "<AND"), 
            new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 
            new TypedValue((int)DxfCode.LayerName, AGENGINE.LAY_FIELDS), 
            new TypedValue((int)DxfCode.Operator, "<OR"),
            new TypedValue((int)DxfCode.Int16, 1),
            new TypedValue((int)DxfCode.Int16, 129),
            new TypedValue((int)DxfCode.Operator, "OR>"), 
            new TypedValue((int)DxfCode.Operator, "AND>") };
           
            // The filter is LWPOLYLINE AND field layer AND group-70 flags equal to 1 or 129. Bit 1
            // means closed and bit 128 means linetype generation, so only closed polylines with no
            // other flag bits pass.
            SelectionFilter filter = new SelectionFilter(filList);
            PromptSelectionResult psrMain = L_EDITOr.GetSelection(filter);
            if (psrMain.Status == PromptStatus.OK)
            {
                SelectionSet ssetMain = psrMain.Value;

                Transaction tr = L_DATAbase.TransactionManager.StartTransaction();
                using (tr)
                {
                    try
                    {
                        // Wait cursor during the loop; it is reset to the default before the
                        // commit.
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        // The label number uses i, the position in the selection, so numbering
                        // follows selection order and a skipped non-polyline still uses up a
                        // number.
                        for (int i = 0; i < ssetMain.Count; i++) //N de Quarteiroes
                        {
                            ObjectId obj_princ = ssetMain.GetObjectIds()[i];
                            Polyline P_principal = tr.GetObject(obj_princ, OpenMode.ForRead) as Polyline;

                            if (P_principal != null)
                            {
                                List<Coordinate> pr = new List<Coordinate>();
                                for (int j = 0; j < P_principal.NumberOfVertices; j++) // Número de VERTICES do talhão
                                {
                                    pr.Add(new Coordinate(P_principal.GetPoint2dAt(j).X, P_principal.GetPoint2dAt(j).Y));
                                }
                                // The ring is closed by repeating the first vertex, as in k60div,
                                // before AGE_LABEL_AREA computes the label point and the area.
                                pr.Add(new Coordinate(P_principal.GetPoint2dAt(0).X, P_principal.GetPoint2dAt(0).Y));

                                //Pegar a área do talhão
                                var (m_center, m_area) = AGENGINE.AGE_LABEL_AREA(pr);

                                Point3d POI = new Point3d(m_center.X, m_center.Y, 0);
                                // The check runs for every polyline. While no block has the
                                // template's name, InsertDrawingAsBlock gets the template path;
                                // once the name exists, InsertExistentBlock reuses the definition.
                                if (((BlockTable)tr.GetObject(L_DATAbase.BlockTableId, OpenMode.ForRead)).Has(TEMLATE_DEFAULT))
                                {
                                    // Values in attribute order: the number padded to two digits
                                    // (NROINI 3, i 0 gives "03"; 120 stays "120"), the area to two
                                    // decimals plus the unit, and the unformatted area.
                                    // InsertExistentBlock assigns them to the block's non-constant
                                    // attributes in definition order.
                                    InsertExistentBlock(TEMLATE_DEFAULT, POI, new List<String> { // Substituir conforme o nro de atributos no Bloco
                                            (NROINI + i).ToString("00"), 
                                            (m_area * FATOR).ToString("0.00") +" "+UNIDADE, 
                                            (m_area * FATOR).ToString() 
                                    });
                                }
                                else
                                {
                                    InsertDrawingAsBlock(L_DOCument, c_template, TEMLATE_DEFAULT, POI, new List<String> {
                                            (NROINI + i).ToString("00"), 
                                            (m_area * FATOR).ToString("0.00") +" "+UNIDADE, 
                                            (m_area * FATOR).ToString() 
                                });
                                }
                            }
                        }
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        tr.Commit();
                        L_EDITOr.UpdateScreen();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        // Same handling as in k60div: AutoCAD runtime errors are shown and all
                        // labels of this run are rolled back.
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        tr.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a reference to an existing block definition into model space at POS, fills its
        /// attributes and returns the new reference's ObjectId. It starts its own transaction;
        /// inside an active one, as from numerar_talhoes, that transaction nests, so its commit
        /// becomes permanent only when the outer transaction commits.
        /// </summary>
        public static ObjectId InsertExistentBlock(string blockName, Point3d POS, List<String> VALATTS)
        {
            ObjectId blkRecId = ObjectId.Null;
            Database acCurDb = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {

                ObjectId idTREC = acCurDb.BlockTableId;
                BlockTable acBlkTbl = idTREC.GetObject(OpenMode.ForRead) as BlockTable;

                // The indexer throws when blockName is not in the table; numerar_talhoes checks
                // Has before calling.
                idTREC = acBlkTbl[blockName];
                BlockTableRecord acBlkTblRec = idTREC.GetObject(OpenMode.ForRead) as BlockTableRecord;

                idTREC = acBlkTbl[BlockTableRecord.ModelSpace];
                // Model space is opened for write so the new reference can be appended.
                BlockTableRecord acBlkTblRec1 = idTREC.GetObject(OpenMode.ForWrite) as BlockTableRecord;

                using (BlockReference acBlkRef = new BlockReference(POS, acBlkTblRec.ObjectId))
                {

                    // The reference is appended and registered with the transaction before any
                    // attribute is added to its AttributeCollection.
                    acBlkTblRec1.AppendEntity(acBlkRef);

                    acTrans.AddNewlyCreatedDBObject(acBlkRef, true);
                    // Add the attribute reference to the block reference
                    if (VALATTS.Count > 0)
                    {
                        // c_nxt counts only non-constant attribute definitions, so VALATTS[k] goes
                        // to the k-th one in definition order. More such attributes than values
                        // throws ArgumentOutOfRangeException, extra values are ignored, and an
                        // empty list adds no attributes at all.
                        Int32 c_nxt = 0;
                        foreach (ObjectId id in acBlkTblRec)
                        {
                            AttributeDefinition acAtt = id.GetObject(OpenMode.ForRead) as AttributeDefinition;
                            if (acAtt != null)
                            {
                                if (!acAtt.Constant)
                                {
                                    using (AttributeReference acAttRef = new AttributeReference())
                                    {
                                        // SetAttributeFromBlock copies the definition's properties
                                        // and places the attribute through the reference's
                                        // transform, so it follows POS.
                                        acAttRef.SetAttributeFromBlock(acAtt, acBlkRef.BlockTransform);
                                        acAttRef.TextString = VALATTS[c_nxt];

                                        acBlkRef.AttributeCollection.AppendAttribute(acAttRef);
                                        acTrans.AddNewlyCreatedDBObject(acAttRef, true);
                                    }
                                    c_nxt++;
                                }
                            }
                        }
                    }

                    // The id returned belongs to the new block reference, not to the block
                    // definition.
                    blkRecId = acBlkRef.ObjectId;
                }

                acTrans.Commit();
            }

            return blkRecId;
        }
    }
}
