/*
 * Puts drawing objects into a group chosen in lvGrupos by writing three XData records on each one
 * and setting its colour: AGKGROUP holds the group index, AGKEXPORT joins the CLI, FAZ, TAL and
 * GLE values with an object kind code, and AGKDATA holds a display name. classify_objects collects
 * lightweight polylines and points by user selection, or by closed boundaries that collect the
 * objects around them. It checks the group's object, vertex and size limits before it writes
 * anything to each object. classify_layer takes every lightweight polyline on one layer and
 * applies no limits. AddRegAppTableRecord runs before each XData read or write so the application
 * name exists. The selected list row supplies current totals and override texts, so a row must be
 * selected before either method runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGK_Translation_Loader;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Color = Autodesk.AutoCAD.Colors.Color;
using Exception = Autodesk.AutoCAD.Runtime.Exception;

namespace MELROVAN
{
    public partial class CLASS : Form
    {
        /// <summary>
        /// Classifies user-picked objects into group IDX with colour COR; each bool switches on a
        /// limit whose ceiling is the matching double: bQTD with dQTD for objects, bVER with dVER
        /// for vertices, and bTAM with dTAM for size in kb.
        /// </summary>
        public void classify_objects(Color COR, int IDX, bool bQTD, double dQTD, bool bTAM, double dTAM, bool bVER, double dVER)
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var acEditor = doc.Editor;
            var acDb = doc.Database;

            Utils.SetFocusToDwgView();

            // The form is hidden so the user can pick in the drawing; it is shown again at the
            // very end, after the document lock has been released.
            Hide();

            using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                acEditor.Regen();

                double dQTD_POL = 0;
                double dQTD_VER = 0;
                double dQTD_KB = 0;

                if (lvGrupos.SelectedItems[0].SubItems[3].Text.Trim() != "")
                {
                    dQTD_POL = Convert.ToDouble(lvGrupos.SelectedItems[0].SubItems[3].Text.Trim());
                }

                if (lvGrupos.SelectedItems[0].SubItems[4].Text.Trim() != "")
                {
                    dQTD_VER = Convert.ToDouble(lvGrupos.SelectedItems[0].SubItems[4].Text.Trim());
                }

                if (lvGrupos.SelectedItems[0].SubItems[5].Text.Trim() != "")
                {
                    dQTD_KB = Convert.ToDouble(lvGrupos.SelectedItems[0].SubItems[5].Text.Trim());
                }

                Utils.SetFocusToDwgView();

                var bPT = false;

                // PICKDRAG 0 lets a selection window be drawn with two clicks, and PICKADD 2 makes
                // each pick add to the set for the prompt that follows.
                Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("PICKDRAG", 0);
                Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("PICKADD", 2);

                acEditor.WriteMessage(I18n.TXT("@CLASS_string24"));

                // The first prompt accepts lightweight polylines and points; the -4 entries open
                // and close the OR grouping.
                TypedValue[] filList =
                {
                    new(-4, "<OR"),
                    new((int)DxfCode.Start, "LWPOLYLINE"),
                    new((int)DxfCode.Start, "POINT"),
                    new(-4, "OR>")
                };

                var acSelectionRes = acEditor.GetSelection(new SelectionFilter(filList));

                List<ObjectId> lista = new List<ObjectId>();

                // If the first prompt does not end with a valid set, for example when it is
                // cancelled, a second prompt asks for closed boundaries. bPT marks this mode so
                // that the final pass uses lista rather than the raw selection.
                if (acSelectionRes.Status != PromptStatus.OK)
                {
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("PICKDRAG", 0);
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("PICKADD", 2);

                    bPT = true;

                    acEditor.WriteMessage(I18n.TXT("@CLASS_string25"));

                    // Group code 70 must equal exactly 1 or 129, so only closed polylines match,
                    // with or without linetype generation; a closed polyline with any other flag
                    // combination is not matched.
                    TypedValue[] filLayer =
                    {
                        new(-4, "<AND"),
                        new((int)DxfCode.Start, "LWPOLYLINE"),
                        new(-4, "<OR"),
                        new((int)DxfCode.PolylineFlag, 1), //Closed 1
                        new((int)DxfCode.PolylineFlag, 129), //Fechado com plinegen 129
                        new(-4, "OR>"),
                        new(-4, "AND>")
                    };

                    acSelectionRes = acEditor.GetSelection(new SelectionFilter(filLayer));

                    if (acSelectionRes.Status == PromptStatus.OK)
                    {
                        var acSSet = acSelectionRes.Value;

                        // This transaction only reads boundaries and gathers ids; nothing in the
                        // database is changed inside it.
                        var acTrans = acDb.TransactionManager.StartTransaction();
                        var acPts3d = new Point3dCollection();
                        using (acTrans)
                        {
                            try
                            {
                                for (int i = 0; i < acSSet.Count; i++)
                                {
                                    var id = acSSet.GetObjectIds()[i];

                                    var acPoly = acTrans.GetObject(id, OpenMode.ForRead) as Polyline;

                                    // The boundary itself is always listed, so it is classified
                                    // together with whatever is found around it.
                                    lista.Add(id);

                                    //Gera área offset
                                    var offCurves = acPoly.GetOffsetCurves(-0.01);

                                    // GetOffsetCurves(-0.01) shifts the outline 0.01 drawing units
                                    // to one side. The shifted copy replaces the original only
                                    // when exactly one curve comes back; otherwise the original
                                    // outline is used. The copy is never added to the database
                                    // here.
                                    if (offCurves.Count == 1)
                                    {
                                        acPoly = offCurves[0] as Polyline;
                                    }

                                    // acPoly can become null here only when the single offset
                                    // curve is not a Polyline; that boundary then gives no search
                                    // area, though its own id is already in lista.
                                    if (acPoly != null)
                                    {
                                        // Each boundary starts a fresh point list, so the polygons
                                        // of different boundaries never mix.
                                        acPts3d = new Point3dCollection();

                                        for (int i2 = 0; i2 < acPoly.NumberOfVertices; i2++)
                                        {
                                            // Repeated vertices are skipped, and each point is
                                            // transformed from world into the current UCS before it is
                                            // passed to the selection.
                                            if (!acPts3d.Contains(acPoly.GetPoint3dAt(i2).TransformBy(acEditor.CurrentUserCoordinateSystem.Inverse())))
                                            {
                                                acPts3d.Add(acPoly.GetPoint3dAt(i2).TransformBy(acEditor.CurrentUserCoordinateSystem.Inverse()));
                                            }
                                        }

                                        // The first point is appended again so the polygon passed
                                        // to the selection is closed; vertices A, B, C, D become
                                        // A, B, C, D, A.
                                        acPts3d.Add(acPts3d[0]);

                                        Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("PICKDRAG", 0);
                                        Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("PICKADD", 2);

                                        TypedValue[] filPoly =
                                    {
                                        new(-4, "<OR"),
                                        new((int)DxfCode.Start, "LWPOLYLINE"),
                                        new((int)DxfCode.Start, "POINT"),
                                        new(-4, "OR>")
                                    };

                                        // SelectCrossingPolygon takes polylines and points inside
                                        // the polygon or crossing its edges, with the polygon
                                        // given in UCS coordinates.
                                        var acSelectionPoly = acEditor.SelectCrossingPolygon(acPts3d, new SelectionFilter(filPoly));

                                        if (acSelectionPoly.Status == PromptStatus.OK)
                                        {
                                            var acSSetPoly = acSelectionPoly.Value;

                                            for (int i3 = 0; i3 < acSSetPoly.Count; i3++)
                                            {
                                                var idPoly = acSSetPoly.GetObjectIds()[i3];
                                                // An id found by several boundaries, or found again
                                                // by its own boundary's search, is added more than
                                                // once; the final pass does not count a repeat
                                                // against the limits.
                                                lista.Add(idPoly);
                                            }
                                        }
                                    }
                                }

                                // On an AutoCAD exception the message is shown and the read-only
                                // transaction is aborted. lista keeps the ids gathered so far, and
                                // the status is still OK, so the final pass runs on that partial
                                // list.
                                acTrans.Commit();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                                acTrans.Abort();
                            }
                        }
                    }
                }

                // This is reached after a successful first selection, or after a successful
                // boundary selection; if the boundary prompt also fails, the status is not OK and
                // nothing is written.
                if (acSelectionRes.Status == PromptStatus.OK)
                {
                    var acSSet = acSelectionRes.Value;

                    var acTrans = acDb.TransactionManager.StartTransaction();
                    using (acTrans)
                    {
                        try
                        {
                            var acObjIds = acSSet.GetObjectIds().ToList();

                            // In boundary mode the working list becomes lista, which holds each
                            // boundary followed by the objects found around it.
                            if (bPT)
                            {
                                acObjIds = lista.ToList();
                            }

                            // The combo box texts are defaults, and non-blank columns 6 to 9 of
                            // the group row override them one by one.
                            var CLI = cbCLI.Text;
                            var FAZ = cbFAZ.Text;
                            var TAL = cbTAL.Text;
                            var GLE = cbGLE.Text;

                            if (lvGrupos.SelectedItems[0].SubItems[6].Text.Trim() != "")
                            {
                                CLI = lvGrupos.SelectedItems[0].SubItems[6].Text.Trim();
                            }

                            if (lvGrupos.SelectedItems[0].SubItems[7].Text.Trim() != "")
                            {
                                FAZ = lvGrupos.SelectedItems[0].SubItems[7].Text.Trim();
                            }

                            if (lvGrupos.SelectedItems[0].SubItems[8].Text.Trim() != "")
                            {
                                TAL = lvGrupos.SelectedItems[0].SubItems[8].Text.Trim();
                            }

                            if (lvGrupos.SelectedItems[0].SubItems[9].Text.Trim() != "")
                            {
                                GLE = lvGrupos.SelectedItems[0].SubItems[9].Text.Trim();
                            }

                            // These are running totals for this call: new objects, new vertices
                            // and the estimated size they add. They grow only for objects whose
                            // stored group index differs from IDX, so objects already in the group
                            // never count against the limits.
                            double ADD_POL = 0;
                            double ADD_PTO = 0;
                            double dADD_KB = 0;

                            for (int i = 0; i < acObjIds.Count; i++)
                            {
                                var acObjId = acObjIds[i];

                                var acObj = acTrans.GetObject(acObjId, OpenMode.ForWrite);

                                Polyline pl = null;
                                Entity ent = acObj as Entity;

                                // TIPO stays ADA for open polylines, becomes BEX for closed
                                // polylines, and becomes FLG for anything else, which under these
                                // filters means points.
                                var TIPO = "ADA";
                                int IDX_PRV = -1;

                                AddRegAppTableRecord("AGKGROUP");
                                // IDX_PRV takes the first ASCII string in the AGKGROUP XData, or
                                // stays -1 when the object has none. Convert.ToInt32 throws on a
                                // non-integer value, and the catch below reports it and aborts the
                                // whole pass.
                                var rbgrp = ent.GetXDataForApplication("AGKGROUP");

                                if (rbgrp != null)
                                {
                                    foreach (var rbItem in rbgrp)
                                    {
                                        if (rbItem.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                        {
                                            IDX_PRV = Convert.ToInt32(rbItem.Value.ToString());
                                            break;
                                        }
                                    }
                                }

                                // A repeated id from lista reads back the IDX written to it
                                // earlier in this same transaction, so it adds nothing to the
                                // totals a second time.
                                if (IDX != IDX_PRV)
                                {
                                    ADD_POL++;
                                }

                                // The type is compared by its full name, so only the exact
                                // Polyline class takes this branch.
                                if (acObj.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                                {
                                    pl = acObj as Polyline;

                                    if (pl.Closed)
                                        TIPO = "BEX";

                                    if (IDX != IDX_PRV)
                                    {
                                        // A new polyline adds all of its vertices to the vertex
                                        // total, while any other object adds one.
                                        ADD_PTO += pl.NumberOfVertices;
                                    }
                                }
                                else
                                {
                                    TIPO = "FLG";

                                    if (IDX != IDX_PRV)
                                    {
                                        ADD_PTO += 1;
                                    }
                                }

                                // Limits are checked against the running totals before the current
                                // object is changed. When the first limit is exceeded, a warning
                                // is shown and break leaves the loop; objects processed before it
                                // keep their changes, because the transaction is still committed
                                // below. Example: dQTD 10 and dQTD_POL 8 mean the third new object
                                // gives 8 + 3 = 11 > 10, so only the first two objects are
                                // classified.
                                if (IDX != IDX_PRV)
                                {
                                    if (bQTD)
                                    {
                                        if (dQTD_POL + ADD_POL > dQTD)
                                        {
                                            MessageBox.Show(
                                                I18n.TXT("@CLASS_string60") +
                                                dQTD.ToString("0") +
                                                I18n.TXT("@CLASS_string66"),
                                                I18n.TXT("@CLASS_string61"), MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning
                                            );
                                            break;
                                        }
                                    }

                                    if (bVER)
                                    {
                                        if (dQTD_VER + ADD_PTO > dVER)
                                        {
                                            MessageBox.Show(
                                                I18n.TXT("@CLASS_string62") +
                                                dVER.ToString("0") +
                                                I18n.TXT("@CLASS_string66"),
                                                I18n.TXT("@CLASS_string63"), MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning
                                            );
                                            break;
                                        }
                                    }

                                    if (bTAM)
                                    {
                                        // The size is recomputed each time from the whole running
                                        // totals, with the object and vertex counts truncated to
                                        // integers and described as polygon geometry. The result,
                                        // added to the row's current kb, is compared with dTAM.
                                        dADD_KB =
                                            Teltano.GeoAPI.Utils.ShapefileSize(Convert.ToInt32(Math.Truncate(ADD_POL)),
                                                Convert.ToInt32(Math.Truncate(ADD_PTO)),
                                                Teltano.GeoAPI.GeometryType.Polygon);

                                        if (dQTD_KB + dADD_KB > dTAM)
                                        {
                                            MessageBox.Show(
                                                I18n.TXT("@CLASS_string64") +
                                                dTAM.ToString("0") + " kb" +
                                                I18n.TXT("@CLASS_string66"),
                                                I18n.TXT("@CLASS_string65"), MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning
                                            );
                                            break;
                                        }
                                    }
                                }

                                // ent is null only for a database object that is not an Entity;
                                // such an object is counted above but gets no XData or colour.
                                if (ent != null)
                                {
                                    //Nome
                                    var NOM = "";
                                    var NOM2 = "";

                                    //Lê atributo
                                    var rb = ent.GetXDataForApplication("AGKDATA");

                                    // NOM ends up as the last ASCII string in AGKDATA, and NOM2
                                    // keeps the text after its final '#', so 0#0#0#A12 gives A12.
                                    if (rb != null)
                                    {
                                        foreach (var rbItem in rb.AsArray())
                                        {
                                            if (rbItem.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                            {
                                                NOM = rbItem.Value.ToString();
                                            }
                                        }

                                        if (NOM != "")
                                        {
                                            NOM2 = NOM.Split('#').Last();
                                        }
                                    }

                                    //Grava IDX de classificação
                                    AddRegAppTableRecord("AGKGROUP");
                                    // Each ResultBuffer begins with its own application name, so
                                    // the three assignments to XData below write the AGKGROUP,
                                    // AGKEXPORT and AGKDATA records separately.
                                    var rbs = new ResultBuffer
                                    {
                                        new((int)DxfCode.ExtendedDataRegAppName, "AGKGROUP"),
                                        new((int)DxfCode.ExtendedDataAsciiString, IDX.ToString())
                                    };
                                    ent.XData = rbs;
                                    ent.Color = COR;
                                    rbs.Dispose();

                                    //Grava atributos de exportação
                                    AddRegAppTableRecord("AGKEXPORT");
                                    // With CLI C1, FAZ F2, TAL T3 and GLE G4, a closed polyline
                                    // gets C1#F2#T3#G4#BEX; a '#' inside any value adds extra
                                    // fields to the string.
                                    var rbs2 = new ResultBuffer
                                    {
                                        new((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"),
                                        new((int)DxfCode.ExtendedDataAsciiString,
                                            CLI + "#" + FAZ + "#" + TAL + "#" + GLE + "#" + TIPO)
                                    };
                                    ent.XData = rbs2;
                                    ent.Color = COR;
                                    rbs2.Dispose();

                                    //Insere Identificação nome
                                    if (pl != null)
                                    {
                                        // AGKDATA is rewritten with the name kept: closed
                                        // polylines get three leading 0 fields and other objects
                                        // get two. A missing name becomes LIMITE EXTERNO, CURVA or
                                        // FLAG depending on the object.
                                        if (pl.Closed)
                                        {
                                            if (NOM2 == "")
                                            {
                                                NOM2 = "LIMITE EXTERNO";
                                            }

                                            AddRegAppTableRecord("AGKDATA");
                                            var rbs3 = new ResultBuffer
                                            {
                                                new((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"),
                                                new((int)DxfCode.ExtendedDataAsciiString, "0#0#0#" + NOM2)
                                            };
                                            pl.XData = rbs3;
                                            rbs3.Dispose();
                                        }
                                        else
                                        {
                                            if (NOM2 == "")
                                            {
                                                NOM2 = "CURVA";
                                            }

                                            AddRegAppTableRecord("AGKDATA");
                                            var rbs3 = new ResultBuffer
                                            {
                                                new((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"),
                                                new((int)DxfCode.ExtendedDataAsciiString, "0#0#" + NOM2)
                                            };
                                            pl.XData = rbs3;
                                            rbs3.Dispose();
                                        }
                                    }
                                    else
                                    {
                                        if (NOM2 == "")
                                        {
                                            NOM2 = "FLAG";
                                        }

                                        AddRegAppTableRecord("AGKDATA");
                                        var rbs3 = new ResultBuffer
                                        {
                                            new((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"),
                                            new((int)DxfCode.ExtendedDataAsciiString, "0#0#" + NOM2)
                                        };
                                        ent.XData = rbs3;
                                        rbs3.Dispose();
                                    }
                                }
                            }

                            // A single commit writes every object classified before the loop
                            // ended; an exception aborts all of them and shows the message.
                            acTrans.Commit();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            acTrans.Abort();
                        }
                    }
                }
            }

            // Show runs whether the prompts succeeded or failed, so the form always returns after
            // picking.
            Show();
        }

        /// <summary>
        /// Classifies every lightweight polyline on layer NOMELAYER into group IDX with colour COR.
        /// It writes the same three XData records as classify_objects, but it checks no limits and
        /// writes fixed names that replace any name already in AGKDATA.
        /// </summary>
        public void classify_layer(Color COR, string NOMELAYER, int IDX)
        {
            using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                var acEditor = doc.Editor;
                var acDb = doc.Database;

                // The two conditions carry no grouping codes, so both must match: the type and the
                // layer name.
                TypedValue[] filList =
                {
                    new((int)DxfCode.Start, "LWPOLYLINE"),
                    new((int)DxfCode.LayerName, NOMELAYER)
                };

                // SelectAll needs no picking from the user, so this method does not hide the form.
                var acSelectionRes = acEditor.SelectAll(new SelectionFilter(filList));

                if (acSelectionRes.Status == PromptStatus.OK)
                {
                    var acSSet = acSelectionRes.Value;

                    var acTrans = acDb.TransactionManager.StartTransaction();
                    using (acTrans)
                    {
                        try
                        {
                            var CLI = cbCLI.Text;
                            var FAZ = cbFAZ.Text;
                            var TAL = cbTAL.Text;
                            var GLE = cbGLE.Text;

                            // The same overrides apply as in classify_objects: non-blank columns 6
                            // to 9 of the selected row replace the combo texts.
                            if (lvGrupos.SelectedItems[0].SubItems[6].Text.Trim() != "")
                            {
                                CLI = lvGrupos.SelectedItems[0].SubItems[6].Text.Trim();
                            }

                            if (lvGrupos.SelectedItems[0].SubItems[7].Text.Trim() != "")
                            {
                                FAZ = lvGrupos.SelectedItems[0].SubItems[7].Text.Trim();
                            }

                            if (lvGrupos.SelectedItems[0].SubItems[8].Text.Trim() != "")
                            {
                                TAL = lvGrupos.SelectedItems[0].SubItems[8].Text.Trim();
                            }

                            if (lvGrupos.SelectedItems[0].SubItems[9].Text.Trim() != "")
                            {
                                GLE = lvGrupos.SelectedItems[0].SubItems[9].Text.Trim();
                            }

                            for (int i = 0; i < acSSet.Count; i++)
                            {
                                var acObjId = acSSet.GetObjectIds()[i];

                                var acObj = acTrans.GetObject(acObjId, OpenMode.ForWrite);

                                Polyline pl = null;
                                Entity ent = acObj as Entity;

                                var TIPO = "ADA";

                                // TIPO follows the same rules as in classify_objects: BEX for a
                                // closed polyline and ADA for an open one.
                                if (acObj.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                                {
                                    pl = acObj as Polyline;

                                    if (pl.Closed)
                                        TIPO = "BEX";
                                }
                                else
                                {
                                    TIPO = "FLG";
                                }

                                if (ent != null)
                                {
                                    //Grava IDX de classificação
                                    AddRegAppTableRecord("AGKGROUP");
                                    var rbs = new ResultBuffer
                                    {
                                        new((int)DxfCode.ExtendedDataRegAppName, "AGKGROUP"),
                                        new((int)DxfCode.ExtendedDataAsciiString, IDX.ToString())
                                    };
                                    ent.XData = rbs;
                                    ent.Color = COR;
                                    rbs.Dispose();

                                    //Grava atributos de exportação
                                    AddRegAppTableRecord("AGKEXPORT");
                                    var rbs2 = new ResultBuffer
                                    {
                                        new((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"),
                                        new((int)DxfCode.ExtendedDataAsciiString,
                                            CLI + "#" + FAZ + "#" + TAL + "#" + GLE + "#" + TIPO)
                                    };
                                    ent.XData = rbs2;
                                    ent.Color = COR;
                                    rbs2.Dispose();

                                    //Insere Identificação nome
                                    if (pl != null)
                                    {
                                        if (pl.Closed)
                                        {
                                            // Unlike classify_objects, the name is fixed here and
                                            // is not read from existing AGKDATA.
                                            AddRegAppTableRecord("AGKDATA");
                                            var rbs3 = new ResultBuffer
                                            {
                                                new((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"),
                                                new((int)DxfCode.ExtendedDataAsciiString, "0#0#0#LIMITE EXTERNO")
                                            };
                                            pl.XData = rbs3;
                                            rbs3.Dispose();
                                        }
                                        else
                                        {
                                            AddRegAppTableRecord("AGKDATA");
                                            var rbs3 = new ResultBuffer
                                            {
                                                new((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"),
                                                new((int)DxfCode.ExtendedDataAsciiString, "0#0#CURVA")
                                            };
                                            pl.XData = rbs3;
                                            rbs3.Dispose();
                                        }
                                    }
                                    else
                                    {
                                        AddRegAppTableRecord("AGKDATA");
                                        var rbs3 = new ResultBuffer
                                        {
                                            new((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"),
                                            new((int)DxfCode.ExtendedDataAsciiString, "0#0#FLAG")
                                        };
                                        ent.XData = rbs3;
                                        rbs3.Dispose();
                                    }
                                }
                            }

                            acTrans.Commit();
                            // UpdateScreen runs after the commit so the new colours become
                            // visible.
                            acEditor.UpdateScreen();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            // Aborting discards the changes to every polyline on the layer, not
                            // only the one that failed.
                            acTrans.Abort();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers regAppName in the RegAppTable, which XData with that name requires. It uses
        /// its own transaction, which is nested when an outer one is active, and commits it. When
        /// the name already exists it commits without any change, so repeated calls leave the table
        /// as it is.
        /// </summary>
        private static void AddRegAppTableRecord(string regAppName)
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            var acTrans = doc.TransactionManager.StartTransaction();
            using (acTrans)
            {
                //Cria appname
                var acRegAppTbl = (RegAppTable)acTrans.GetObject(db.RegAppTableId, OpenMode.ForRead);
                if (!acRegAppTbl.Has(regAppName))
                {
                    // The table was opened for read, so it must be upgraded to write before a
                    // record can be added.
                    acRegAppTbl.UpgradeOpen();
                    var acRegAppTblRec = new RegAppTableRecord();
                    acRegAppTblRec.Name = regAppName;
                    acRegAppTbl.Add(acRegAppTblRec);
                    // Adding the new record to the transaction ties it to the commit, or to the
                    // abort of an enclosing transaction.
                    acTrans.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                }

                acTrans.Commit();
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            GRAVA_LVW();
            // The dialog result is set to Cancel before Close, so the caller sees Cancel; focus
            // then goes back to the drawing view.
            DialogResult = DialogResult.Cancel;
            Close();
            Utils.SetFocusToDwgView();
        }

        private void lvGrupos_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The layer combo and button are enabled only while exactly one group row is selected,
            // which matches the single-row SelectedItems[0] reads in the classify methods.
            if (lvGrupos.SelectedItems.Count == 1)
            {
                cbLayers.Enabled = true;
                btnLayers.Enabled = true;
            }
            else
            {
                cbLayers.Enabled = false;
                btnLayers.Enabled = false;
            }
        }
    }
}
