/*
 * Implements two drawing commands: UPF moves area labels from an old set of parcel outlines onto a
 * new set, and cxr opens a dialog after a login check. UPF asks the user for one closed
 * lightweight polyline from each set and takes every closed polyline on each picked layer. It
 * pairs each AREA_DE_TALHAO block with an old outline by comparing hectare areas. It then pairs
 * that old outline with the new outline whose polygon holds the old centroid. Finally it rewrites
 * the block's attributes from the new outline, erases the old outline and moves the new one onto
 * the old layer. All reads and writes run inside a single transaction that is committed only at
 * the end.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using AGE;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;

using System.Drawing;

using System.Linq;


using System.Windows.Forms;

using CivilApplicationServices = Autodesk.Civil.ApplicationServices;
using CivilDatabaseServices = Autodesk.Civil.DatabaseServices;

namespace MELROVAN
{
    public partial class PARALELISMO : Form
    {

        /// <summary>
        /// Registers UPF as a drawing command that is run once per update, with no arguments,
        /// working on the active document.
        /// </summary>
        [CommandMethod("UPF")]
        public static void UpdateFields()
        {
            // Every selection, editor prompt and transaction below runs against this active
            // document.
            Autodesk.AutoCAD.ApplicationServices.Document Doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ThisDrawingEditor = Doc.Editor;
            Database ThisDrawingDB = Doc.Database;



            // Working lists: old outlines, new outlines and label blocks are gathered first, then
            // label-to-old matches and finally the attribute updates to apply.
            List<OLD_REG> OLDREG = new List<OLD_REG>();
            List<NEW_REG> NEWREG = new List<NEW_REG>();
            List<LBL_REG> LBLREG = new List<LBL_REG>();
            List<RES_REG> RESREG = new List<RES_REG>();
            List<LBL_UPD> LBLUPD = new List<LBL_UPD>();
            // Layer names default to "0" and are replaced by the layers of the two picked
            // polylines; old_layer is read again at the end, when the new outlines are moved onto
            // it.
            string old_layer = "0";
            string new_layer = "0";

            ThisDrawingEditor.WriteMessage("\nSelecione um talhão original: ");
            // Accepts only lightweight polylines whose flag value is exactly 1 (closed) or 0x81
            // (closed plus linetype generation), so open polylines and those with other flag
            // combinations can't be picked.
            TypedValue[] filterlist4 = new TypedValue[] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue((int)DxfCode.Operator, "<OR"), new TypedValue((int)DxfCode.PolylineFlag, 1), new TypedValue((int)DxfCode.PolylineFlag, 0x0081), new TypedValue((int)DxfCode.Operator, "OR>") };
            SelectionFilter filter4 = new SelectionFilter(filterlist4);
            PromptSelectionOptions joOpts4 = new PromptSelectionOptions();
            // SingleOnly ends the prompt after one pick, so the selection set holds the outline
            // whose layer defines the old set.
            joOpts4.SingleOnly = true;
            // If the user cancels here, the status is not OK and the command skips straight to
            // resetting the cursor, with no transaction opened.
            PromptSelectionResult psr4 = ThisDrawingEditor.GetSelection(joOpts4, filter4);
            if (psr4.Status == PromptStatus.OK)
            {
                SelectionSet ss = psr4.Value;
                using (Transaction tr = ThisDrawingDB.TransactionManager.StartTransaction())
                {
                    try
                    {


                        // Only the first picked ID is used, even if the selection returned more
                        // than one.
                        ObjectId ol = ss.GetObjectIds()[0]; /* PEGA O PRIMEIRO ID */
                        Polyline pl = tr.GetObject(ol, OpenMode.ForRead) as Polyline;
                        if (pl != null)
                        {
                            old_layer = pl.Layer;
                            /* SELEÇÃO DE TODAS AS POLILINHAS NESSA CAMADA */

                            TypedValue[] filterlist = new TypedValue[6] {
                        new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                        new TypedValue((int)DxfCode.Operator, "<OR"),
                        new TypedValue((int)DxfCode.PolylineFlag, 1),
                        new TypedValue((int)DxfCode.PolylineFlag, 0x0081),
                        new TypedValue((int)DxfCode.Operator, "OR>"),
                        new TypedValue((int)DxfCode.LayerName, old_layer)
                    };
                            // The same closed-polyline filter, now limited to old_layer, is
                            // applied to the whole drawing with SelectAll and not by prompting;
                            // the picked polyline is part of the result.
                            filter4 = new SelectionFilter(filterlist);
                            joOpts4 = new PromptSelectionOptions();
                            psr4 = ThisDrawingEditor.SelectAll(filter4);

                            if (psr4.Status == PromptStatus.OK)
                            {
                                ss = psr4.Value;
                                for (int i = 0; i < ss.Count; i++)
                                {
                                    ol = ss.GetObjectIds()[i];
                                    pl = tr.GetObject(ol, OpenMode.ForRead) as Polyline;
                                    if (pl != null)
                                    {
                                        Point3dCollection vertexes = new Point3dCollection();
                                        List<Coordinate> coords = new List<Coordinate>();

                                        // Copies the vertices, dropping any that lie 0.10 units or
                                        // less from the last kept vertex; for example (0,0),
                                        // (0.05,0), (10,0) keeps (0,0) and (10,0). Only
                                        // neighbouring vertices are compared, so a last vertex
                                        // equal to the first is still kept.
                                        int no_verts = pl.NumberOfVertices;
                                        for (int v = 0; v < no_verts; ++v)
                                        {
                                            Point3d p3d = pl.GetPoint3dAt(v);

                                            if (vertexes.Count > 0)
                                            {
                                                if (p3d.DistanceTo(vertexes[vertexes.Count - 1]) > 0.10)
                                                {
                                                    vertexes.Add(p3d);
                                                    coords.Add(new Coordinate(p3d.X, p3d.Y));
                                                }
                                            }
                                            else
                                            {
                                                vertexes.Add(p3d);
                                                coords.Add(new Coordinate(p3d.X, p3d.Y));
                                            }
                                        }

                                        OLD_REG o_reg = new OLD_REG();
                                        // The centroid is computed from the thinned coordinates
                                        // and is later tested for containment against the new
                                        // polygons.
                                        o_reg.CENTROID = AGENGINE.AGE_CENTROID(coords);
                                        // Area comes from the polyline itself, not from the
                                        // thinned vertices, and is divided by 10000 so it can be
                                        // compared with the label's hectare value; for example
                                        // 123456 becomes 12.3456.
                                        o_reg.AREA = pl.Area / 10000.0;
                                        // The ObjectId is kept so that this old outline can be
                                        // erased once a label has been moved off it.
                                        o_reg.IDTAL = pl.ObjectId;
                                        OLDREG.Add(o_reg);

                                    }
                                }

                                // The second pick sets the layer for the new outlines, and the
                                // same flag filter and single-pick rule apply.
                                ThisDrawingEditor.WriteMessage("\nSelecione um talhão novo: ");
                                TypedValue[] filterlist2 = new TypedValue[5] {
                        new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                        new TypedValue((int)DxfCode.Operator, "<OR"),
                        new TypedValue((int)DxfCode.PolylineFlag, 1),
                        new TypedValue((int)DxfCode.PolylineFlag, 0x0081),
                        new TypedValue((int)DxfCode.Operator, "OR>")
                    };
                                filter4 = new SelectionFilter(filterlist2);
                                joOpts4 = new PromptSelectionOptions();
                                joOpts4.SingleOnly = true;
                                psr4 = ThisDrawingEditor.GetSelection(joOpts4, filter4);

                                if (psr4.Status == PromptStatus.OK)
                                {
                                    /* PEGA O PRIMEIRO ID */
                                    ss = psr4.Value;
                                    ol = ss.GetObjectIds()[0];
                                    pl = tr.GetObject(ol, OpenMode.ForRead) as Polyline;
                                    if (pl != null)
                                    {
                                        // If the new outline is on the same layer as the old one,
                                        // the layer-wide selection below returns the same
                                        // polylines again.
                                        new_layer = pl.Layer;

                                        /* SELEÇÃO DE TODAS AS POLILINHAS NESSA CAMADA */
                                        TypedValue[] filterlist3 = new TypedValue[6] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue((int)DxfCode.Operator, "<OR"), new TypedValue((int)DxfCode.PolylineFlag, 1), new TypedValue((int)DxfCode.PolylineFlag, 0x0081), new TypedValue((int)DxfCode.Operator, "OR>"), new TypedValue((int)DxfCode.LayerName, new_layer) };
                                        filter4 = new SelectionFilter(filterlist3);
                                        joOpts4 = new PromptSelectionOptions();
                                        // Gathers every closed polyline on the new layer in the
                                        // same way as the old set, except that the coordinate list
                                        // is kept for building polygons and no centroid is
                                        // computed.
                                        psr4 = ThisDrawingEditor.SelectAll(filter4);

                                        if (psr4.Status == PromptStatus.OK)
                                        {
                                            ss = psr4.Value;

                                            for (int i = 0; i < ss.Count; i++)
                                            {
                                                ol = ss.GetObjectIds()[i];
                                                pl = tr.GetObject(ol, OpenMode.ForRead) as Polyline;
                                                if (pl != null)
                                                {
                                                    Point3dCollection vertexes = new Point3dCollection();
                                                    List<Coordinate> coords = new List<Coordinate>();

                                                    int no_verts = pl.NumberOfVertices;
                                                    for (int v = 0; v < no_verts; ++v)
                                                    {
                                                        Point3d p3d = pl.GetPoint3dAt(v);

                                                        if (vertexes.Count > 0)
                                                        {
                                                            if (p3d.DistanceTo(vertexes[vertexes.Count - 1]) > 0.10)
                                                            {
                                                                vertexes.Add(p3d);
                                                                coords.Add(new Coordinate(p3d.X, p3d.Y));
                                                            }
                                                        }
                                                        else
                                                        {
                                                            vertexes.Add(p3d);
                                                            coords.Add(new Coordinate(p3d.X, p3d.Y));
                                                        }
                                                    }

                                                    // COORDS keeps the same list object, so the closing
                                                    // point added later is appended to this record's
                                                    // list.
                                                    NEW_REG n_reg = new NEW_REG();
                                                    n_reg.COORDS = coords;
                                                    n_reg.AREA = pl.Area / 10000.0;
                                                    n_reg.IDTAL = pl.ObjectId;
                                                    NEWREG.Add(n_reg);
                                                }
                                            }

                                            /* agora vou achar a malha e pegar informações dela, VOU PEGAR TODAS ELAS */
                                            TypedValue[] filterlist5 = new TypedValue[1] { new TypedValue((int)DxfCode.BlockName, "AREA_DE_TALHAO") };
                                            // The filter uses only the block name, so every
                                            // AREA_DE_TALHAO reference in the drawing is read,
                                            // whatever its layer.
                                            filter4 = new SelectionFilter(filterlist5);
                                            joOpts4 = new PromptSelectionOptions();

                                            psr4 = ThisDrawingEditor.SelectAll(filter4);

                                            if (psr4.Status == PromptStatus.OK)
                                            {
                                                ss = psr4.Value;

                                                for (int i = 0; i < ss.Count; i++)
                                                {
                                                    string s_area = "";
                                                    string s_code = "";
                                                    double d_area = 0.0;
                                                    ol = ss.GetObjectIds()[i];
                                                    DBObject dbObj = tr.GetObject(ol, OpenMode.ForRead);
                                                    // The direct cast assumes that the name filter
                                                    // returns only block references.
                                                    BlockReference bl = (BlockReference)tr.GetObject(ol, OpenMode.ForRead);
                                                    if (bl != null)
                                                    {
                                                        AttributeCollection attCol = bl.AttributeCollection;
                                                        // Attributes are read by position: index 0 is the
                                                        // code, index 1 the area text and index 2 the
                                                        // numeric area, which is parsed into d_area.
                                                        if (attCol.Count > 0)
                                                        {
                                                            ObjectId attId = attCol[1];
                                                            AttributeReference attRef = (AttributeReference)tr.GetObject(attId, OpenMode.ForRead);
                                                            s_area = attRef.TextString;
                                                            attId = attCol[0];
                                                            attRef = (AttributeReference)tr.GetObject(attId, OpenMode.ForRead);
                                                            s_code = attRef.TextString;
                                                            attId = attCol[2];
                                                            attRef = (AttributeReference)tr.GetObject(attId, OpenMode.ForRead);
                                                            try
                                                            {
                                                                // If the text is not a number, the empty catch
                                                                // leaves d_area at 0.0; such a label can then match
                                                                // only an old outline of less than 0.005 ha.
                                                                d_area = Convert.ToDouble(attRef.TextString);
                                                            }
                                                            catch { }
                                                            LBL_REG lb_reg = new LBL_REG();
                                                            lb_reg.S_CODE = s_code;
                                                            lb_reg.S_AREA = s_area;
                                                            lb_reg.D_AREA = d_area;
                                                            lb_reg.IDLBL = bl.ObjectId;
                                                            LBLREG.Add(lb_reg);




                                                        }
                                                    }
                                                }

                                                /* ARMAZENO OS REGISTROS QUE TAO EM COMUM */
                                                for (int i = 0; i < LBLREG.Count; i++)
                                                {
                                                    // Pairs each label with the first remaining old
                                                    // outline whose area is within 0.005 ha of the
                                                    // label's numeric area; for example 12.345 against
                                                    // 12.3481 differs by 0.0031 and matches. Removing
                                                    // the matched outline means each old outline serves
                                                    // at most one label, and the break stops the loop
                                                    // before the shifted list is used.
                                                    RES_REG r_reg = new RES_REG();
                                                    for (int j = 0; j < OLDREG.Count; j++)
                                                    {
                                                        if (Math.Abs(LBLREG[i].D_AREA - OLDREG[j].AREA) < 0.005)
                                                        {
                                                            r_reg.IDLBL = LBLREG[i].IDLBL;
                                                            r_reg.IDTAL = OLDREG[j].IDTAL;
                                                            r_reg.CODE = LBLREG[i].S_CODE;
                                                            r_reg.CENTROID = OLDREG[j].CENTROID;
                                                            RESREG.Add(r_reg);
                                                            OLDREG.RemoveAt(j);
                                                            break;
                                                        }
                                                    }
                                                }
                                                /* ARMAZENO POLIGONOS DAS NOVAS */
                                                List<Polygon> POLS = new List<Polygon>();
                                                // POLREG is filled in step with POLS, so index j in
                                                // one list names the same outline in the other;
                                                // outlines with fewer than three kept vertices are
                                                // left out of both.
                                                List<NEW_REG> POLREG = new List<NEW_REG>();
                                                for (int i = 0; i < NEWREG.Count; i++)
                                                {
                                                    if (NEWREG[i].COORDS.Count > 2)
                                                    {
                                                        // A NetTopologySuite LinearRing must be closed, so
                                                        // the first coordinate is appended when the last one
                                                        // differs; three distinct points become a four-point
                                                        // ring.
                                                        if (NEWREG[i].COORDS.Last().Distance(NEWREG[i].COORDS.First()) > 0.00)
                                                        {
                                                            NEWREG[i].COORDS.Add(NEWREG[i].COORDS.First());
                                                        }
                                                        Polygon p = new Polygon(new LinearRing(NEWREG[i].COORDS.ToArray()));
                                                        POLS.Add(p);
                                                        POLREG.Add(NEWREG[i]);
                                                    }
                                                }

                                                /* TESTAR INTERSEÇÃO DOS POLIGONOS */
                                                for (int i = 0; i < RESREG.Count; i++)
                                                {
                                                    // For each matched label, finds the first new
                                                    // polygon that holds the old outline's centroid; a
                                                    // label whose centroid lies in no new polygon gets
                                                    // no update and keeps its text.
                                                    LBL_UPD l_upd = new LBL_UPD();
                                                    for (int j = 0; j < POLS.Count; j++)
                                                    {
                                                        // Polygon.Contains is false for a point exactly on
                                                        // the boundary, so a centroid on an edge finds no
                                                        // new outline.
                                                        if (POLS[j].Contains(new NetTopologySuite.Geometries.Point(RESREG[i].CENTROID)))
                                                        {
                                                            /* vai ser necessário atualizar a área,
                                                               atualizar a área real,
                                                               mudar o ID da camada dos talhões para o talhão original
                                                               atualizar o poligono.
                                                             */
                                                            l_upd.AREAREAL = POLREG[j].AREA.ToString("0.0000000");
                                                            // The update records the label, the old outline to
                                                            // erase and the new outline to relayer. Both area
                                                            // strings are derived from the new outline; for
                                                            // example 12.3456789 ha gives AREAREAL "12.3456789"
                                                            // and AREA "12.35 ha".
                                                            l_upd.IDLBL = RESREG[i].IDLBL;
                                                            l_upd.IDAPG = RESREG[i].IDTAL;
                                                            l_upd.IDNEW = POLREG[j].IDTAL;
                                                            l_upd.AREA = POLREG[j].AREA.ToString("0.00") + " ha";
                                                            l_upd.NRO = RESREG[i].CODE;
                                                            LBLUPD.Add(l_upd);
                                                            break;
                                                        }
                                                    }
                                                }

                                                // Applies each update: it rewrites attributes 0 to 2
                                                // in the same positions they were read from. The
                                                // code attribute gets back the text that was read
                                                // from it.
                                                foreach (LBL_UPD l in LBLUPD)
                                                {
                                                    BlockReference bl = (BlockReference)tr.GetObject(l.IDLBL, OpenMode.ForWrite);
                                                    if (bl != null)
                                                    {
                                                        AttributeCollection attCol = bl.AttributeCollection;
                                                        if (attCol.Count > 0)
                                                        {
                                                            ObjectId attId = attCol[0];
                                                            ((AttributeReference)tr.GetObject(attId, OpenMode.ForWrite)).TextString = l.NRO;
                                                            attId = attCol[1];
                                                            ((AttributeReference)tr.GetObject(attId, OpenMode.ForWrite)).TextString = l.AREA;
                                                            attId = attCol[2];
                                                            ((AttributeReference)tr.GetObject(attId, OpenMode.ForWrite)).TextString = l.AREAREAL;
                                                            // The old outline is erased and the new one takes
                                                            // the old layer, so after the commit the new
                                                            // outlines replace the old set on that layer.
                                                            pl = tr.GetObject(l.IDAPG, OpenMode.ForWrite) as Polyline;
                                                            if (pl != null)
                                                            {
                                                                pl.Erase();
                                                            }
                                                            pl = tr.GetObject(l.IDNEW, OpenMode.ForWrite) as Polyline;
                                                            if (pl != null)
                                                            {
                                                                pl.Layer = old_layer;
                                                            }
                                                        }
                                                    }

                                                }




                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Commit is reached only if no AutoCAD exception was thrown, so all edits
                        // are applied together or none are.
                        tr.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception e)
                    {
                        // An AutoCAD exception is shown in a message box and the transaction is
                        // aborted, which discards every attribute change, erase and layer move
                        // made in this run.
                        MessageBox.Show(e.Message.ToString());
                        tr.Abort();
                    }
                }
            }

            // The cursor is reset on every path, including cancelled prompts.
            Cursor.Current = Cursors.Default;


        }

        /// <summary>
        /// Registers the cxr command, which only opens the CAIXAS form.
        /// </summary>
        [CommandMethod("cxr")]
        public static void caixas_ret()
        {
            // The login check runs before anything else; if it fails, the command returns without
            // showing the form.
            if (!Teltano.LicenseSystem.CheckLogin())
                return;
            // ShowModalDialog blocks the command until the CAIXAS form is closed.
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new CAIXAS());
        }
    }
}
