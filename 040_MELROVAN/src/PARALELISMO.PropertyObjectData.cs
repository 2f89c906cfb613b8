/*
 * Builds a thirteen-field AutoCAD Map object data table and attaches one record to each selected
 * point or lightweight polyline. Each record holds a numeric code, area, net area, length, vertex
 * count, elevation, layer, and six text values taken from '#'-separated xdata strings. The k9206
 * command defines the table through DefineTabOD and then runs adiciona_od, which repeats a
 * prompt-and-attach pass until the user ends the object selection. Each pass finds the highest
 * code already stored in AGKPROPS xdata, asks for a starting number, gives uncoded objects
 * consecutive codes, and hands the value list to AtachaTabOD, which replaces any existing record.
 * The order of values built in adiciona_od must match the field order set in cria_od, because
 * AtachaTabOD assigns values by position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using Autodesk.AutoCAD;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;


namespace MELROVAN
{
    public partial class PARALELISMO : Form
    {

        #region Cria Tabela
        /// <summary>
        /// Command entry point. Each LISTA_DEF row is {field name, description, type keyword}, and
        /// the row order fixes the field positions that adiciona_od fills by index. Adding or
        /// moving a row here means changing both value lists in adiciona_od in the same way.
        /// </summary>
        [CommandMethod("k9206")]
        public static void cria_od()
        {
            // Adiciona os campos acada pontos do levantamento
            List<List<string>> LISTA_DEF = new List<List<string>>();
            // 0 = CODE
            LISTA_DEF.Add(new List<string>() { "CODE", "OBJECT CODE", "CHARACTER" });
            // 1 = AREA TOTAL
            LISTA_DEF.Add(new List<string>() { "AREA", "OBJECT AREA", "REAL" });
            // 2 = AREA POSSIVEL
            LISTA_DEF.Add(new List<string>() { "NETAREA", "OBJECT NET AREA", "REAL" });
            // 3 = PERIMETRO
            LISTA_DEF.Add(new List<string>() { "LENGTH", "OBJECT LENGTH", "REAL" });
            // 4 = N vertices
            LISTA_DEF.Add(new List<string>() { "VERTICES", "OBJECT VERTICES", "INTEGER" });
            // 5 = ELEVAÇÃO
            LISTA_DEF.Add(new List<string>() { "ELEVATION", "OBJECT ELEVATION", "REAL" });
            // 6 = LAYER
            LISTA_DEF.Add(new List<string>() { "LAYER", "OBJECT LAYER", "CHARACTER" });
            // 7 = NOME CLIENTE
            LISTA_DEF.Add(new List<string>() { "CLIENT", "CLIENT NAME", "CHARACTER" });
            // 8 = NOME FAZENDA
            LISTA_DEF.Add(new List<string>() { "FARM", "FARM NAME", "CHARACTER" });
            // 9 = NOME TALHÃO
            LISTA_DEF.Add(new List<string>() { "FIELD", "FIELD NAME", "CHARACTER" });
            // 10 = GROUP
            LISTA_DEF.Add(new List<string>() { "GROUP", "OBJECT NAME", "CHARACTER" });
            // 11 = TYPE
            LISTA_DEF.Add(new List<string>() { "TYPE", "OBJECT TYPE", "CHARACTER" });
            // 12 = NAME
            LISTA_DEF.Add(new List<string>() { "NAME", "OBJECT NAME", "CHARACTER" });

            // cria a tabela de definições na planta
            try
            {
                // Any exception from creating the table is discarded, so the command still goes on
                // to attach data. adiciona_od then looks the table up by the name AGKPROPS, so a
                // table of that name with these fields must exist in the active project.
                DefineTabOD("AGKPROPS", "OBJECT PROPERTIES", LISTA_DEF);
            }
            catch
            {
            }
            // atacha a tabala de definições nos pontos de levantamento
            adiciona_od();
        }

        /// <summary>
        /// Runs the interactive numbering loop. Each pass opens its own transaction, and the loop
        /// ends only when the object selection does not return OK. An AutoCAD exception inside a
        /// pass is shown, and the loop then starts a new pass.
        /// </summary>
        public static void adiciona_od()
        {
            // obtem as variaveis principais
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            Autodesk.Gis.Map.ObjectData.Table table;
            // Looked up once before the loop and reused by every AtachaTabOD call in all passes.
            table = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables["AGKPROPS"];

            // obtem o nome da camada de talhões
            string LAYTALHAO;
            // Layer name of the field polygons, read from a Lisp variable and upper-cased so it
            // can be compared with the upper-cased layer of each polyline.
            LAYTALHAO = Convert.ToString(doc.GetLispSymbol("NOM_LAY_TALHOES")).ToUpper();
            // FIM is set only when the object selection of a pass is not OK.
            Boolean FIM = false;

            // cria o registro da aplicação proprio
            while (FIM == false)
            {

                // A fresh transaction per pass, so the codes, colors and records of one pass are
                // committed together at the end of that pass.
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        RegAppTable rat = (RegAppTable)tr.GetObject(db.RegAppTableId, OpenMode.ForRead);
                        // The application name must be registered before xdata under AGKPROPS can
                        // be written to entities later in the same pass.
                        if (!rat.Has("AGKPROPS"))
                        {
                            rat.UpgradeOpen();
                            RegAppTableRecord ratr = new RegAppTableRecord();
                            ratr.Name = "AGKPROPS";
                            rat.Add(ratr);
                            tr.AddNewlyCreatedDBObject(ratr, true);
                        }

                        // Finds every entity in the drawing that already carries AGKPROPS xdata,
                        // to learn which codes are taken.
                        SelectionFilter filter = new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKPROPS") });
                        PromptSelectionResult ss2 = ed.SelectAll(filter);

                        // CODMAX keeps the largest real value (group 1040) found across all
                        // AGKPROPS xdata. It stays 0 when no entity has any, so numbering then
                        // defaults to 1.
                        double CODATUAL = 0;
                        double CODMAX = 0;
                        if (ss2.Status == PromptStatus.OK)
                        {
                            SelectionSet ss3 = ss2.Value;
                            for (int zi = 0; zi < ss3.GetObjectIds().Count<ObjectId>(); zi++)
                            {
                                ObjectId acObjId = ss3.GetObjectIds()[zi];
                                // Objects that are not entities give null and are skipped.
                                Entity acEnt = tr.GetObject(acObjId, OpenMode.ForRead) as Entity;
                                if (acEnt != null)
                                {
                                    ResultBuffer rbp1;
                                    // The returned buffer also holds the application name entry,
                                    // so only group 1040 entries are treated as codes below.
                                    rbp1 = acEnt.GetXDataForApplication("AGKPROPS");
                                    if (rbp1 != null)
                                    {
                                        // Every real value in the buffer is compared, not only the
                                        // first. A value that cannot be converted is skipped by
                                        // the empty catch.
                                        foreach (TypedValue tvp1 in rbp1.AsArray())
                                        {
                                            try
                                            {
                                                if (tvp1.TypeCode == 1040)
                                                {
                                                    CODATUAL = Convert.ToDouble(tvp1.Value);
                                                    if (CODATUAL > CODMAX)
                                                    {
                                                        CODMAX = CODATUAL;
                                                    }
                                                }
                                            }
                                            catch
                                            { }
                                        }
                                    }
                                }
                            }
                        }
                        // The default shown is CODMAX + 1. For example, stored codes 3 and 7 give
                        // CODMAX 7, and the prompt shows <8>.
                        PromptIntegerOptions Numeros = new PromptIntegerOptions("\nIniciar Códigos Em <" + (CODMAX + 1).ToString() + ">: ");
                        Numeros.AllowNegative = false;
                        // AllowNone lets the user press Enter to accept the default. Zero and
                        // negative starting codes are refused by the prompt itself.
                        Numeros.AllowNone = true;
                        Numeros.AllowZero = false;
                        Numeros.AllowArbitraryInput = true;
                        PromptIntegerResult ResQtd = doc.Editor.GetInteger(Numeros);
                        // Read before the status check, but kept only when the status is OK.
                        int CodigoAtual = ResQtd.Value;

                        // Any non-OK status, including Enter with no value or a cancelled prompt,
                        // falls back to the default, and the pass still goes on to the object
                        // selection. With CODMAX 7 this gives Math.Truncate(8.0) = 8.
                        if (ResQtd.Status != PromptStatus.OK)
                        {
                            CodigoAtual = Convert.ToInt32(Math.Truncate(CODMAX + 1));
                        }

                        // The filter reads as an and-group wrapping (POINT or LWPOLYLINE), built
                        // from -4 grouping operators around the two entity type tests.
                        TypedValue[] values2 = new TypedValue[6];
                        values2.SetValue(new TypedValue(-4, "<and"), 0);
                        values2.SetValue(new TypedValue(-4, "<or"), 1);
                        values2.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 2);
                        values2.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 3);
                        values2.SetValue(new TypedValue(-4, "or>"), 4);
                        values2.SetValue(new TypedValue(-4, "and>"), 5);

                        SelectionFilter filter2 = new SelectionFilter(values2);
                        // This selection decides the pass: OK means the objects are processed and
                        // committed, and any other status sets FIM and ends the loop.
                        acSSPrompt = ed.GetSelection(filter2);

                        if (acSSPrompt.Status == PromptStatus.OK)
                        {
                            SelectionSet acSSet = acSSPrompt.Value;

                            // Objects are processed in selection order, so new codes follow that
                            // order. For example, a start of 8 with three uncoded objects gives
                            // them 8, 9 and 10.
                            for (int z = 0; z < acSSet.GetObjectIds().Count<ObjectId>(); z++)
                            {

                                ObjectId acObjId = acSSet.GetObjectIds()[z];
                                // Opened for write because the xdata, object data and color of the
                                // object are changed.
                                DBObject dbobj = tr.GetObject(acObjId, OpenMode.ForWrite);
                                // descarte carries the net area. It stays 0 unless a field label
                                // block supplies one, and for polylines a 0 is later replaced by
                                // the gross area.
                                double descarte = 0;

                                // Compares the exact runtime type name, so only objects whose type
                                // is exactly Polyline take this branch. All other objects go to
                                // the DBPoint branch below.
                                if (dbobj.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                                {
                                    Polyline acPoly = dbobj as Polyline;
                                    if (acPoly != null)
                                    {
                                        // numeração
                                        List<object> ValoresRegistros = new List<object>();
                                        // Codigo do Objeto USER1
                                        string CodigoAtualTemp = CodigoAtual.ToString();
                                        // Closed polylines on the field layer take their code from
                                        // a label block inside them instead of from AGKPROPS
                                        // xdata. This branch neither writes AGKPROPS xdata nor
                                        // advances CodigoAtual, so without a label the recorded
                                        // code is the current counter value, which the next
                                        // uncoded object also receives.
                                        if (acPoly.Closed == true & acPoly.Layer.ToUpper() == LAYTALHAO)
                                        {
                                            TypedValue[] acTypValAr4 = new TypedValue[1];
                                            // Only block references named AREA_DE_TALHAO count as
                                            // field labels.
                                            acTypValAr4.SetValue(new TypedValue((int)DxfCode.BlockName, "AREA_DE_TALHAO"), 0);
                                            SelectionFilter acSelFtr2 = new SelectionFilter(acTypValAr4);

                                            //seleciona os blocos dentro da area
                                            Point3dCollection acPtColl3 = new Point3dCollection();
                                            // The crossing polygon is built from the 2D vertices
                                            // at Z 0, skipping repeated points. Arc bulges are not
                                            // used, so the polygon follows straight chords between
                                            // vertices.
                                            for (int i = 0; i < acPoly.NumberOfVertices; i++)
                                            {
                                                if (!acPtColl3.Contains(new Point3d(acPoly.GetPoint2dAt(i).X, acPoly.GetPoint2dAt(i).Y, 0)))
                                                {
                                                    acPtColl3.Add(new Point3d(acPoly.GetPoint2dAt(i).X, acPoly.GetPoint2dAt(i).Y, 0));
                                                }
                                            }
                                            if (!acPtColl3.Contains(new Point3d(acPoly.GetPoint2dAt(0).X, acPoly.GetPoint2dAt(0).Y, 0)))
                                            {
                                                acPtColl3.Add(new Point3d(acPoly.GetPoint2dAt(0).X, acPoly.GetPoint2dAt(0).Y, 0));
                                            }
                                            // Finds label blocks that lie inside or cross the
                                            // polyline outline, using the block-name filter built
                                            // above.
                                            PromptSelectionResult acSSPrompt3 = ed.SelectCrossingPolygon(acPtColl3, acSelFtr2);
                                            if (acSSPrompt3.Status == PromptStatus.OK)
                                            {
                                                SelectionSet acSSet3 = acSSPrompt3.Value;
                                                // When several labels fall in the outline, each one
                                                // overwrites the code and net area read before it,
                                                // so the last one in the selection set wins.
                                                foreach (ObjectId acObjId3 in acSSet3.GetObjectIds())
                                                {
                                                    // Every object here passed the block-name filter, so
                                                    // the cast to BlockReference holds.
                                                    BlockReference acBlkRef2 = (BlockReference)tr.GetObject(acObjId3, OpenMode.ForRead);
                                                    BlockTableRecord acBlkTblRec2 = (BlockTableRecord)tr.GetObject(acBlkRef2.BlockTableRecord, OpenMode.ForRead);
                                                    acBlkTblRec2.Dispose();
                                                    // Check each of the attributes...
                                                    AttributeCollection acAttCol2 = acBlkRef2.AttributeCollection;
                                                    // The label's first attribute supplies the code text
                                                    // and its third attribute supplies the net area. The
                                                    // third attribute is read whenever the label has any
                                                    // attribute at all.
                                                    if (acAttCol2.Count > 0)
                                                    {
                                                        // obtem a area informada nas etiquetas do poligono
                                                        ObjectId objId = acAttCol2[0];
                                                        AttributeReference objATT = (AttributeReference)tr.GetObject(objId, OpenMode.ForRead);
                                                        CodigoAtualTemp = objATT.TextString;
                                                        objId = acAttCol2[2];
                                                        objATT = (AttributeReference)tr.GetObject(objId, OpenMode.ForRead);
                                                        // A net area text that does not parse as a number is
                                                        // ignored, which leaves descarte at 0, so the gross
                                                        // area is used instead.
                                                        try
                                                        {
                                                            descarte = Convert.ToDouble(objATT.TextString);
                                                        }
                                                        catch
                                                        { }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // obtem o codigo informado no poligono
                                            ResultBuffer rbp2 = acPoly.GetXDataForApplication("AGKPROPS");
                                            // An object without AGKPROPS xdata receives the
                                            // current counter value as a real, and the counter
                                            // moves on by one. Objects that already carry a code
                                            // keep their number and do not consume one.
                                            if (rbp2 == null)
                                            {

                                                ResultBuffer entDataPD = new ResultBuffer(
                                                  new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKPROPS"),
                                                  new TypedValue((int)DxfCode.ExtendedDataReal, Convert.ToDouble(CodigoAtual)));
                                                // Assigning XData with the AGKPROPS application name
                                                // replaces only that application's xdata on the
                                                // object.
                                                acPoly.XData = entDataPD;
                                                entDataPD.Dispose();
                                                CodigoAtualTemp = CodigoAtual.ToString();
                                                CodigoAtual = CodigoAtual + 1;
                                            }
                                            else
                                            {
                                                // The stored real is truncated and formatted without
                                                // decimals, so 12.0 becomes "12". If several reals
                                                // are present, the last one is used.
                                                foreach (TypedValue tvp2 in rbp2.AsArray())
                                                {
                                                    try
                                                    {
                                                        if (tvp2.TypeCode == 1040)
                                                        {
                                                            CodigoAtualTemp = Math.Truncate(Convert.ToDouble(tvp2.Value)).ToString("0");
                                                        }
                                                    }
                                                    catch
                                                    { }
                                                }
                                            }
                                        }
                                        // Values are added in the exact order of the LISTA_DEF
                                        // fields: code, area, net area, length, vertices,
                                        // elevation, layer, then the five export texts, then the
                                        // AGKDATA name.
                                        ValoresRegistros.Add(CodigoAtualTemp);
                                        {
                                            // area
                                            double tempo = 0;
                                            if (acPoly.Closed == true)
                                            {
                                                // Area is divided by 10000 and stays 0 for open
                                                // polylines. For example, a closed outline of 25000
                                                // square drawing units records 2.5.
                                                tempo = acPoly.Area / 10000;
                                            }
                                            ValoresRegistros.Add(tempo);
                                            // adiciona a area descontada
                                            if (descarte == 0)
                                            {
                                                // Without a net area from a label, the net area
                                                // equals the gross area, so both fields hold 2.5 in
                                                // the example above.
                                                descarte = tempo;
                                            }
                                            ValoresRegistros.Add(descarte);
                                            // perimetro
                                            tempo = acPoly.Length;
                                            ValoresRegistros.Add(tempo);
                                            // numero de vertices
                                            tempo = acPoly.NumberOfVertices;
                                            // The vertex count is added as a double, and
                                            // AtachaTabOD converts it to an integer for the
                                            // INTEGER field.
                                            ValoresRegistros.Add(tempo);
                                            // adiciona elevação
                                            tempo = acPoly.Elevation;
                                            ValoresRegistros.Add(tempo);
                                            // layer
                                            string tempos = acPoly.Layer;
                                            ValoresRegistros.Add(tempos);
                                            //informações da exportação
                                            string S0 = "";
                                            string S1 = "";
                                            string S2 = "";
                                            string S3 = "";
                                            string S4 = "";
                                            ResultBuffer rb;
                                            // AGKEXPORT strings hold '#'-separated parts. The
                                            // first five parts, upper-cased, fill the CLIENT,
                                            // FARM, FIELD, GROUP and TYPE fields in that order.
                                            rb = acPoly.GetXDataForApplication("AGKEXPORT");
                                            if (rb != null)
                                            {
                                                foreach (TypedValue tv in rb.AsArray())
                                                {
                                                    if (tv.TypeCode == 1000)
                                                    {
                                                        string[] txt = tv.Value.ToString().ToUpper().Split('#');
                                                        // Strings with fewer than five parts are ignored,
                                                        // and parts beyond the fifth are dropped. If several
                                                        // strings qualify, the last one wins.
                                                        if (txt.Count<string>() >= 5)
                                                        {
                                                            S0 = txt[0];
                                                            S1 = txt[1];
                                                            S2 = txt[2];
                                                            S3 = txt[3];
                                                            S4 = txt[4];
                                                        }
                                                    }
                                                }
                                            }
                                            ValoresRegistros.Add(S0);
                                            ValoresRegistros.Add(S1);
                                            ValoresRegistros.Add(S2);
                                            ValoresRegistros.Add(S3);
                                            ValoresRegistros.Add(S4);

                                            // obtem o nome do cliente e fazenda do talhão
                                            string S5temp = "";
                                            // From the AGKDATA strings only the last '#' part is
                                            // kept, and it fills the NAME field.
                                            rb = acPoly.GetXDataForApplication("AGKDATA");
                                            if (rb != null)
                                            {
                                                foreach (TypedValue tv in rb.AsArray())
                                                {
                                                    if (tv.TypeCode == 1000)
                                                    {
                                                        string[] txt = tv.Value.ToString().ToUpper().Split('#');
                                                        if (txt.Count<string>() > 0)
                                                        {
                                                            // A string with no '#' is used whole, since Split
                                                            // then returns the full text as its only part. With
                                                            // several strings, the last one wins.
                                                            S5temp = txt.Last<string>();
                                                        }
                                                    }
                                                }
                                            }
                                            ValoresRegistros.Add(S5temp);

                                            // Adiciona os dados no objeto
                                            AtachaTabOD(table, ValoresRegistros, acPoly.Id);
                                            // Cyan marks the objects that received a record in
                                            // this pass.
                                            acPoly.Color = Autodesk.AutoCAD.Colors.Color.FromRgb(0, 255, 255);
                                        }
                                    }
                                }
                                else
                                {
                                    // DADOS DE PONTOS --------------------------------------------------
                                    DBPoint acPoly = dbobj as DBPoint;
                                    // Objects that are neither an exact Polyline nor a DBPoint are
                                    // left untouched. Points have no label-block lookup and always
                                    // go through the xdata numbering.
                                    if (acPoly != null)
                                    {
                                        // numeração
                                        List<object> ValoresRegistros = new List<object>();
                                        // Codigo do Objeto USER1
                                        string CodigoAtualTemp = CodigoAtual.ToString();
                                        {
                                            ResultBuffer rbp2 = acPoly.GetXDataForApplication("AGKPROPS");
                                            // Same numbering rule as for polylines: an uncoded
                                            // point takes the counter value and advances it, and a
                                            // coded point keeps its stored number.
                                            if (rbp2 == null)
                                            {
                                                ResultBuffer entDataPD = new ResultBuffer(
                                                  new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKPROPS"),
                                                  new TypedValue((int)DxfCode.ExtendedDataReal, Convert.ToDouble(CodigoAtual)));
                                                acPoly.XData = entDataPD;
                                                entDataPD.Dispose();
                                                CodigoAtualTemp = CodigoAtual.ToString();
                                                CodigoAtual = CodigoAtual + 1;
                                            }
                                            else
                                            {
                                                foreach (TypedValue tvp2 in rbp2.AsArray())
                                                {
                                                    try
                                                    {
                                                        if (tvp2.TypeCode == 1040)
                                                        {
                                                            CodigoAtualTemp = Math.Truncate(Convert.ToDouble(tvp2.Value)).ToString("0");
                                                        }
                                                    }
                                                    catch
                                                    { }
                                                }
                                            }
                                        }
                                        ValoresRegistros.Add(CodigoAtualTemp);
                                        {
                                            // area
                                            double tempo = 0;
                                            // A point has no area, net area or length, so all
                                            // three fields get 0, and the vertex count is fixed at
                                            // 1.
                                            ValoresRegistros.Add(tempo);
                                            // adiciona a area descontada
                                            ValoresRegistros.Add(tempo);
                                            // perimetro
                                            ValoresRegistros.Add(tempo);
                                            // numero de vertices
                                            tempo = 1;
                                            ValoresRegistros.Add(tempo);
                                            // adiciona elevação
                                            tempo = acPoly.Position.Z;
                                            // The point's Z coordinate fills the ELEVATION field.
                                            ValoresRegistros.Add(tempo);
                                            // layer
                                            string tempos = acPoly.Layer;
                                            ValoresRegistros.Add(tempos);
                                            //informações da exportação
                                            string S0 = "";
                                            string S1 = "";
                                            string S2 = "";
                                            string S3 = "";
                                            string S4 = "";
                                            ResultBuffer rb;
                                            // Same AGKEXPORT and AGKDATA parsing as for polylines,
                                            // producing the six text values in the same order.
                                            rb = acPoly.GetXDataForApplication("AGKEXPORT");
                                            if (rb != null)
                                            {
                                                foreach (TypedValue tv in rb.AsArray())
                                                {
                                                    if (tv.TypeCode == 1000)
                                                    {
                                                        string[] txt = tv.Value.ToString().ToUpper().Split('#');
                                                        if (txt.Count<string>() >= 5)
                                                        {
                                                            S0 = txt[0];
                                                            S1 = txt[1];
                                                            S2 = txt[2];
                                                            S3 = txt[3];
                                                            S4 = txt[4];
                                                        }
                                                    }
                                                }
                                            }
                                            ValoresRegistros.Add(S0);
                                            ValoresRegistros.Add(S1);
                                            ValoresRegistros.Add(S2);
                                            ValoresRegistros.Add(S3);
                                            ValoresRegistros.Add(S4);

                                            // obtem o nome do cliente e fazenda do talhão
                                            string S5temp = "";
                                            rb = acPoly.GetXDataForApplication("AGKDATA");
                                            if (rb != null)
                                            {
                                                foreach (TypedValue tv in rb.AsArray())
                                                {
                                                    if (tv.TypeCode == 1000)
                                                    {
                                                        string[] txt = tv.Value.ToString().ToUpper().Split('#');
                                                        if (txt.Count<string>() > 0)
                                                        {
                                                            S5temp = txt.Last<string>();
                                                        }
                                                    }
                                                }
                                            }
                                            ValoresRegistros.Add(S5temp);

                                            // Adiciona os dados no objeto
                                            AtachaTabOD(table, ValoresRegistros, acPoly.Id);
                                            acPoly.Color = Autodesk.AutoCAD.Colors.Color.FromRgb(0, 255, 255);
                                        }
                                    }
                                }
                            }
                            // The commit happens only after every selected object is processed. An
                            // AutoCAD exception on any one of them aborts the whole pass.
                            tr.Commit();
                        }
                        else
                        {
                            // Ending the loop here leaves this transaction uncommitted, so it is
                            // rolled back when the using block disposes it. Anything done in this
                            // pass, such as first registering AGKPROPS, is therefore not kept.
                            FIM = true;
                        }
                    }

                    catch (Autodesk.AutoCAD.Runtime.Exception er)
                    {
                        // The error is shown and the pass is undone. FIM stays false, so the loop
                        // starts another pass with fresh prompts. Exceptions of other types are
                        // not caught here and leave the command.
                        System.Windows.Forms.MessageBox.Show(er.Message.ToString());
                        tr.Abort();
                    }
                }
            }
        }
        #endregion

        #region Tabela de definições de dados do objeto
        /// <summary>
        /// Builds field definitions from rows of {name, description, type keyword} and registers
        /// them as a new table named NOMETAB in the active project.
        /// </summary>
        public static void DefineTabOD(String NOMETAB, String DESCRITAB, List<List<string>> DEFINICAO)
        {
            // obtem as variaveis principais
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            // define campos da tabela
            Autodesk.Gis.Map.ObjectData.FieldDefinitions fieldDefs = null;
            fieldDefs = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.MapUtility.NewODFieldDefinitions();
            for (int i = 0; i < DEFINICAO.Count; i++)
            {
                String NOME = DEFINICAO[i][0];
                String DESCRI = DEFINICAO[i][1];
                // Character is the default, so any keyword other than INTEGER or REAL, including
                // CHARACTER, yields a text field.
                Autodesk.Gis.Map.Constants.DataType DADETIPO = Autodesk.Gis.Map.Constants.DataType.Character;
                switch (DEFINICAO[i][2])
                {
                    case "INTEGER":
                        DADETIPO = Autodesk.Gis.Map.Constants.DataType.Integer;
                        break;
                    case "REAL":
                        DADETIPO = Autodesk.Gis.Map.Constants.DataType.Real;
                        break;
                }
                // The row position i becomes the field index, which AtachaTabOD relies on when it
                // fills record[i] from its value list.
                fieldDefs.Add(NOME, DESCRI, DADETIPO, i);
            }
            // cria a tabela de dados
            Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables.Add(NOMETAB, fieldDefs, DESCRITAB, true);
        }

        /// <summary>
        /// Replaces the object data of OBJID in the given table with one new record, built from
        /// VALORES by position.
        /// </summary>
        public static void AtachaTabOD(Autodesk.Gis.Map.ObjectData.Table table, List<object> VALORES, ObjectId OBJID)
        {
            try
            {
                // Existing records of this table on the object are opened for write and removed
                // first, so repeated runs leave one record per object instead of adding
                // duplicates.
                using (Autodesk.Gis.Map.ObjectData.Records records = table.GetObjectTableRecords(0, OBJID, Autodesk.Gis.Map.Constants.OpenMode.OpenForWrite, true))
                {
                    if (records.Count > 0)
                    {
                        IEnumerator iterator = records.GetEnumerator();
                        while (iterator.MoveNext())
                        {
                            records.RemoveRecord();
                        }
                    }
                }
                Autodesk.Gis.Map.ObjectData.Record record = Autodesk.Gis.Map.ObjectData.Record.Create();
                // Sets the new record up with the table's fields and their types, so that
                // record.Count and each value's Type follow the table definition.
                table.InitRecord(record);
                // VALORES needs at least record.Count items in field order. A shorter list throws
                // an index error that the AutoCAD-only catch below does not handle.
                for (int i = 0; i < record.Count; i++)
                {
                    Autodesk.Gis.Map.Utilities.MapValue mapValue = record[i];
                    // A null entry leaves that field at its initialized value.
                    if (VALORES[i] != null)
                    {
                        switch (mapValue.Type)
                        {
                            case Autodesk.Gis.Map.Constants.DataType.Integer:
                                // Convert.ToInt32 rounds a double to the nearest integer, so a
                                // vertex count of 4.0 is stored as 4.
                                mapValue.Assign(Convert.ToInt32(VALORES[i]));
                                break;
                            case Autodesk.Gis.Map.Constants.DataType.Real:
                                mapValue.Assign(Convert.ToDouble(VALORES[i]));
                                break;
                            case Autodesk.Gis.Map.Constants.DataType.Character:
                                mapValue.Assign(Convert.ToString(VALORES[i]));
                                break;
                        }
                    }
                }
                // The finished record is linked to OBJID in the table after the old records were
                // removed.
                table.AddRecord(record, OBJID);
            }
            catch (Autodesk.AutoCAD.Runtime.Exception er)
            {
                // Only AutoCAD runtime exceptions are caught and shown here. After one, the caller
                // carries on with the next object.
                System.Windows.Forms.MessageBox.Show(er.Message.ToString());
            }
        }
        #endregion
    }
}
