/*
 * Provides AutoCAD commands that export groups of tagged polylines to separate drawings, write a
 * per-group length report to CSV, switch which of three ribbon panels is shown, unpack nested zip
 * archives of shapefiles for a LISP routine, and replace polylines with fitted splines. XCFT and
 * RTM share one grouping step: each AGKEXPORT string value is upper-cased and split on '#', and
 * its leading fields form a key. The keys are kept in a list of names that runs parallel to a list
 * of ObjectIdCollections, so index k in one always matches index k in the other. The three
 * AGKUPDATE commands each read the LISP symbol #AGKMENULANG_ to pick panel ids for the ES, EN-US
 * or PT-BR menu, then show one panel and hide the other two. K6492 clears the data folder,
 * extracts into it and queues the LISP call (ishpcar), while k9125 builds each spline through
 * CriaSplineLayer inside its own still-open transaction.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;

using System.Collections.Generic;
using System.IO.Compression;
using System.Text;
using DotSpatial.Data;
using Autodesk.Windows;
using System.Windows.Media;

namespace MELROVAN
{
    public partial class PARALELISMO : Form
    {
        #region C155
        
        /// <summary>
        /// Exports each group of AGKEXPORT-tagged entities to its own drawing. It first groups the
        /// tagged ids, then for each group erases everything, un-erases that group and calls SaveAs
        /// on the active database.
        /// </summary>
        [CommandMethod("XCFT")]
        public static void xcft()
        {
            Document aDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            Database aCurDb = aDoc.Database;
            Editor ed = aDoc.Editor;

            // Matches any entity carrying XData registered to AGKEXPORT, whatever its type. The
            // loop below casts each match to Polyline, so the command expects every tagged entity
            // to be a lightweight polyline.
            SelectionFilter selfilter1 = new SelectionFilter(new TypedValue[1] { new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT") });

            // SelectAll searches the whole drawing without prompting, so the export covers every
            // tagged entity rather than a user pick.
            PromptSelectionResult res = ed.SelectAll(selfilter1);

            if (res.Status == PromptStatus.OK)
            {
                // An OpenFileDialog is used to pick a folder. With name validation and the
                // file-existence check off, the user can accept the placeholder file name, and
                // only the directory part of the returned path is kept.
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.Title = "Selecione a pasta";
                    dlg.ValidateNames = false;
                    dlg.CheckFileExists = false;
                    dlg.CheckPathExists = true;
                    dlg.FileName = "Selecione a pasta onde os arquivos devem ser gravados";

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        string saida = System.IO.Path.GetDirectoryName(dlg.FileName);

                        SelectionSet acSSet = res.Value;

                        // Yes shortens the group key to the first two '#' fields. Three-field
                        // groups that share those two fields then go into one file.
                        DialogResult resposta = MessageBox.Show("Agrupar por Fazenda?", "Agrupar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        //Definir uma lista de Listas de objetos
                        List<ObjectIdCollection> bdg = new List<ObjectIdCollection>();
                        // nomes and bdg are parallel. nomes[k] is the output file name and bdg[k]
                        // holds the ids that belong in it, in order of first appearance.
                        List<string> nomes = new List<string>();
                        Cursor.Current = Cursors.WaitCursor;
                        // There is no Commit on this path, so disposing the transaction at the end
                        // of the using block rolls back the erasures made for the exports.
                        using (Transaction acTrans = aCurDb.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                for (int j = 0; j < acSSet.Count; j++)
                                {
                                    ObjectId acSSObjId = acSSet[j].ObjectId;

                                    // GetXDataForApplication returns only this application's
                                    // XData, or null when the entity has none.
                                    ResultBuffer rb = ((Polyline)acTrans.GetObject((acSSObjId), OpenMode.ForRead)).GetXDataForApplication("AGKEXPORT");

                                    if (rb != null)
                                    {
                                        Array ta = rb.AsArray();

                                        // Every string (code 1000) value in the buffer is
                                        // processed, so an entity holding several strings can join
                                        // several groups. The application name itself has code
                                        // 1001 and is skipped.
                                        foreach (TypedValue tv in ta)
                                        {
                                            if (tv.TypeCode == 1000)
                                            {
                                                //aca estao os dados
                                                string[] valores = tv.Value.ToString().ToUpper().Split('#');

                                                // The key needs at least three '#'-separated fields.
                                                // For example, XData 'cli#faz#t1#x' becomes
                                                // 'CLI#FAZ#T1.dwg', or 'CLI#FAZ.dwg' when the answer
                                                // above was Yes; fields after the third are ignored.
                                                string nome = valores[0] + "#" + valores[1] + "#" + valores[2] + ".dwg";
                                                if (resposta == DialogResult.Yes)
                                                {
                                                    nome = valores[0] + "#" + valores[1] + ".dwg";
                                                }
                                                // Contains and IndexOf scan nomes to find the
                                                // existing group, and that position is also the
                                                // index into bdg.
                                                if (nomes.Contains(nome))
                                                {
                                                    int inde = nomes.IndexOf(nome);
                                                    bdg[inde].Add(acSSObjId);
                                                }
                                                else
                                                {
                                                    nomes.Add(nome);
                                                    bdg.Add(new ObjectIdCollection() { acSSObjId });
                                                }
                                            }
                                        }

                                    }

                                }

                                //Desenhos e Ranchos
                                res = ed.SelectAll();
                                // A fresh unfiltered SelectAll collects every entity in the
                                // drawing, tagged or not, so each export can start from a fully
                                // erased model.
                                acSSet = res.Value;
                                // Each pass erases everything, restores one group and saves, so
                                // the content written for group j does not depend on earlier
                                // passes.
                                for (int j = 0; j < nomes.Count; j++)
                                {
                                    ObjectIdCollection ids = bdg[j];

                                    for (int J = 0; J < acSSet.Count; J++)
                                    {
                                        ObjectId acSSObjId = acSSet[J].ObjectId;

                                        // GetObject is called with openErased true so entities
                                        // erased by an earlier pass can be opened again. The
                                        // IsErased check keeps Erase from being called on an
                                        // object that is already erased.
                                        Entity ent = acTrans.GetObject((acSSObjId), OpenMode.ForWrite, true) as Entity;
                                        if (!ent.IsErased)
                                        {
                                            ent.Erase();
                                        }
                                    }
                                    // Erase(false) un-erases, bringing back only this group's
                                    // entities after the blanket erase above.
                                    for (int J = 0; J < ids.Count; J++)
                                    {
                                        ObjectId acSSObjId = ids[J];


                                        ((Entity)acTrans.GetObject((acSSObjId), OpenMode.ForWrite, true)).Erase(false);
                                    }

                                    // The target path is the chosen folder joined with the key,
                                    // for example the folder plus 'CLI#FAZ#T1.dwg'. The XData text
                                    // must therefore be valid in a Windows file name.
                                    string arquivo = saida + "\\" + nomes[j];
                                    aCurDb.SaveAs(arquivo, DwgVersion.Newest);


                                }

                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception ex2)
                            {
                                // Only AutoCAD runtime exceptions are caught and shown; other
                                // exception types propagate out of the command.
                                System.Windows.Forms.MessageBox.Show(ex2.Message.ToString());
                                acTrans.Abort();
                            }
                        }
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
        }
        #endregion

        #region copy space to external dwg
        /// <summary>
        /// Copies every entity of the active drawing's model space into a new database with
        /// WblockCloneObjects and saves it to the path written in the code.
        /// </summary>
        [CommandMethod("CopySpaceToExtDWG")]
        public static void CopySpaceToExtDWG()
        {
            Database db1 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            try
            {
                // Database(true, true) builds a default drawing with no document attached. The
                // using block disposes it after saving.
                using (Database db2 = new Database(true, true))
                {
                    ObjectId msSourceId =
                        SymbolUtilityServices.GetBlockModelSpaceId(db1);

                    ObjectId msDestId =
                        SymbolUtilityServices.GetBlockModelSpaceId(db2);

                    ObjectIdCollection acObjIds = new ObjectIdCollection();
                    // The source model space is opened with Open rather than through a
                    // transaction. The using block closes it as soon as the ids are gathered,
                    // before cloning starts.
                    using (
                        BlockTableRecord btrSource =
                            msSourceId.Open(OpenMode.ForRead)
                                as BlockTableRecord)
                    {
                        foreach (ObjectId id in btrSource)
                        {
                            acObjIds.Add(id);
                        }
                    }
                    // acIdMap collects the source-to-clone id pairs.
                    // DuplicateRecordCloning.Replace lets referenced records from db1, such as
                    // layers, replace same-named records in db2.
                    IdMapping acIdMap = new IdMapping();
                    db1.WblockCloneObjects(
                        acObjIds, msDestId, acIdMap,
                        DuplicateRecordCloning.Replace, false);
                    // SaveAs uses the newest DWG format. Any failure, including a missing target
                    // folder, is shown as the full exception text by the catch below.
                    db2.SaveAs("d:\\arquivos\\resultado", DwgVersion.Newest);
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }
        #endregion

        #region relatório
        /// <summary>
        /// Builds a semicolon-separated report with one row per three-field AGKEXPORT key, giving
        /// the number of selected polylines, their total length and their mean length.
        /// </summary>
        [CommandMethod("RTM")]
        public static void rtm()
        {
            Document aDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            Database aCurDb = aDoc.Database;
            Editor ed = aDoc.Editor;

            // The filter requires a lightweight polyline, AGKEXPORT XData and a DXF group 70 flag
            // of exactly 0 or 128. Closed polylines, which set flag bit 1, are excluded; open ones
            // are kept with or without linetype generation.
            SelectionFilter selfilter1 = new SelectionFilter(
                new TypedValue[] {
                    new TypedValue((int)DxfCode.Operator, "<AND"),
                    new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                    new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"),
                    new TypedValue((int)DxfCode.Operator, "<OR"),
                    new TypedValue((int)DxfCode.Int16, 0),
                    new TypedValue((int)DxfCode.Int16, 128),
                    new TypedValue((int)DxfCode.Operator, "OR>"),
                    new TypedValue((int)DxfCode.Operator, "AND>"),
                }
            );
            // GetSelection lets the user pick, unlike the SelectAll in XCFT, and the filter is
            // applied to that pick.
            PromptSelectionResult res = ed.GetSelection(selfilter1);

            if (res.Status == PromptStatus.OK)
            {

                using (SaveFileDialog dlg = new SaveFileDialog())
                {

                    dlg.Filter = "Texto|*.csv";
                    dlg.Title = "Relatório de Comprimento de Tiros";
                    // The dialog result is not checked; a cancel is detected below by FileName
                    // staying empty.
                    dlg.ShowDialog();

                    if (dlg.FileName != "")
                    {
                        string saida = System.IO.Path.GetDirectoryName(dlg.FileName);

                        SelectionSet acSSet = res.Value;
                        // bds and nomes form the same parallel pair as in XCFT, but keyed on the
                        // first three fields with no file extension.
                        List<ObjectIdCollection> bds = new List<ObjectIdCollection>();
                        List<string> nomes = new List<string>();
                        Cursor.Current = Cursors.WaitCursor;
                        // Every object is opened ForRead, so the commit at the end only closes
                        // this transaction.
                        using (Transaction acTrans = aCurDb.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                for (int j = 0; j < acSSet.Count; j++)
                                {
                                    ObjectId acSSObjId = acSSet[j].ObjectId;

                                    ResultBuffer rb = ((Polyline)acTrans.GetObject((acSSObjId), OpenMode.ForRead)).GetXDataForApplication("AGKEXPORT");

                                    if (rb != null)
                                    {
                                        Array ta = rb.AsArray();

                                        foreach (TypedValue tv in ta)
                                        {
                                            if (tv.TypeCode == 1000)
                                            {
                                                //aca estao os dados
                                                string[] valores = tv.Value.ToString().ToUpper().Split('#');
                                                // Same key rule as XCFT: both 'cli#faz#t1' and
                                                // 'CLI#FAZ#T1#extra' fall into group 'CLI#FAZ#T1'.
                                                string nome = valores[0] + "#" + valores[1] + "#" + valores[2];
                                                if (nomes.Contains(nome))
                                                {
                                                    int inde = nomes.IndexOf(nome);
                                                    bds[inde].Add(acSSObjId);
                                                }
                                                else
                                                {
                                                    nomes.Add(nome);
                                                    bds.Add(new ObjectIdCollection() { acSSObjId });
                                                }
                                            }
                                        }

                                    }

                                }
                                // rel holds the report lines in output order: the header first,
                                // then one row per group in order of first appearance.
                                List<string> rel = new List<string>();
                                rel.Add("Cliente;Fazenda;Talhão;Qtd;Cmp Total;Cmp Médio");
                                {
                                    for (int j = 0; j < bds.Count; j++)
                                    {
                                        string[] valores = nomes[j].Split('#');
                                        // The row starts with the three key fields and the group
                                        // size. Each group was created with one id, so the count
                                        // is at least 1.
                                        string si = valores[0] + ";" + valores[1] + ";" + valores[2] + ";" + bds[j].Count.ToString();

                                        double soma = 0;

                                        // Sums Length over the group's polylines. For example,
                                        // lengths 10, 20 and 30.5 give a total of 60.50 and a mean
                                        // of 20.17 for a count of 3.
                                        for (int i = 0; i < bds[j].Count; i++)
                                        {
                                            Polyline ln = (Polyline)(acTrans.GetObject(bds[j][i], OpenMode.ForRead));
                                            if (ln != null)
                                            {
                                                soma += ln.Length;
                                            }
                                        }
                                        if (bds.Count > 0)
                                        {
                                            // Numbers are formatted with the current culture, so
                                            // the decimal separator may be a comma; the semicolon
                                            // column separator keeps such values in one column.
                                            si += ";" + soma.ToString("0.00") + ";" + (soma / Convert.ToDouble(bds[j].Count)).ToString("0.00");
                                        }
                                        else
                                        {
                                            si += ";0;0";
                                        }

                                        rel.Add(si);
                                    }

                                    try
                                    {
                                        // Overwrites the chosen file (append false) and writes it
                                        // with Encoding.Default.
                                        using (StreamWriter sw = new StreamWriter(dlg.FileName, false, System.Text.Encoding.Default))
                                        {
                                            foreach (string zn in rel)
                                            {
                                                sw.WriteLine(zn);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        // A write failure is reported without rethrowing, and the
                                        // commit below still runs.
                                        MessageBox.Show("Não foi possível gravar os dados!\nVerifique se o arquivo está aberto em outro programa.");
                                    }
                                    acTrans.Commit();
                                }
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception)
                            {
                                // An AutoCAD exception ends the report silently, with no message
                                // to the user.
                                acTrans.Abort();
                            }
                        }
                        Cursor.Current = Cursors.Default;
                    }
                }

            }
        }
        #endregion

        /// <summary>
        /// Shows the panel from the first id table with custom highlighting and hides the panels
        /// from the other two tables. AGKUPDATEOFF and AGKUPDATEPND follow the same pattern with a
        /// different panel shown, so when all lookups succeed each command leaves one of the three
        /// panels visible.
        /// </summary>
        [CommandMethod("AGKUPDATEON")]
        public static void MostraUpdate()
        {
            Document aDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            Database aCurDb = aDoc.Database;
            Editor ed = aDoc.Editor;

            //Define a tab de comando

            try
            {
                // The menu language comes from the LISP symbol #AGKMENULANG_, upper-cased so
                // 'pt-br' matches 'PT-BR'. Any exception in this block is swallowed, so the other
                // two blocks still run.
                string menulang = aDoc.GetLispSymbol("#AGKMENULANG_").ToString().ToUpper();

                // '----' is the fallback for any other language value. Unless a panel has that id,
                // FindPanel finds nothing and this block changes nothing.
                string tabPanel = "----";
                switch (menulang)
                {
                    case "ES":
                        tabPanel = @"RBNU_242_C43F4";
                        break;
                    case "EN-US":
                        tabPanel = @"RBNU_242_7084F";
                        break;
                    case "PT-BR":
                        tabPanel = @"RBNU_242_9BCAF";
                        break;
                }

                // COLORTHEME is read as an integer, and 0 selects the first branch below. Both
                // branches assign the same title bar brush, so the theme does not change the
                // result.
                int colortheme = Convert.ToInt32(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("COLORTHEME"));


                // A null result, meaning no panel with that id is loaded, leaves the ribbon
                // unchanged.
                RibbonPanel panel = ComponentManager.Ribbon.FindPanel(tabPanel, false);
                if (panel != null)
                {
                    // Hover animation, title-bar highlighting and the RGB (174, 31, 36) background
                    // are all set before the panel is made visible.
                    panel.AnimationMode = Autodesk.Internal.Windows.RibbonPanelAnimationMode.Hover;
                    panel.HighlightPanelTitleBar = true;
                    panel.HighlightWhenCollapsed = true;
                    panel.CustomPanelBackground = new SolidColorBrush(Color.FromRgb(174, 31, 36));

                    if (colortheme == 0)
                    {
                        panel.CustomPanelTitleBarBackground = new SolidColorBrush(Color.FromRgb(174, 31, 36));

                    }
                    else
                    {
                        panel.CustomPanelTitleBarBackground = new SolidColorBrush(Color.FromRgb(174, 31, 36));
                    }

                    if (panel != null)
                    {
                        panel.IsVisible = true;
                    }
                }
            }
            catch
            {
            }


            // Hides the panel from the second id table. This block repeats the language lookup so
            // it still runs if the first block threw.
            try
            {
                string menulang = aDoc.GetLispSymbol("#AGKMENULANG_").ToString().ToUpper();
                string tabPanel2 = "----";
                switch (menulang)
                {
                    case "ES":
                        tabPanel2 = @"RBNU_242_3D308";
                        break;
                    case "EN-US":
                        tabPanel2 = @"RBNU_242_3418E";
                        break;
                    case "PT-BR":
                        tabPanel2 = @"RBNU_242_E2789";
                        break;
                }
                RibbonPanel panel = ComponentManager.Ribbon.FindPanel(tabPanel2, false);
                if (panel != null)
                {
                    panel.IsVisible = false;
                }
            }
            catch
            {
            }
            // Hides the panel from the third id table, which is the panel that AGKUPDATEOFF shows.
            try
            {
                string menulang = aDoc.GetLispSymbol("#AGKMENULANG_").ToString().ToUpper();
                string tabPanel3 = "----";
                switch (menulang)
                {
                    case "ES":
                        tabPanel3 = @"RBNU_242_97BB9";
                        break;
                    case "EN-US":
                        tabPanel3 = @"RBNU_242_7BF17";
                        break;
                    case "PT-BR":
                        tabPanel3 = @"RBNU_242_AD399";
                        break;
                }

                int colortheme = Convert.ToInt32(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("COLORTHEME"));
                RibbonPanel panel = ComponentManager.Ribbon.FindPanel(tabPanel3, false);
                if (panel != null)
                {
                    panel.IsVisible = false;
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Hides the first and second panels and shows the third with an RGB (0, 160, 0) brush.
        /// Each block has its own try, as in AGKUPDATEON.
        /// </summary>
        [CommandMethod("AGKUPDATEOFF")]
        public static void OcultaUpdate()
        {
            Document aDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            Database aCurDb = aDoc.Database;
            Editor ed = aDoc.Editor;

            //Define a tab de comando

            try
            {
                // Same language-to-id table as the first block of AGKUPDATEON, but here the panel
                // is only hidden.
                string menulang = aDoc.GetLispSymbol("#AGKMENULANG_").ToString().ToUpper();
                string tabPanel = "----";
                switch (menulang)
                {
                    case "ES":
                        tabPanel = @"RBNU_242_C43F4";
                        break;
                    case "EN-US":
                        tabPanel = @"RBNU_242_7084F";
                        break;
                    case "PT-BR":
                        tabPanel = @"RBNU_242_9BCAF";
                        break;
                }
                RibbonPanel panel = ComponentManager.Ribbon.FindPanel(tabPanel, false);
                if (panel != null)
                {
                    panel.IsVisible = false;
                }
            }
            catch
            {
            }


            try
            {
                string menulang = aDoc.GetLispSymbol("#AGKMENULANG_").ToString().ToUpper();
                string tabPanel2 = "----";
                switch (menulang)
                {
                    case "ES":
                        tabPanel2 = @"RBNU_242_3D308";
                        break;
                    case "EN-US":
                        tabPanel2 = @"RBNU_242_3418E";
                        break;
                    case "PT-BR":
                        tabPanel2 = @"RBNU_242_E2789";
                        break;
                }
                RibbonPanel panel = ComponentManager.Ribbon.FindPanel(tabPanel2, false);
                if (panel != null)
                {
                    panel.IsVisible = false;
                }
            }
            catch
            {
            }
            // Uses the same styling steps that AGKUPDATEON applies to its shown panel, with a
            // different colour, on the third panel.
            try
            {
                string menulang = aDoc.GetLispSymbol("#AGKMENULANG_").ToString().ToUpper();
                string tabPanel3 = "----";
                switch (menulang)
                {
                    case "ES":
                        tabPanel3 = @"RBNU_242_97BB9";
                        break;
                    case "EN-US":
                        tabPanel3 = @"RBNU_242_7BF17";
                        break;
                    case "PT-BR":
                        tabPanel3 = @"RBNU_242_AD399";
                        break;
                }
                int colortheme = Convert.ToInt32(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("COLORTHEME"));
                RibbonPanel panel = ComponentManager.Ribbon.FindPanel(tabPanel3, false);
                if (panel != null)
                {
                    panel.AnimationMode = Autodesk.Internal.Windows.RibbonPanelAnimationMode.Hover;
                    panel.HighlightPanelTitleBar = true;
                    panel.HighlightWhenCollapsed = true;
                    panel.CustomPanelBackground = new SolidColorBrush(Color.FromRgb(0, 160, 0));

                    if (colortheme == 0)
                    {
                        panel.CustomPanelTitleBarBackground = new SolidColorBrush(Color.FromRgb(0, 160, 0));

                    }
                    else
                    {
                        panel.CustomPanelTitleBarBackground = new SolidColorBrush(Color.FromRgb(0, 160, 0));
                    }

                    if (panel != null)
                    {
                        panel.IsVisible = true;
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Hides the first and third panels and shows the second with an RGB (200, 200, 200) brush.
        /// The second and third id tables are swapped relative to the other two commands, so
        /// tabPanel3 here holds the ids that AGKUPDATEON calls tabPanel2.
        /// </summary>
        [CommandMethod("AGKUPDATEPND")]
        public static void UpdatePendente()
        {
            Document aDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            Database aCurDb = aDoc.Database;
            Editor ed = aDoc.Editor;

            //Define a tab de comando

            try
            {
                string menulang = aDoc.GetLispSymbol("#AGKMENULANG_").ToString().ToUpper();
                string tabPanel = "----";
                switch (menulang)
                {
                    case "ES":
                        tabPanel = @"RBNU_242_C43F4";
                        break;
                    case "EN-US":
                        tabPanel = @"RBNU_242_7084F";
                        break;
                    case "PT-BR":
                        tabPanel = @"RBNU_242_9BCAF";
                        break;
                }
                RibbonPanel panel = ComponentManager.Ribbon.FindPanel(tabPanel, false);
                if (panel != null)
                {
                    panel.IsVisible = false;
                }
            }
            catch
            {
            }


            try
            {
                // These are the ids of the panel that AGKUPDATEOFF shows; here it is hidden.
                string menulang = aDoc.GetLispSymbol("#AGKMENULANG_").ToString().ToUpper();
                string tabPanel2 = "----";
                switch (menulang)
                {
                    case "ES":
                        tabPanel2 = @"RBNU_242_97BB9";
                        break;
                    case "EN-US":
                        tabPanel2 = @"RBNU_242_7BF17";
                        break;
                    case "PT-BR":
                        tabPanel2 = @"RBNU_242_AD399";
                        break;
                }
                RibbonPanel panel = ComponentManager.Ribbon.FindPanel(tabPanel2, false);
                if (panel != null)
                {
                    panel.IsVisible = false;
                }
            }
            catch
            {
            }
            try
            {
                string menulang = aDoc.GetLispSymbol("#AGKMENULANG_").ToString().ToUpper();
                string tabPanel3 = "----";
                switch (menulang)
                {
                    case "ES":
                        tabPanel3 = @"RBNU_242_3D308";
                        break;
                    case "EN-US":
                        tabPanel3 = @"RBNU_242_3418E";
                        break;
                    case "PT-BR":
                        tabPanel3 = @"RBNU_242_E2789";
                        break;
                }

                int colortheme = Convert.ToInt32(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("COLORTHEME"));
                // If this panel is not found, the first and third panels stay hidden and none of
                // the three is shown.
                RibbonPanel panel = ComponentManager.Ribbon.FindPanel(tabPanel3, false);
                if (panel != null)
                {
                    panel.AnimationMode = Autodesk.Internal.Windows.RibbonPanelAnimationMode.Hover;
                    panel.HighlightPanelTitleBar = true;
                    panel.HighlightWhenCollapsed = true;
                    panel.CustomPanelBackground = new SolidColorBrush(Color.FromRgb(200, 200, 200));

                    if (colortheme == 0)
                    {
                        panel.CustomPanelTitleBarBackground = new SolidColorBrush(Color.FromRgb(200, 200, 200));

                    }
                    else
                    {
                        panel.CustomPanelTitleBarBackground = new SolidColorBrush(Color.FromRgb(200, 200, 200));
                    }

                    if (panel != null)
                    {
                        panel.IsVisible = true;
                    }
                }

            }
            catch
            {

            }
        }

        #region car

        /// <summary>
        /// Command entry that only forwards to EXTRACT_CAR_ZIP.
        /// </summary>
        [CommandMethod("K6492")]
        public static void car_unzip()
        {
            EXTRACT_CAR_ZIP();
        }


        /// <summary>
        /// Empties the data folder, extracts the zip archives nested inside one chosen zip into it,
        /// lists the extracted .SHP files in ltransfer.txt and finally queues the LISP call
        /// (ishpcar).
        /// </summary>
        public static void EXTRACT_CAR_ZIP()
        {
            // Deletes every file directly in the data folder before asking for input, so
            // cancelling the dialog still leaves the folder empty; subfolders are not touched. The
            // folder must exist, or GetFiles throws DirectoryNotFoundException.
            string[] carFiles = Directory.GetFiles(@"c:\teltano\AgroCAD\data");

            foreach (string carFile in carFiles)
            {
                File.Delete(carFile);
            }

            using (
                OpenFileDialog openFileDialog =
                    new OpenFileDialog())
            {
                openFileDialog.InitialDirectory = "C:\\";
                openFileDialog.Filter = "Arquivo do CAR (*.zip)|*.zip";
                openFileDialog.Title = "Selecione o ar";
                openFileDialog.Multiselect = true;


                // Only openFileDialog.FileName is opened, which is the first selected file when
                // several are chosen.
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Opened in append mode. The folder was cleared above, so the list holds only
                    // this run's shapefile paths.
                    StreamWriter sw = new StreamWriter(System.IO.Path.Combine(@"c:\teltano\agrocad\data\", "ltransfer.txt"), true);
                    using (ZipArchive archive = System.IO.Compression.ZipFile.Open(openFileDialog.FileName, ZipArchiveMode.Read))
                    {
                        foreach (ZipArchiveEntry entry in archive.Entries)
                        {
                            string extension = Path.GetExtension(entry.Name).ToUpper();
                            // Only entries that are themselves .zip files are processed; other
                            // top-level entries are skipped.
                            if (extension == ".ZIP")
                            {
                                // Each inner archive is written to the same temp.zip, overwriting
                                // the previous one, and is then opened from there.
                                entry.ExtractToFile(@"c:\teltano\AgroCAD\data\temp.zip", true);
                                var zfile = @"c:\teltano\AgroCAD\data\temp.zip";
                                using (ZipArchive archive1 = System.IO.Compression.ZipFile.Open(zfile, ZipArchiveMode.Read))
                                {
                                    string pastaDados = Path.GetFullPath(@"c:\teltano\AgroCAD\data\");
                                    foreach (ZipArchiveEntry entry1 in archive1.Entries)
                                    {
                                        // entry1.Name is only the last path segment, so files from
                                        // inner subfolders land flat in the data folder and
                                        // same-named files overwrite each other. GetFullPath plus
                                        // the prefix test skips any name that would resolve
                                        // outside pastaDados.
                                        string destino = Path.GetFullPath(Path.Combine(pastaDados, entry1.Name));
                                        if (!destino.StartsWith(pastaDados, StringComparison.OrdinalIgnoreCase))
                                        {
                                            continue;
                                        }
                                        entry1.ExtractToFile(destino, true);

                                        string extension2 = Path.GetExtension(entry1.Name).ToUpper();
                                        // Only .SHP files are listed, each as a full path under
                                        // the data folder, for example the folder followed by
                                        // 'area.shp'.
                                        if (extension2 == ".SHP")
                                        {
                                            sw.WriteLine(@"c:\teltano\AgroCAD\data\" + entry1.Name);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Closing flushes the list to disk before the LISP call below is queued.
                    sw.Close();


                }
            }
            // SendStringToExecute queues (ishpcar) to run after this command returns, with command
            // echo off. It is sent even when the dialog was cancelled.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute("(ishpcar) ", false, true, false);
        }

        #endregion


        /// <summary>
        /// Replaces each selected lightweight polyline with a fitted spline on the same layer. Only
        /// vertex positions are used, so arc bulges are not carried over.
        /// </summary>
        [CommandMethod("k9125")]
        public static void pl2spl()
        {
            Document aDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = aDoc.Editor;
            Database aCurDb = aDoc.Database;

            TypedValue[] acTypValAr = new TypedValue[1];

            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);

            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
            acSSPrompt = ed.GetSelection(acSelFtr);

            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;
                // tr stays open while CriaSplineLayer runs, so the helper's transaction is nested
                // inside it and each spline is kept only if tr commits.
                Transaction tr = aCurDb.TransactionManager.StartTransaction();

                using (tr)
                {
                    try
                    {
                        for (int i = 0; i < acSSet.Count; i++)
                        {
                            ObjectId acSSObjId = acSSet.GetObjectIds()[i];

                            Polyline acPl = tr.GetObject(acSSObjId, OpenMode.ForWrite) as Polyline;
                            Point3dCollection pc = new Point3dCollection();
                            if (acPl != null)
                            {
                                // GetPoint3dAt returns each vertex in world coordinates, including
                                // the polyline's elevation.
                                for (int j = 0; j < acPl.NumberOfVertices; j++)
                                {
                                    pc.Add(acPl.GetPoint3dAt(j));
                                }
                                // CriaSplineLayer needs at least two vertices, because it reads
                                // the first two and the last two points.
                                CriaSplineLayer(pc, acPl.Layer);
                            }
                            // The polyline is erased only after its spline exists, and both
                            // changes belong to the same outer transaction.
                            acPl.Erase();
                        }
                        // One commit covers every spline creation and erasure; an AutoCAD
                        // exception aborts them all.
                        tr.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex2)
                    {
                        System.Windows.Forms.MessageBox.Show(ex2.Message.ToString());
                        tr.Abort();
                    }
                }
            }
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }




        /// <summary>
        /// Adds a fit spline through ptColl to model space on the given layer and returns its id,
        /// using the first and last segment directions as the end tangents.
        /// </summary>
        public static ObjectId CriaSplineLayer(Point3dCollection ptColl, string LAYER)
        {
            Document curDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = curDoc.Database;
            ObjectId objId = ObjectId.Null;
            using (Transaction myT = db.TransactionManager.StartTransaction())
            {
                BlockTable bt = myT.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord btr = myT.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                // The start tangent is the first segment in XY. For points (0,0), (10,0), (10,5)
                // it is (10,0), and the end tangent below is (0,5); Z differences are dropped.
                double x1 = ptColl[1].X - ptColl[0].X;
                double y1 = ptColl[1].Y - ptColl[0].Y;

                double x2 = ptColl[ptColl.Count - 1].X - ptColl[ptColl.Count - 2].X;
                double y2 = ptColl[ptColl.Count - 1].Y - ptColl[ptColl.Count - 2].Y;

                // The differences are built as points only so GetAsVector can turn them into
                // vectors.
                Vector3d v1 = new Point3d(x1, y1, 0.0).GetAsVector();
                Vector3d v2 = new Point3d(x2, y2, 0.0).GetAsVector();



                // Fit tolerance 0 makes the spline pass through every point, and 4 is the
                // constructor's order argument.
                Spline s = new Spline(ptColl, v1, v2, 4, 0.0);

                // Database defaults are applied before the layer is set, so they do not overwrite
                // the layer. The layer name must already exist in the drawing.
                s.SetDatabaseDefaults();
                s.Layer = LAYER;
                // AppendEntity and AddNewlyCreatedDBObject both run before Commit, so the new
                // spline is owned by model space and registered with the transaction.
                btr.AppendEntity(s);
                myT.AddNewlyCreatedDBObject(s, true);
                myT.Commit();

                // The id is read after Commit and refers to the spline now stored in the database.
                objId = s.ObjectId;
            }
            return objId;
        }
    }
}
