using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MELROVAN
{
    public partial class SIMULN : Form
    {
        public static Autodesk.AutoCAD.DatabaseServices.ObjectId AddPlineSuave(
          bool PORANG,
          Autodesk.AutoCAD.Geometry.Point3dCollection ptColl,
          Autodesk.AutoCAD.Geometry.Point3dCollection ptColl_ORI,
          string LAYER,
          int PRE,
          double MINSPA,
          double MAXSPA,
          double MINANG,
          Autodesk.AutoCAD.DatabaseServices.ObjectId OIDSPL,
          bool FECHADA,
          string AGKEXPORT,
          string AGKDATA,
          string AGKGROUP,
          Autodesk.Gis.Map.ObjectData.Table TABELA,
          Autodesk.Gis.Map.ObjectData.Record REGISTRO,
          Autodesk.AutoCAD.ApplicationServices.Document doc,
          bool CHKDH,
          double DHMAX)
        {
            Autodesk.AutoCAD.DatabaseServices.Database database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            double fatorPrecisao = 50.0;
            Autodesk.AutoCAD.Geometry.Point3d point3d;
            if (ptColl_ORI.Count > 0)
            {
                point3d = ptColl_ORI[0];
                double z = point3d.Z;
            }
            Autodesk.AutoCAD.DatabaseServices.ObjectId id = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = database.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.BlockTable BT = transaction.GetObject(database.BlockTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.BlockTable;
                transaction.GetObject(BT[Autodesk.AutoCAD.DatabaseServices.BlockTableRecord.ModelSpace], Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
                point3d = new Autodesk.AutoCAD.Geometry.Point3d(0.5, 0.5, 0.0);
                point3d.GetAsVector();
                Autodesk.AutoCAD.DatabaseServices.Spline spline = new Autodesk.AutoCAD.DatabaseServices.Spline();
                if (ptColl.Count > 0)
                {
                    spline = new Autodesk.AutoCAD.DatabaseServices.Spline(ptColl, 4, 0.0);
                    spline.SetDatabaseDefaults();
                }
                else
                    spline = transaction.GetObject(OIDSPL, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Spline;
                double distAtual = 0.0;
                double distAtPoint = spline.GetDistAtPoint(spline.EndPoint);
                Autodesk.AutoCAD.Geometry.Point2dCollection Lp2d = new Autodesk.AutoCAD.Geometry.Point2dCollection();
                    double angMinRad = MINANG / 180.0 * Math.PI;
                if (PORANG)
                {
                    Autodesk.AutoCAD.Geometry.Point3d ptInicio = spline.GetPointAtDist(0.0);
                    Autodesk.AutoCAD.Geometry.Point3d ptAtual = spline.GetPointAtDist(0.0);
                    Lp2d.Add(new Autodesk.AutoCAD.Geometry.Point2d(ptInicio.X, ptInicio.Y));
                    double passo = MAXSPA;
                    while (distAtual < distAtPoint)
                    {
                        if (Lp2d.Count == 1)
                        {
                            if (passo < distAtPoint / 10.0)
                            {
                                distAtual += passo;
                                ptAtual = spline.GetPointAtDist(distAtual);
                                Lp2d.Add(new Autodesk.AutoCAD.Geometry.Point2d(ptAtual.X, ptAtual.Y));
                            }
                            else
                            {
                                passo -= 0.5;
                                if (passo < MINSPA)
                                    break;
                                else
                                    distAtual = passo;
                            }
                        }
                        else
                        {
                            passo = MINSPA;
                            Autodesk.AutoCAD.Geometry.Point3d ptTeste;
                            while (true)
                            {
                                   
                                if (distAtual + passo > distAtPoint)
                                {
                                    distAtual = distAtPoint + 1.0;
                                    break;
                                }
                                else
                                {
                                    ptTeste = spline.GetPointAtDist(distAtual + passo);
                                    if (Form1.find_angle(Lp2d[Lp2d.Count - 2], new Autodesk.AutoCAD.Geometry.Point2d(ptTeste.X, ptTeste.Y), Lp2d[Lp2d.Count - 1]) >= angMinRad)
                                    {
                                        ptAtual = ptTeste;
                                        if (passo + 0.5 > MAXSPA)
                                        {
                                            distAtual += passo;
                                            Lp2d.Add(new Autodesk.AutoCAD.Geometry.Point2d(ptAtual.X, ptAtual.Y));
                                            break;
                                        }
                                        else
                                            passo += 0.5;
                                    }
                                    else
                                    {
                                        distAtual += passo;
                                        ptAtual = ptTeste;
                                        Lp2d.Add(new Autodesk.AutoCAD.Geometry.Point2d(ptAtual.X, ptAtual.Y));
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    bool fim = false;
                    Autodesk.AutoCAD.Geometry.Point3d ptAnterior = spline.GetPointAtDist(distAtual);
                    Lp2d.Add(new Autodesk.AutoCAD.Geometry.Point2d(ptAnterior.X, ptAnterior.Y));
                    while (!fim)
                    {
                        double passoMax = MAXSPA;
                        bool buscando = true;
                        Autodesk.AutoCAD.Geometry.Point3d ptProximo = ptAnterior;
                        Autodesk.AutoCAD.Geometry.Point3d ptEscolhido = new Autodesk.AutoCAD.Geometry.Point3d();
                        while (buscando)
                        {
                            if (distAtual + passoMax <= distAtPoint)
                            {
                                ptProximo = spline.GetPointAtDist(distAtual + passoMax);
                                double distReta = Math.Sqrt(Math.Pow(ptProximo.X - ptAnterior.X, 2.0) + Math.Pow(ptProximo.Y - ptAnterior.Y, 2.0));
                                if (spline.GetDistAtPoint(ptProximo)- spline.GetDistAtPoint(ptAnterior)-distReta <= 0.25 / fatorPrecisao)
                                {
                                    ptEscolhido = ptProximo;
                                    buscando = false;
                                    break;
                                }
                            }
                            else
                            {
                                buscando = false;
                                fim = true;
                                break;
                            }
                            if (passoMax - 1.0 < MINSPA)
                            {
                                ptEscolhido = ptProximo;
                                break;
                            }
                            else
                                --passoMax;                            
                        }
                        distAtual += passoMax;
                        if (ptEscolhido != new Autodesk.AutoCAD.Geometry.Point3d())
                            Lp2d.Add(new Autodesk.AutoCAD.Geometry.Point2d(ptEscolhido.X, ptEscolhido.Y));
                        ptAnterior = ptEscolhido;
                    }
                }
                if (Lp2d.Count > 1)
                {
                    Lp2d.Add(new Autodesk.AutoCAD.Geometry.Point2d(spline.EndPoint.X, spline.EndPoint.Y));
                    List<NetTopologySuite.Geometries.Coordinate> Lpts = new List<NetTopologySuite.Geometries.Coordinate>();
                    foreach (Autodesk.AutoCAD.Geometry.Point2d point2d in Lp2d)
                        Lpts.Add(new NetTopologySuite.Geometries.Coordinate(point2d.X, point2d.Y));
                    NetTopologySuite.Geometries.LineString GMTLINE = new NetTopologySuite.Geometries.LineString(Lpts.ToArray());
                    if (!DONTCUTEXT)
                    {
                        NetTopologySuite.Geometries.Geometry geomCortada = GMTLINE.Intersection(POLBDY_REG);
                        if (geomCortada != null)
                        {
                            Lp2d = new Autodesk.AutoCAD.Geometry.Point2dCollection();
                            for (int index = 0; index < geomCortada.Coordinates.Count<NetTopologySuite.Geometries.Coordinate>(); ++index)
                                Lp2d.Add(new Autodesk.AutoCAD.Geometry.Point2d( geomCortada.Coordinates[index].X, geomCortada.Coordinates[index].Y));
                        }
                    }
                    id = PARALELISMO.CriaPlineLayer(Lp2d, LAYER, FECHADA, Autodesk.AutoCAD.DatabaseServices.LineWeight.LineWeight000);
                }
                transaction.Commit();
            }
            return id;
        }
        public static Autodesk.AutoCAD.DatabaseServices.ObjectId CriaPlineLayer(
        List<NetTopologySuite.Geometries.Coordinate> Lpts,
        string LAYER,
        Autodesk.AutoCAD.Colors.Color COR,
        double WIDTH,
        bool fechada = false,
        double ELEV = 0.0)
        {
            Autodesk.AutoCAD.DatabaseServices.Database workingDatabase = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            try
            {
                if (Lpts.Count > 1)
                {
                    using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = workingDatabase.TransactionManager.StartTransaction())
                    {
                        Autodesk.AutoCAD.DatabaseServices.BlockTable off = transaction.GetObject(workingDatabase.BlockTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.BlockTable;
                        Autodesk.AutoCAD.DatabaseServices.BlockTableRecord BTR = transaction.GetObject(off[Autodesk.AutoCAD.DatabaseServices.BlockTableRecord.ModelSpace], Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;
                        using (Autodesk.AutoCAD.DatabaseServices.Polyline polyline = new Autodesk.AutoCAD.DatabaseServices.Polyline())
                        {
                            for (int index = 0; index < Lpts.Count; ++index)
                            {
                                Autodesk.AutoCAD.Geometry.Point2d pt = new Autodesk.AutoCAD.Geometry.Point2d(Lpts[index].X, Lpts[index].Y);
                                polyline.AddVertexAt(index, pt, 0.0, 0.0, 0.0);
                            }
                            polyline.Layer = LAYER;
                            polyline.Elevation = ELEV;
                            polyline.ConstantWidth = WIDTH;
                            polyline.Color = COR;
                            if (fechada)
                                polyline.Closed = true;
                            BTR.AppendEntity(polyline);
                            transaction.AddNewlyCreatedDBObject(polyline, true);
                            transaction.Commit();
                            return polyline.ObjectId;
                        }
                    }
                }
                else
                    return Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
            }
            catch
            {
                return Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
            }
        }

        private void btnEsCrv_Click(object sender, EventArgs e)
        {
            OPERACAO = "TERRACOS";
            ReconheceCovereds();
            ProcessaCurvas(false, false, false, 0, false, false);
            PROCESSANDOEVENTO = false;
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            OPERACAO = "";
            ApagaAntigas(true, true, true, true, true, true, true);
            this.DialogResult = DialogResult.Cancel;
            this.Close();
            Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
        }

        private void nrEntre_ValueChanged(object sender, EventArgs e)
        {
            this.nrEntre.Enabled = false;
            ENTRELIN = Convert.ToDouble(nrEntre.Value);
            ProcessaCurvas(true, false, false, 0, false, false);
            this.nrEntre.Enabled = true;
            PROCESSANDOEVENTO = false;
        }

        private void nrEspMax_ValueChanged(object sender, EventArgs e)
        {
            this.nrEspMax.Enabled = false;
            MAXSPA = Convert.ToDouble(nrEspMax.Value);
            ProcessaCurvas(true, false, false, 0, false, false);
            this.nrEspMax.Enabled = true;
        }

        private void nrEspMin_ValueChanged(object sender, EventArgs e)
        {
            this.nrEspMin.Enabled = false;
            MINSPA = Convert.ToDouble(nrEspMin.Value);
            ProcessaCurvas(true, false, false, 0, false, false);
            this.nrEspMin.Enabled = true;
        }

        private void nrRaioGiro_ValueChanged(object sender, EventArgs e)
        {
            this.nrRaioGiro.Enabled = false;
            RAIOGI = Convert.ToDouble(nrRaioGiro.Value);
            ProcessaCurvas(true, false, false, 0, false, false);
            this.nrRaioGiro.Enabled = true;
        }

        private void nrAngInc_ValueChanged(object sender, EventArgs e)
        {
            this.nrAngInc.Enabled = false;
            MINANG = Convert.ToDouble(nrAngInc.Value);
            ProcessaCurvas(true, false, false, 0, false, false);
            this.nrAngInc.Enabled = true;
        }

        private void nrAmostra_ValueChanged(object sender, EventArgs e)
        {
            this.nrAmostra.Enabled = false;
            ESPAMO = Convert.ToDouble(nrAmostra.Value);
            ProcessaCurvas(true, false, false, 0, false, false);
            this.nrAmostra.Enabled = true;
        }

        private void nrLong_ValueChanged(object sender, EventArgs e)
        {
            this.nrLong.Enabled = false;
            MAXSLLNG = Convert.ToDouble(nrLong.Value);
            ProcessaCurvas(true, false, false, 0, false, false);
            this.nrLong.Enabled = true;
            PROCESSANDOEVENTO = false;
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            this.nrLat.Enabled = false;
            MAXSLLAT = Convert.ToDouble(nrLat.Value);
            ProcessaCurvas(true, false, false, 0, false, false);
            this.nrLat.Enabled = true;
        }

        private void numericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            MAXSLLAT = Convert.ToDouble(nrLat.Value);
            ProcessaCurvas(true, false, false, 0, false, false);
            PROCESSANDOEVENTO = false;
        }

        private void chkLong_CheckedChanged(object sender, EventArgs e)
        {
            pctLong.Enabled = chkLong.Checked;
            nrLong.Enabled = chkLong.Checked;
            nrIgnorar.Enabled = chkLong.Checked;
            lblIgnorar.Enabled = chkLong.Checked;

            UPDLON = chkLong.Checked;
            ProcessaCurvas(true, false, false, 0, false, false);
        }

        private void chkLat_CheckedChanged(object sender, EventArgs e)
        {
            pctLat.Enabled = chkLat.Checked;
            nrLat.Enabled = chkLat.Checked;
            nrAmoLat.Enabled = chkLat.Checked;
            nrAmoLong.Enabled = chkLat.Checked;
            lblAmoCmp.Enabled = chkLat.Checked;
            lblMedEixo.Enabled = chkLat.Checked;
            UPDLAT = chkLat.Checked;
            ProcessaCurvas(true, false, false, 0, false, false);
        }

        private void nrAmoLong_ValueChanged(object sender, EventArgs e)
        {
            this.nrAmoLong.Enabled = false;
            ESPAMOLON = Convert.ToDouble(nrAmoLong.Value);
            ProcessaCurvas(true, false, false, 0, false, false);
            this.nrAmoLong.Enabled = true;
        }

        private void nrAmoLat_ValueChanged(object sender, EventArgs e)
        {
            this.nrAmoLat.Enabled = false;
            BITOLALAT = Convert.ToDouble(nrAmoLat.Value);
            ProcessaCurvas(true, false, false, 0, false, false);
            this.nrAmoLat.Enabled = true;
        }

        private void nrIgnorar_ValueChanged(object sender, EventArgs e)
        {
            this.nrIgnorar.Enabled = false;
            TRECHOMIN = Convert.ToDouble(nrIgnorar.Value);
            ProcessaCurvas(true, false, false, 0, false, false);
            this.nrIgnorar.Enabled = true;
        }

        private void btnMark_Click(object sender, EventArgs e)
        {
        }

        public static void Congelar_Layer(string sLayerName, bool bCongelar)
        {
            Autodesk.AutoCAD.ApplicationServices.Document mdiActiveDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database workingDatabase = mdiActiveDocument.Database;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = workingDatabase.TransactionManager.StartTransaction())
            {
                if (!((Autodesk.AutoCAD.DatabaseServices.LayerTable)transaction.GetObject(workingDatabase.LayerTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead)).Has(sLayerName))
                {
                    Autodesk.AutoCAD.DatabaseServices.LayerTableRecord newObject = new Autodesk.AutoCAD.DatabaseServices.LayerTableRecord();
                    newObject.Name = sLayerName;
                    ((Autodesk.AutoCAD.DatabaseServices.DBObject)transaction.GetObject(workingDatabase.LayerTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead)).UpgradeOpen();
                    ((Autodesk.AutoCAD.DatabaseServices.SymbolTable)transaction.GetObject(workingDatabase.LayerTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead)).Add(newObject);
                    transaction.AddNewlyCreatedDBObject(newObject, true);
                }
                Autodesk.AutoCAD.DatabaseServices.LayerTableRecord layerTableRecord = transaction.GetObject(((Autodesk.AutoCAD.DatabaseServices.LayerTable)transaction.GetObject(workingDatabase.LayerTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite))[sLayerName], Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.LayerTableRecord;
                layerTableRecord.IsFrozen = bCongelar ? true : false;
                transaction.Commit();
            }
            mdiActiveDocument.Editor.Regen();
        }

        public List<List<NetTopologySuite.Geometries.Coordinate>> ReconheceCovereds()
        {
            using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                Autodesk.AutoCAD.ApplicationServices.Document mdiActiveDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Autodesk.AutoCAD.EditorInput.Editor editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                Autodesk.AutoCAD.DatabaseServices.Database workingDatabase = mdiActiveDocument.Database;
                LLCOVERED = new List<List<NetTopologySuite.Geometries.Coordinate>>();
                Congelar_Layer(AGE.AGENGINE.LAY_COVERED, false);
                Autodesk.AutoCAD.EditorInput.PromptSelectionResult selection = editor.SelectAll(new Autodesk.AutoCAD.EditorInput.SelectionFilter(new Autodesk.AutoCAD.DatabaseServices.TypedValue[2]
                {

                    new Autodesk.AutoCAD.DatabaseServices.TypedValue((int) Autodesk.AutoCAD.DatabaseServices.DxfCode.Start, "LWPOLYLINE"),
          new Autodesk.AutoCAD.DatabaseServices.TypedValue((int) Autodesk.AutoCAD.DatabaseServices.DxfCode.LayerName, AGE.AGENGINE.LAY_COVERED)
                }));
                Congelar_Layer(AGE.AGENGINE.LAY_COVERED, true);
                using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = workingDatabase.TransactionManager.StartTransaction())
                {
                    try
                    {
                        if (selection.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                        {
                            Autodesk.AutoCAD.EditorInput.SelectionSet selectionSet = selection.Value;
                            for (int i = 0; i < selectionSet.Count; i++)
                            {
                                Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = selectionSet.GetObjectIds()[i];
                                Autodesk.AutoCAD.DatabaseServices.Polyline polyline = transaction.GetObject(objectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                                List<List<NetTopologySuite.Geometries.Coordinate>> Lcover = new List<List<NetTopologySuite.Geometries.Coordinate>>();
                                if (polyline != null)
                                {
                                    NetTopologySuite.Geometries.CoordinateList cover = new NetTopologySuite.Geometries.CoordinateList();
                                    for (int v = 0; v < polyline.NumberOfVertices; v++)                                       
                                        cover.Add(new NetTopologySuite.Geometries.Coordinate(polyline.GetPoint2dAt(v).X, polyline.GetPoint2dAt(v).Y));
                                    cover.Add(new NetTopologySuite.Geometries.Coordinate(polyline.GetPoint2dAt(0).X, polyline.GetPoint2dAt(0).Y));
                                    if (cover.Count > 2)
                                        LLCOVERED.Add(cover);
                                }
                            }
                        }
                        POLBDY_ORI = null;
                        if (BDID != Autodesk.AutoCAD.DatabaseServices.ObjectId.Null)
                        {
                            Autodesk.AutoCAD.DatabaseServices.Polyline polyline = transaction.GetObject(BDID, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                            if (polyline != null)
                            {
                                List<NetTopologySuite.Geometries.Coordinate> coverAUZ = new List<NetTopologySuite.Geometries.Coordinate>();
                                for (int v = 0; v < polyline.NumberOfVertices; v++)
                                    coverAUZ.Add(new NetTopologySuite.Geometries.Coordinate(polyline.GetPoint2dAt(v).X, polyline.GetPoint2dAt(v).Y));
                                if (coverAUZ.First().Distance(coverAUZ.Last()) > 0.01)
                                    coverAUZ.Add(coverAUZ[0]);
                                if (coverAUZ.Count > 2)
                                    POLBDY_ORI = new NetTopologySuite.Geometries.Polygon(new NetTopologySuite.Geometries.LinearRing(coverAUZ.ToArray()));
                            }
                            if (POLBDY_ORI != null)
                            {
                                POLBDY_REG = POLBDY_ORI.Buffer(0.0);
                                foreach (List<NetTopologySuite.Geometries.Coordinate> coberta in LLCOVERED)
                                {
                                    NetTopologySuite.Geometries.Polygon polygon = new NetTopologySuite.Geometries.Polygon(new NetTopologySuite.Geometries.LinearRing(coberta.ToArray()));
                                    try
                                    {                                        
                                        POLBDY_REG = POLBDY_REG.Difference(polygon.Buffer(0.0));
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        transaction.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception)
                    {
                        transaction.Abort();
                    }
                }
                return LLCOVERED;
            }
        }
        public static void CriaLayerCenarios()
        {
            Autodesk.AutoCAD.ApplicationServices.Document mdiActiveDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database workingDatabase = mdiActiveDocument.Database;
            Autodesk.AutoCAD.EditorInput.Editor editor = mdiActiveDocument.Editor;
            string name = "MyLayer_DescriptionTest";
            string description = "This is a test layer created programmatically with a description.";
            byte num = 1;
            using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = workingDatabase.TransactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.LayerTable layerTable = transaction.GetObject(workingDatabase.LayerTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTable;
                if (layerTable.Has(name))
                {
                    editor.WriteMessage("\nLayer \"" + name + "\" already exists.");
                }
                else
                {
                    Autodesk.AutoCAD.DatabaseServices.LayerTableRecord layerTableRecord = new Autodesk.AutoCAD.DatabaseServices.LayerTableRecord();
                    layerTableRecord.Name = name;
                    layerTableRecord.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, num);
                    layerTable.UpgradeOpen();
                    layerTable.Add(layerTableRecord);
                    transaction.AddNewlyCreatedDBObject(layerTableRecord, true);
                    layerTableRecord.Description = description;
                    editor.WriteMessage("\nLayer \"" + name + "\" created with description: \"" + description + "\".");
                }
                transaction.Commit();
            }
        }

        public static void Cria_Layer(string layName, System.Drawing.Color layColor, string DESCRIPTION = "")
        {
            Autodesk.AutoCAD.ApplicationServices.Document mdiActiveDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database workingDatabase = mdiActiveDocument.Database;
            Autodesk.AutoCAD.EditorInput.Editor editor = mdiActiveDocument.Editor;
            byte r = layColor.R;
            byte g = layColor.G;
            byte b = layColor.B;

            using (Autodesk.AutoCAD.DatabaseServices.Transaction xtr = workingDatabase.TransactionManager.StartTransaction())
            {
                var lt = (Autodesk.AutoCAD.DatabaseServices.LayerTable)xtr.GetObject(workingDatabase.LayerTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);
                if (!lt.Has(layName))
                {
                    var ltr = new Autodesk.AutoCAD.DatabaseServices.LayerTableRecord();
                    ltr.Name = layName;
                    ltr.Color = Autodesk.AutoCAD.Colors.Color.FromRgb(r, g, b);
                    lt.UpgradeOpen();
                    lt.Add(ltr);
                    xtr.AddNewlyCreatedDBObject(ltr, true);
                    ltr.Description = DESCRIPTION;
                }
                else
                {
                    Autodesk.AutoCAD.DatabaseServices.LayerTableRecord ltr = (Autodesk.AutoCAD.DatabaseServices.LayerTableRecord)xtr.GetObject(lt[layName], Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
                    ltr.Color = Autodesk.AutoCAD.Colors.Color.FromRgb(r, g, b);
                    ltr.Description = DESCRIPTION;
                }
                xtr.Commit();
            }
        }
    }
}
