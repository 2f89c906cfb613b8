/*
 * Builds thematic maps in the active drawing by classifying entities on their extended data. Each
 * button handler sets the legend title and selects every lightweight polyline or point that
 * carries AGKEXPORT xdata. It highlights its mode button and passes the selection to MAPA_TEMATICO
 * with a mode name. MAPA_TEMATICO reads a class code per entity from its AGKEXPORT, AGKDATA or
 * AGKGROUP xdata, groups the object ids by code and can move entities onto per-class layers. It
 * then colors each group and hands one legend row per class to monta_lvlegenda.
 * reorganiza_por_nome reads the same three xdata apps to compose a three-part key per entity.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using Autodesk.AutoCAD.Geometry;
using System.Windows.Forms;
using System.Collections.Generic;
using DotSpatial.Data;
using DotSpatial.Projections;
using DotSpatial.Topology;
using IOFile = System.IO.File;
using DSPoint = DotSpatial.Topology.Point;
using DSLineString = DotSpatial.Topology.LineString;
using DSPolygon = DotSpatial.Topology.Polygon;
using DSFeature = DotSpatial.Data.Feature;
using AdnGeometry = Autodesk.AutoCAD.Geometry;
using NtsMultiLineString = NetTopologySuite.Geometries.MultiLineString;
using NtsMultiPolygon = NetTopologySuite.Geometries.MultiPolygon;
using NtsPolygon = NetTopologySuite.Geometries.Polygon;
using NtsGeometryFactory = NetTopologySuite.Geometries.GeometryFactory;
using NtsPrecisionModel = NetTopologySuite.Geometries.PrecisionModel;
using NtsCoordinate = NetTopologySuite.Geometries.Coordinate;
using NtsLinearRing = NetTopologySuite.Geometries.LinearRing;
using NtsUtilities = NetTopologySuite.Geometries.Utilities;
using Exception = System.Exception;
using Color = System.Drawing.Color;

namespace MELROVAN
{
    public partial class CLASS : Form
    {
        /// <summary>
        /// Walks every lightweight polyline or point that has AGKEXPORT xdata and joins three
        /// values per entity with '#'. The parts are the last ASCII string under AGKGROUP, the last
        /// under AGKEXPORT, and the text after the final '#' of the last AGKDATA string. A missing
        /// app contributes an empty part, so an entity holding only AGKEXPORT "A#B" yields "#A#B#".
        /// Entities are opened for read only, and the transaction is committed unless an AutoCAD
        /// runtime exception occurs.
        /// </summary>
        public void reorganiza_por_nome()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            // Obter a seleção atual
            List<string> ClassNames = new List<string>();

            // Configurar o filtro de seleção para selecionar apenas autocad polilinhas ou pontos
            TypedValue[] filterListAll = new TypedValue[5];
            // The filter reads as (LWPOLYLINE OR POINT) AND has AGKEXPORT xdata: the operator pair
            // groups the two type tests, and the registered-app entry outside the group is ANDed
            // with them.
            filterListAll.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 0);
            filterListAll.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
            filterListAll.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 2);
            filterListAll.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 3);
            filterListAll.SetValue(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"), 4);
            SelectionFilter selFilterAll = new SelectionFilter(filterListAll);
            PromptSelectionResult selResultAll;

            // SelectAll searches the whole drawing without user picking; if nothing matches, the
            // status is not OK and the method returns without opening a transaction.
            selResultAll = ed.SelectAll(selFilterAll);

            if (selResultAll.Status == PromptStatus.OK)
            {
                SelectionSet acSSPrompt = selResultAll.Value;
                // Iniciar uma transação
                Transaction tr = db.TransactionManager.StartTransaction();
                using (tr)
                {

                    try
                    {
                        // Fazer algo com cada polilinha
                        for (int i = 0; i < acSSPrompt.Count; i++)
                        {
                            ObjectId id = acSSPrompt.GetObjectIds()[i];
                            // The entity is held as dynamic, so GetXDataForApplication is bound at
                            // run time; an object that is not an Entity becomes null and is
                            // skipped.
                            dynamic element = tr.GetObject(id, OpenMode.ForRead) as Entity;
                            if (element != null)
                            {
                                string codAgk = "";
                                //pega codigo samambaia
                                AddRegAppTableRecord("AGKGROUP");
                                ResultBuffer rb = element.GetXDataForApplication("AGKGROUP");
                                if (rb != null)
                                {
                                    // Only ASCII-string entries are kept, and each one overwrites
                                    // the previous, so when the app holds several strings the last
                                    // one wins.
                                    foreach (TypedValue tv in rb)
                                    {
                                        if (tv.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                        {
                                            codAgk = tv.Value.ToString();
                                        }
                                    }
                                    // The buffer is disposed right after scanning, before the
                                    // variable is reused for the next app.
                                    rb.Dispose();
                                }

                                //pega codigo sistema
                                string tipoAgk = "";
                                AddRegAppTableRecord("AGKEXPORT");
                                rb = element.GetXDataForApplication("AGKEXPORT");
                                if (rb != null)
                                {
                                    foreach (TypedValue tv in rb)
                                    {
                                        if (tv.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                        {
                                            tipoAgk = tv.Value.ToString();
                                        }
                                    }
                                    rb.Dispose();
                                }

                                //concatena os dois
                                codAgk = codAgk + "#" + tipoAgk;

                                //pega codigo do arquivo
                                tipoAgk = "";
                                // tipoAgk was cleared just before this read, so an entity without
                                // AGKDATA contributes an empty third part instead of repeating the
                                // AGKEXPORT value.
                                AddRegAppTableRecord("AGKDATA");
                                rb = element.GetXDataForApplication("AGKDATA");
                                if (rb != null)
                                {
                                    foreach (TypedValue tv in rb)
                                    {
                                        // Split('#').Last() keeps only the text after the final
                                        // '#', e.g. "x#y#z" gives "z"; a string with no '#' is
                                        // kept whole.
                                        if (tv.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                        {
                                            //pega ultimo 
                                            tipoAgk = tv.Value.ToString().Split('#').Last();
                                        }
                                    }
                                    rb.Dispose();
                                }

                                //concatena os tres
                                codAgk = codAgk + "#" + tipoAgk;

                            }

                        }


                        // Confirmar a transação
                        tr.Commit();

                        
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        // Exibir mensagem de erro e abortar a transação
                        MessageBox.Show(ex.Message.ToString());
                        // Only AutoCAD runtime exceptions reach this handler; the message is shown
                        // before the transaction is aborted.
                        tr.Abort();
                    }
                }
            }

        }

        /// <summary>
        /// Marks the active classification mode: all five mode buttons are reset to white, and only
        /// the one whose case label equals BOTAO turns gold. The match is case-sensitive, so
        /// "Gleba" highlights btnGleba, while "GLEBA" or any unknown text leaves all five white.
        /// </summary>
        public void atu_botoes(string BOTAO) {
            btnCFT.BackColor = Color.White;
            btnGleba.BackColor = Color.White;
            btnGrupo.BackColor = Color.White;
            btnNome.BackColor = Color.White;
            btnTipo.BackColor = Color.White;
            switch (BOTAO) {
                case "CFT":
                    btnCFT.BackColor = Color.Gold;
                    break;
                case "Gleba":
                    btnGleba.BackColor = Color.Gold;
                    break;
                case "Grupo":
                    btnGrupo.BackColor = Color.Gold;
                    break;
                case "Nome":
                    btnNome.BackColor = Color.Gold;
                    break;
                case "Tipo":
                    btnTipo.BackColor = Color.Gold;
                    break;

            }
        }

        /// <summary>
        /// CFT mode entry point. It sets the legend title, then selects with the same filter as the
        /// other mode buttons. Only when something matched does it highlight btnCFT and run
        /// MAPA_TEMATICO with "CFT". With no matching object the title still changes, but buttons
        /// and colors stay as they were.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            TITULOLEG = "CLASSIFICAÇÃO DE TALHÕES POR CFT";
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            // Configurar o filtro de seleção para selecionar apenas polilinhas
            TypedValue[] filterListAll = new TypedValue[5];
            filterListAll.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 0);
            filterListAll.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
            filterListAll.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 2);
            filterListAll.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 3);
            filterListAll.SetValue(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"), 4);
            SelectionFilter selFilterAll = new SelectionFilter(filterListAll);
            PromptSelectionResult selResultAll;

            selResultAll = ed.SelectAll(selFilterAll);

            // The button is highlighted before classification starts, so it stays gold even when
            // MAPA_TEMATICO aborts its transaction.
            if (selResultAll.Status == PromptStatus.OK)
            {
                atu_botoes("CFT");
                MAPA_TEMATICO(selResultAll, "CFT");
            }
        }
        /// <summary>
        /// Classifies the selected entities by mode CFT, GLEBA, NOME, TIPO, GRUPO or CLEAR, then
        /// colors each class and fills the legend. Two passes share one transaction. The first
        /// reads a code per entity and groups ids in the parallel lists codigos and ids (plus cores
        /// for GRUPO), where index k of each list is the same class. The second colors every group
        /// and builds its legend row. An exception in either pass aborts all changes of the run and
        /// skips monta_lvlegenda. An unknown mode classifies nothing and passes an empty legend.
        /// </summary>
        public void MAPA_TEMATICO(PromptSelectionResult acSSPrompt, String TIPO)
        {
            bool cria_layer = false;
            // The layer question is asked for every mode except CLEAR; answering Yes moves each
            // classified entity onto a layer named after its class.
            if (TIPO != "CLEAR")
            {
                DialogResult resultado = MessageBox.Show(AGK_Translation_Loader.I18n.TXT("@CLASS_string34"), "Layers?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (resultado == DialogResult.Yes)
                {
                    cria_layer = true;
                }
            }

            // The document lock covers the whole run because entities and layers are modified from
            // a form event rather than from a command.
            using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                // Obter a seleção atual
                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor ed = doc.Editor;
                Database db = doc.Database;

                //busca quais layers nao pode mexer (freeze, locked ou off)
                List<String> layers_nao = new List<string>();
                // Locked, frozen and off layers are gathered first in a separate open-close
                // transaction, because the first pass opens entities for write, and opening an
                // entity on a locked layer for write fails.
                using (Transaction tr = db.TransactionManager.StartOpenCloseTransaction())
                {
                    // Every layer in the drawing is checked, not only those used by the selection.
                    foreach (ObjectId lyrId in (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead))
                    {
                        LayerTableRecord lyrTblRec = (LayerTableRecord)tr.GetObject(lyrId, OpenMode.ForRead);
                        if (lyrTblRec.IsLocked || lyrTblRec.IsFrozen || lyrTblRec.IsOff)
                        {
                            layers_nao.Add(lyrTblRec.Name);
                        }
                    }
                }

                // One legend row per class; it stays empty in CLEAR mode and is passed to
                // monta_lvlegenda either way, so CLEAR hands it an empty list.
                List<List<String>> CLASSES = new List<List<string>>();



                // The caller's selection is used as passed; a non-OK status skips both passes, but
                // the screen is still updated at the end.
                if (acSSPrompt.Status == PromptStatus.OK)
                {
                    SelectionSet acSSet = acSSPrompt.Value;

                    // Iniciar uma transação
                    Transaction tr = db.TransactionManager.StartTransaction();
                    using (tr)
                    {
                        try
                        {
                            // codigos holds class codes in first-seen order, and that order sets
                            // each class's palette index in the second pass.
                            List<String> codigos = new List<string>();
                            List<ObjectIdCollection> ids = new List<ObjectIdCollection>();
                            List<Autodesk.AutoCAD.Colors.Color> cores = new List<Autodesk.AutoCAD.Colors.Color>();
                            // Fazer algo com cada polilinha
                            for (int i = 0; i < acSSet.Count; i++)
                            {
                                ObjectId id = acSSet.GetObjectIds()[i];
                                // Entities are opened for write in the first pass because their
                                // layer may be changed here when cria_layer is set.
                                dynamic element = tr.GetObject(id, OpenMode.ForWrite) as Entity;
                                //se o layer esta off, pula
                                if (layers_nao.Contains(element.Layer))
                                {
                                    continue;
                                }
                                if (element != null)
                                {
                                    // CFT mode splits the AGKEXPORT string on '#' and uses its
                                    // first three fields as the class. They appear as "a | b | c"
                                    // in the legend and as "a - b - c" in the layer name. For
                                    // example, "F1#T2#S3#G4#ADA" gives class "F1 | T2 | S3" and
                                    // layer "F1 - T2 - S3". A string with fewer than three fields
                                    // throws, which aborts the whole run.
                                    if (TIPO == "CFT")
                                    {
                                        AddRegAppTableRecord("AGKEXPORT");
                                        ResultBuffer rb = element.GetXDataForApplication("AGKEXPORT");
                                        if (rb != null)
                                        {
                                            foreach (TypedValue tv in rb)
                                            {
                                                if (tv.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                                {
                                                    string[] codAgk = tv.Value.ToString().Split('#');
                                                    string codigo = codAgk[0]+" | "+codAgk[1]+" | "+codAgk[2];
                                                    string layer_nome = codAgk[0] + " - " + codAgk[1] + " - " + codAgk[2];
                                                    if (cria_layer)
                                                    {
                                                        // Cria_Layer is called for every entity, including
                                                        // repeats of an existing class name, before the
                                                        // entity is moved onto that layer.
                                                        PARALELISMO.Cria_Layer(layer_nome, Color.White);
                                                        element.Layer = layer_nome;
                                                    }
                                                    //se nao tem, adiciona na lista
                                                    if (!codigos.Contains(codigo))
                                                    {
                                                        // A new code opens a new class with a fresh id
                                                        // collection; a repeated code adds the id to the
                                                        // collection at that code's index in codigos.
                                                        codigos.Add(codigo);
                                                        ids.Add(new ObjectIdCollection() { id });
                                                    }
                                                    else
                                                    {
                                                        ids[codigos.IndexOf(codigo)].Add(id);
                                                    }
                                                }
                                            }
                                            rb.Dispose();
                                        }
                                    }
                                    else if (TIPO == "GLEBA")
                                    {
                                        // GLEBA mode uses only the fourth '#' field (index 3) of
                                        // the AGKEXPORT string as the class, and the layer name is
                                        // that value prefixed with "GLEBA ".
                                        AddRegAppTableRecord("AGKEXPORT");
                                        ResultBuffer rb = element.GetXDataForApplication("AGKEXPORT");
                                        if (rb != null)
                                        {
                                            foreach (TypedValue tv in rb)
                                            {
                                                if (tv.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                                {
                                                    string[] codAgk = tv.Value.ToString().Split('#');

                                                    //pega a fazenda como layer
                                                    string codigo = codAgk[3];
                                                    string layer_nome = "GLEBA "+ codAgk[3];
                                                    if (cria_layer)
                                                    {
                                                        PARALELISMO.Cria_Layer(layer_nome, Color.White);
                                                        element.Layer = layer_nome;
                                                    }
                                                    //se nao tem, adiciona na lista
                                                    if (!codigos.Contains(codigo))
                                                    {
                                                        codigos.Add(codigo);
                                                        ids.Add(new ObjectIdCollection() { id });
                                                    }
                                                    else
                                                    {
                                                        ids[codigos.IndexOf(codigo)].Add(id);
                                                    }
                                                }
                                            }
                                            rb.Dispose();
                                        }
                                    }
                                    else if (TIPO == "NOME")
                                    {
                                        // NOME mode classifies by the text after the last '#' of
                                        // the AGKDATA string, and that text is also the layer
                                        // name. Entities selected for their AGKEXPORT data but
                                        // lacking AGKDATA get no class and are neither colored nor
                                        // counted.
                                        AddRegAppTableRecord("AGKDATA");
                                        ResultBuffer rb = element.GetXDataForApplication("AGKDATA");
                                        if (rb != null)
                                        {
                                            foreach (TypedValue tv in rb)
                                            {
                                                if (tv.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                                {
                                                    //pega ultimo 
                                                    string codigo = tv.Value.ToString().Split('#').Last();
                                                    string layer_nome = codigo;
                                                    if (cria_layer)
                                                    {
                                                        PARALELISMO.Cria_Layer(layer_nome, Color.White);
                                                        element.Layer = layer_nome;
                                                    }
                                                    //se nao tem, adiciona na lista
                                                    if (!codigos.Contains(codigo))
                                                    {
                                                        codigos.Add(codigo);
                                                        ids.Add(new ObjectIdCollection() { id });
                                                    }
                                                    else
                                                    {
                                                        ids[codigos.IndexOf(codigo)].Add(id);
                                                    }

                                                }
                                            }
                                            rb.Dispose();
                                        }
                                    }
                                    else if (TIPO == "TIPO")
                                    {
                                        // TIPO mode reads two apps. AGKDATA supplies TIPO_ARQUIVO
                                        // from its second '#' field (index 1, trimmed), which
                                        // keeps the default "N" when the app is absent. AGKEXPORT
                                        // supplies the class from its fifth field (index 4).
                                        String TIPO_ARQUIVO = "N";
                                        AddRegAppTableRecord("AGKDATA");
                                        ResultBuffer rb = element.GetXDataForApplication("AGKDATA");
                                        if (rb != null)
                                        {
                                            foreach (TypedValue tv in rb)
                                            {
                                                if (tv.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                                {
                                                    String[] xdata = tv.Value.ToString().Split('#');
                                                    String codigo = xdata.Last();
                                                    TIPO_ARQUIVO = xdata[1].Trim();
                                                }
                                            }
                                            rb.Dispose();
                                        }

                                        AddRegAppTableRecord("AGKEXPORT");
                                        rb = element.GetXDataForApplication("AGKEXPORT");
                                        if (rb != null)
                                        {
                                            foreach (TypedValue tv in rb)
                                            {
                                                if (tv.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                                {
                                                    // The fifth field must exist or the run aborts.
                                                    // Known abbreviations are then replaced by
                                                    // translated labels, so the class, legend text and
                                                    // layer name all use the label; any other value
                                                    // stays as the raw abbreviation.
                                                    string codigo = tv.Value.ToString().Split('#')[4];
                                                    //verificar o que abreviado
                                                    switch (codigo)
                                                    {
                                                        case "ADA":
                                                            codigo = AGK_Translation_Loader.I18n.TXT("@CLASS_string51");
                                                            break;
                                                        case "FLG":
                                                            codigo = AGK_Translation_Loader.I18n.TXT("@CLASS_string52");
                                                            break;
                                                        case "LAB":
                                                            codigo = AGK_Translation_Loader.I18n.TXT("@CLASS_string53");
                                                            break;
                                                        case "CAB":
                                                            codigo = AGK_Translation_Loader.I18n.TXT("@CLASS_string54");
                                                            break;
                                                        case "BEX":
                                                            codigo = AGK_Translation_Loader.I18n.TXT("@CLASS_string55");
                                                            break;
                                                        case "BIN":
                                                            // TIPO_ARQUIVO affects only this case: "S" picks the
                                                            // first label, and anything else, including the "N"
                                                            // default, picks the second.
                                                            if (TIPO_ARQUIVO == "S")
                                                            {
                                                                codigo = AGK_Translation_Loader.I18n.TXT("@CLASS_string56");
                                                            }
                                                            else
                                                            {
                                                                codigo = AGK_Translation_Loader.I18n.TXT("@CLASS_string57");
                                                            }
                                                            break;
                                                        case "HBE":
                                                            codigo = AGK_Translation_Loader.I18n.TXT("@CLASS_string58");
                                                            break;
                                                        case "HBI":
                                                            codigo = AGK_Translation_Loader.I18n.TXT("@CLASS_string59");
                                                            break;

                                                    }
                                                    string layer_nome = codigo;
                                                    if (cria_layer)
                                                    {
                                                        PARALELISMO.Cria_Layer(layer_nome, Color.White);
                                                        element.Layer = layer_nome;
                                                    }
                                                    //se nao tem, adiciona na lista
                                                    if (!codigos.Contains(codigo))
                                                    {
                                                        codigos.Add(codigo);
                                                        ids.Add(new ObjectIdCollection() { id });
                                                    }
                                                    else
                                                    {
                                                        ids[codigos.IndexOf(codigo)].Add(id);
                                                    }
                                                }
                                            }
                                            rb.Dispose();
                                        }
                                    }
                                    else if (TIPO == "GRUPO")
                                    {
                                        // GRUPO mode takes the trimmed AGKGROUP string as an item
                                        // index into lvGrupos, and the back color of that item's
                                        // first subitem becomes the class color. Text that is not
                                        // an integer, or an index outside the list, throws and
                                        // aborts the run.
                                        AddRegAppTableRecord("AGKGROUP");
                                        ResultBuffer rb = element.GetXDataForApplication("AGKGROUP");
                                        if (rb != null)
                                        {
                                            foreach (TypedValue tv in rb)
                                            {
                                                if (tv.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                                {
                                                    string codigo = tv.Value.ToString().Trim();
                                                    //pega a cor do legend
                                                    System.Drawing.Color CORTMP2 = this.lvGrupos.Items[Convert.ToInt32(codigo)].SubItems[0].BackColor;

                                                    //converte na cor do autocad
                                                    Autodesk.AutoCAD.Colors.Color NOVACOR3 = Autodesk.AutoCAD.Colors.Color.FromRgb(CORTMP2.R, CORTMP2.G, CORTMP2.B);
                                                    // The layer name is a translated prefix followed by
                                                    // the group number as read.
                                                    string layer_nome = AGK_Translation_Loader.I18n.TXT("@CLASS_string35") + codigo;
                                                    if (cria_layer)
                                                    {
                                                        PARALELISMO.Cria_Layer(layer_nome, Color.White);
                                                        element.Layer = layer_nome;
                                                    }
                                                    //se nao tem, adiciona na lista
                                                    if (!codigos.Contains(codigo))
                                                    {
                                                        codigos.Add(codigo);
                                                        ids.Add(new ObjectIdCollection() { id });
                                                        // A color is stored only when a class is first seen,
                                                        // which keeps cores aligned with codigos so that
                                                        // cores[x] belongs to class x in the second pass.
                                                        cores.Add(NOVACOR3);
                                                    }
                                                    else
                                                    {
                                                        ids[codigos.IndexOf(codigo)].Add(id);
                                                    }
                                                }
                                            }
                                            rb.Dispose();
                                        }
                                    }
                                    else if (TIPO == "CLEAR")
                                    {
                                        // voltar ao normal
                                        element.ColorIndex = 256;
                                        // After the ByLayer reset (color index 256), CLASSES is
                                        // emptied per entity, and codigos stays empty, so CLEAR
                                        // mode paints no class and ends with an empty legend.
                                        CLASSES = new List<List<string>>();

                                    }
                                }
                            }

                            // Second pass: each class x gets one color and one legend row built
                            // from the ids in ids[x].
                            if (TIPO != "CLEAR")
                            {
                                //pintar
                                for (int x = 0; x < codigos.Count; x++)
                                {
                                    // Open polylines and non-polyline entities are tallied in the
                                    // polig counters, closed polylines in the hb counters, and
                                    // area_liq holds the signed sum of closed-polygon areas in
                                    // drawing units squared.
                                    int area_polig_cont = 0;
                                    int area_hb_cont = 0;
                                    int area_polig_vert = 0;
                                    int area_hb_vert = 0;
                                    double area_liq = 0;

                                    //RGB COLOR
                                    int indice = x;
                                    // The palette index wraps: DivRem leaves the remainder in
                                    // indice, so with 8 palette entries class 10 takes entry 2,
                                    // while classes below the palette size use x directly.
                                    if (indice > PALETA_CORES.Count() - 1)
                                    {
                                        Math.DivRem(indice, PALETA_CORES.Count(), out indice);
                                    }

                                    // Each palette entry is converted to a byte and used as an
                                    // AutoCAD color index. LookUpRgb gives its packed RGB, and
                                    // only R, G and B are taken from it to build a true-color
                                    // AutoCAD color.
                                    System.Drawing.Color CORTMP = System.Drawing.Color.FromArgb(EntityColor.LookUpRgb(Convert.ToByte(PALETA_CORES[indice])));
                                    Autodesk.AutoCAD.Colors.Color NOVACOR = Autodesk.AutoCAD.Colors.Color.FromRgb(CORTMP.R, CORTMP.G, CORTMP.B);

                                    // In GRUPO mode the palette color is replaced by the lvGrupos
                                    // color stored for this class in the first pass.
                                    if (TIPO == "GRUPO")
                                    {
                                        //pega cor setada
                                        NOVACOR = cores[x];
                                    }

                                    //adicionando legenda
                                    List<String> leg = new List<string>();
                                    // Each legend row holds, in order: the color as "R,G,B", the
                                    // class code, the feature count, the vertex count, the size
                                    // estimate and the net area; e.g. pure red gives "255,0,0".
                                    leg.Add(NOVACOR.Red.ToString("0")+ "," + NOVACOR.Green.ToString("0") + "," + NOVACOR.Blue.ToString("0"));
                                    leg.Add(codigos[x]);

                                    //conta tamanho
                                    AddRegAppTableRecord("AGKEXPORT");
                                    foreach (ObjectId ijd in ids[x])
                                    {
                                        DBObject item = tr.GetObject(ijd, OpenMode.ForWrite);
                                        // The runtime type name is compared, so only lightweight
                                        // Polyline objects take this branch; points and any other
                                        // type go to the else branch.
                                        if (item.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                                        {
                                            Polyline pl = item as Polyline;
                                            if (pl.Closed)
                                            {
                                                // xdata_hb stays empty when the polyline has no
                                                // AGKEXPORT string, and an empty code counts as
                                                // added area.
                                                String xdata_hb = "";
                                                ResultBuffer rb = pl.GetXDataForApplication("AGKEXPORT");
                                                if (rb != null)
                                                {
                                                    foreach (TypedValue tv in rb)
                                                    {
                                                        if (tv.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                                        {
                                                            // The fifth '#' field is required here too; a
                                                            // shorter string throws and aborts the run.
                                                            xdata_hb = tv.Value.ToString().Split('#')[4];
                                                        }
                                                    }
                                                    rb.Dispose();
                                                }
                                                // Closed polylines follow an area rule: HBE polygons
                                                // add nothing, BIN polygons are subtracted, and all
                                                // others are added. For example, a 30000 polygon
                                                // plus a 5000 BIN polygon in one class give area_liq
                                                // 25000, shown as "2.50". Every closed polyline, HBE
                                                // included, still counts toward the hb feature and
                                                // vertex totals.
                                                if (xdata_hb != "HBE")
                                                {
                                                    if(xdata_hb != "BIN")
                                                    {
                                                        //soma poligonos
                                                        area_liq = area_liq + pl.Area;
                                                    }
                                                    else
                                                    {
                                                        //retira bacias
                                                        area_liq = area_liq - pl.Area;
                                                    }
                                                    
                                                }
                                                area_hb_vert = area_hb_vert + pl.NumberOfVertices;
                                                area_hb_cont = area_hb_cont + 1;
                                            }
                                            else
                                            {
                                                area_polig_vert = area_polig_vert + pl.NumberOfVertices;
                                                area_polig_cont = area_polig_cont + 1;
                                            }
                                            // Every polyline in the class, open or closed,
                                            // receives the class color.
                                            pl.Color = NOVACOR;
                                        }
                                        else
                                        {
                                            (item as Entity).Color = NOVACOR;
                                            // A non-polyline entity (a point under the selection
                                            // filter) counts as one feature with one vertex.
                                            area_polig_cont = area_polig_cont + 1;
                                            area_polig_vert = area_polig_vert + 1;
                                        }
                                    }
                                    // The count and vertex columns merge the open and closed
                                    // tallies.
                                    leg.Add((area_polig_cont + area_hb_cont).ToString("0"));
                                    leg.Add((area_polig_vert + area_hb_vert).ToString("0"));
                                    // ShapefileSize is called separately for the open tally as
                                    // LineString and for the closed tally as Polygon, and the two
                                    // results are summed into one column with two decimals.
                                    double area_polig_kb = Teltano.GeoAPI.Utils.ShapefileSize(area_polig_cont, area_polig_vert, Teltano.GeoAPI.GeometryType.LineString);
                                    double area_hb_kb = Teltano.GeoAPI.Utils.ShapefileSize(area_hb_cont, area_hb_vert, Teltano.GeoAPI.GeometryType.Polygon);
                                    leg.Add((area_polig_kb + area_hb_kb).ToString("0.00"));
                                    // Net area is divided by 10000 and formatted with two
                                    // decimals, e.g. 25000 becomes "2.50".
                                    leg.Add((area_liq / 10000).ToString("0.00"));
                                    CLASSES.Add(leg);
                                }
                            }

                            // The legend is built inside the try and before the commit, so it is
                            // refreshed only when both passes finished without an exception.
                            monta_lvlegenda(CLASSES);
                            tr.Commit();


                        }
                        catch (Exception ex)
                        {
                            // Any exception, including index errors from short xdata strings,
                            // lands here and aborts the transaction without showing a message.
                            tr.Abort();
                        }
                    }
                }
                // The screen is updated after the transaction ends, whether it committed, aborted
                // or never started, so the new colors are redrawn.
                ed.UpdateScreen();


            }
        }

        /// <summary>
        /// GLEBA mode entry point. It highlights its button through the "Gleba" case of atu_botoes
        /// but passes the upper-case "GLEBA" to MAPA_TEMATICO, because the two methods match
        /// different strings.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            TITULOLEG = AGK_Translation_Loader.I18n.TXT("@CLASS_string36");
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            // Configurar o filtro de seleção para selecionar apenas polilinhas
            TypedValue[] filterListAll = new TypedValue[5];
            filterListAll.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 0);
            filterListAll.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
            filterListAll.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 2);
            filterListAll.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 3);
            filterListAll.SetValue(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"), 4);
            SelectionFilter selFilterAll = new SelectionFilter(filterListAll);
            PromptSelectionResult selResultAll;

            selResultAll = ed.SelectAll(selFilterAll);

            if (selResultAll.Status == PromptStatus.OK)
            {
                atu_botoes("Gleba");
                MAPA_TEMATICO(selResultAll, "GLEBA");
            }
        }

        /// <summary>
        /// TIPO mode entry point with the same select-then-classify sequence: "Tipo" selects the
        /// button case and "TIPO" selects the classification branch.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            TITULOLEG = AGK_Translation_Loader.I18n.TXT("@CLASS_string37"); 
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            // Configurar o filtro de seleção para selecionar apenas polilinhas
            TypedValue[] filterListAll = new TypedValue[5];
            filterListAll.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 0);
            filterListAll.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
            filterListAll.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 2);
            filterListAll.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 3);
            filterListAll.SetValue(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"), 4);
            SelectionFilter selFilterAll = new SelectionFilter(filterListAll);
            PromptSelectionResult selResultAll;

            selResultAll = ed.SelectAll(selFilterAll);

            if (selResultAll.Status == PromptStatus.OK)
            {
                atu_botoes("Tipo");
                MAPA_TEMATICO(selResultAll, "TIPO");
            }
        }
    }
}
