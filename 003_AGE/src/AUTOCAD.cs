/*
 * Provides AutoCAD commands and helpers for license status and agricultural line layout. The
 * license commands publish login state to AutoLISP through the _AGKLICINFO# symbol, and the
 * helpers create, color, freeze or highlight layers and store a coordinate system code in the
 * drawing. Two routines turn selected polylines into headland and obstacle-avoiding lines, sharing
 * layer names and colors through AGENGINE's static fields. Each routine first settles
 * AGK_PRODUCT_DESCRIPTION, makes sure its target layers exist, then loops: it converts polylines
 * into NetTopologySuite coordinate lists, lets AGENGINE compute the geometry, and draws the
 * results with CriaPlineLayer until the user ends the selection.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        /// LIC command: initializes the license provider and shows its authorization flag as True
        /// or False in a message box.
        /// </summary>
        [CommandMethod("LIC")]

        public void Lic()
        {
            // Initialization comes first so that the flag read on the next line reflects this
            // call; the key comes from the secret field of this partial class.
            Teltano.Licensing.LicenseProvider.Initialize(AUTOCAD.secret, "c:\\Teltano\\AgroCAD\\DLLs");
            _ = MessageBox.Show(Teltano.Licensing.LicenseProvider.autorized.ToString());
        }

        /// <summary>
        /// Command that publishes the current login info to AutoLISP in _AGKLICINFO#, leaving the
        /// symbol nil when no info is returned.
        /// </summary>
        [CommandMethod("kll63n53")]
        public void Check_Login()
        {
            
            Document Doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = Doc.Editor;
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = Doc.Database;
          
            

            // The symbol is reset to nil before the check so that, if CheckLogin2 throws, LISP
            // code never sees info left over from an earlier call.
            Doc.SetLispSymbol("_AGKLICINFO#", (object)new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)LispDataType.Nil));

            (_, string value) = Teltano.LicenseSystem.CheckLogin2();
            // Only the second tuple element is used; a null string maps to a LISP nil rather than
            // to a string value.
            if (value is not null)
            Doc.SetLispSymbol("_AGKLICINFO#", value);
            else
            Doc.SetLispSymbol("_AGKLICINFO#", (object)new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)LispDataType.Nil));

        }

        /// <summary>
        /// Command that logs out and clears _AGKLICINFO# once the license system confirms that no
        /// session remains.
        /// </summary>
        [CommandMethod("kl060u7")]
        public void Check_Logout()
        {

            Document Doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = Doc.Editor;
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = Doc.Database;

            Teltano.LicenseSystem.Logout("Logout");

            // The symbol is cleared only when IsLogged reports no session; if a session is still
            // reported, the previous value stays in place.
            if (!Teltano.LicenseSystem.IsLogged())
            {
                Doc.SetLispSymbol("_AGKLICINFO#", (object)new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)LispDataType.Nil));
            }

        }

        /// <summary>
        /// Records a coordinate system code in the COORDINATES statics and as an Xrecord named
        /// AGE_CS in the drawing's named objects dictionary, so the code is saved with the drawing
        /// file.
        /// </summary>
        public void Gravar_Sistema_Coordenadas(string EPSGCODE, string DESCRIPTION)
        {
            Document Doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = Doc.Database;
            Editor ed = Doc.Editor;

            // Only spaces are trimmed from both ends and the result is uppercased, e.g. "  ab c "
            // becomes "AB C"; inner spaces, tabs and other whitespace are kept.
            string char1 = " ";
            char chr1 = char.Parse(char1);
            COORDINATES.AE_EPSG_CODE = ((EPSGCODE.Trim(chr1)).ToUpper());
            // The description is kept only in memory; it is not written to the Xrecord below.
            COORDINATES.AE_EPSG_DESCRIPTION = DESCRIPTION;
            // The statics are set before this block, so they keep the new values even when writing
            // to the drawing fails and the AutoCAD exception is swallowed.
            try
            {

                //Cria novo Xrecord
                using (Autodesk.AutoCAD.DatabaseServices.Transaction Txn2 = acCurDb.TransactionManager.StartTransaction())
                {
                    Autodesk.AutoCAD.DatabaseServices.DBDictionary ndb = (Autodesk.AutoCAD.DatabaseServices.DBDictionary)Txn2.GetObject(acCurDb.NamedObjectsDictionaryId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
                    Autodesk.AutoCAD.DatabaseServices.Xrecord Mascara = new Autodesk.AutoCAD.DatabaseServices.Xrecord();
                    // The Xrecord data holds two values in this order: the 16-bit integer 1000,
                    // then the code text. Any reader of AGE_CS must expect that layout.
                    Autodesk.AutoCAD.DatabaseServices.TypedValue[] acTypValAr = new Autodesk.AutoCAD.DatabaseServices.TypedValue[2];
                    acTypValAr.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Int16, 1000), 0);
                    acTypValAr.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Text, COORDINATES.AE_EPSG_CODE), 1);
                    Mascara.Data = new Autodesk.AutoCAD.DatabaseServices.ResultBuffer(acTypValAr);
                    // SetAt replaces any existing AGE_CS entry, so calling this twice leaves only
                    // the latest code in the dictionary.
                    ndb.SetAt("AGE_CS", Mascara);
                    // The new Xrecord must be registered with the transaction so that it is
                    // committed together with the dictionary change.
                    Txn2.AddNewlyCreatedDBObject(Mascara, true);
                    Txn2.Commit();
                }

            }
            catch (Autodesk.AutoCAD.Runtime.Exception)
            {
            }
        }

        /// <summary>
        /// Freezes or thaws a layer by name, first creating it with default properties when it does
        /// not exist.
        /// </summary>
        public static void Congelar_Layer(string @sLayerName, bool @bCongelar)
        {
            Autodesk.AutoCAD.ApplicationServices.Document AcDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = AcDoc.Database;


            using (Autodesk.AutoCAD.DatabaseServices.Transaction Trans = acCurDb.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.LayerTable acLyrTbl;
                // The table is opened for read and upgraded to write only when a new layer has to
                // be added.
                acLyrTbl = Trans.GetObject(acCurDb.LayerTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTable;
                Autodesk.AutoCAD.DatabaseServices.LayerTableRecord acLyrTblRec;
                if (!acLyrTbl.Has(sLayerName))
                {
                    acLyrTblRec = new Autodesk.AutoCAD.DatabaseServices.LayerTableRecord();
                    acLyrTblRec.Name = sLayerName;
                    acLyrTbl.UpgradeOpen();
                    acLyrTbl.Add(acLyrTblRec);
                    Trans.AddNewlyCreatedDBObject(acLyrTblRec, true);
                }
                else
                {
                    acLyrTblRec = Trans.GetObject(acLyrTbl[sLayerName], Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.LayerTableRecord;
                }
                // This applies in both branches, so a newly created layer also gets the requested
                // frozen state.
                acLyrTblRec.IsFrozen = @bCongelar;
                Trans.Commit();
            }
            // The regen runs after the commit so that the display reflects the frozen or thawed
            // layer.
            AcDoc.Editor.Regen();
        }

        /// <summary>
        /// Highlights each selected entity as a polyline inside one transaction. Any exception,
        /// including one raised when an entity does not cast to Polyline, aborts the transaction
        /// and is absorbed without a message.
        /// </summary>
        public static void Destacar_Objetos(Autodesk.AutoCAD.EditorInput.SelectionSet SS, Autodesk.AutoCAD.DatabaseServices.Database db)
        {

            Autodesk.AutoCAD.DatabaseServices.Transaction Txn = db.TransactionManager.StartTransaction();
            using (Txn)
            {
                try
                {
                    for (int i = 0; i < SS.Count; i++)
                    {
                        Autodesk.AutoCAD.DatabaseServices.ObjectId id = SS.GetObjectIds()[i];
                        Autodesk.AutoCAD.DatabaseServices.Polyline PL = Txn.GetObject(id, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                        PL.Highlight();
                    }
                    Txn.Commit();
                }
                catch
                {
                    Txn.Abort();
                }


            }
        }

        /// <summary>
        /// Creates a layer with the given color, or recolors the layer when one of that name
        /// already exists. Only the red, green and blue bytes are used, so the alpha value has no
        /// effect.
        /// </summary>
        public static void Cria_Layer(string @layName, System.Drawing.Color @layColor)
        {

            Autodesk.AutoCAD.ApplicationServices.Document AcDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = AcDoc.Database;
            Editor ed = AcDoc.Editor;



            byte r = layColor.R;
            byte g = layColor.G;
            byte b = layColor.B;



            Autodesk.AutoCAD.DatabaseServices.Transaction Trans1 = acCurDb.TransactionManager.StartTransaction();
            using (Trans1)
            {
                Autodesk.AutoCAD.DatabaseServices.LayerTable acLyrTbl;
                // The table is opened ForRead; UpgradeOpen switches it to write only in the create
                // branch, while the existing-layer branch opens just the record ForWrite.
                acLyrTbl = (Autodesk.AutoCAD.DatabaseServices.LayerTable)Trans1.GetObject(acCurDb.LayerTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);

                if (acLyrTbl.Has(layName) == false)
                {
                    Autodesk.AutoCAD.DatabaseServices.LayerTableRecord acLyrTblRec = new Autodesk.AutoCAD.DatabaseServices.LayerTableRecord();
                    acLyrTblRec.Name = layName;
                    acLyrTblRec.Color = Autodesk.AutoCAD.Colors.Color.FromRgb(r, g, b);
                    acLyrTbl.UpgradeOpen();
                    acLyrTbl.Add(acLyrTblRec);
                    Trans1.AddNewlyCreatedDBObject(acLyrTblRec, true);
                }
                else
                {
                    Autodesk.AutoCAD.DatabaseServices.LayerTableRecord acLyrTblRec;
                    acLyrTblRec = Trans1.GetObject(acLyrTbl[layName], Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.LayerTableRecord;
                    acLyrTblRec.Color = Autodesk.AutoCAD.Colors.Color.FromRgb(r, g, b);
                }
                // One commit covers either branch, so afterwards the layer exists with the
                // requested color.
                Trans1.Commit();
            }

        }

        /// <summary>
        /// Repeatedly asks the user for boundaries and draws the four result groups from
        /// AGENGINE.AGE_HEADLANDS. The numeric and flag parameters are passed unchanged to that
        /// call.
        /// </summary>
        private void headlands(int @NLIN, double @SPC, bool @WITHCROP, double @QTDCROP, double @SPCCROP, bool @ROUND)
        {
            Document IDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = IDoc.Editor;
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = IDoc.Database;

            // If the product symbol cannot be read or turned into text, it is set to AGKEZ so that
            // the comparison below has a value to test.
            try { 
                var ver = IDoc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString();
            }
            catch
            {
                IDoc.SetLispSymbol("AGK_PRODUCT_DESCRIPTION", "AGKEZ");
            }

            // For any product other than AGKEZ, the guideline and crop-line layer names and colors
            // come from LISP symbols; for AGKEZ the current AGENGINE values are kept. The field
            // and covered layers are never taken from LISP here.
            if(IDoc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString() != "AGKEZ")
            {
                AGENGINE.LAY_GUIDELINES = IDoc.GetLispSymbol("NOM_LAY_PLANTIO").ToString();
                AGENGINE.RGB_GUIDELINES = AGENGINE.AGE_STR2COLOR(IDoc.GetLispSymbol("COR_LAY_PLANTIO").ToString());
                AGENGINE.LAY_CROPLINES = IDoc.GetLispSymbol("NOM_LAY_COLHEITA").ToString();
                AGENGINE.RGB_CROPLINES = AGENGINE.AGE_STR2COLOR(IDoc.GetLispSymbol("COR_LAY_COLHEITA").ToString());
            }
             
            Convert.ToInt32(IDoc.GetLispSymbol("PULAORI"));

            // All four target layers are created or recolored before any selection, so the drawing
            // calls below find them already in place.
            Cria_Layer(AGENGINE.LAY_GUIDELINES, AGENGINE.RGB_GUIDELINES);
            Cria_Layer(AGENGINE.LAY_CROPLINES, AGENGINE.RGB_CROPLINES);
            Cria_Layer(AGENGINE.LAY_FIELDS, AGENGINE.RGB_FIELDS);
            Cria_Layer(AGENGINE.LAY_COVERED, AGENGINE.RGB_COVERED);


            // Each pass handles one selection; any status other than OK, such as a cancel, sets
            // fim and ends the command.
            bool fim = false;
            while (fim == false)
            {
                Autodesk.AutoCAD.DatabaseServices.TypedValue[] acTypValAr = new Autodesk.AutoCAD.DatabaseServices.TypedValue[2];
                acTypValAr.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Start, "LWPOLYLINE"), 0);
                acTypValAr.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.LayerName, AGENGINE.LAY_FIELDS), 1);

                SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
                PromptSelectionResult acSSPrompt;
                acSSPrompt = ed.GetSelection();

                // A fresh list is made on each pass, so every selection is processed independently
                // of earlier ones.
                List<List<Coordinate>> Points = new List<List<Coordinate>>();

                if (acSSPrompt.Status == PromptStatus.OK)
                {

                    SelectionSet SS = acSSPrompt.Value;

                    Autodesk.AutoCAD.DatabaseServices.Transaction Txn = acCurDb.TransactionManager.StartTransaction();
                    using (Txn)
                    {

                        try
                        {
                            Cursor.Current = Cursors.Default;                                                       
                            for (int i = 0; i < SS.Count; i++)
                            {
                                Autodesk.AutoCAD.DatabaseServices.ObjectId id = SS.GetObjectIds()[i];
                                // The as cast gives null for entities that are not polylines, and
                                // these are skipped below.
                                Autodesk.AutoCAD.DatabaseServices.Polyline PL = Txn.GetObject(id, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Polyline;

                                List<List<Coordinate>> Headlands = new List<List<Coordinate>>();

                                if (PL is not null)
                                {
                                    CoordinateList Coord = new CoordinateList();
                                    for (int j = 0; j < PL.NumberOfVertices; j++)
                                    { Coord.Add(new Coordinate(PL.GetPoint2dAt(j).X, PL.GetPoint2dAt(j).Y)); }
                                    // The first vertex is appended again to close the ring, e.g.
                                    // vertices A,B,C,D become A,B,C,D,A. This happens whether or
                                    // not the polyline is flagged closed.
                                    Coord.Add(new Coordinate(PL.GetPoint2dAt(0).X, PL.GetPoint2dAt(0).Y));

                                    // A ring with a single coordinate is not passed to the engine.
                                    if (Coord.Count > 1)
                                        Points.Add(Coord);
                                }
                            }

                            List<List<Coordinate>> Res = new List<List<Coordinate>>();
                            List<List<Coordinate>> Res2 = new List<List<Coordinate>>();
                            List<List<Coordinate>> Res3 = new List<List<Coordinate>>();
                            List<List<Coordinate>> Res4 = new List<List<Coordinate>>();
                            (Res, Res2, Res3, Res4) = AGENGINE.AGE_HEADLANDS(Points, NLIN, SPC, WITHCROP, QTDCROP, SPCCROP, ROUND);

                            // Each path is copied into new coordinates built from X and Y only
                            // before drawing, so no other ordinate values reach the drawing.
                            for (int i = 0; i < Res.Count; i++)
                            { 
                                List<Coordinate> TEST = new List<Coordinate>();
                                for (int j = 0; j < Res[i].Count; j++)
                                    TEST.Add(new Coordinate(Res[i][j].X, Res[i][j].Y));
                                CriaPlineLayer(TEST, AGENGINE.LAY_GUIDELINES);
                            }

                            for (int i = 0; i < Res2.Count; i++)
                            {
                                List<Coordinate> TEST = new List<Coordinate>();
                                for (int j = 0; j < Res2[i].Count; j++)
                                    TEST.Add(new Coordinate(Res2[i][j].X, Res2[i][j].Y));
                                CriaPlineLayer(TEST, AGENGINE.LAY_CROPLINES);
                            }

                            for (int i = 0; i < Res3.Count; i++)
                            {
                                List<Coordinate> TEST = new List<Coordinate>();
                                for (int j = 0; j < Res3[i].Count; j++)
                                    TEST.Add(new Coordinate(Res3[i][j].X, Res3[i][j].Y));
                                // Field paths use the extra arguments 0 and true, the same as the
                                // second drawing of each fourth-group path.
                                CriaPlineLayer(TEST, AGENGINE.LAY_FIELDS, 0, true);
                            }

                            for (int i = 0; i < Res4.Count; i++)
                            {
                                List<Coordinate> TEST = new List<Coordinate>();
                                for (int j = 0; j < Res4[i].Count; j++)
                                    TEST.Add(new Coordinate(Res4[i][j].X, Res4[i][j].Y));
                                // Each path in the fourth group is drawn twice: once on the
                                // covered layer with argument 1, then once on the field layer like
                                // the third group.
                                CriaPlineLayer(TEST, AGENGINE.LAY_COVERED,1);
                                CriaPlineLayer(TEST, AGENGINE.LAY_FIELDS,0,true);
                            }


                            Cursor.Current = Cursors.Default;
                            Txn.Commit();

                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            // Only AutoCAD runtime exceptions are shown and aborted here; any
                            // other exception type leaves the method and ends the loop.
                            MessageBox.Show(ex.Message.ToString());
                            Txn.Abort();
                        }
                    }
                }
                else
                {
                    fim = true;
                }

                // The screen is refreshed after every pass, including the final pass that ends the
                // loop.
                ed.UpdateScreen();
            }
        }
        /// <summary>
        /// Rebuilds guidelines and crop lines around closed polylines picked by the user. Existing
        /// lines are read and erased, passed with the obstacle rings to AGENGINE.AGE_OBSTACLES, and
        /// the returned lines are drawn back on their layers. The numeric and flag parameters go
        /// straight to that call.
        /// </summary>
        public void aeObstacles(double @AFA, double @RAIO, bool @INTER, bool @VOLTA, bool @LADO, bool @SELECIONAR)
        {

            Document IDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = IDoc.Editor;
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = IDoc.Database;

            try
            {
                var ver = IDoc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString();
            }
            catch
            {
                IDoc.SetLispSymbol("AGK_PRODUCT_DESCRIPTION", "AGKEZ");
            }

            // Same product check as in headlands: any product other than AGKEZ takes the guideline
            // and crop-line layer names and colors from LISP symbols.
            if (IDoc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString() != "AGKEZ")
            {
                AGENGINE.LAY_GUIDELINES = IDoc.GetLispSymbol("NOM_LAY_PLANTIO").ToString();
                AGENGINE.RGB_GUIDELINES = AGENGINE.AGE_STR2COLOR(IDoc.GetLispSymbol("COR_LAY_PLANTIO").ToString());
                AGENGINE.LAY_CROPLINES = IDoc.GetLispSymbol("NOM_LAY_COLHEITA").ToString();
                AGENGINE.RGB_CROPLINES = AGENGINE.AGE_STR2COLOR(IDoc.GetLispSymbol("COR_LAY_COLHEITA").ToString());
            }

            Convert.ToInt32(IDoc.GetLispSymbol("PULAORI"));

            Cria_Layer(AGENGINE.LAY_GUIDELINES, AGENGINE.RGB_GUIDELINES);
            Cria_Layer(AGENGINE.LAY_CROPLINES, AGENGINE.RGB_CROPLINES);
            Cria_Layer(AGENGINE.LAY_FIELDS, AGENGINE.RGB_FIELDS);
            Cria_Layer(AGENGINE.LAY_COVERED, AGENGINE.RGB_COVERED);


            bool fim = false;
            while (fim == false)
            {
                ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@OBSTACLES_string2"));

                // The filter is LWPOLYLINE AND (group 70 equal to 1 OR 129). In DXF, group 70 flag
                // 1 marks a closed polyline and 128 marks linetype generation, so only closed
                // polylines with no other flags set are accepted.
                Autodesk.AutoCAD.DatabaseServices.TypedValue[] acTypValAr = new Autodesk.AutoCAD.DatabaseServices.TypedValue[7];
                acTypValAr.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Operator, "<AND"), 0);
                acTypValAr.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Start, "LWPOLYLINE"), 1);
                acTypValAr.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Operator, "<OR"), 2);
                acTypValAr.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Int16, 1), 3);
                acTypValAr.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Int16, 1 + 128), 4);
                acTypValAr.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Operator, "OR>"), 5);
                acTypValAr.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Operator, "AND>"), 6);

                SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
                PromptSelectionResult acSSPrompt;
                PromptSelectionOptions opts;

                // Obstacles are picked with this filter; a cancel or an empty pick ends the loop.
                acSSPrompt = ed.GetSelection(acSelFtr);

                List<List<Coordinate>> Points = new List<List<Coordinate>>();
                List<List<Coordinate>> ObsLines = new List<List<Coordinate>>();
                List<List<Coordinate>> CropLines = new List<List<Coordinate>>();

                if (acSSPrompt.Status == PromptStatus.OK)
                {

                    opts = new PromptSelectionOptions();

                    Autodesk.AutoCAD.DatabaseServices.TypedValue[] acTypValAr2 = new Autodesk.AutoCAD.DatabaseServices.TypedValue[2];
                    acTypValAr2.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Start, "LWPOLYLINE"), 0);
                    acTypValAr2.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.LayerName, AGENGINE.LAY_GUIDELINES), 1);

                    SelectionFilter acSelFtr2 = new SelectionFilter(acTypValAr2);

                    // By default every LWPOLYLINE on the guideline layer is gathered without
                    // prompting the user.
                    PromptSelectionResult acSSPrompt2 = ed.SelectAll(acSelFtr2);

                    // With SELECIONAR, the user picks the guideline set instead, from any layer,
                    // and this replaces the automatic result.
                    if (SELECIONAR)
                    {
                        Autodesk.AutoCAD.DatabaseServices.TypedValue[] acTypValAr3 = new Autodesk.AutoCAD.DatabaseServices.TypedValue[1];
                        acTypValAr3.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Start, "LWPOLYLINE"), 0);

                        acSelFtr = new SelectionFilter(acTypValAr3);
                        ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@OBSTACLES_string3"));
                        acSSPrompt2 = ed.GetSelection(acSelFtr);
                    }

                    opts = new PromptSelectionOptions();

                    PromptSelectionResult acSSPrompt3;
                    Autodesk.AutoCAD.DatabaseServices.TypedValue[] acTypValAr4 = new Autodesk.AutoCAD.DatabaseServices.TypedValue[2];
                    acTypValAr4.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Start, "LWPOLYLINE"), 0);
                    acTypValAr4.SetValue(new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.LayerName, AGENGINE.LAY_CROPLINES), 1);

                    SelectionFilter acSelFt3 = new SelectionFilter(acTypValAr4);

                    // Every polyline on the crop-line layer is gathered automatically whether or
                    // not SELECIONAR is set.
                    acSSPrompt3 = ed.SelectAll(acSelFt3);


                    SelectionSet SS = acSSPrompt.Value;

                    // Reading, erasing and redrawing share one transaction, so when the
                    // transaction is aborted the original lines remain in the drawing.
                    Autodesk.AutoCAD.DatabaseServices.Transaction Txn = acCurDb.TransactionManager.StartTransaction();
                    using (Txn)
                    {

                        try
                        {
                            Cursor.Current = Cursors.Default;
                            if (acSSPrompt2.Status == PromptStatus.OK)
                            {
                                SelectionSet SS2 = acSSPrompt2.Value;

                                for (int i = 0; i < SS2.Count; i++)
                                {
                                    Autodesk.AutoCAD.DatabaseServices.ObjectId id = SS2.GetObjectIds()[i];
                                    // Opened ForWrite because each line is erased after its
                                    // vertices are copied; these lines stay open and are not
                                    // closed into rings.
                                    Autodesk.AutoCAD.DatabaseServices.Polyline PL = Txn.GetObject(id, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                                    if (PL is not null)
                                    {
                                        List<Coordinate> OLine = new List<Coordinate>();
                                        for (int j = 0; j < PL.NumberOfVertices; j++)
                                            OLine.Add(new Coordinate(PL.GetPoint2dAt(j).X, PL.GetPoint2dAt(j).Y));
                                        if (OLine.Count > 1)
                                            ObsLines.Add(OLine);
                                        // The line is erased even when it has fewer than two
                                        // vertices and was therefore not added to ObsLines.
                                        PL.Erase();
                                    }
                                }
                            }

                            if (acSSPrompt3.Status == PromptStatus.OK)
                            {
                                SelectionSet SS3 = acSSPrompt3.Value;

                                for (int i = 0; i < SS3.Count; i++)
                                {
                                    Autodesk.AutoCAD.DatabaseServices.ObjectId id = SS3.GetObjectIds()[i];
                                    Autodesk.AutoCAD.DatabaseServices.Polyline PL = Txn.GetObject(id, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                                    if (PL is not null)
                                    {
                                        List<Coordinate> OLine = new List<Coordinate>();
                                        for (int j = 0; j < PL.NumberOfVertices; j++)
                                            OLine.Add(new Coordinate(PL.GetPoint2dAt(j).X, PL.GetPoint2dAt(j).Y));
                                        if (OLine.Count > 1)
                                            CropLines.Add(OLine);
                                        // Crop lines follow the same copy-then-erase steps as the
                                        // guidelines; the engine's results take their place.
                                        PL.Erase();
                                    }
                                }
                            }

                            for (int i = 0; i < SS.Count; i++)
                            {
                                Autodesk.AutoCAD.DatabaseServices.ObjectId id = SS.GetObjectIds()[i];
                                Autodesk.AutoCAD.DatabaseServices.Polyline PL = Txn.GetObject(id, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Polyline;

                                List<List<Coordinate>> Headlands = new List<List<Coordinate>>();

                                if (PL is not null)
                                {
                                    CoordinateList Coord = new CoordinateList();
                                    for (int j = 0; j < PL.NumberOfVertices; j++)
                                    { Coord.Add(new Coordinate(PL.GetPoint2dAt(j).X, PL.GetPoint2dAt(j).Y)); }
                                    // Obstacle boundaries are closed into rings by repeating the
                                    // first vertex, as in headlands.
                                    Coord.Add(new Coordinate(PL.GetPoint2dAt(0).X, PL.GetPoint2dAt(0).Y));

                                    if (Coord.Count > 1)
                                        Points.Add(Coord);
                                }
                            }

                            // Stays at (0,0) unless LADO is set and the user picks a point;
                            // AllowNone lets Enter skip the pick and keep (0,0).
                            Coordinate Grr = new Coordinate(0, 0);

                            if(LADO)
                            {
                                PromptPointOptions ppo = new PromptPointOptions("");
                                ppo.Message = AGK_Translation_Loader.I18n.TXT("@OBSTACLES_string1");
                                ppo.AllowNone = true;
                                PromptPointResult ppr = IDoc.Editor.GetPoint(ppo);
                                if (ppr.Status == PromptStatus.OK)
                                {
                                    Grr = new Coordinate(ppr.Value.X, ppr.Value.Y);
                                }
                            }

                            (ObsLines, CropLines) = AGENGINE.AGE_OBSTACLES(Points, ObsLines, CropLines, AFA, RAIO, INTER, VOLTA,Grr);

                            // The returned lists replace ObsLines and CropLines and are drawn
                            // directly, without the X,Y copy step used in headlands.
                            for (int i = 0; i < ObsLines.Count; i++)
                                CriaPlineLayer(ObsLines[i], AGENGINE.LAY_GUIDELINES);
                            for (int i = 0; i < CropLines.Count; i++)
                                CriaPlineLayer(CropLines[i], AGENGINE.LAY_CROPLINES);


                            Cursor.Current = Cursors.Default;
                            Txn.Commit();

                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            // On an AutoCAD exception, the message is shown and the abort also
                            // undoes the erasures made above.
                            System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                            Txn.Abort();
                        }
                    }
                }
                else
                {
                    fim = true;
                }
                // The screen is refreshed after every pass, including the one where the user ends
                // the selection.
                ed.UpdateScreen();
            }
        }

    }
}
