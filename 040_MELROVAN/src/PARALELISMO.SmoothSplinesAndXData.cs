/*
 * Rebuilds selected lightweight polylines as smooth curves while keeping their layer, color and
 * four strings of extended data. Static helpers read and write those same four strings, run a map
 * topology clean from a saved profile, and thin a 2D point list. The command gathers each
 * polyline's vertices, color and xdata into per-layer parallel lists and erases the originals.
 * Then, for each layer, it fits a cubic spline through the saved vertices and either adds that
 * spline or turns it into a new polyline on a temporary layer. After each layer group it runs the
 * cleanup and moves what is on the temporary layer back to the group's layer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

//necessario colocar essa biblioteca aqui
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;

using Autodesk.Gis.Map.Topology;

using DotSpatial.Projections;
using DotSpatial.Topology;
using System.Linq;

using System.IO;

namespace MELROVAN
{
    public partial class PARALELISMO : Form
    {

        /// <summary>
        /// Two LISP variables drive this command and are read with ToString, so both must be set
        /// before it runs: OPCAO chooses between keeping the splines and converting them to
        /// polylines, and NOM_LAY_TEMP names the temporary layer used while rebuilding.
        /// </summary>
        [CommandMethod("k530911n3")]
        public void spline2plinesuave()
        {

            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Database acCurDb = acDoc.Database;
            List<List<string>> XDATA_POR_ENTITY = new List<List<string>>();

            TypedValue[] AcTypVal = new TypedValue[1];
            AcTypVal.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter OS_SELECIONADOS = new SelectionFilter(AcTypVal);

            // No filter is passed here, so any entity type can be picked; anything that is not a
            // lightweight polyline is dropped below by the Polyline cast. The result is stored in
            // acSSPrompt, a member of the class that is reused for the select-all further down.
            acSSPrompt = ed.GetSelection();
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                ObjectIdCollection myObjectIdCollection = new ObjectIdCollection();
                SelectionSet acSSSet = acSSPrompt.Value;
                // Inicia a transação
                Transaction acTrans = acCurDb.TransactionManager.StartTransaction();
                // The using block only disposes the transaction; commit or abort is decided inside
                // it, and leaving the block any other way discards every change, including the
                // erasures.
                using (Transaction acTrans1 = acTrans)
                {
                    try
                    {
                        // These four lists run in parallel and are keyed by a layer's position in
                        // layers. Vertices[k][n], XData[k][n] and Cor_Inicial[k][n] all describe
                        // the n-th selected polyline found on layer k, in selection order.
                        List<string> layers = new List<string>();
                        List<List<Point3dCollection>> Vertices = new List<List<Point3dCollection>>();
                        List<List<List<string>>> XData = new List<List<List<string>>>();
                        List<List<Color>> Cor_Inicial = new List<List<Color>>();
                        // Cria o AGKEXPORT
                        RegAppTable acRegAppTbl;
                        // Xdata can only be attached under an app name that exists in the RegApp
                        // table. This block and the three after it add each of the four names when
                        // it is missing, upgrading the table to write only in that case.
                        acRegAppTbl = acTrans.GetObject(acCurDb.RegAppTableId, OpenMode.ForRead) as RegAppTable;
                        if (!(acRegAppTbl.Has("AGKEXPORT"))) //Cria o regapptable para gravaraco
                        {
                            acRegAppTbl.UpgradeOpen();
                            RegAppTableRecord acRegAppTblRec;
                            acRegAppTblRec = new RegAppTableRecord();
                            acRegAppTblRec.Name = "AGKEXPORT";
                            acRegAppTbl.Add(acRegAppTblRec);
                            acTrans.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                        }
                        // Cria o AGKDATA
                        if (!(acRegAppTbl.Has("AGKDATA"))) //Cria o regapptable para gravaraco
                        {
                            acRegAppTbl.UpgradeOpen();
                            RegAppTableRecord acRegAppTblRec;
                            acRegAppTblRec = new RegAppTableRecord();
                            acRegAppTblRec.Name = "AGKDATA";
                            acRegAppTbl.Add(acRegAppTblRec);
                            acTrans.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                        }
                        // Cria o AGKFXR
                        if (!(acRegAppTbl.Has("AGKFXR"))) //Cria o regapptable para gravaraco
                        {
                            acRegAppTbl.UpgradeOpen();
                            RegAppTableRecord acRegAppTblRec;
                            acRegAppTblRec = new RegAppTableRecord();
                            acRegAppTblRec.Name = "AGKFXR";
                            acRegAppTbl.Add(acRegAppTblRec);
                            acTrans.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                        }
                        // Cria o AGKGROUP
                        if (!(acRegAppTbl.Has("AGKGROUP"))) //Cria o regapptable para gravaraco
                        {
                            acRegAppTbl.UpgradeOpen();
                            RegAppTableRecord acRegAppTblRec;
                            acRegAppTblRec = new RegAppTableRecord();
                            acRegAppTblRec.Name = "AGKGROUP";
                            acRegAppTbl.Add(acRegAppTblRec);
                            acTrans.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                        }
                        // FIM CRIA ARQUIVOS GRAVAÇÃO.
                        for (int i = 0; i < acSSSet.Count; i++)
                        {
                            ObjectId acSSSetObj = acSSSet.GetObjectIds()[i];
                            // The polyline is opened for write because it is erased at the end of
                            // this pass. Entities of other types come back null and are left
                            // untouched.
                            Polyline acPlines = acTrans.GetObject(acSSSetObj, OpenMode.ForWrite) as Polyline;
                            Point3dCollection LWP = new Point3dCollection();
                            List<string> XDATAS = new List<string>();
                            Color Cor = acPlines != null ? acPlines.Color : null;
                            if (acPlines != null)
                            {
                                // Only vertex positions are copied; bulges and widths are not
                                // read, so the spline is later fitted through the corner points
                                // alone.
                                for (int g = 0; g < acPlines.NumberOfVertices; g++)
                                {
                                    LWP.Add(acPlines.GetPoint3dAt(g));
                                }
                                string lay = acPlines.Layer;

                                string XDADOS = "";
                                string XDHECTARE = "";
                                string XDGRUPO = "";
                                string XDVERIFICADO = "";
                                ResultBuffer rb;
                                // Ler os dadso Agkexport
                                rb = acPlines.GetXDataForApplication("AGKEXPORT");
                                if (rb != null)
                                {
                                    TypedValue[] tvs = rb.AsArray();
                                    foreach (TypedValue tv in tvs)
                                    {
                                        if (tv.TypeCode == 1000)
                                        {
                                            XDADOS = tv.Value.ToString();
                                        }
                                    }
                                }
                                // Ler os dados Agkdata
                                rb = acPlines.GetXDataForApplication("AGKDATA");
                                if (rb != null)
                                {
                                    TypedValue[] tvs = rb.AsArray();
                                    foreach (TypedValue tv in tvs)
                                    {
                                        if (tv.TypeCode == 1000)
                                        {
                                            XDHECTARE = tv.Value.ToString();
                                        }
                                    }
                                }
                                // Ler os dados Agkgroup
                                rb = acPlines.GetXDataForApplication("AGKGROUP");
                                if (rb != null)
                                {
                                    TypedValue[] tvs = rb.AsArray();
                                    foreach (TypedValue tv in tvs)
                                    {
                                        if (tv.TypeCode == 1000)
                                        {
                                            XDGRUPO = tv.Value.ToString();
                                        }
                                    }
                                }
                                // Ler os dados Agkfxr
                                rb = acPlines.GetXDataForApplication("AGKFXR");
                                if (rb != null)
                                {
                                    TypedValue[] tvs = rb.AsArray();
                                    foreach (TypedValue tv in tvs)
                                    {
                                        if (tv.TypeCode == 1000)
                                        {
                                            XDVERIFICADO = tv.Value.ToString();
                                        }
                                    }
                                }

                                // The order is export, data, fxr, group, while the reads above run
                                // group before fxr. Index 2 is therefore the AGKFXR value and
                                // index 3 the AGKGROUP value, the same layout Get_AGKXData returns
                                // and Set_AGKXData expects.
                                XDATAS = new List<string>() { XDADOS, XDHECTARE, XDVERIFICADO, XDGRUPO };
                                // Example: polylines P1 on A, P2 on B and P3 on A give layers [A,
                                // B] and Vertices [[P1, P3], [P2]], with XData and Cor_Inicial
                                // grouped the same way.
                                if (layers.Contains(lay)) //e se já tiver algo no layer faz a soma...
                                {
                                    int Localizador = layers.IndexOf(lay);
                                    Vertices[Localizador].Add(LWP);
                                    XData[Localizador].Add(XDATAS);
                                    Cor_Inicial[Localizador].Add(Cor);
                                }
                                else //Caso não tenha nada adiciona o layer novo
                                {
                                    layers.Add(lay);
                                    Vertices.Add(new List<Point3dCollection>() { LWP });
                                    XData.Add(new List<List<string>>() { XDATAS });
                                    Cor_Inicial.Add(new List<Color>() { Cor });
                                }
                                // The erase happens inside the same transaction, so an abort
                                // brings the originals back along with undoing everything else.
                                acPlines.Erase();
                            }
                        }

                        // variaveis globais entre processo de limpar e dar fix
                        string LayerTemp = acDoc.GetLispSymbol("NOM_LAY_TEMP").ToString();

                        // Layer groups are handled one after another. New polylines go to the
                        // temporary layer first, so the select-all at the end of each pass picks
                        // them up by layer and moves them to layers[i]. Anything already on the
                        // temporary layer is moved along with them.
                        for (int i = 0; i < layers.Count; i++)
                        {
                            string Layer = layers[i];
                            BlockTable acBlkTbl; acBlkTbl = acTrans.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;
                            BlockTableRecord acBlkTblRec; acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                            int Localizador = 0;
                            foreach (Point3dCollection LWP in Vertices[i])
                            {
                                // The vertices are used as fit points for an order-4 (cubic)
                                // spline with a fit tolerance of 0, so the curve passes through
                                // every original vertex.
                                Spline acSpline = new Spline(LWP, 4, 0);
                                acSpline.SetDatabaseDefaults();

                                // OPCAO is read again for every curve. The value "1" converts the
                                // spline to a polyline. Any other value appends the spline itself
                                // with database defaults, so it gets the current layer rather than
                                // the original layer, color or xdata, and is not on the temporary
                                // layer for the rename below.
                                if (acDoc.GetLispSymbol("OPCAO").ToString() == "1")
                                {
                                    // The spline is approximated by a polyline at precision 10,
                                    // and only the 2D positions of that polyline's vertices are
                                    // handed on to build the kept entity.
                                    Polyline acSplinev2 = acSpline.ToPolylineWithPrecision(10) as Polyline;
                                    Point2dCollection LWPsimplificada = new Point2dCollection();

                                    for (int g = 0; g < acSplinev2.NumberOfVertices; g++)
                                    {
                                        LWPsimplificada.Add(acSplinev2.GetPoint2dAt(g));
                                    }

                                    // The new polyline is built from these points, with the
                                    // temporary layer name passed in. Only a non-null id is opened
                                    // and given the saved color and xdata.
                                    ObjectId Pline2 = CriaPlineLayer(LWPsimplificada, LayerTemp, false, LineWeight.LineWeight000);

                                    if (Pline2 != ObjectId.Null)
                                    {
                                        Polyline Pline2v2 = acTrans.GetObject(Pline2, OpenMode.ForWrite) as Polyline;

                                        if (Pline2v2 != null)
                                        {
                                            // Localizador points at the same original polyline as
                                            // this vertex collection, because Vertices, XData and
                                            // Cor_Inicial were filled in the same order.
                                            Pline2v2.Color = Cor_Inicial[i][Localizador];
                                            string XDADOS = XData[i][Localizador][0]; string XDHECTARE = XData[i][Localizador][1]; string XDVERIFICADO = XData[i][Localizador][2]; string XDGRUPO = XData[i][Localizador][3];

                                            // Assigning XData replaces only the data of the app
                                            // named in the buffer, so these four assignments add
                                            // up instead of overwriting one another. An empty
                                            // string skips its app, leaving it absent on the new
                                            // polyline.
                                            if (XDADOS != "")
                                            {
                                                ResultBuffer ESCREVE_XDATA2 = new ResultBuffer(
                                                new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"),
                                                new TypedValue((int)DxfCode.ExtendedDataAsciiString, XDADOS));
                                                Pline2v2.XData = ESCREVE_XDATA2;
                                                ESCREVE_XDATA2.Dispose();
                                            }
                                            if (XDHECTARE != "")
                                            {
                                                ResultBuffer ESCREVE_XDATA2 = new ResultBuffer(
                                                new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"),
                                                new TypedValue((int)DxfCode.ExtendedDataAsciiString, XDHECTARE));
                                                Pline2v2.XData = ESCREVE_XDATA2;
                                                ESCREVE_XDATA2.Dispose();
                                            }
                                            if (XDVERIFICADO != "")
                                            {
                                                ResultBuffer ESCREVE_XDATA2 = new ResultBuffer(
                                                new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKFXR"),
                                                new TypedValue((int)DxfCode.ExtendedDataAsciiString, XDVERIFICADO));
                                                Pline2v2.XData = ESCREVE_XDATA2;
                                                ESCREVE_XDATA2.Dispose();
                                            }
                                            if (XDGRUPO != "")
                                            {
                                                ResultBuffer ESCREVE_XDATA2 = new ResultBuffer(
                                                new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKGROUP"),
                                                new TypedValue((int)DxfCode.ExtendedDataAsciiString, XDGRUPO));
                                                Pline2v2.XData = ESCREVE_XDATA2;
                                                ESCREVE_XDATA2.Dispose();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    acBlkTblRec.AppendEntity(acSpline);
                                    acTrans.AddNewlyCreatedDBObject(acSpline, true);
                                }
                                // The counter advances for every collection, whichever branch ran
                                // and whether or not a polyline was made, to keep it aligned with
                                // XData[i] and Cor_Inicial[i].
                                Localizador += 1;
                            }
                            // The topology clean runs once per layer group, after all of that
                            // group's curves exist and before they are moved off the temporary
                            // layer.
                            Run_DrawingCleanUp_Profile();
                            TypedValue[] AcTypVal2 = new TypedValue[2];
                            AcTypVal2.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                            AcTypVal2.SetValue(new TypedValue((int)DxfCode.LayerName, LayerTemp), 1);
                            SelectionFilter OS_SELECIONADOS2 = new SelectionFilter(AcTypVal2);
                            // This overwrites the shared acSSPrompt. The filter limits the
                            // selection to lightweight polylines on the temporary layer; earlier
                            // groups were already moved off it, so it holds this group's output
                            // plus anything placed there before the command.
                            acSSPrompt = ed.SelectAll(OS_SELECIONADOS2);
                            if (acSSPrompt.Status == PromptStatus.OK)
                            {
                                SelectionSet acSSSet2 = acSSPrompt.Value;
                                for (int i2 = 0; i2 < acSSSet2.Count; i2++)
                                {
                                    ObjectId acSSSetObj = acSSSet2.GetObjectIds()[i2];
                                    // Only the layer changes here; the color and xdata set during
                                    // creation stay on each polyline.
                                    Polyline acPlines = acTrans.GetObject(acSSSetObj, OpenMode.ForWrite) as Polyline;
                                    if (acPlines != null) //Se deixar a bagaça bonitinha pronta agora é só trocar o nome do layer
                                    {
                                        //configurações finais para devolver ao DWG.
                                        acPlines.Layer = layers[i];
                                    }
                                }
                            }

                        }

                        // Salva as alterações
                        acTrans.Commit();
                    }

                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        // Only AutoCAD runtime exceptions reach this handler, which shows the
                        // message and aborts, restoring the erased polylines. Other exception
                        // types leave the using block uncommitted, which also drops the changes.
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        acTrans.Abort();
                    }
                }
            }
            // The default cursor is restored whether or not a selection was made.
            Cursor.Current = Cursors.Default;
        }




        /// <summary>
        /// Reads the four AGK app strings from any entity, in a transaction of its own, and returns
        /// them as [export, data, fxr, group], with "" for each app that has no string. If the id
        /// cannot be opened, is not an entity, or cannot be opened for write (for example on a
        /// locked layer), the exception is swallowed and whatever was read so far is returned,
        /// defaulting to empty strings.
        /// </summary>
        public static List<string> Get_AGKXData(ObjectId OID)
        {
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Database acCurDb = acDoc.Database;
            List<string> XDATAS = new List<string>();
            string XDADOS = ""; string XDHECTARE = ""; string XDGRUPO = ""; string XDVERIFICADO = "";
            Transaction acTrans = acCurDb.TransactionManager.StartTransaction();
            using (Transaction acTrans1 = acTrans)
            {
                try
                {
                    Entity acPlines = acTrans.GetObject(OID, OpenMode.ForWrite) as Entity;

                    // As in the command, the last string value of each app wins when there are
                    // several.
                    ResultBuffer rb = acPlines.GetXDataForApplication("AGKEXPORT");
                    if (rb != null)
                    {
                        TypedValue[] tvs = rb.AsArray();
                        foreach (TypedValue tv in tvs)
                        {
                            if (tv.TypeCode == 1000)
                            {
                                XDADOS = tv.Value.ToString();
                            }
                        }
                    }
                    // Ler os dados Agkdata
                    rb = acPlines.GetXDataForApplication("AGKDATA");
                    if (rb != null)
                    {
                        TypedValue[] tvs = rb.AsArray();
                        foreach (TypedValue tv in tvs)
                        {
                            if (tv.TypeCode == 1000)
                            {
                                XDHECTARE = tv.Value.ToString();
                            }
                        }
                    }
                    // Ler os dados Agkgroup
                    rb = acPlines.GetXDataForApplication("AGKGROUP");
                    if (rb != null)
                    {
                        TypedValue[] tvs = rb.AsArray();
                        foreach (TypedValue tv in tvs)
                        {
                            if (tv.TypeCode == 1000)
                            {
                                XDGRUPO = tv.Value.ToString();
                            }
                        }
                    }
                    // Ler os dados Agkfxr
                    rb = acPlines.GetXDataForApplication("AGKFXR");
                    if (rb != null)
                    {
                        TypedValue[] tvs = rb.AsArray();
                        foreach (TypedValue tv in tvs)
                        {
                            if (tv.TypeCode == 1000)
                            {
                                XDVERIFICADO = tv.Value.ToString();
                            }
                        }
                    }

                    acTrans.Commit();
                }
                catch
                {
                    acTrans.Abort();
                }
            }


            return new List<string>() { XDADOS, XDHECTARE, XDVERIFICADO,  XDGRUPO };
        }


        /// <summary>
        /// Writes XDATA[0..3] (export, data, fxr, group) as xdata on the entity, each under its own
        /// app. Empty strings are skipped, so that app's existing xdata is kept. Returns true once
        /// the transaction commits, which also covers a null id or a non-entity where nothing is
        /// written. Any exception, such as XDATA being null or having fewer than four items, aborts
        /// and returns false. The four app names must already be registered, as the command
        /// ensures.
        /// </summary>
        public static Boolean Set_AGKXData(ObjectId NOVOID, List<string> XDATA)
        {
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Database acCurDb = acDoc.Database;
            bool MANDOU = false;
            Transaction acTrans = acCurDb.TransactionManager.StartTransaction();
            using (Transaction acTrans1 = acTrans)
            {
                try
                {
                    if (NOVOID != ObjectId.Null)
                    {
                        Entity acPlines = acTrans.GetObject(NOVOID, OpenMode.ForWrite) as Entity;

                        if (acPlines != null)
                        {

                            // Example: ["X", "", "", "G"] sets AGKEXPORT to X and AGKGROUP to G,
                            // and leaves AGKDATA and AGKFXR as they were.
                            string XDADOS = XDATA[0]; string XDHECTARE = XDATA[1]; string XDVERIFICADO = XDATA[2]; string XDGRUPO = XDATA[3];
                            if (XDADOS != "")
                            {
                                ResultBuffer ESCREVE_XDATA = new ResultBuffer(
                                new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKEXPORT"),
                                new TypedValue((int)DxfCode.ExtendedDataAsciiString, XDADOS));
                                acPlines.XData = ESCREVE_XDATA;
                                ESCREVE_XDATA.Dispose();
                            }
                            if (XDHECTARE != "")
                            {
                                ResultBuffer ESCREVE_XDATA = new ResultBuffer(
                                new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"),
                                new TypedValue((int)DxfCode.ExtendedDataAsciiString, XDHECTARE));
                                acPlines.XData = ESCREVE_XDATA;
                                ESCREVE_XDATA.Dispose();
                            }
                            if (XDVERIFICADO != "")
                            {
                                ResultBuffer ESCREVE_XDATA = new ResultBuffer(
                                new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKFXR"),
                                new TypedValue((int)DxfCode.ExtendedDataAsciiString, XDVERIFICADO));
                                acPlines.XData = ESCREVE_XDATA;
                                ESCREVE_XDATA.Dispose();
                            }
                            if (XDGRUPO != "")
                            {
                                ResultBuffer ESCREVE_XDATA = new ResultBuffer(
                                new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKGROUP"),
                                new TypedValue((int)DxfCode.ExtendedDataAsciiString, XDGRUPO));
                                acPlines.XData = ESCREVE_XDATA;
                                ESCREVE_XDATA.Dispose();
                            }
                        }
                    }
                    // This flag is set only after every write above has succeeded, just before the
                    // commit, so a throw anywhere earlier leaves it false.
                    MANDOU = true;
                    acTrans.Commit();
                }
                catch
                {
                    MANDOU = false;
                    acTrans.Abort();
                }
                
            }

            return MANDOU;
        }


        /// <summary>
        /// Runs a map topology clean whose settings come from a fixed profile file. If that file is
        /// missing, a message is shown and the clean still runs with the settings of a freshly made
        /// Variable.
        /// </summary>
        public static ObjectIdCollection Run_DrawingCleanUp_Profile()
        {
            ObjectIdCollection listEids = new ObjectIdCollection();
            Variable v1 = new Variable();
            if (File.Exists(@"C:\Teltano\AgroCAD\Config\DPF\SMO.dpf"))
            {
                v1.LoadProfile(@"C:\Teltano\AgroCAD\Config\DPF\SMO.dpf");
            }
            else{ System.Windows.Forms.MessageBox.Show("Arquivo não existe"); }
            using (TopologyClean c = new TopologyClean())
            {
                c.Init(v1, null);
                // Start is followed by GroupNext to reach the first group; then each group is
                // fixed and the next is fetched until Completed is set. A GroupFix that throws is
                // ignored, so one failing group does not stop the others.
                c.Start();
                c.GroupNext();
                while (!c.Completed)
                {
                    try
                    {
                        c.GroupFix();
                    }
                    catch
                    {

                    }
                    c.GroupNext();
                }
                // End closes the run before the using block disposes the clean object.
                c.End();
            }

            return listEids;
        }




        /// <summary>
        /// Thins a 2D point list. The first and last points are kept, and each interior point is
        /// kept only when included_angle of it and its two neighbours is below the fixed threshold.
        /// Any exception, including the one an empty list raises at LWP[0], returns an empty
        /// collection rather than a partial result.
        /// </summary>
        public static Point2dCollection Simplifica_Curva(Point2dCollection LWP)
        {
            Point2dCollection retorno = new Point2dCollection();
           // Mantém apenas os vértices onde a curva muda de direção.
            try
            {
                retorno.Add(LWP[0]);
                if (LWP.Count > 2)
                {
                    // Starting c at 2 makes each window (c-2, c-1, c), so the middle point c-1 is
                    // the one tested. With four points, c takes 2 and 3, testing points 1 and 2 in
                    // turn.
                    for (int c = 2; c < LWP.Count; c++)
                    {
                        Coordinate p1 = new Coordinate(LWP[c - 2].X, LWP[c - 2].Y);
                        Coordinate p2 = new Coordinate(LWP[c - 1].X, LWP[c - 1].Y);
                        Coordinate p3 = new Coordinate(LWP[c].X, LWP[c].Y);

                        if (included_angle(p1, p2, p3) < 3.141278494324434)
                        {
                            retorno.Add(LWP[c - 1]);
                        }
                    }
                }
                // The last point is added even when it equals the first, so a one-point list comes
                // back with that point twice and a closed ring keeps both of its ends.
                retorno.Add(LWP[LWP.Count-1]);
            }
            catch
            {
                retorno = new Point2dCollection();
            }

            return retorno;
        }


    }
}
