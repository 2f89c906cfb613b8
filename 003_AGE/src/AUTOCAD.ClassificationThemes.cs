/*
 * Classifies drawing objects for the AGE engine and colours them by their classification.
 * aeApplyClass asks the user to pick polylines or points, turns each into an APObject keyed by its
 * entity handle and hands it to AGENGINE, which holds the classification data and writes it out.
 * aeRemoveClass and aePurgeClass drop entries by handle; the purge drops those that HandleExists
 * rejects. The colouring methods re-read the classification through AGE_READ_CLASSIFICATION and
 * repaint entities by handle through TrocaCorObj: aeZeraTema resets them,
 * aeEscureceJaClassificados greys out already classified ones before a new pick, and aeTemaClass
 * colours groups from a palette file and fills the legend data. Ids_Crossing_Polygon widens a
 * picked closed polyline to the polylines and points it touches.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using Point = Teltano.FieldData.Point;
using Color = Autodesk.AutoCAD.Colors.Color;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Teltano.FieldData;
using System.Collections.Generic;
using NetTopologySuite.Geometries;
using System;
using System.Drawing;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using NetTopologySuite;
using System.Windows.Forms;
using Autodesk.AutoCAD.GraphicsInterface;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using AGK_Translation_Loader;

namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        /// Classifies the user's pick with the values carried in _ret. The method first sets the
        /// classification file name and dims the entities already classified under the enabled
        /// criteria. It then chooses a selection filter from b_Type and Type, turns each picked
        /// entity into an APObject keyed by its handle, and writes the whole set once at the end
        /// inside one transaction. Nothing is classified when the user cancels or picks nothing.
        /// </summary>
        public void aeApplyClass(CLASSIFICATION_RET _ret)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database acCurDb = doc.Database;

            string TIPO = _ret.Type;

            bool Sel = false;
            // FLAG_REVOLVE records which selection branch ran: 2 for closed polylines, 1 for open
            // polylines, 0 for points and 4 for mixed polylines and points. Later steps read it to
            // close rings and to expand polygons.
            int FLAG_REVOLVE = 0;

            // An unsaved drawing has no path, so a fresh temporary name built from a GUID is used,
            // and each such call gets a different file.
            if (doc.IsNamedDrawing)
                AGENGINE.AGE_CLA_FILENAME = Path.GetFullPath(doc.Name);
            else
                AGENGINE.AGE_CLA_FILENAME = Path.GetTempPath() + Guid.NewGuid().ToString() + ".dwg";

            // The classification file sits beside the drawing under the same name with the .AGM
            // extension; for example C:\jobs\farm.dwg gives C:\jobs\farm.AGM.
            AGENGINE.AGE_CLA_FILENAME = Path.ChangeExtension(AGENGINE.AGE_CLA_FILENAME, ".AGM");



            // Greys out the entities that are already classified before the prompt. This call also
            // reads the classification file, so AGENGINE holds current data before new entries are
            // added.
            aeEscureceJaClassificados(_ret.b_CFT, _ret.b_Type, _ret.b_Group);

            PromptSelectionResult Pick;

            // Without b_Type, the outer else below accepts any polyline or point. With b_Type, the
            // Type code picks one of three filters.
            if (_ret.b_Type)
                if (TIPO == "BEX" || TIPO == "BIN" || TIPO == "BIP" || TIPO == "HBE" || TIPO == "HBI")
                {
                    ed.WriteMessage(I18n.TXT("@GOFARM_string8"));

                    // DXF group 70 on an LWPOLYLINE holds bit flags, where 1 is closed and 128 is
                    // linetype generation. Matching 1 or 129 therefore accepts exactly the closed
                    // polylines, with either linetype setting.
                    TypedValue[] tvs = new TypedValue[7];

                    tvs.SetValue(new TypedValue(-4, "<AND"), 0);
                    tvs.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
                    tvs.SetValue(new TypedValue(-4, "<OR"), 2);
                    tvs.SetValue(new TypedValue(70, 129), 3);
                    tvs.SetValue(new TypedValue(70, 1), 4);
                    tvs.SetValue(new TypedValue(-4, "OR>"), 5);
                    tvs.SetValue(new TypedValue(-4, "AND>"), 6);

                    SelectionFilter filter = new SelectionFilter(tvs);
                    Pick = ed.GetSelection(filter);

                    if (Pick.Status == PromptStatus.OK)
                    { Sel = true; }

                    // Mode 2 makes the copy loop append the first vertex again, so the stored
                    // boundaries are closed rings.
                    FLAG_REVOLVE = 2;

                }
                else if (TIPO == "ADA" || TIPO == "CAB" || TIPO == "LAB") // ADAPTADO
                {
                    ed.WriteMessage(I18n.TXT("@GOFARM_string4"));

                    TypedValue[] tvs = new TypedValue[7];

                    tvs.SetValue(new TypedValue(-4, "<AND"), 0);
                    tvs.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
                    tvs.SetValue(new TypedValue(-4, "<OR"), 2);
                    // Flag values 0 or 128 match only open polylines, with or without linetype
                    // generation.
                    tvs.SetValue(new TypedValue(70, 128), 3);
                    tvs.SetValue(new TypedValue(70, 0), 4);
                    tvs.SetValue(new TypedValue(-4, "OR>"), 5);
                    tvs.SetValue(new TypedValue(-4, "AND>"), 6);

                    SelectionFilter filter = new SelectionFilter(tvs);
                    Pick = ed.GetSelection(filter);

                    if (Pick.Status == PromptStatus.OK)
                    { Sel = true; }

                    FLAG_REVOLVE = 1;


                }
                else
                {
                    ed.WriteMessage(I18n.TXT("@GOFARM_string9"));
                    // All other type codes classify single points only.
                    TypedValue[] tvs = new TypedValue[1];

                    tvs.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 0);

                    SelectionFilter filter = new SelectionFilter(tvs);
                    Pick = ed.GetSelection(filter);

                    if (Pick.Status == PromptStatus.OK)
                    { Sel = true; }
                    FLAG_REVOLVE = 0;
                }
            else
            {
                ed.WriteMessage(I18n.TXT("@GOFARM_string4"));
                TypedValue[] tvs = new TypedValue[4];

                tvs.SetValue(new TypedValue(-4, "<OR"), 0);
                tvs.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
                tvs.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 2);
                tvs.SetValue(new TypedValue(-4, "OR>"), 3);

                SelectionFilter filter = new SelectionFilter(tvs);
                Pick = ed.GetSelection(filter);

                if (Pick.Status == PromptStatus.OK)
                { Sel = true; }
                // Mode 4 accepts both kinds; any closed polylines among them are later replaced by
                // what they touch.
                FLAG_REVOLVE = 4;


            }

            if (Sel)
            {




                ObjectId[] Arr = Pick.Value.GetObjectIds();

                // Start a transaction on the Database
                Transaction ta = acCurDb.TransactionManager.StartTransaction();
                using (ta)
                {
                    try
                    {
                        // In mode 4 each closed picked polyline acts as a fence:
                        // Ids_Crossing_Polygon returns the polylines and points it touches, and
                        // those take its place. Open polylines and points are kept as picked and
                        // appended after all crossing results. Ids_Crossing_Polygon starts its own
                        // transaction while this one is open, so that transaction is nested inside
                        // this one.
                        if (FLAG_REVOLVE == 4)
                        {
                            List<ObjectId> IDsValidos = new List<ObjectId>();
                            List<ObjectId> IDsUnknow = new List<ObjectId>();

                            for (int _idx = 0; _idx < Arr.Count(); _idx++)
                            {
                                ObjectId acObjId = Arr[_idx];

                                DBObject acObj = ta.GetObject(acObjId, OpenMode.ForRead);

                                // Comparing the full runtime type name matches only lightweight
                                // Polyline objects; anything else, such as a point, goes to the
                                // other branch.
                                if (acObj.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                                {
                                    Polyline pl = acObj as Polyline;
                                    if (pl != null)
                                    {
                                        if (pl.Closed)
                                        {
                                            IDsValidos.AddRange(Ids_Crossing_Polygon(acObjId));
                                        }
                                        else
                                            IDsUnknow.Add(acObjId);
                                    }
                                }
                                else
                                    IDsUnknow.Add(acObjId);
                            }

                            IDsValidos.AddRange(IDsUnknow);

                            Arr = IDsValidos.ToArray();


                        }

                        // Each entity becomes one APObject whose Code is its handle string. That
                        // code is the key used later for removal, purge and repainting.
                        for (int _idx = 0; _idx < Arr.Length; _idx++)
                        {
                            ObjectId acObjId = Arr[_idx];

                            DBObject acObj = ta.GetObject(acObjId, OpenMode.ForWrite);

                            string hashID = acObj.Handle.ToString();

                            if (acObj.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                            {
                                Polyline pl = acObj as Polyline;
                                if (pl != null)
                                {
                                    // The object type follows the geometry, a closed polyline
                                    // giving BEX and an open one ADA. This is independent of the
                                    // Type chosen by the user, which goes to obj.Type.
                                    string object_type = "ADA";

                                    if (pl.Closed)
                                        object_type = "BEX";

                                    double pl_dist = pl.GetPoint2dAt(0).GetDistanceTo(pl.GetPoint2dAt(pl.NumberOfVertices - 1));

                                    List<Point> coords = new List<Point>();

                                    for (int i = 0; i < pl.NumberOfVertices; i++)
                                    {
                                        coords.Add(new Point(pl.GetPoint2dAt(i).X, pl.GetPoint2dAt(i).Y, 0));
                                    }


                                    // Only mode 2 repeats the first vertex: a closed square with 4
                                    // vertices yields 5 coordinates here, but only 4 when it
                                    // arrives through mode 4. Every point gets a Z of 0.
                                    if (FLAG_REVOLVE == 2)
                                        coords.Add(new Point(pl.GetPoint2dAt(0).X, pl.GetPoint2dAt(0).Y, 0));


                                    APObject obj = new APObject();
                                    obj.Code = hashID;
                                    obj.Coords = coords;

                                    obj.Client = _ret.Client;
                                    obj.Farm = _ret.Farm;
                                    obj.Field = _ret.Field;
                                    obj.Type = _ret.Type;
                                    obj.Group = _ret.Group;

                                    // A non-empty Group forces the group flag on, so the group is
                                    // recorded even when b_Group was false.
                                    if (String.IsNullOrEmpty(_ret.Group))
                                        AGENGINE.AGE_ADD_CLASSIFICATION(obj, _ret.b_CFT, _ret.b_Type, _ret.b_Group, object_type);
                                    else
                                        AGENGINE.AGE_ADD_CLASSIFICATION(obj, _ret.b_CFT, _ret.b_Type, true, object_type);



                                }
                            }
                            else
                            {
                                DBPoint dP = acObj as DBPoint;
                                if (dP != null)
                                {


                                    // Points are stored with type FLG and a single coordinate.
                                    string object_type = "FLG";


                                    List<Point> coords = new List<Point>();

                                    coords.Add(new Point(dP.Position.X, dP.Position.Y, 0));

                                    APObject obj = new APObject();
                                    obj.Code = hashID;
                                    obj.Coords = coords;
                                    obj.Client = _ret.Client;
                                    obj.Farm = _ret.Farm;
                                    obj.Field = _ret.Field;
                                    obj.Type = _ret.Type;
                                    obj.Group = _ret.Group;


                                    AGENGINE.AGE_ADD_CLASSIFICATION(obj, _ret.b_CFT, _ret.b_Type, _ret.b_Group, object_type);


                                }
                            }

                        }





                        // The file is written once, after every entity has been added. An AutoCAD
                        // runtime exception thrown in the loop skips this write.
                        AGENGINE.AGE_WRITE_CLASSIFICATION();


                        ta.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        // Only AutoCAD runtime exceptions are caught and shown here. Any other
                        // exception leaves the method, and disposing the uncommitted transaction
                        // at the end of the using block aborts it.
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());

                        // abandon the transaction
                        ta.Abort();
                    }
                }
            }


        }

        /// <summary>
        /// Returns the IDs of the polylines and points that AGE_TOUCHES reports as touching the
        /// closed polyline IDPOL. Candidates come from a crossing window over the polygon's
        /// bounding box, and each one is then tested against the polygon ring. The list is empty
        /// when IDPOL is not a polyline or the window selects nothing. An AutoCAD runtime exception
        /// is dropped silently, and whatever was collected before it is returned.
        /// </summary>
        public List<ObjectId> Ids_Crossing_Polygon(ObjectId IDPOL)
        {

            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database acCurDb = doc.Database;

            List<ObjectId> Sel = new List<ObjectId>();


            // Start a transaction on the Database
            Transaction _Tr = acCurDb.TransactionManager.StartTransaction();
            using (_Tr)

            {
                try
                {
                    Polyline pPoly = _Tr.GetObject(IDPOL, OpenMode.ForRead) as Polyline;
                    if (pPoly != null)
                    {
                        List<Coordinate> _Coords_Pol = new List<Coordinate>();

                        for (int i = 0; i < pPoly.NumberOfVertices; i++)
                        {
                            _Coords_Pol.Add(new Coordinate(pPoly.GetPoint2dAt(i).X, pPoly.GetPoint2dAt(i).Y));
                        }

                        // The ring is closed by repeating the first vertex, because a
                        // NetTopologySuite linear ring needs its first and last coordinates to be
                        // equal.
                        if (pPoly.Closed)
                            _Coords_Pol.Add(new Coordinate(pPoly.GetPoint2dAt(0).X, pPoly.GetPoint2dAt(0).Y));

                        // Entries 0 and 2 of AGE_GET_BBOX's result are used as opposite window
                        // corners. The window only narrows the candidates; the touch test below
                        // decides which ones are kept.
                        List<Coordinate> TEMP_BBOX_PRO = AGENGINE.AGE_GET_BBOX(_Coords_Pol);

                        // Bounds

                        Point3d P1 = new Point3d(TEMP_BBOX_PRO[0].X, TEMP_BBOX_PRO[0].Y, 0);
                        Point3d P2 = new Point3d(TEMP_BBOX_PRO[2].X, TEMP_BBOX_PRO[2].Y, 0);

                        TypedValue[] tvs = new TypedValue[4];

                        tvs.SetValue(new TypedValue(-4, "<OR"), 0);
                        tvs.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
                        tvs.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 2);
                        tvs.SetValue(new TypedValue(-4, "OR>"), 3);

                        SelectionFilter filter = new SelectionFilter(tvs);

                        // The filter keeps the same polyline and point kinds that aeApplyClass
                        // accepts.
                        PromptSelectionResult psr = doc.Editor.SelectCrossingWindow(P1, P2, filter);


                        if (psr.Status == PromptStatus.OK)
                        {
                            SelectionSet ss = psr.Value;

                            for (int _idx = 0; _idx < ss.Count; _idx++)
                            {
                                ObjectId acObjId = ss.GetObjectIds()[_idx];

                                DBObject acObj = _Tr.GetObject(acObjId, OpenMode.ForRead);

                                List<Coordinate> _Coords_Target = new List<Coordinate>();

                                bool _isCross = false;

                                if (acObj.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                                {
                                    Polyline pl = acObj as Polyline;

                                    for (int i = 0; i < pl.NumberOfVertices; i++)
                                    {
                                        _Coords_Target.Add(new Coordinate(pl.GetPoint2dAt(i).X, pl.GetPoint2dAt(i).Y));
                                    }

                                    // Closed candidate polylines are closed into rings in the same
                                    // way, while open ones stay as open coordinate runs.
                                    if (pl.Closed)
                                        _Coords_Target.Add(new Coordinate(pl.GetPoint2dAt(0).X, pl.GetPoint2dAt(0).Y));



                                    // The mode string tells AGE_TOUCHES whether the target is a
                                    // curve (CURVA) or a single point (PONTO).
                                    _isCross = AGENGINE.AGE_TOUCHES(_Coords_Pol, _Coords_Target, "CURVA");
                                }
                                else
                                {
                                    DBPoint dP = acObj as DBPoint;
                                    if (dP != null)
                                    {
                                        _Coords_Target.Add(new Coordinate(dP.Position.X, dP.Position.Y));
                                        _isCross = AGENGINE.AGE_TOUCHES(_Coords_Pol, _Coords_Target, "PONTO");
                                    }

                                }

                                if (_isCross)
                                {
                                    Sel.Add(acObjId);
                                }
                            }
                        }
                    }

                    _Tr.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {


                    // abandon the transaction
                    _Tr.Abort();
                }
            }
            return Sel;
        }

        /// <summary>
        /// Removes the classification of each picked polyline or point by its handle, then writes
        /// the file once after the loop. It neither sets AGE_CLA_FILENAME nor reads the
        /// classification, so it works on whatever file name and data AGENGINE already holds.
        /// </summary>
        public void aeRemoveClass()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database acCurDb = doc.Database;

            ed.WriteMessage(I18n.TXT("@GOFARM_string10"));



            TypedValue[] tvs = new TypedValue[4];

            tvs.SetValue(new TypedValue(-4, "<OR"), 0);
            tvs.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
            tvs.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 2);
            tvs.SetValue(new TypedValue(-4, "OR>"), 3);

            SelectionFilter filter = new SelectionFilter(tvs);
            PromptSelectionResult Pick;
            Pick = ed.GetSelection(filter);
            if (Pick.Status == PromptStatus.OK)
            {
                SelectionSet SSET = Pick.Value;



                // Start a transaction on the Database
                Transaction ta = acCurDb.TransactionManager.StartTransaction();
                using (ta)
                {
                    try
                    {
                        for (int _idx = 0; _idx < SSET.Count; _idx++)
                        {
                            ObjectId acObjId = SSET.GetObjectIds()[_idx];

                            DBObject acObj = ta.GetObject(acObjId, OpenMode.ForWrite);

                            string hashID = acObj.Handle.ToString();

                            AGENGINE.AGE_REMOVE_CLASSIFICATION(hashID);

                        }

                        AGENGINE.AGE_WRITE_CLASSIFICATION();




                        ta.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());

                        // abandon the transaction
                        ta.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Drops the classifications whose handle HandleExists rejects, for example after a
        /// classified polyline was erased from the drawing. Codes are collected first and removed
        /// in a second loop, so the foreach over APObjects has finished before any entry is
        /// removed. No transaction is used, because only the classification data changes.
        /// </summary>
        public void aePurgeClass()
        {

            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database acCurDb = doc.Database;


            AGENGINE.AGE_READ_CLASSIFICATION();

            List<string> _DELETEDS = new List<string>();

            foreach (APObject _objToDelete in AGENGINE._CLA_DATA.APObjects)
            {
                if (!HandleExists(_objToDelete.Code))
                {
                    _DELETEDS.Add(_objToDelete.Code);

                }
            }

            foreach (string iDelte in _DELETEDS)
            {
                AGENGINE.AGE_REMOVE_CLASSIFICATION(iDelte);
            }



            AGENGINE.AGE_WRITE_CLASSIFICATION();
        }

        /// <summary>
        /// Resets the colour of every classified entity to ByLayer, which is colour index 256 in
        /// the AutoCAD colour index. Entities that are not in the classification keep their colour.
        /// </summary>
        public void aeZeraTema()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database acCurDb = doc.Database;

            AGENGINE.AGE_READ_CLASSIFICATION();

            foreach (APObject _objtoPaint in AGENGINE._CLA_DATA.APObjects)
            {
                TrocaCorObj(_objtoPaint.Code, Color.FromColorIndex(ColorMethod.ByLayer, 256));
            }
        }

        /// <summary>
        /// Treats an entry as already classified when any enabled criterion has a value: Client for
        /// bCFT, Type for bTYPE and Group for bGROUP. For example, with only bTYPE set, an entry
        /// with Type BEX is painted even if its Group is empty. Matching entities get ACI 251 and
        /// the others are left untouched. A null field is not equal to "" and so counts as filled.
        /// </summary>
        public void aeEscureceJaClassificados(bool bCFT, bool bTYPE, bool bGROUP)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database acCurDb = doc.Database;

            AGENGINE.AGE_READ_CLASSIFICATION();

            foreach (APObject _objtoPaint in AGENGINE._CLA_DATA.APObjects)
            {
                bool bIsClass = false;

                if (bCFT && _objtoPaint.Client != "")
                    bIsClass = true;

                if (bTYPE && _objtoPaint.Type != "")
                    bIsClass = true;

                if (bGROUP && _objtoPaint.Group != "")
                    bIsClass = true;


                if (bIsClass)
                    TrocaCorObj(_objtoPaint.Code, Color.FromColorIndex(ColorMethod.ByAci, 251));


            }

        }

        /// <summary>
        /// Colours classified entities by one key chosen by TIPOCLA: TIPOS uses Type, CFTS uses
        /// Client|Farm|Field and GRUPOS uses Group. It fills AGENGINE.FAIXAS_TEMATICAS with one
        /// legend row per key and then shows the legend dialog. Any other TIPOCLA finds no keys and
        /// still shows the dialog with an empty legend.
        /// </summary>
        public void aeTemaClass(string TIPOCLA)
        {

            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database acCurDb = doc.Database;



            try
            {
                // The legend data is replaced on each call, so rows do not pile up across runs.
                AGENGINE.FAIXAS_TEMATICAS = new LEGEND_DATA();

                List<System.Drawing.Color> Tons = new List<System.Drawing.Color>();

                // Each palette line must be R,G,B in decimal bytes. A missing field or a value
                // outside 0 to 255 throws and ends in the catch below. The palette's line order is
                // the order in which colours are handed out.
                foreach (string _c in System.IO.File.ReadAllLines(@"c:\examplevendor\agengine\config\palettes\arco-íris.txt"))
                {
                    string[] stones = _c.Split(',');
                    Tons.Add(System.Drawing.Color.FromArgb(Convert.ToByte(stones[0]), Convert.ToByte(stones[1]), Convert.ToByte(stones[2])));
                }

                AGENGINE.AGE_READ_CLASSIFICATION();

                // These are parallel lists: entry k of a *_NOMES list is a key, the same entry of
                // *_IDS holds the handles with that key, and *_VERTS holds their summed coordinate
                // counts.
                List<string> _TIPOS = new List<string>();
                List<string> _TIPOS_NOMES = new List<string>();
                List<string> _CFT_NOMES = new List<string>();
                List<string> _GRUPOS_NOMES = new List<string>();
                List<List<string>> _TIPOS_IDS = new List<List<string>>();
                List<List<string>> _CFT_IDS = new List<List<string>>();
                List<List<string>> _GRUPOS_IDS = new List<List<string>>();
                List<double> _TIPOS_VERTS = new List<double>();
                List<double> _CFT_VERTS = new List<double>();
                List<double> _GRUPOS_VERTS = new List<double>();

                foreach (APObject _objet in AGENGINE._CLA_DATA.APObjects)
                {
                    string _idx = _objet.Code;

                    switch (TIPOCLA)
                    {
                        case "TIPOS":

                            // Keys are compared upper-cased but untrimmed, and the trim only
                            // rejects blank values. So Soy and SOY share a row, while "SOY " with
                            // a trailing space gets its own.
                            if (_objet.Type.ToUpper().Trim() != "")
                            {
                                if (_TIPOS_NOMES.Contains(_objet.Type.ToUpper()))
                                {
                                    int _inTYPE = _TIPOS_NOMES.IndexOf(_objet.Type.ToUpper());
                                    _TIPOS_IDS[_inTYPE].Add(_idx);
                                    _TIPOS_VERTS[_inTYPE] = _TIPOS_VERTS[_inTYPE] + _objet.Coords.Count;
                                }
                                else
                                {
                                    _TIPOS_NOMES.Add(_objet.Type.ToUpper());
                                    _TIPOS_IDS.Add(new List<string>() { _idx });
                                    _TIPOS_VERTS.Add(_objet.Coords.Count);


                                }
                            }

                            break;


                        case "CFTS":

                            // A CFT key needs all three parts to be non-blank and joins them with
                            // a bar; for example Client a, Farm b and Field c give A|B|C.
                            if (_objet.Client.ToUpper().Trim() != "" && _objet.Farm.ToUpper().Trim() != "" && _objet.Field.ToUpper().Trim() != "")
                            {
                                if (_CFT_NOMES.Contains(_objet.Client.ToUpper() + "|" + _objet.Farm.ToUpper() + "|" + _objet.Field.ToUpper()))
                                {
                                    int _inCFT = _CFT_NOMES.IndexOf(_objet.Client.ToUpper() + "|" + _objet.Farm.ToUpper() + "|" + _objet.Field.ToUpper());
                                    _CFT_IDS[_inCFT].Add(_idx);
                                    _CFT_VERTS[_inCFT] = _CFT_VERTS[_inCFT] + _objet.Coords.Count;
                                }
                                else
                                {
                                    _CFT_NOMES.Add(_objet.Client.ToUpper() + "|" + _objet.Farm.ToUpper() + "|" + _objet.Field.ToUpper());
                                    _CFT_IDS.Add(new List<string>() { _idx });
                                    _CFT_VERTS.Add(_objet.Coords.Count);


                                }
                            }




                            break;


                        case "GRUPOS":


                            if (_objet.Group.ToUpper().Trim() != "")
                            {
                                if (_GRUPOS_NOMES.Contains(_objet.Group.ToUpper()))
                                {
                                    int _inGROUP = _GRUPOS_NOMES.IndexOf(_objet.Group.ToUpper());
                                    _GRUPOS_IDS[_inGROUP].Add(_idx);
                                    _GRUPOS_VERTS[_inGROUP] = _GRUPOS_VERTS[_inGROUP] + _objet.Coords.Count;
                                }
                                else
                                {
                                    _GRUPOS_NOMES.Add(_objet.Group.ToUpper());
                                    _GRUPOS_IDS.Add(new List<string>() { _idx });
                                    _GRUPOS_VERTS.Add(_objet.Coords.Count);


                                }
                            }

                            break;


                    }


                }



                int incremento = 1;
                int idx_loop = 0;

                switch (TIPOCLA)
                {
                    case "TIPOS":



                        // When the palette has at least as many colours as there are keys, the
                        // keys are spread evenly: 12 colours and 4 keys give incremento 3 and
                        // palette indexes 0, 3, 6 and 9. With more keys than colours, incremento
                        // stays 1, the first Tons.Count keys take indexes in order, and the rest
                        // wrap to i modulo Tons.Count; for example 5 colours and 7 keys give 0, 1,
                        // 2, 3, 4, 0, 1. With no keys the division throws DivideByZeroException,
                        // and with an empty palette DivRem throws; both end in the catch.
                        if (Tons.Count >= _TIPOS_NOMES.Count)
                            incremento = Tons.Count / _TIPOS_NOMES.Count;


                        for (int i = 0; i < _TIPOS_NOMES.Count; i++)
                        {
                            if (i > Tons.Count - 1)
                                Math.DivRem(i, Tons.Count, out idx_loop);
                            else

                                idx_loop = i * incremento;



                            // Every entity under the key is repainted in true colour from the
                            // chosen palette entry.
                            for (int _id = 0; _id < _TIPOS_IDS[i].Count; _id++)
                            {
                                TrocaCorObj(_TIPOS_IDS[i][_id], Color.FromRgb(Tons[idx_loop].R, Tons[idx_loop].G, Tons[idx_loop].B));



                            }
                            // The legend row holds the upper-cased key as its label, the palette
                            // colour, the entity count and the summed coordinate count; for
                            // example two polylines with 5 and 4 coordinates give 9 vertices.
                            ThematicItem _THEME = new ThematicItem();

                            _THEME.Label = _TIPOS_NOMES[i];

                            _THEME.COR = Tons[idx_loop];
                            _THEME.Items = _TIPOS_IDS[i].Count;
                            _THEME.Vertices = _TIPOS_VERTS[i];

                            AGENGINE.FAIXAS_TEMATICAS.THEMEDATA.Add(_THEME);

                        }

                        break;


                    case "CFTS":

                        // The same spreading rule as for types, applied to the CFT keys.
                        if (Tons.Count >= _CFT_NOMES.Count)
                            incremento = Tons.Count / _CFT_NOMES.Count;


                        for (int i = 0; i < _CFT_NOMES.Count; i++)
                        {
                            if (i > Tons.Count - 1)
                                Math.DivRem(i, Tons.Count, out idx_loop);
                            else
                                idx_loop = i * incremento;


                            for (int _id = 0; _id < _CFT_IDS[i].Count; _id++)
                            {
                                TrocaCorObj(_CFT_IDS[i][_id], Color.FromRgb(Tons[idx_loop].R, Tons[idx_loop].G, Tons[idx_loop].B));



                            }
                            ThematicItem _THEME = new ThematicItem();

                            _THEME.Label = _CFT_NOMES[i];

                            _THEME.COR = Tons[idx_loop];
                            _THEME.Items = _CFT_IDS[i].Count;
                            _THEME.Vertices = _CFT_VERTS[i];


                            AGENGINE.FAIXAS_TEMATICAS.THEMEDATA.Add(_THEME);
                        }

                        break;


                    case "GRUPOS":

                        // The same spreading rule as for types, applied to the group keys.
                        if (Tons.Count >= _GRUPOS_NOMES.Count)
                            incremento = Tons.Count / _GRUPOS_NOMES.Count;


                        for (int i = 0; i < _GRUPOS_NOMES.Count; i++)
                        {
                            if (i > Tons.Count - 1)
                                Math.DivRem(i, Tons.Count, out idx_loop);
                            else
                                idx_loop = i * incremento;

                            for (int _id = 0; _id < _GRUPOS_IDS[i].Count; _id++)
                            {
                                TrocaCorObj(_GRUPOS_IDS[i][_id], Color.FromRgb(Tons[idx_loop].R, Tons[idx_loop].G, Tons[idx_loop].B));



                            }
                            ThematicItem _THEME = new ThematicItem();

                            _THEME.Label = _GRUPOS_NOMES[i];

                            _THEME.COR = Tons[idx_loop];
                            _THEME.Items = _GRUPOS_IDS[i].Count;
                            _THEME.Vertices = _GRUPOS_VERTS[i];

                            AGENGINE.FAIXAS_TEMATICAS.THEMEDATA.Add(_THEME);
                        }



                        break;


                }
                // The repaint is flushed to the screen before the modal legend dialog opens. The
                // user's choice comes back through AGENGINE._legendaRet.RETURN.
                ed.UpdateScreen();
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new LEGENDA());

                int legend_flag = AGENGINE._legendaRet.RETURN;

                // A return of 1 inserts a legend for this key kind, and -1 goes back to
                // aeClassification. Any other value simply returns.
                switch (legend_flag)
                {
                    case 1:
                        InserirLegenda(TIPOCLA);
                        break;
                    case -1:
                        aeClassification();
                        break;
                }


            }
            catch
            {
                // The catch takes every exception, including failures inside the dialog or the
                // legend insertion. After the message it always returns to aeClassification.
                System.Windows.Forms.MessageBox.Show(I18n.TXT("@GOFARM_string11"));
                aeClassification();
            }
        }



    }
}
