/*
 * Provides AutoCAD commands and form methods that select drawing entities and tag them with
 * extended data (xdata) under the AGKDATA, AGKEXPORT and AGKGROUP application names.
 * SelectByPolyline turns a picked polyline's vertices into a crossing-polygon selection, and kcla
 * opens this form as a modeless dialog. classify_type overwrites AGKDATA with a given string and
 * replaces the last '#'-separated field of AGKEXPORT with a suffix. classify_subdivide tags
 * polylines and points, cuts the selection into consecutive batches bounded by feature count,
 * vertex count or estimated shapefile size, and gives each batch a free lvGrupos row index and
 * that row's color. Both classify methods hide the form while the user picks, lock the document,
 * and write everything in one transaction that is aborted on an AutoCAD runtime exception.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using AGK_Translation_Loader;
using Teltano.GeoAPI;
using System.Windows.Forms;



namespace MELROVAN
{
    public partial class CLASS : Form
    {
        /// <summary>
        /// Command that asks for a polyline, builds a polygon from its vertices, runs a
        /// crossing-polygon selection with it and makes the result the current implied (pickfirst)
        /// selection.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("SelectByPolyline")]
        public void SelectByPolyline()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            PromptEntityOptions peo = new PromptEntityOptions("\nSelect polyline: ");
            peo.SetRejectMessage("Must be a polyline.");
            // The second argument is exactMatch, so only the Polyline class itself is accepted and
            // subclasses are rejected with the message above.
            peo.AddAllowedClass(typeof(Polyline), true);

            PromptEntityResult per = ed.GetEntity(peo);
            if (per.Status != PromptStatus.OK) return;

            Point3dCollection polPts = new Point3dCollection();
            // GetPoint3dAt returns WCS coordinates while editor selection input is read in the
            // current UCS, so each vertex is transformed by the inverse of the UCS matrix.
            Matrix3d ucs = ed.CurrentUserCoordinateSystem.Inverse();

            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                Polyline pline = (Polyline)trans.GetObject(per.ObjectId, OpenMode.ForRead);
                // Only vertex positions are collected and bulges are ignored, so arc segments
                // become straight polygon edges.
                for (int i = 0; i < pline.NumberOfVertices; i++)
                    polPts.Add(pline.GetPoint3dAt(i).TransformBy(ucs));
                // Nothing was opened for write, so committing only ends the read-only transaction.
                trans.Commit();
            }

            // zoom to extents so the whole polygon is on screen for the crossing selection
            dynamic acadApp = Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication;
            acadApp.ZoomExtents();

            // Picks objects lying inside the polygon or crossing its edges; it runs between the
            // zoom calls so the full polygon is visible during selection.
            PromptSelectionResult resSS = ed.SelectCrossingPolygon(polPts);

            // restore the previous view
            acadApp.ZoomPrevious();

            // Whether or not anything was found, the view has already been restored by this point.
            if (resSS.Status == PromptStatus.OK)
            {
                // print the count of selected objects
                ed.WriteMessage("\nNumber of selected objects = {0}", resSS.Value.Count);

                // make the objects selected show up as highlighted & 'grip-activated'
                ed.SetImpliedSelection(resSS.Value);
            }
            else
                ed.WriteMessage("\nNone object selected");
        }
        /// <summary>
        /// Command with an opaque name; each run creates and shows a new instance of this form as a
        /// modeless dialog.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("k6145517164640")]
        public static void kcla()
        {
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(new CLASS());
        }

        /// <summary>
        /// For every entity passing acSelFtr, sets AGKDATA to STRDATA and rewrites AGKEXPORT so its
        /// last '#' field becomes SFX, e.g. "C1#F2#T3#G4#ADA" with SFX "BEX" gives
        /// "C1#F2#T3#G4#BEX".
        /// </summary>
        public void classify_type(string STRDATA, string SFX, SelectionFilter acSelFtr)
        {
            // Get the current document and database
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Database acCurDb = acDoc.Database;

            // Lock the document
            using (acDoc.LockDocument())
            {
                // Request objects to be selected in the drawing area
                this.Hide();
                // The form is hidden and focus moved to the drawing so the user can pick; the form
                // is shown again after the selection block, whether or not anything was selected.
                Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();

                ed.WriteMessage(I18n.TXT("@CLASS_string23"));
                PromptSelectionResult acSSPrompt = ed.GetSelection(acSelFtr);

                // If the prompt status is OK, objects were selected
                if (acSSPrompt.Status == PromptStatus.OK)
                {
                    SelectionSet acSSet = acSSPrompt.Value;
                    using (Transaction acCurTranClassify = acCurDb.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            // Every selected id is opened ForWrite in the same transaction, so all
                            // changes commit or abort together.
                            List<ObjectId> entList = acSSet.GetObjectIds().ToList();
                            for (int i = 0; i < entList.Count; i++)
                            {
                                ObjectId entId = entList[i];
                                Entity ent = acCurTranClassify.GetObject(entId, OpenMode.ForWrite) as Entity;
                                if (ent != null)
                                {
                                    //STRDATA + FEIÇÃO
                                    AddRegAppTableRecord("AGKDATA");
                                    ResultBuffer rbList = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, STRDATA));
                                    // Assigning XData replaces only the application groups named
                                    // in the buffer, so this swaps the AGKDATA group and leaves
                                    // other applications' xdata in place.
                                    ent.XData = rbList;
                                    rbList.Dispose();
                                    //INCLUSÃO ÚLTIMO PARANÊSE COM SUFIXO
                                    string strXAGKExport = "";

                                    AddRegAppTableRecord("AGKEXPORT");
                                    // Reads the AGKEXPORT group the entity already carries, which
                                    // is the one classify_subdivide writes.
                                    ResultBuffer rb = ent.GetXDataForApplication("AGKEXPORT");
                                    ResultBufferEnumerator trvs = rb.GetEnumerator();
                                    while (trvs.MoveNext())
                                    {
                                        TypedValue Curtv = trvs.Current;
                                        // 1000 is the numeric code of
                                        // DxfCode.ExtendedDataAsciiString, so only string values
                                        // are split and rewritten.
                                        if (Curtv.TypeCode == 1000)
                                        {
                                            string[] strAtt = Curtv.Value.ToString().Split('#');
                                            // Only the last field changes; earlier fields keep
                                            // their values and count.
                                            strAtt[strAtt.Count() - 1] = SFX;
                                            foreach (string item in strAtt)
                                            {
                                                strXAGKExport += item + "#";
                                            }
                                            // Each field was appended with a trailing '#', so
                                            // removing the final character rejoins them, e.g.
                                            // "A#B#BEX#" becomes "A#B#BEX".
                                            strXAGKExport = strXAGKExport.Substring(0, strXAGKExport.Length - 1);
                                        }
                                    }
                                    rb.Dispose();
                                    AddRegAppTableRecord("AGKEXPORT");
                                    // The rebuilt string replaces the AGKEXPORT group; if no
                                    // string value was found, an empty string is written.
                                    ResultBuffer rbListex = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, strXAGKExport));
                                    ent.XData = rbListex;
                                    rbListex.Dispose();
                                }
                            }
                            // A single commit after the loop makes the tagging all-or-nothing for
                            // the selection.
                            acCurTranClassify.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            MessageBox.Show(ex.Message.ToString());
                            // Aborting rolls back every xdata change made to earlier entities in
                            // this selection.
                            acCurTranClassify.Abort();
                        }
                    }
                }
                this.Show();
            }
        }


        /// <summary>
        /// Each bool switches on one batch limit, paired with its threshold: bQTD/dQTD for feature
        /// count, bVER/dVER for vertex count, bTAM/dTAM for estimated shapefile size; with all
        /// three off only the message at the end is shown.
        /// </summary>
        public void classify_subdivide(bool bQTD, double dQTD, bool bTAM, double dTAM, bool bVER, double dVER)
        {
            if (bQTD || bTAM || bVER)
            {
                List<int> leftSelecteds = new List<int>();
                List<Autodesk.AutoCAD.Colors.Color> leftColors = new List<Autodesk.AutoCAD.Colors.Color>();
                // Scans rows 0 to 549 of lvGrupos, so the list view must hold at least 550 rows.
                for (int i = 0; i < 550; i++)
                {
                    // A blank fourth column marks a row as free; its index and first-cell
                    // background color become the group id and entity color for one batch.
                    if (lvGrupos.Items[i].SubItems[3].Text.Trim() == "")
                    {
                        leftSelecteds.Add(i);
                        System.Drawing.Color c = lvGrupos.Items[i].SubItems[0].BackColor;
                        leftColors.Add(Autodesk.AutoCAD.Colors.Color.FromRgb(c.R, c.G, c.B));
                    }
                }

                // Get the current document and database
                Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor ed = acDoc.Editor;
                Database acCurDb = acDoc.Database;

                // Lock the document
                using (acDoc.LockDocument())
                {
                    // Request objects to be selected in the drawing area
                    this.Hide();
                    // dTotP is never changed in this method, so the size test compares only the
                    // current batch estimate with dTAM.
                    double dTotP = 0;
                    Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
                    ed.WriteMessage(I18n.TXT("@CLASS_string24"));
                    // The -4 operator pair wraps the two entity-type tests in an OR, allowing
                    // lightweight polylines and points.
                    TypedValue[] tvs = new TypedValue[4] 
                    {
                        new TypedValue(-4, "<OR"),
                        new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                        new TypedValue((int)DxfCode.Start, "POINT"),
                        new TypedValue(-4, "OR>")
                    };

                    SelectionFilter acSelFtr = new SelectionFilter(tvs);
                    PromptSelectionResult acSSPrompt;
                    acSSPrompt = ed.GetSelection(acSelFtr);

                    // If the prompt status is OK, objects were selected
                    if (acSSPrompt.Status == PromptStatus.OK)
                    {
                        SelectionSet acSSet = acSSPrompt.Value;

                        using (Transaction acCurTranDie = acCurDb.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                List<ObjectId> entList = acSSet.GetObjectIds().ToList();
                                // Combo box texts are read once and reused in every entity's
                                // AGKEXPORT string.
                                string strCLI = cbCLI.Text;
                                string strFAZ = cbFAZ.Text;
                                string strTAL = cbTAL.Text;
                                string strGLE = cbGLE.Text;

                                // Running totals of the batch being filled: features, vertices and
                                // estimated size.
                                double dCTotP = 0;
                                double dCTotV = 0;
                                double dCTot = 0;

                                // lstFeicoes holds finished batches; lstCFeicoes is the batch
                                // still being filled.
                                List<ObjectIdCollection> lstFeicoes = new List<ObjectIdCollection>();
                                ObjectIdCollection lstCFeicoes = new ObjectIdCollection();

                                for (int i = 0; i < entList.Count; i++)
                                {
                                    ObjectId entId = entList[i];
                                    DBObject acObj = acCurTranDie.GetObject(entId, OpenMode.ForWrite);
                                    Entity ent = null;

                                    // Type code stays ADA for open polylines, becomes BEX for
                                    // closed ones and FLG for anything else (points).
                                    string strX = "ADA";
                                    int iQTD = 1; //quantidade de feições para a tabela de dados
                                    int iVER = 1; //quantidade de vértices para a tabela de dados

                                    ent = acObj as Entity;
                                    Polyline pol = null;

                                    // Compares the exact runtime type name, so only Polyline
                                    // objects take the vertex-count branch.
                                    if (acObj.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                                    {
                                        pol = acObj as Polyline;
                                        if (pol.Closed)
                                        {
                                            strX = "BEX";
                                        }
                                        iVER = pol.NumberOfVertices;
                                    }
                                    else
                                    {
                                        strX = "FLG";
                                    }

                                    bool bSAVE = false;

                                    // The limits are tested in order count, vertices, size; the
                                    // size estimate is computed only when neither earlier enabled
                                    // test triggers. With dQTD = 3, three entities fill a batch
                                    // and the fourth gives 3 + 1 > 3, starting a new batch.
                                    if (bQTD && dCTotP + iQTD > dQTD)
                                    {
                                        bSAVE = true;
                                    }
                                    else if(bVER && dCTotV + iVER > dVER)
                                    {
                                        bSAVE = true;
                                    }
                                    else if (bTAM)
                                    {
                                        // Estimates the size the batch would reach with this
                                        // entity added, always as polygon geometry, with totals
                                        // truncated to int.
                                        dCTot = Teltano.GeoAPI.Utils.ShapefileSize(System.Convert.ToInt32(System.Math.Truncate(dCTotP + iQTD)), System.Convert.ToInt32(System.Math.Truncate(dCTotV + iVER)), GeometryType.Polygon);
                                        if(dTotP + dCTot > dTAM)
                                        {
                                            bSAVE = true;
                                        }
                                    }
                                    if (bSAVE)
                                    {
                                        // A new batch starts with this entity's own counts and
                                        // size.
                                        dCTotP = iQTD;
                                        dCTotV = iVER;
                                        dCTot = Teltano.GeoAPI.Utils.ShapefileSize(System.Convert.ToInt32(System.Math.Truncate(dCTotP)), System.Convert.ToInt32(System.Math.Truncate(dCTotV)), GeometryType.Polygon);
                                        // Skips an empty batch, which happens when the first
                                        // entity alone exceeds a limit, e.g. a polyline with more
                                        // vertices than dVER.
                                        if (lstCFeicoes.Count > 0)
                                        {
                                             lstFeicoes.Add(lstCFeicoes);
                                        }
                                        lstCFeicoes = new ObjectIdCollection();
                                    }
                                    else
                                    {
                                        dCTotP += iQTD;
                                        dCTotV += iVER;
                                        dCTot = Teltano.GeoAPI.Utils.ShapefileSize(System.Convert.ToInt32(System.Math.Truncate(dCTotP)), System.Convert.ToInt32(System.Math.Truncate(dCTotV)), GeometryType.Polygon);
                                    }
                                    // The entity is appended after the split decision, so it opens
                                    // the new batch rather than closing the old one.
                                    lstCFeicoes.Add(entId);
                                    if (ent != null)
                                    {
                                        AddRegAppTableRecord("AGKEXPORT");
                                        // Writes CLI#FAZ#TAL#GLE#type, e.g. "C1#F2#T3#G4#BEX";
                                        // classify_type later replaces that last field.
                                        ResultBuffer rbList = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, strCLI + "#" + strFAZ + "#" + strTAL + "#" + strGLE + "#" + strX));
                                        ent.XData = rbList;
                                        rbList.Dispose();

                                        if (pol != null)
                                        {
                                            if (pol.Closed)
                                            {
                                                AddRegAppTableRecord("AGKDATA");
                                                // AGKDATA gets a fixed string chosen by shape:
                                                // closed polyline, open polyline, or point.
                                                ResultBuffer rbList_ = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, "0#0#0#LIMITE EXTERNO"));
                                                pol.XData = rbList_;
                                                rbList_.Dispose();
                                            }
                                            else
                                            {
                                                AddRegAppTableRecord("AGKDATA");
                                                ResultBuffer rbList_ = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, "0#0#CURVA"));
                                                pol.XData = rbList_;
                                                rbList_.Dispose();
                                            }
                                        }
                                        else
                                        {
                                            AddRegAppTableRecord("AGKDATA");
                                            ResultBuffer rbList_ = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, "0#0#FLAG"));
                                            ent.XData = rbList_;
                                            rbList_.Dispose();
                                        }
                                    }
                                }
                                // Flushes the final batch, which no later split would add.
                                if (lstCFeicoes.Count > 0)
                                {
                                    lstFeicoes.Add(lstCFeicoes);
                                }


                                // i_ indexes the batch list and the free-row list in parallel.
                                int i_ = 0;
                                foreach (ObjectIdCollection col in lstFeicoes)
                                {
                                    // Leaving the loop here means later batches are never
                                    // reopened.
                                    if (i_ >= leftSelecteds.Count) break;
                                    foreach (ObjectId entId in col)
                                    {
                                        Entity ent = acCurTranDie.GetObject(entId, OpenMode.ForWrite) as Entity;
                                        if (ent != null)
                                        {
                                            AddRegAppTableRecord("AGKGROUP");
                                            // Group i_ takes the i_-th free row; groups beyond the
                                            // number of free rows are left without a group row.
                                            ResultBuffer rbList = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKGROUP"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, leftSelecteds[i_].ToString()));
                                            // This AGKGROUP group is added beside the AGKEXPORT
                                            // and AGKDATA groups written earlier in this
                                            // transaction.
                                            ent.XData = rbList;
                                            // The entity color is set to an explicit RGB copied
                                            // from the list row, replacing any ByLayer color.
                                            ent.Color = leftColors[i_];
                                            rbList.Dispose();
                                        }
                                    }
                                    i_++;
                                }

                                acCurTranDie.Commit();

                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception ex)
                            {
                                MessageBox.Show(ex.Message.ToString());
                                // Rolls back the tags, batches and colors written so far for the
                                // whole selection.
                                acCurTranDie.Abort();
                            }
                        }
                    }

                    this.Show();
                    // Called after the form reappears, whether or not the selection succeeded.
                    monta_lv_classificacao();
                }
            }
            else
            {
                // Reached only when none of the three limits is enabled.
                System.Windows.Forms.MessageBox.Show("Você deve configurar os Limites de Seleção na aba Opções Avançadas para poder utilizar este comando.", "Ligar Limites de Seleção", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
