// Methods that 040's files call and that no file holds (040_MELROVAN.md, gaps (c) 5 and 7), declared with the
// signatures of their calls. Each is written by the batch that owns its callers (040_013.plan.md); until then its
// body is a placeholder. PARALELISMO's andamento_Click belongs to the core (the progress window).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Tables = Autodesk.Gis.Map.ObjectData.Tables;
using Table = Autodesk.Gis.Map.ObjectData.Table;
using Record = Autodesk.Gis.Map.ObjectData.Record;

namespace MELROVAN
{
    public partial class PARALELISMO
    {
        /// <summary>The progress window's bar is wired to this click; a click changes nothing.</summary>
        private void andamento_Click(object sender, EventArgs e)
        {
        }

        /// <summary>B6 (EITOS, TCORTES, TREA): the text style of the ERP labels.</summary>
        public static ObjectId Weltetra_Estilo_Texto() { throw new NotImplementedException(); }

        /// <summary>B4 (CopiaODS): the object's Object Data table and record.</summary>
        public static (Table, Record) GetODRecords(Tables tables, ObjectId id) { throw new NotImplementedException(); }

        /// <summary>B1 (k51961145), B3 (lag), B5 (xcarr): a polyline of the points in the colour.</summary>
        public static ObjectId CriaPolilinha(Point2dCollection pontos, Color cor)
        {
            Database db = HostApplicationServices.WorkingDatabase;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTableRecord btr = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite);
                Polyline pl = new Polyline();
                for (int i = 0; i < pontos.Count; i++) pl.AddVertexAt(i, pontos[i], 0, 0, 0);
                pl.Color = cor;
                ObjectId id = btr.AppendEntity(pl);
                tr.AddNewlyCreatedDBObject(pl, true);
                tr.Commit();
                return id;
            }
        }

        /// <summary>B1 (k166ru2433): a point in the colour.</summary>
        public static ObjectId CriaPontoCor(Point3d ponto, Color cor) { throw new NotImplementedException(); }

        /// <summary>B2 (k433, sua), B4 (k1N59): a point.</summary>
        public static ObjectId CriaPonto(Point3d ponto) { throw new NotImplementedException(); }

        /// <summary>B1 (k967): the circle through three points (centre a, b and radius); false when there is none.</summary>
        public static bool circum(double x1, double y1, double x2, double y2, double x3, double y3, ref double a, ref double b, ref double r) { throw new NotImplementedException(); }

        /// <summary>B4 (monta_lay_cft): turns the layout's layer on in its viewport.</summary>
        public static void TurnLayerOnVP(List<string> layouts, int i) { throw new NotImplementedException(); }

        /// <summary>B5 (xcarr): whether the point lies inside the polygon.</summary>
        public static bool IsPointInPolygon(Point3dCollection poligono, Point2d ponto) { throw new NotImplementedException(); }

        /// <summary>B5 (k589): the neighbours of the polygon.</summary>
        public static void checa_vizinhos(ObjectId id, Point2d centro, string handle) { throw new NotImplementedException(); }
    }

    public partial class EITOS
    {
        /// <summary>B6: the blocks of strips.</summary>
        private void CriarEitosBlocos() { throw new NotImplementedException(); }

        /// <summary>B6: classifies the blocks by angle and distance.</summary>
        private void ClaBlocos(double minAng, double maxDist) { throw new NotImplementedException(); }

        /// <summary>B6: the start of the block.</summary>
        public static void EscolheInicio(int bloco, Point3d inicio) { throw new NotImplementedException(); }

        /// <summary>B6: marks or unmarks a strip.</summary>
        public static void MarcarDesmarcarEito(ObjectId id, int num, string idStart, Database db, Transaction tr) { throw new NotImplementedException(); }

        /// <summary>B6: the block's lines in order from its start.</summary>
        public static (bool, List<ObjectId>) OrdenaLinhasBloco(Transaction tr, List<ObjectId> linhas, ObjectId inicio) { throw new NotImplementedException(); }
    }

    public partial class Form1
    {
        /// <summary>B2 (ctd, k93646397, k076037), B1 (k0513): a point.</summary>
        public static ObjectId CriaPonto(Point3d ponto) { throw new NotImplementedException(); }

        /// <summary>B5: the thematic map's classes by natural breaks.</summary>
        private void Calcula_quebras_naturais() { throw new NotImplementedException(); }

        /// <summary>B5: the thematic map's classes by discrete values.</summary>
        private void Calcula_faixas_discretas() { throw new NotImplementedException(); }

        /// <summary>B5: the thematic map's custom classes.</summary>
        private void Calcula_customizadas() { throw new NotImplementedException(); }

        /// <summary>B5: the layer of a class of the map; its name.</summary>
        public static string CriaLayer(string mapa, string valor, Color cor) { throw new NotImplementedException(); }

        /// <summary>B5: a filled polygon of the points on the layer.</summary>
        public static ObjectId CriaMPolygon(List<Point3d> pontos, Color cor, string layer) { throw new NotImplementedException(); }

        // B5: the handlers that Form1.Designer.cs wires.
        private void lcampos_SelectedIndexChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void btnCarregar_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void btnEscolheArq_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void btnQN_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void btnFC_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void btnDV_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void btnStats_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void btnFiltraDatas_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void button1_Click_1(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void button2_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void numQuebras_ValueChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        /// <summary>Core (it runs while every Form1 is made, so before the core's Form1 commands): the list of fields
        /// fills panel1 beside the load button, which keeps to the right edge, with the margins of the design.</summary>
        private void panel1_Resize(object sender, EventArgs e)
        {
            btnCarregar.Left = panel1.ClientSize.Width - 9 - btnCarregar.Width;
            lv.Width = Math.Max(0, btnCarregar.Left - 14 - lv.Left);
            lv.Height = btnCarregar.Height = Math.Max(0, panel1.ClientSize.Height - 16 - lv.Top);
        }
        private void paletas_DrawItem(object sender, DrawItemEventArgs e) { throw new NotImplementedException(); }
        private void passoLei_ValueChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void txtArestaMax_ValueChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void tolMais_ValueChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void tolMenos_ValueChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void vAlvo_TextChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void dataDE_ValueChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void dataATE_ValueChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void campoData_SelectedIndexChanged(object sender, EventArgs e) { throw new NotImplementedException(); }
    }
}
