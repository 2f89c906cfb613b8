/*
 * Assigns classification data (client, farm, field, type and group) to polylines and points in the
 * active drawing and records it through AGENGINE in a file named after the drawing with an .AGM
 * extension. The GOCLA command shows a modal dialog in a loop and acts on the code it then reads
 * from AGENGINE._classificationRet: it applies, removes or runs a theme step until a code ends the
 * loop. AGK2AGM gathers every visible polyline or point that carries AGKEXPORT xdata, enriches it
 * from AGKDATA and AGKFXR xdata, and hands each to AGENGINE.AGE_ADD_CLASSIFICATION.
 * OLDaeApplyClass prompts for a filtered selection and classifies each picked entity with the
 * dialog's values. Each path sets the shared static AGE_CLA_FILENAME before adding records and
 * calls AGE_WRITE_CLASSIFICATION once after all additions, before committing its transaction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Teltano.FieldData;
using AGK_Translation_Loader;

namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        /// GOCLA does nothing unless the license login check passes, and it works only on a drawing
        /// that has been saved under a name; an unnamed drawing gets an information message
        /// instead.
        /// </summary>
        [CommandMethod("GOCLA")]
        public void aeClassification()
        {
            // A failed login returns silently, with no message and no change to the drawing.
            if (Teltano.LicenseSystem.CheckLogin() == false)
            {
                return;
            }

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;

            try
            {
                // The dialog loop below runs only for a named drawing, because the classification
                // file path is built from the drawing's own path.
                if (doc.IsNamedDrawing)
                {
                    bool ok = false;
                    while (ok == false)
                    {

                        // The file name is rebuilt on each pass of the loop, so it always follows
                        // the current drawing path before the dialog opens.
                        if (doc.IsNamedDrawing)
                            AGENGINE.AGE_CLA_FILENAME = Path.GetFullPath(doc.Name);
                        else
                            AGENGINE.AGE_CLA_FILENAME = Path.GetTempPath() + Guid.NewGuid().ToString() + ".dwg";

                        // Only the extension changes, so the file sits beside the drawing; for
                        // example C:\maps\farm.dwg becomes C:\maps\farm.AGM.
                        AGENGINE.AGE_CLA_FILENAME = Path.ChangeExtension(AGENGINE.AGE_CLA_FILENAME, ".AGM");

                        // When a classification file already exists, the two helpers run and the
                        // screen is refreshed so their effect shows before the dialog opens again.
                        if ((File.Exists(AGENGINE.AGE_CLA_FILENAME)))
                        {
                            aePurgeClass();
                            aeZeraTema();
                            ed.UpdateScreen();
                        }

                        // The modal dialog blocks until it closes; its outcome is read afterwards
                        // from AGENGINE._classificationRet, not from a return value.
                        Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new CFT_MANAGER());
                        // Codes 0, 2, 3 and 4 end the loop, with 2 to 4 first running aeTemaClass
                        // with a key. Codes 1 and -1 apply or remove and then show the dialog
                        // again. Any other code shows the dialog again with no action.
                        switch (AGENGINE._classificationRet.RETURN)
                        {
                            case 0:
                                {
                                    ok = true;
                                    break;
                                }
                            case 1:
                                {
                                    // ok stays false, so after applying, the loop repeats and the
                                    // dialog reopens for another classification.
                                    aeApplyClass(AGENGINE._classificationRet);
                                    break;
                                }
                            case 2:
                                {
                                    aeTemaClass("CFTS");
                                    ok = true;
                                    break;
                                }
                            case 3:
                                {
                                    aeTemaClass("TIPOS");
                                    ok = true;
                                    break;
                                }
                            case 4:
                                {
                                    aeTemaClass("GRUPOS");
                                    ok = true;
                                    break;
                                }
                            case -1:
                                {
                                    // As with code 1, removal leaves ok false, so the dialog is
                                    // shown again.
                                    aeRemoveClass();
                                    break;
                                }
                        }
                    }
                }
                else
                {
                    MessageBox.Show(I18n.TXT( "@GOFARM_string6"), I18n.TXT( "@GOFARM_string7"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                // Only AutoCAD runtime exceptions are caught and shown in full; any other
                // exception type propagates out of the command.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Reads the ProductName value from AutoCAD's machine registry root key and touches the
        /// active document's editor, discarding both results; if these steps finish without
        /// throwing, it returns true.
        /// </summary>
        public static bool GerarAGM()
        {
            string rKey = HostApplicationServices.Current.MachineRegistryProductRootKey;
            // The key is opened read-only (false) under HKEY_LOCAL_MACHINE, using the product root
            // path that the host application reports.
            RegistryKey UKey = Autodesk.AutoCAD.Runtime.Registry.LocalMachine.OpenSubKey(rKey, false);

            // The using block disposes the registry key when the block exits, even if reading it
            // throws.
            using (UKey)
            {
                UKey.GetValue("ProductName");
                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                _ = doc.Editor;
            }



            return true;
        }

        /// <summary>
        /// Rebuilds the classification file from the drawing itself: it selects every polyline and
        /// point tagged with AGKEXPORT xdata, with no user prompt, turns each into an APObject, and
        /// writes the result once at the end.
        /// </summary>
        public void AGK2AGM()
        {
            if (GerarAGM() == true)
            {
                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor ed = doc.Editor;
                Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;

                // Same naming rule as in GOCLA: drawing path with the extension changed to .AGM,
                // or a random temp name when the drawing has no name.
                if (doc.IsNamedDrawing)
                    AGENGINE.AGE_CLA_FILENAME = Path.GetFullPath(doc.Name);
                else
                    AGENGINE.AGE_CLA_FILENAME = Path.GetTempPath() + Guid.NewGuid().ToString() + ".dwg";

                AGENGINE.AGE_CLA_FILENAME = Path.ChangeExtension(AGENGINE.AGE_CLA_FILENAME, ".AGM");

                // Matches entities that are LWPOLYLINE or POINT and also have xdata registered
                // under the AGKEXPORT application name.
                SelectionFilter filter = new SelectionFilter(new TypedValue[]
                {
                new TypedValue((int)DxfCode.Operator, "<AND"), //And filter list
                new TypedValue((int)DxfCode.Operator, "<OR"), //Or filter list
                new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), //Entity type
                new TypedValue((int)DxfCode.Start, "POINT"), //Entity type
                new TypedValue((int)DxfCode.Operator, "OR>"),
                new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"), //Xdata application
                new TypedValue((int)DxfCode.Operator, "AND>")
                });


                // SelectAll scans the whole drawing without prompting; if nothing matches, the
                // status is not OK and no file is written.
                PromptSelectionResult resultado = ed.SelectAll(filter);
                if (resultado.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                {

                    ObjectId[] objs = resultado.Value.GetObjectIds();
                    // Entities and layers are only opened ForRead; the transaction reads data, and
                    // the drawing is not edited here.
                    Transaction trans = db.TransactionManager.StartTransaction();

                    using (trans)
                    {

                        try
                        {
                            for (int i = 0; i < objs.Length; i++)
                            {
                                ObjectId id = objs[i];
                                DBObject dbo = trans.GetObject(id, OpenMode.ForRead);
                                Autodesk.AutoCAD.DatabaseServices.Entity ent = dbo as Autodesk.AutoCAD.DatabaseServices.Entity;
                                // The entity's layer is looked up so that entities on frozen
                                // layers or on layers turned off are skipped.
                                LayerTableRecord ltr = (LayerTableRecord)trans.GetObject(ent.LayerId, OpenMode.ForRead);
                                if (!ltr.IsFrozen)
                                {
                                    if (!ltr.IsOff)
                                    {
                                        string dbo_Handle = dbo.Handle.ToString();
                                        // The exact runtime type name is compared, so only plain
                                        // Polyline objects take this branch; every other type
                                        // falls to the point branch below.
                                        if ((dbo.GetType()).ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                                        {
                                            Autodesk.AutoCAD.DatabaseServices.Polyline line = dbo as Autodesk.AutoCAD.DatabaseServices.Polyline;
                                            if (line != null)
                                            {
                                                List<Teltano.FieldData.Point> Coords;
                                                APObject obj;
                                                // A polyline whose ConstantWidth is exactly 50.44 is
                                                // skipped entirely; any other width is processed.
                                                if (line.ConstantWidth != 50.44)
                                                {
                                                    ResultBuffer buf = line.GetXDataForApplication("AGKEXPORT");
                                                    if (buf != null)
                                                    {
                                                        foreach (TypedValue val in buf.AsArray())
                                                        {
                                                            // Type code 1000 is an xdata string. Each such
                                                            // string holds five '#'-separated fields: client,
                                                            // farm, field, group, type; for example
                                                            // "C1#F2#T3#G4#BEX". A string with fewer than five
                                                            // parts throws IndexOutOfRangeException, which the
                                                            // AutoCAD-only catch below does not handle.
                                                            if (val.TypeCode == 1000)
                                                            {
                                                                string[] data = val.Value.ToString().Split('#');
                                                                string client = Convert.ToString(data[0]);
                                                                string farm = Convert.ToString(data[1]);
                                                                string field = Convert.ToString(data[2]);
                                                                string group = Convert.ToString(data[3]);
                                                                string type = Convert.ToString(data[4]);

                                                                double ld = line.GetPoint2dAt(0).GetDistanceTo(line.GetPoint2dAt(line.NumberOfVertices - 1));
                                                                Coords = new List<Teltano.FieldData.Point>();
                                                                // Every vertex becomes a point with Z forced to 0,
                                                                // so any elevation or bulge data is not carried
                                                                // over.
                                                                for (int v = 0; v < line.NumberOfVertices; v++)
                                                                {
                                                                    Coords.Add(new Teltano.FieldData.Point(line.GetPoint2dAt(v).X, line.GetPoint2dAt(v).Y, 0.0));
                                                                }

                                                                // For a closed polyline the first vertex is appended
                                                                // again to close the ring; a closed 4-vertex square
                                                                // yields 5 coordinates.
                                                                if (line.Closed)
                                                                {
                                                                    Coords.Add(new Teltano.FieldData.Point(line.GetPoint2dAt(0).X, line.GetPoint2dAt(0).Y, 0.0));
                                                                }


                                                                obj = new APObject();
                                                                // The entity handle, as a hexadecimal string, is the
                                                                // record's code and ties the record back to this
                                                                // entity.
                                                                obj.Code = dbo_Handle;
                                                                obj.Coords = Coords;
                                                                obj.Client = client;
                                                                obj.Farm = farm;
                                                                obj.Field = field;
                                                                obj.Type = type;
                                                                // The AGKEXPORT group field goes to GroupNr; Group
                                                                // itself is filled from AGKDATA below.
                                                                obj.GroupNr = group;

                                                                // Disposing the buffer does not stop the enclosing
                                                                // foreach, which iterates over the array AsArray
                                                                // already returned; buf is then reused for the next
                                                                // xdata application.
                                                                buf?.Dispose();
                                                                try
                                                                {
                                                                    // GroupSeq stays empty when there is no AGKDATA
                                                                    // string. Otherwise the last '#' field of the last
                                                                    // string wins; "x#S#7" gives group 7.
                                                                    string GroupSeq = "";
                                                                    buf = line.GetXDataForApplication("AGKDATA");
                                                                    if (buf != null)
                                                                    {
                                                                        foreach (TypedValue val2 in buf.AsArray())
                                                                        {
                                                                            if (val2.TypeCode == 1000)
                                                                            {
                                                                                data = val2.Value.ToString().Split('#');
                                                                                group = Convert.ToString(data.Last());
                                                                                GroupSeq = group;

                                                                                // The BIN-to-BIP switch uses the type read from
                                                                                // AGKEXPORT and the second AGKDATA field compared
                                                                                // case-insensitively; with "x#s#7" and type BIN, the
                                                                                // record becomes BIP.
                                                                                if ((type == "BIN") && (data[1].ToUpper() == "S"))
                                                                                {
                                                                                    obj.Type = "BIP";
                                                                                }
                                                                            }
                                                                        }
                                                                        buf.Dispose();
                                                                    }
                                                                    obj.Group = GroupSeq;
                                                                }
                                                                catch
                                                                {
                                                                    // Any failure while reading AGKDATA is ignored; if
                                                                    // it happens before the assignment above, obj.Group
                                                                    // keeps its earlier value.
                                                                    ;
                                                                }

                                                                try
                                                                {

                                                                    // -256730 is a sentinel for "no rate found". Type
                                                                    // code 1040 is an xdata real, and the last real in
                                                                    // AGKFXR overwrites earlier ones.
                                                                    double Rate = -256730;
                                                                    buf = line.GetXDataForApplication("AGKFXR");
                                                                    if (buf != null)
                                                                    {
                                                                        foreach (TypedValue val2 in buf.AsArray())
                                                                        {
                                                                            if (val2.TypeCode == 1040)
                                                                            {
                                                                                Rate = Convert.ToDouble(val2.Value.ToString());
                                                                            }
                                                                        }
                                                                        buf.Dispose();
                                                                    }

                                                                    // The sentinel is turned into a null Rate, so a
                                                                    // missing AGKFXR entry and a parse failure both give
                                                                    // null.
                                                                    if (Rate == -256730)
                                                                        obj.Rate = null;
                                                                    else
                                                                        obj.Rate = Rate;
                                                                }
                                                                catch
                                                                {
                                                                    obj.Rate = null;
                                                                }

                                                                // One record is added for each string value in the
                                                                // AGKEXPORT xdata, so several strings produce
                                                                // several records sharing one handle. All three
                                                                // flags are passed as true, and the export type is
                                                                // the last argument.
                                                                AGENGINE.AGE_ADD_CLASSIFICATION(obj, true, true, true, type);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The point branch mirrors the polyline one, but it
                                            // has no width or layer-independent rules beyond those
                                            // already applied, and it yields a single coordinate.
                                            Autodesk.AutoCAD.DatabaseServices.DBPoint point = dbo as Autodesk.AutoCAD.DatabaseServices.DBPoint;
                                            if (point != null)
                                            {
                                                ResultBuffer buf = point.GetXDataForApplication("AGKEXPORT");
                                                if (buf != null)
                                                {
                                                    foreach (TypedValue val in buf.AsArray())
                                                    {
                                                        if (val.TypeCode == 1000)
                                                        {
                                                            string[] data = val.Value.ToString().Split('#');
                                                            string _Client = Convert.ToString(data[0]);
                                                            string _Farm = Convert.ToString(data[1]);
                                                            string _Field = Convert.ToString(data[2]);
                                                            string _Group = Convert.ToString(data[3]);
                                                            string _Type = Convert.ToString(data[4]);

                                                            var _Coords = new List<Teltano.FieldData.Point>();
                                                            _Coords.Add(new Teltano.FieldData.Point(point.Position.X, point.Position.Y, 0));

                                                            APObject obj = new APObject();
                                                            obj.Code = dbo_Handle;
                                                            obj.Coords = _Coords;
                                                            obj.Client = _Client;
                                                            obj.Farm = _Farm;
                                                            obj.Field = _Field;
                                                            obj.Type = _Type;
                                                            // Unlike polylines, a point's Group starts from the
                                                            // AGKEXPORT group field, and GroupNr is never set.
                                                            obj.Group = _Group;

                                                            buf?.Dispose();
                                                            try
                                                            {
                                                                buf = point.GetXDataForApplication("AGKDATA");
                                                                if (buf != null)
                                                                {
                                                                    foreach (TypedValue val2 in buf.AsArray())
                                                                    {
                                                                        if (val2.TypeCode == 1000)
                                                                        {
                                                                            data = val2.Value.ToString().Split('#');
                                                                            // Each AGKDATA string overwrites the group with its
                                                                            // last '#' field, so the final string wins.
                                                                            _Group = Convert.ToString(data.Last());

                                                                            obj.Group = _Group;

                                                                            if ((_Type == "BIN") && (data[1].ToUpper() == "S"))
                                                                            {
                                                                                obj.Type = "BIP";
                                                                            }
                                                                        }
                                                                    }
                                                                    buf.Dispose();
                                                                }
                                                            }
                                                            catch
                                                            {
                                                                // Failures in reading AGKDATA leave the AGKEXPORT
                                                                // group and type in place.
                                                                ;
                                                            }


                                                            AGENGINE.AGE_ADD_CLASSIFICATION(obj, true, true, true, _Type);

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The file is written once, after all entities are added; commit
                            // follows only if nothing threw before it.
                            AGENGINE.AGE_WRITE_CLASSIFICATION();
                            trans.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            // On an AutoCAD exception the message is shown and the transaction
                            // aborted; if the failure came first, the write above is skipped.
                            MessageBox.Show(ex.Message.ToString());
                            trans.Abort();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Applies the dialog's classification to entities the user picks. The requested type
        /// decides the selection filter and the ObjType mode, and every picked entity is added with
        /// the client, farm, field, type and group from _ret, using the three flags to choose which
        /// parts apply.
        /// </summary>
        public void OLDaeApplyClass(CLASSIFICATION_RET _ret)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;

            string Tipo = _ret.Type;
            bool Ok = false;
            int ObjType = 0;


            if (doc.IsNamedDrawing)
                AGENGINE.AGE_CLA_FILENAME = Path.GetFullPath(doc.Name);
            else
                AGENGINE.AGE_CLA_FILENAME = Path.GetTempPath() + Guid.NewGuid().ToString() + ".dwg";

            // The classification file name is set before selection, so it is updated even when the
            // user later cancels.
            AGENGINE.AGE_CLA_FILENAME = Path.ChangeExtension(AGENGINE.AGE_CLA_FILENAME, ".AGM");

            // This helper receives the three flags from the dialog result before any selection
            // prompt is shown.
            aeEscureceJaClassificados(_ret.b_CFT, _ret.b_Type, _ret.b_Group);
            PromptSelectionResult resultado;

            // When the type is being set, the kind of entity the user may pick depends on the type
            // code; otherwise both polylines and points are allowed (ObjType 4).
            if (_ret.b_Type)
            {
                // These type codes select only closed polylines: DXF group 70 flag 1 means closed
                // and 128 means linetype generation, so 129 is both.
                if ((Tipo == "BEX") || (Tipo == "BIN") || (Tipo == "BIP") || (Tipo == "HBE") || (Tipo == "HBI"))
                {
                    ed.WriteMessage(I18n.TXT( "@GOFARM_string8"));
                    TypedValue[] filterlist = new TypedValue[7];
                    filterlist.SetValue(new TypedValue((int)DxfCode.Operator, "<AND"), 0); //And filter list
                    filterlist.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1); //Entity type
                    filterlist.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 2); //Or filter list
                    // 129 = 1 + 128, so closed polylines match whether or not linetype generation
                    // is on.
                    filterlist.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 129), 3); //Polyline flag
                    filterlist.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 1), 4); //Polyline flag
                    filterlist.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 5);
                    filterlist.SetValue(new TypedValue((int)DxfCode.Operator, "AND>"), 6);
                    SelectionFilter filter = new SelectionFilter(filterlist);
                    resultado = ed.GetSelection(filter);
                    if (resultado.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                    {
                        Ok = true;
                    }
                    ObjType = 2;
                }
                else if ((Tipo == "ADA") || (Tipo == "CAB") || (Tipo == "LAB"))
                {
                    ed.WriteMessage(I18n.TXT( "@GOFARM_string4"));
                    TypedValue[] filterlist = new TypedValue[7];
                    filterlist.SetValue(new TypedValue((int)DxfCode.Operator, "<AND"), 0); //And filter list
                    filterlist.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1); //Entity type
                    filterlist.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 2); //Or filter list
                    filterlist.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 128), 3); //Polyline flag
                    filterlist.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 0), 4); //Polyline flag
                    filterlist.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 5);
                    filterlist.SetValue(new TypedValue((int)DxfCode.Operator, "AND>"), 6);
                    SelectionFilter filter = new SelectionFilter(filterlist);
                    resultado = ed.GetSelection(filter);
                    if (resultado.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                    {
                        Ok = true;
                    }
                    ObjType = 1;
                }
                else
                {
                    // Any other type code restricts the pick to POINT entities (ObjType 0).
                    ed.WriteMessage(I18n.TXT( "@GOFARM_string9"));
                    TypedValue[] filterlist = new TypedValue[1];
                    filterlist.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 0); //Entity type
                    SelectionFilter filter = new SelectionFilter(filterlist);
                    resultado = ed.GetSelection(filter);
                    if (resultado.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                    {
                        Ok = true;
                    }
                    ObjType = 0;
                }
            }
            else
            {
                // Without the type flag, the pick accepts any LWPOLYLINE or POINT, and mode 4
                // expands closed polylines below.
                ed.WriteMessage(I18n.TXT( "@GOFARM_string4"));
                TypedValue[] filterlist = new TypedValue[4];
                filterlist.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 0); //Or filter list
                filterlist.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1); //Entity type
                filterlist.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 2); //Entity type
                filterlist.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 3);
                SelectionFilter filter = new SelectionFilter(filterlist);
                resultado = ed.GetSelection(filter);
                if (resultado.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                {
                    Ok = true;
                }
                ObjType = 4;
            }

            // Ok is false when the user cancels or the selection fails; nothing is added or
            // written in that case.
            if (Ok)
            {
                ObjectId[] objs = resultado.Value.GetObjectIds();
                Transaction trans = db.TransactionManager.StartTransaction();

                using (trans)
                {

                    try
                    {
                        // In mode 4, each closed polyline is replaced in the list by the ids
                        // Ids_Crossing_Polygon returns for it. Open polylines and points are kept
                        // and placed after all of those ids.
                        if (ObjType == 4)
                        {
                            var found = new List<ObjectId>();
                            var toSort = new List<ObjectId>();

                            for (int i = 0; i < objs.Count(); i++)
                            {
                                ObjectId id = objs[i];
                                DBObject dbo = trans.GetObject(id, OpenMode.ForRead);
                                if ((dbo.GetType()).ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                                {
                                    Autodesk.AutoCAD.DatabaseServices.Polyline line = dbo as Autodesk.AutoCAD.DatabaseServices.Polyline;
                                    if (line != null)
                                    {
                                        if (line.Closed)
                                        {
                                            found.AddRange(Ids_Crossing_Polygon(id));
                                        }
                                        else
                                        {
                                            toSort.Add(id);
                                        }
                                    }
                                }
                                else
                                {
                                    toSort.Add(id);
                                }
                            }

                            found.AddRange(toSort);
                            objs = found.ToArray();
                        }

                        for (int i = 0; i < objs.Length; i++)
                        {
                            ObjectId id = objs[i];
                            DBObject dbo = trans.GetObject(id, OpenMode.ForWrite);
                            string dbo_Handle = dbo.Handle.ToString();

                            if ((dbo.GetType()).ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                            {
                                Autodesk.AutoCAD.DatabaseServices.Polyline line = dbo as Autodesk.AutoCAD.DatabaseServices.Polyline;

                                if (line != null)
                                {
                                    // The last argument passed to AGE_ADD_CLASSIFICATION is "ADA"
                                    // for open polylines and "BEX" for closed ones, whatever type
                                    // the dialog chose.
                                    string UTIPO = "ADA";
                                    if (line.Closed)
                                    {
                                        UTIPO = "BEX";
                                    }

                                    double ld = line.GetPoint2dAt(0).GetDistanceTo(line.GetPoint2dAt(line.NumberOfVertices - 1));
                                    var Coords = new List<Teltano.FieldData.Point>();

                                    for (int v = 0; v < line.NumberOfVertices; v++)
                                    {
                                        Coords.Add(new Teltano.FieldData.Point(line.GetPoint2dAt(v).X, line.GetPoint2dAt(v).Y, 0));
                                    }

                                    // The closing vertex is repeated only in mode 2; a closed
                                    // polyline reached in mode 4 keeps just its own vertices, so a
                                    // square gives 4 coordinates instead of 5.
                                    if (ObjType == 2)
                                    {
                                        Coords.Add(new Teltano.FieldData.Point(line.GetPoint2dAt(0).X, line.GetPoint2dAt(0).Y, 0));
                                    }

                                    APObject obj = new APObject();
                                    obj.Code = dbo_Handle;
                                    obj.Coords = Coords;

                                    // All classification fields come from the dialog result, not
                                    // from the entity's xdata, so every picked entity receives the
                                    // same values.
                                    obj.Client = _ret.Client;
                                    obj.Farm = _ret.Farm;
                                    obj.Field = _ret.Field;
                                    obj.Type = _ret.Type;
                                    obj.Group = _ret.Group;


                                    AGENGINE.AGE_ADD_CLASSIFICATION(obj, _ret.b_CFT, _ret.b_Type, _ret.b_Group, UTIPO);
                                }
                            }
                            else
                            {
                                Autodesk.AutoCAD.DatabaseServices.DBPoint point = dbo as Autodesk.AutoCAD.DatabaseServices.DBPoint;
                                if (point != null)
                                {
                                    // Points are always passed with "FLG" as the last argument.
                                    string UTIPO = "FLG";
                                    var Coords = new List<Teltano.FieldData.Point>();
                                    Coords.Add(new Teltano.FieldData.Point(point.Position.X, point.Position.Y, 0));

                                    APObject obj = new APObject();
                                    obj.Code = dbo_Handle;
                                    obj.Coords = Coords;

                                    obj.Client = _ret.Client;
                                    obj.Farm = _ret.Farm;
                                    obj.Field = _ret.Field;
                                    obj.Type = _ret.Type;
                                    obj.Group = _ret.Group;

                                    AGENGINE.AGE_ADD_CLASSIFICATION(obj, _ret.b_CFT, _ret.b_Type, _ret.b_Group, UTIPO);
                                }
                            }
                        }
                        // All records are written in one call after the loop, then the transaction
                        // is committed.
                        AGENGINE.AGE_WRITE_CLASSIFICATION();
                        trans.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        // Only AutoCAD runtime exceptions reach here; the message is shown and the
                        // transaction aborted without writing the file.
                        MessageBox.Show(ex.Message.ToString());
                        trans.Abort();
                    }
                }
            }
        }
    }
}
