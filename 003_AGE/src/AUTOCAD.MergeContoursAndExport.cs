/*
 * Adds AutoCAD commands that merge selected lightweight polylines into polygons, clip guideline
 * polylines against polygons on a covered layer, open a surface dialog, and export drawing
 * geometry together with its coordinate system. The merge, crop, coordinate and export routines
 * each read the document's LISP symbol AGK_PRODUCT_DESCRIPTION, setting it to AGKEZ when reading
 * fails. When it holds any other value, they load layer names, colours or coordinate lookups into
 * static AGENGINE and COORDINATES fields that later steps read. Geometry goes from a selection,
 * through a transaction, into NetTopologySuite coordinate lists, then through an AGENGINE routine
 * and back into the drawing via CriaPlineLayer. Export resolves an EPSG code, derives an .AGM file
 * name, and passes either stored fields or ToFeatureset output to the EXPORT dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using AeccDbMgd;
using Autodesk.AutoCAD.Internal;
using AGInterfaces.Models;
using System.Data.SqlClient;
using Autodesk.Gis.Map.ObjectData;
using Teltano.GeoAPI;
using Teltano.FieldData;
using Autodesk.Gis.Map.Platform;
using AGInterfaces;
using Teltano;
using Autodesk.Gis.Map;
using OSGeo.MapGuide;
using Autodesk.Map.IM.Forms;
using AeccDbMgd.Internal;
using AGE;
using DNYAPI;
using System.IO;

namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        /// Command ARAIO: turns the selected lightweight polylines into coordinate lists, merges
        /// them with AGENGINE.AGE_MERGE and draws each resulting polygon on the fields layer.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("ARAIO")]
        public void merge_polygons()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            try
            {
                // If reading or converting the symbol throws, the catch sets it to AGKEZ, so the
                // comparison below has a value to read.
                string teste = doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString();
            }
            catch
            {
                doc.SetLispSymbol("AGK_PRODUCT_DESCRIPTION", "AGKEZ");
            }

            // With AGKEZ the AGENGINE defaults for the fields layer stay in place; any other value
            // replaces them with the layer name and colour held in LISP symbols.
            if (doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString() != "AGKEZ")
            {
                AGENGINE.LAY_FIELDS = doc.GetLispSymbol("NOM_LAY_TALHOES").ToString();
                AGENGINE.RGB_FIELDS = AGENGINE.AGE_STR2COLOR(doc.GetLispSymbol("COR_LAY_TALHOES").ToString());
            }

            //Create Layer
            string str1 = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("CLAYER").ToString();
            // The layer is created before the prompt, so it exists even if the user then cancels
            // the selection.
            Cria_Layer(AGENGINE.LAY_FIELDS, AGENGINE.RGB_FIELDS);

            // Request for objects to be filtered
            ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@ROADS_string1"));

            // The single DXF start filter keeps the selection to LWPOLYLINE entities; other picked
            // objects are dropped by AutoCAD before the loop sees them.
            TypedValue[] filterlist = new TypedValue[1];
            filterlist.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter filter = new SelectionFilter(filterlist);
            PromptSelectionResult psr;
            psr = ed.GetSelection(filter);

            // If the prompt status is OK, objects were selected
            if (psr.Status == PromptStatus.OK)
            {
                SelectionSet acSSet;
                acSSet = psr.Value;

                Transaction tr = db.TransactionManager.StartTransaction();
                using (tr)
                {
                    try
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.Default;

                        // Each inner list holds one polyline's vertices as 2D coordinates; bulges
                        // and elevation are not carried over.
                        List<List<NetTopologySuite.Geometries.Coordinate>> _linhas = new List<List<NetTopologySuite.Geometries.Coordinate>>();

                        for (int i = 0; i < acSSet.Count; i++)
                        {
                            ObjectId AcObjId = acSSet.GetObjectIds()[i];
                            Polyline poli = tr.GetObject(AcObjId, OpenMode.ForRead) as Polyline;
                            if (poli != null)
                            {
                                NetTopologySuite.Geometries.CoordinateList _pontos = new NetTopologySuite.Geometries.CoordinateList();

                                for (int j = 0; j < poli.NumberOfVertices; j++)
                                {
                                    _pontos.Add(new NetTopologySuite.Geometries.Coordinate(poli.GetPoint2dAt(j).X, poli.GetPoint2dAt(j).Y));
                                }

                                // Only polylines with at least three vertices are passed on, so
                                // two-point segments cannot take part in the merge.
                                if (_pontos.Count > 2)
                                {
                                    _linhas.Add(_pontos);
                                }
                            }
                        }

                        if (_linhas.Count > 0)
                        {
                            // Returns the merged outlines as coordinate lists; the 3 is passed
                            // through as given and its meaning lies inside AGE_MERGE.
                            List<List<NetTopologySuite.Geometries.Coordinate>> _polygons = AGENGINE.AGE_MERGE(_linhas, 3);

                            foreach (List<NetTopologySuite.Geometries.Coordinate> _coordinates in _polygons)
                            {
                                // Each merged outline becomes a new polyline on the fields layer,
                                // with the flag set to true where the crop routine passes false.
                                CriaPlineLayer(_coordinates, AGENGINE.LAY_FIELDS, 0, true, 0);

                                for (int i = 0; i < acSSet.Count; i++)
                                {
                                    ObjectId AcObjId = acSSet.GetObjectIds()[i];
                                    tr.GetObject(AcObjId, OpenMode.ForWrite);
                                }
                            }
                        }

                        System.Windows.Forms.Cursor.Current = Cursors.Default;

                        // Committing makes the new polylines permanent; an AutoCAD exception skips
                        // this, shows its message and aborts, which discards every polyline drawn
                        // in this run.
                        tr.Commit();

                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        tr.Abort();
                    }
                }
            }
        }

        // Crop lines
        private void crop_lines(int QTDLIN, double ESPLIN, bool ROUND)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            // Check for Product Code
            try
            {
                string teste = doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString();
            }
            catch
            {
                doc.SetLispSymbol("AGK_PRODUCT_DESCRIPTION", "AGKEZ");
            }

            // As in the merge command, any product value other than AGKEZ loads both the guideline
            // and crop-line layer names and colours from LISP symbols.
            if (doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString() != "AGKEZ")
            {
                AGENGINE.LAY_GUIDELINES = doc.GetLispSymbol("NOM_LAY_PLANTIO").ToString();
                AGENGINE.RGB_GUIDELINES = AGENGINE.AGE_STR2COLOR(doc.GetLispSymbol("COR_LAY_PLANTIO").ToString());

                AGENGINE.LAY_CROPLINES = doc.GetLispSymbol("NOM_LAY_COLHEITA").ToString();
                AGENGINE.RGB_CROPLINES = AGENGINE.AGE_STR2COLOR(doc.GetLispSymbol("COR_LAY_COLHEITA").ToString());

            }

            Cria_Layer(AGENGINE.LAY_CROPLINES, AGENGINE.RGB_CROPLINES);

            bool NEXT = true;
            // Each pass handles one user selection in its own transaction; cancelling or selecting
            // nothing sets NEXT to false and ends the loop after the screen refresh.
            while (NEXT)
            {
                // Request for objects to be filtered
                ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@FURROWS_string4"));

                // Two filter entries are combined with AND, so only LWPOLYLINE entities on the
                // guidelines layer can be picked.
                TypedValue[] filterlist = new TypedValue[2];
                filterlist.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                filterlist.SetValue(new TypedValue((int)DxfCode.LayerName, AGENGINE.LAY_GUIDELINES), 1);
                SelectionFilter filter = new SelectionFilter(filterlist);
                PromptSelectionResult psr;
                psr = ed.GetSelection(filter);

                List<List<NetTopologySuite.Geometries.Coordinate>> _cover = new List<List<NetTopologySuite.Geometries.Coordinate>>();
                List<List<NetTopologySuite.Geometries.Coordinate>> _linhas = new List<List<NetTopologySuite.Geometries.Coordinate>>();

                // If the prompt status is OK, objects were selected
                if (psr.Status == PromptStatus.OK)
                {
                    // Congelar_Layer is called with false before the SelectAll query and with true
                    // right after it, so the covered layer's state is changed only around that
                    // query.
                    Congelar_Layer(AGENGINE.LAY_COVERED, false);
                    TypedValue[] filterlist2 = new TypedValue[2];
                    filterlist2.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                    filterlist2.SetValue(new TypedValue((int)DxfCode.LayerName, AGENGINE.LAY_COVERED), 1);
                    SelectionFilter filter2 = new SelectionFilter(filterlist2);
                    PromptSelectionResult psr2;
                    // SelectAll needs no user input and gathers every matching polyline on the
                    // covered layer, so each pass clips against all of them, not just the ones in
                    // view.
                    psr2 = ed.SelectAll(filter2);
                    Congelar_Layer(AGENGINE.LAY_COVERED, true);

                    SelectionSet acSSet;
                    acSSet = psr.Value;

                    Transaction tr = db.TransactionManager.StartTransaction();
                    using (tr)
                    {
                        try
                        {
                            System.Windows.Forms.Cursor.Current = Cursors.Default;

                            for (int i = 0; i < acSSet.Count; i++)
                            {
                                ObjectId AcObjId = acSSet.GetObjectIds()[i];
                                Polyline poli = tr.GetObject(AcObjId, OpenMode.ForRead) as Polyline;
                                List<List<NetTopologySuite.Geometries.Coordinate>> polCoordenadas = new List<List<NetTopologySuite.Geometries.Coordinate>>();
                                if (poli != null)
                                {
                                    NetTopologySuite.Geometries.CoordinateList pontos = new NetTopologySuite.Geometries.CoordinateList();

                                    for (int j = 0; j < poli.NumberOfVertices; j++)
                                    {
                                        pontos.Add(new NetTopologySuite.Geometries.Coordinate(poli.GetPoint2dAt(j).X, poli.GetPoint2dAt(j).Y));
                                    }

                                    // Guidelines need only two vertices, since they are lines and
                                    // not areas.
                                    if (pontos.Count > 1)
                                    {
                                        _linhas.Add(pontos);
                                    }
                                }

                            }

                            if (psr2.Status == PromptStatus.OK)
                            {
                                SelectionSet acSSet2;
                                acSSet2 = psr2.Value;
                                for (int i = 0; i < acSSet2.Count; i++)
                                {
                                    ObjectId AcObjId = acSSet2.GetObjectIds()[i];
                                    Polyline poli = tr.GetObject(AcObjId, OpenMode.ForRead) as Polyline;
                                    List<List<NetTopologySuite.Geometries.Coordinate>> polCoordenadas = new List<List<NetTopologySuite.Geometries.Coordinate>>();
                                    if (poli != null)
                                    {
                                        NetTopologySuite.Geometries.CoordinateList pontos = new NetTopologySuite.Geometries.CoordinateList();

                                        for (int j = 0; j < poli.NumberOfVertices; j++)
                                        {
                                            pontos.Add(new NetTopologySuite.Geometries.Coordinate(poli.GetPoint2dAt(j).X, poli.GetPoint2dAt(j).Y));
                                        }
                                        // The first vertex is appended again to close the ring; a
                                        // four-vertex polyline gives five coordinates, and the
                                        // count > 2 test below means at least two vertices are
                                        // needed.
                                        pontos.Add(new NetTopologySuite.Geometries.Coordinate(poli.GetPoint2dAt(0).X, poli.GetPoint2dAt(0).Y));
                                        if (pontos.Count > 2)
                                        {
                                            _cover.Add(pontos);
                                        }
                                    }
                                }
                            }

                            // The line count, spacing and rounding flag given by the caller are
                            // passed through unchanged; when the covered layer query fails, _cover
                            // stays empty and the routine gets no polygons.
                            List<List<NetTopologySuite.Geometries.Coordinate>> _linhasIntercect = AGENGINE.AGE_CROP_LINES(_linhas, _cover, QTDLIN, ESPLIN, ROUND);


                            for (int i = 0; i < _linhasIntercect.Count; i++)
                            {
                                List<NetTopologySuite.Geometries.Coordinate> _coordinates = new List<NetTopologySuite.Geometries.Coordinate>();
                                for (int j = 0; j < _linhasIntercect[i].Count; j++)
                                {
                                    // Only X and Y are copied into the new coordinates.
                                    _coordinates.Add(new NetTopologySuite.Geometries.Coordinate(_linhasIntercect[i][j].X, _linhasIntercect[i][j].Y));
                                }

                                // Results with no points are skipped, so no empty polyline is
                                // drawn.
                                if (_coordinates.Count > 0)
                                {
                                    CriaPlineLayer(_coordinates, AGENGINE.LAY_CROPLINES, 0, false, 0);
                                }

                            }

                            System.Windows.Forms.Cursor.Current = Cursors.Default;
                            // Commit happens once per pass, so earlier passes stay in the drawing
                            // even if a later pass aborts.
                            tr.Commit();

                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                            tr.Abort();
                        }
                    }

                }
                else
                {
                    NEXT = false;
                }
                // Redrawing after each pass shows the new crop lines before the next prompt.
                ed.UpdateScreen();
            }
        }

        // Graphical User Interface
        [Autodesk.AutoCAD.Runtime.CommandMethod("GOCRV")]
        public void aeContours()
        {
            // Check for Login
            if (!Teltano.LicenseSystem.CheckLogin())
            {
                return;
            }
            try
            {
                // The dialog is modal, so the code below runs only after it closes, and its choice
                // is read from the shared AGENGINE._surfaceRet object that the dialog fills.
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new SURFACE());


                // RETURN 1 calls DNY, 2 calls aeMapsSurface, both with the DV and MAXSZ values
                // from the dialog; any other value, such as a cancel, does nothing.
                int _result = AGENGINE._surfaceRet.RETURN;

                if (_result == 1)
                {
                    DNY(AGENGINE._surfaceRet.DV, AGENGINE._surfaceRet.MAXSZ);

                }

                if (_result == 2)
                {
                    aeMapsSurface(AGENGINE._surfaceRet.DV, AGENGINE._surfaceRet.MAXSZ);
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }

        }


        /// <summary>
        /// Sets COORDINATES.AE_EPSG_CODE and AE_EPSG_DESCRIPTION from two semicolon-separated
        /// config tables, keyed by the current Map's coordinate system code; it does this only when
        /// the product symbol is not AGKEZ and GerarAGM returns true.
        /// </summary>
        public static void COORDS_A2G()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            // Check for Product Code
            try
            {
                string teste = doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString();
            }
            catch
            {
                doc.SetLispSymbol("AGK_PRODUCT_DESCRIPTION", "AGKEZ");
            }

            if (doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString() != "AGKEZ")
            {
                if (GerarAGM())
                {
                    MgCoordinateSystemCatalog mgCSCatalog = new MgCoordinateSystemFactory().GetCatalog();
                    MgCoordinateSystemDictionary mgCSDictionary = mgCSCatalog.GetCoordinateSystemDictionary();
                    string wktCurrentMap = AcMapMap.GetCurrentMap().GetMapSRS();

                    // The coordinate system is built from the current map's WKT so that its CsCode
                    // can be matched against the first table.
                    MgCoordinateSystem csMap = new MgCoordinateSystemFactory().Create(wktCurrentMap);
                    Int32 xx = csMap.GetEpsgCode();
                    string teste = xx.ToString();

                    if (File.Exists(@"c:\teltano\agengine\config\COORDS_TABLE.txt"))
                    {
                        foreach (string line in System.IO.File.ReadLines(@"c:\teltano\agengine\config\COORDS_TABLE.txt"))
                        {
                            string[] split = line.Split(';');
                            // Matching trims spaces and ignores case; each matching line
                            // overwrites the code, so the last matching line in the file wins.
                            if (split[0].Trim(' ').ToUpper() == csMap.CsCode.ToUpper())
                            {
                                COORDINATES.AE_EPSG_CODE = split[1].Trim(' ').ToUpper();
                            }
                        }
                    }

                    if (File.Exists(@"c:\teltano\agengine\config\coordinate_systems.txt"))
                    {
                        foreach (string line in File.ReadLines(@"c:\teltano\agengine\config\coordinate_systems.txt"))
                        {
                            string[] split = line.Split(';');
                            // The second table is keyed by the EPSG code found above, or by
                            // whatever AE_EPSG_CODE already held if the first table had no match,
                            // and again the last match wins.
                            if (split[0].Trim(' ').ToUpper() == COORDINATES.AE_EPSG_CODE.Trim(' ').ToUpper())
                            {
                                COORDINATES.AE_EPSG_DESCRIPTION = split[1].Trim(' ').ToUpper();
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Command k60EXP: after a login check, resolves the EPSG code, builds the .AGM file name
        /// from the drawing, and opens the EXPORT dialog with either the stored fields or the
        /// selected geometry.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("k60EXP")]
        public void aeExport()
        {
            // Check for Login
            if (!Teltano.LicenseSystem.CheckLogin())
            {
                return;
            }
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            try
            {
                AGENGINE._CLA_DATA = new CLASSIFICATION_DATA();
                // NOT FOUND acts as a marker: only reading the AGE_CS record changes it to FOUND,
                // and that decides whether the fallback keys below are used.
                COORDINATES.AE_EPSG_DESCRIPTION = "NOT FOUND";
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // GetAt throws when the drawing has no AGE_CS entry. The catch below swallows
                    // that, and AE_EPSG_DESCRIPTION then stays NOT FOUND.
                    ObjectId acDBdictRecId = (tr.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForWrite) as DBDictionary).GetAt("AGE_CS");
                    Xrecord acXrecGrpObj = tr.GetObject(acDBdictRecId, OpenMode.ForRead) as Xrecord;
                    ResultBufferEnumerator iter = acXrecGrpObj.Data.GetEnumerator();
                    // Every value in the Xrecord overwrites the code, so the last entry in the
                    // result buffer is the one used.
                    while (iter.MoveNext())
                    {
                        COORDINATES.AE_EPSG_CODE = iter.Current.Value.ToString();
                        COORDINATES.AE_EPSG_DESCRIPTION = "FOUND";
                    }

                    tr.Commit();
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception)
            {

            }

            // Without an AGE_CS record, the code and description come from AGE_GETKEY with keys
            // COO_01 and COO_02, using the given literals as defaults.
            if (COORDINATES.AE_EPSG_DESCRIPTION != "FOUND")
            {
                COORDINATES.AE_EPSG_CODE = AGENGINE.AGE_GETKEY("COO_01", "31982");
                COORDINATES.AE_EPSG_DESCRIPTION = AGENGINE.AGE_GETKEY("COO_02", "SIRGAS 2000 / UTM zone 22S");

            }

            // Check for Product Code
            try
            {
                string teste = doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString();
            }
            catch
            {
                doc.SetLispSymbol("AGK_PRODUCT_DESCRIPTION", "AGKEZ");
            }

            try
            {
                if (doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString() != "AGKEZ")
                {
                    // This runs after the AGE_CS lookup, so a match in the config tables can
                    // replace the code read from the drawing.
                    COORDS_A2G();
                }

                // gerar SQLite
                AGK2AGM();

                // file name and path
                if (doc.IsNamedDrawing)
                {
                    // For an unnamed drawing AGE_CLA_FILENAME keeps its earlier value; only the
                    // extension is changed below.
                    AGENGINE.AGE_CLA_FILENAME = Path.GetFullPath(doc.Name);
                }

                // For example, C:\maps\farm.dwg becomes C:\maps\farm.AGM.
                AGENGINE.AGE_CLA_FILENAME = Path.ChangeExtension(AGENGINE.AGE_CLA_FILENAME, ".AGM");

                if (File.Exists(AGENGINE.AGE_CLA_FILENAME))
                {

                    // With an existing .AGM file, Yes exports the fields read from that file, No
                    // falls back to exporting a fresh selection, and Cancel returns with nothing
                    // exported.
                    DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(AGK_Translation_Loader.I18n.TXT("@GOFARM_string1"), AGK_Translation_Loader.I18n.TXT("@GOFARM_string2"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                    else if (dialogResult == DialogResult.Yes)
                    {
                        List<Teltano.FieldData.Field> fields = CLASSIFICATION_DATA.ToLFields(AGENGINE.AGE_CLA_FILENAME);
                        AGInterfaces.EXPORT exp = new AGInterfaces.EXPORT(AUTOCAD.secret, Convert.ToInt32(COORDINATES.AE_EPSG_CODE), fields, false);
                        exp.ShowDialog();
                    }
                    else if (dialogResult == DialogResult.No)
                    {
                        ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@GOFARM_string4"));
                        // The <OR and OR> operator entries wrap the two start codes, so the
                        // selection accepts both LWPOLYLINE and POINT entities.
                        TypedValue[] filterlist = new TypedValue[4];
                        filterlist.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 0);
                        filterlist.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
                        filterlist.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 2);
                        filterlist.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 3);
                        SelectionFilter filter = new SelectionFilter(filterlist);

                        PromptSelectionResult psrPOINT = ed.GetSelection(filter);

                        // IF POINTS WERE FOUND
                        if (psrPOINT.Status == PromptStatus.OK)
                        {
                            // The selection is converted into polygon, line and point featuresets
                            // that carry the resolved EPSG code.
                            List<Featureset> fsets = ToFeatureset(psrPOINT.Value, Convert.ToInt32(COORDINATES.AE_EPSG_CODE));
                            AGInterfaces.EXPORT exp = new AGInterfaces.EXPORT(AUTOCAD.secret, Convert.ToInt32(COORDINATES.AE_EPSG_CODE), fsets, false);
                            exp.ShowDialog();
                        }
                        // IF CANCEL OR NO ITEM FOUND
                        else
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // With no .AGM file present, the flow is the same as choosing No above.
                    ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@GOFARM_string4"));
                    TypedValue[] filterlist = new TypedValue[4];
                    filterlist.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 0);
                    filterlist.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
                    filterlist.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 2);
                    filterlist.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 3);
                    SelectionFilter filter = new SelectionFilter(filterlist);

                    PromptSelectionResult psrPOINT = ed.GetSelection(filter);

                    // IF POINTS WERE FOUND
                    if (psrPOINT.Status == PromptStatus.OK)
                    {
                        List<Featureset> fsets = ToFeatureset(psrPOINT.Value, Convert.ToInt32(COORDINATES.AE_EPSG_CODE));
                        AGInterfaces.EXPORT exp = new AGInterfaces.EXPORT(AUTOCAD.secret, Convert.ToInt32(COORDINATES.AE_EPSG_CODE), fsets, false);
                        exp.ShowDialog();
                    }
                    // IF CANCEL OR NO ITEM FOUND
                    else
                    {
                        return;
                    }
                }

            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                MessageBox.Show("Export Error: " + ex.Message.ToString());
            }

        }

        /// <summary>
        /// Converts a selection into three featuresets with the given EPSG code and returns them in
        /// the order polygons, lines, points; all three are returned even when some are empty.
        /// </summary>
        private static List<Featureset> ToFeatureset(SelectionSet sel, int EPSG)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            // Object data tables of the active Map project supply each feature's attributes
            // through LeTabelaOD.
            Tables tables = HostMapApplicationServices.Application.ActiveProject.ODTables;
            Featureset fpoints = new Featureset(Teltano.GeoAPI.GeometryType.Point);
            fpoints.EPSG = EPSG;
            Featureset flines = new Featureset(Teltano.GeoAPI.GeometryType.LineString);
            flines.EPSG = EPSG;
            Featureset fpolys = new Featureset(Teltano.GeoAPI.GeometryType.Polygon);
            fpolys.EPSG = EPSG;
            using (Transaction acTrans = db.TransactionManager.StartTransaction())
            {
                for (int i = 0; i < sel.Count; i++)
                {
                    ObjectId AcObjId = sel.GetObjectIds()[i];
                    DBObject poli = acTrans.GetObject(AcObjId, OpenMode.ForRead);
                    // The exact runtime type name is compared, so only plain DBPoint and Polyline
                    // objects are converted and every other entity in the selection is ignored.
                    if (poli.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.DBPoint")
                    {
                        DBPoint dbpt = poli as DBPoint;
                        if (dbpt != null)
                        {
                            Teltano.FieldData.Point fdPoint = new Teltano.FieldData.Point(dbpt.Position.X, dbpt.Position.Y, (double)dbpt.Position.Z);
                            Teltano.GeoAPI.Point p = new Teltano.GeoAPI.Point
                            {
                                point = fdPoint
                            };
                            foreach (Teltano.GeoAPI.Attribute attr in LeTabelaOD(tables, AcObjId))
                            {
                                p.Attributes.Add(attr);
                            }
                            // LAYER is added after the object data attributes, so it is always the
                            // last attribute on each feature.
                            p.Attributes.Add(new Teltano.GeoAPI.Attribute("LAYER", dbpt.Layer));

                            fpoints.AddFeature(p);
                        }
                    }
                    if (poli.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                    {
                        Polyline pline = poli as Polyline;
                        // Open polylines become line features and closed ones become polygons;
                        // bulges are ignored and only vertex positions are kept.
                        if (pline.Closed == false)
                        {

                            List<Teltano.FieldData.Point> pointk = new List<Teltano.FieldData.Point>();
                            for (int j = 0; j < pline.NumberOfVertices; j++)
                            {
                                pointk.Add(new Teltano.FieldData.Point()
                                {
                                    X = pline.GetPoint3dAt(j).X,
                                    Y = pline.GetPoint3dAt(j).Y,
                                    Z = pline.GetPoint3dAt(j).Z
                                });
                            }
                            Teltano.GeoAPI.Line l = new Teltano.GeoAPI.Line();
                            l.Points = pointk;
                            foreach (Teltano.GeoAPI.Attribute attr in LeTabelaOD(tables, AcObjId))
                            {
                                l.Attributes.Add(attr);
                            }
                            l.Attributes.Add(new Teltano.GeoAPI.Attribute("LAYER", pline.Layer));

                            flines.AddFeature(l);
                        }
                        else if (pline.Closed == true)
                        {
                            List<Teltano.FieldData.Point> pointk = new List<Teltano.FieldData.Point>();
                            for (int j = 0; j < pline.NumberOfVertices; j++)
                            {
                                pointk.Add(new Teltano.FieldData.Point()
                                {
                                    X = pline.GetPoint3dAt(j).X,
                                    Y = pline.GetPoint3dAt(j).Y,
                                    Z = pline.GetPoint3dAt(j).Z
                                });
                            }
                            Teltano.GeoAPI.Polygon p = new Teltano.GeoAPI.Polygon();
                            // The outer ring lists each vertex once, without repeating the first
                            // point at the end, unlike the cover rings built in crop_lines.
                            p.OuterRing = pointk;
                            foreach (Teltano.GeoAPI.Attribute attr in LeTabelaOD(tables, AcObjId))
                            {
                                p.Attributes.Add(attr);
                            }
                            p.Attributes.Add(new Teltano.GeoAPI.Attribute("LAYER", pline.Layer));

                            fpolys.AddFeature(p);
                        }
                    }
                }
            }

            return new List<Featureset>
            {
                fpolys, flines, fpoints
            };

        }
    }
}
