/*
 * Builds a colour legend table for crossing angles and places it in the model space of the active
 * AutoCAD drawing. The nine static flags CROSSING.bFX0 to bFX8 are read twice: first to count how
 * many band rows the table needs, then to decide which bands are written, so both passes agree on
 * the table size. Each enabled band k takes its swatch colour, count and percentage from index k
 * of the three lists passed in, whatever row it lands on. The user picks the insertion point
 * first. The table is then built in memory and only afterwards appended to model space inside one
 * transaction.
 */
using Acad = Autodesk.AutoCAD;
using AcApp = Autodesk.AutoCAD.ApplicationServices;
using AcDb = Autodesk.AutoCAD.DatabaseServices;
using AcGe = Autodesk.AutoCAD.Geometry;
using AcEd = Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System.Collections.Generic;
using Autodesk.AutoCAD.Colors;
using System.Windows.Forms;
using static Autodesk.AutoCAD.DatabaseServices.PlotSettingsValidator;
using System.Data.Odbc;

namespace MELROVAN
{
    public partial class PARALELISMO : Form
    {
        /// <summary>
        /// CORES, LSQTD and LSPCT are indexed by band number 0 to 8, not by table row, so each list
        /// needs an entry at the index of every enabled band. A missing entry throws
        /// ArgumentOutOfRangeException partway through filling the table, before anything reaches
        /// the drawing.
        /// </summary>
        public static void LegendaCruzamentos(List<Color> CORES, List<string> LSQTD, List<string> LSPCT)
        {
            // All work targets the active document; its database supplies the current table style
            // and the block table used below.
            AcApp.Document doc = AcApp.Application.DocumentManager.MdiActiveDocument;
            AcDb.Database db = doc.Database;
            AcEd.Editor ed = doc.Editor;

            // NLINHAS counts the enabled bands and fixes the number of data rows. For example,
            // with only bFX0, bFX3 and bFX8 set it ends at 3, giving a 5-row table.
            int NLINHAS = 0;
            if (CROSSING.bFX0) { NLINHAS++; }
            if (CROSSING.bFX1) { NLINHAS++; }
            if (CROSSING.bFX2) { NLINHAS++; }
            if (CROSSING.bFX3) { NLINHAS++; }
            if (CROSSING.bFX4) { NLINHAS++; }
            if (CROSSING.bFX5) { NLINHAS++; }
            if (CROSSING.bFX6) { NLINHAS++; }
            if (CROSSING.bFX7) { NLINHAS++; }
            if (CROSSING.bFX8) { NLINHAS++; }



            //----- OBTENÇÃO DO PONTO DE INSERÇÃO
            AcEd.PromptPointResult ppr;
            // The point is asked for before the table object exists, so a cancel or Esc returns
            // without creating anything and leaves the drawing unchanged.
            ppr = doc.Editor.GetPoint("\nPonto de inserção da tabela: ");
            if (ppr.Status != AcEd.PromptStatus.OK) { return; }

            //----- CRIAÇÃO DA TABELA
            AcDb.Table OTAB = new AcDb.Table();
            // Uses the drawing's current table style. Layer 0 exists in every drawing, so the
            // assignment on the next line always names an existing layer.
            OTAB.TableStyle = db.Tablestyle;
            OTAB.Layer = "0";
            // The table gets two rows more than there are bands: row 0 holds the title and row 1
            // the column headers, so data rows run from 2 to NLINHAS + 1.
            OTAB.SetSize(NLINHAS + 2, 4);
            OTAB.SetRowHeight(10.00);


            //---- AJUSTE DAS COLUNAS
            OTAB.Columns[0].Width = 10.00;
            // The four widths total 51 drawing units, for the swatch, band label, count and
            // percentage columns in that order.
            OTAB.Columns[1].Width = 18.00;
            OTAB.Columns[2].Width = 10.00;
            OTAB.Columns[3].Width = 13.00;


            OTAB.Position = ppr.Value;
            // linha starts at the header row index, and each enabled band increments it before
            // writing. The first written band therefore lands on row 2, and bands keep their 0 to
            // 8 order with no gaps left for disabled ones.
            int linha = 1;


            //----ESCREVENDO O TÍTULO QUE OCUPA UM GRID INTEIRO
            OTAB.Cells[0, 0].TextHeight = 1.50;
            OTAB.Cells[0, 0].Alignment = AcDb.CellAlignment.MiddleCenter;
            OTAB.Cells[0, 0].TextString = "ÂNGULOS DE CRUZAMENTOS";
            OTAB.SetRowHeight(5.00);

            //----ESCREVENDO CABEÇALHO
            OTAB.Cells[1, 0].TextHeight = 1.50;
            OTAB.Cells[1, 0].Alignment = AcDb.CellAlignment.MiddleCenter;
            OTAB.Cells[1, 0].TextString = "COR";

            OTAB.Cells[1, 1].TextHeight = 1.50;
            OTAB.Cells[1, 1].Alignment = AcDb.CellAlignment.MiddleCenter;
            OTAB.Cells[1, 1].TextString = "FAIXA";

            OTAB.Cells[1, 2].TextHeight = 1.50;
            OTAB.Cells[1, 2].Alignment = AcDb.CellAlignment.MiddleCenter;
            OTAB.Cells[1, 2].TextString = "QTD";

            OTAB.Cells[1, 3].TextHeight = 1.50;
            OTAB.Cells[1, 3].Alignment = AcDb.CellAlignment.MiddleCenter;
            OTAB.Cells[1, 3].TextString = "%";



            //----ESCREVENDO LINHAS
            if (CROSSING.bFX0)
            {
                linha++;
                OTAB.Cells[linha, 0].TextHeight = 1.50;
                OTAB.Cells[linha, 0].Alignment = AcDb.CellAlignment.MiddleCenter;
                // The swatch cell has empty text; only its background colour from CORES marks
                // which band the row describes.
                OTAB.Cells[linha, 0].TextString = "";
                OTAB.Cells[linha, 0].BackgroundColor = CORES[0];

                OTAB.Cells[linha, 1].TextHeight = 1.50;
                OTAB.Cells[linha, 1].Alignment = AcDb.CellAlignment.MiddleCenter;
                // Bands are 10 degrees wide. The first is open below at 10 and the last, bFX8, is
                // open above at 80, giving nine bands in all.
                OTAB.Cells[linha, 1].TextString = "<= 10°";

                OTAB.Cells[linha, 2].TextHeight = 1.50;
                OTAB.Cells[linha, 2].Alignment = AcDb.CellAlignment.MiddleCenter;
                // Count and percentage arrive preformatted as strings and are written as given; no
                // formatting or totals are computed in this method.
                OTAB.Cells[linha, 2].TextString = LSQTD[0];

                OTAB.Cells[linha, 3].TextHeight = 1.50;
                OTAB.Cells[linha, 3].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 3].TextString = LSPCT[0];


            }

            if (CROSSING.bFX1)
            {
                // For example, with bFX0 off, linha is still 1 here, so this band takes row 2
                // rather than row 3 while still reading index 1 of each list.
                linha++;
                OTAB.Cells[linha, 0].TextHeight = 1.50;
                OTAB.Cells[linha, 0].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 0].TextString = "";
                OTAB.Cells[linha, 0].BackgroundColor = CORES[1];

                OTAB.Cells[linha, 1].TextHeight = 1.50;
                OTAB.Cells[linha, 1].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 1].TextString = "10° - 20°";

                OTAB.Cells[linha, 2].TextHeight = 1.50;
                OTAB.Cells[linha, 2].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 2].TextString = LSQTD[1];

                OTAB.Cells[linha, 3].TextHeight = 1.50;
                OTAB.Cells[linha, 3].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 3].TextString = LSPCT[1];


            }

            if (CROSSING.bFX2)
            {
                linha++;
                OTAB.Cells[linha, 0].TextHeight = 1.50;
                OTAB.Cells[linha, 0].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 0].TextString = "";
                OTAB.Cells[linha, 0].BackgroundColor = CORES[2];

                OTAB.Cells[linha, 1].TextHeight = 1.50;
                OTAB.Cells[linha, 1].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 1].TextString = "20° - 30°";

                OTAB.Cells[linha, 2].TextHeight = 1.50;
                OTAB.Cells[linha, 2].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 2].TextString = LSQTD[2];

                OTAB.Cells[linha, 3].TextHeight = 1.50;
                OTAB.Cells[linha, 3].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 3].TextString = LSPCT[2];


            }

            if (CROSSING.bFX3)
            {
                linha++;
                OTAB.Cells[linha, 0].TextHeight = 1.50;
                OTAB.Cells[linha, 0].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 0].TextString = "";
                OTAB.Cells[linha, 0].BackgroundColor = CORES[3];

                OTAB.Cells[linha, 1].TextHeight = 1.50;
                OTAB.Cells[linha, 1].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 1].TextString = "30° - 40°";

                OTAB.Cells[linha, 2].TextHeight = 1.50;
                OTAB.Cells[linha, 2].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 2].TextString = LSQTD[3];

                OTAB.Cells[linha, 3].TextHeight = 1.50;
                OTAB.Cells[linha, 3].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 3].TextString = LSPCT[3];


            }

            // Each band block repeats the same four cell settings, so changing text height or
            // alignment means editing every block as well as the header row.
            if (CROSSING.bFX4)
            {
                linha++;
                OTAB.Cells[linha, 0].TextHeight = 1.50;
                OTAB.Cells[linha, 0].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 0].TextString = "";
                OTAB.Cells[linha, 0].BackgroundColor = CORES[4];

                OTAB.Cells[linha, 1].TextHeight = 1.50;
                OTAB.Cells[linha, 1].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 1].TextString = "40° - 50°";

                OTAB.Cells[linha, 2].TextHeight = 1.50;
                OTAB.Cells[linha, 2].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 2].TextString = LSQTD[4];

                OTAB.Cells[linha, 3].TextHeight = 1.50;
                OTAB.Cells[linha, 3].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 3].TextString = LSPCT[4];


            }
            if (CROSSING.bFX5)
            {
                linha++;
                OTAB.Cells[linha, 0].TextHeight = 1.50;
                OTAB.Cells[linha, 0].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 0].TextString = "";
                OTAB.Cells[linha, 0].BackgroundColor = CORES[5];

                OTAB.Cells[linha, 1].TextHeight = 1.50;
                OTAB.Cells[linha, 1].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 1].TextString = "50° - 60°";

                OTAB.Cells[linha, 2].TextHeight = 1.50;
                OTAB.Cells[linha, 2].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 2].TextString = LSQTD[5];

                OTAB.Cells[linha, 3].TextHeight = 1.50;
                OTAB.Cells[linha, 3].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 3].TextString = LSPCT[5];


            }
            if (CROSSING.bFX6)
            {
                linha++;
                OTAB.Cells[linha, 0].TextHeight = 1.50;
                OTAB.Cells[linha, 0].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 0].TextString = "";
                OTAB.Cells[linha, 0].BackgroundColor = CORES[6];

                OTAB.Cells[linha, 1].TextHeight = 1.50;
                OTAB.Cells[linha, 1].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 1].TextString = "60° - 70°";

                OTAB.Cells[linha, 2].TextHeight = 1.50;
                OTAB.Cells[linha, 2].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 2].TextString = LSQTD[6];

                OTAB.Cells[linha, 3].TextHeight = 1.50;
                OTAB.Cells[linha, 3].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 3].TextString = LSPCT[6];


            }
            if (CROSSING.bFX7)
            {
                linha++;
                OTAB.Cells[linha, 0].TextHeight = 1.50;
                OTAB.Cells[linha, 0].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 0].TextString = "";
                OTAB.Cells[linha, 0].BackgroundColor = CORES[7];

                OTAB.Cells[linha, 1].TextHeight = 1.50;
                OTAB.Cells[linha, 1].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 1].TextString = "70° - 80°";

                OTAB.Cells[linha, 2].TextHeight = 1.50;
                OTAB.Cells[linha, 2].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 2].TextString = LSQTD[7];

                OTAB.Cells[linha, 3].TextHeight = 1.50;
                OTAB.Cells[linha, 3].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 3].TextString = LSPCT[7];


            }
            // This last band reads index 8, so all three lists must have at least nine entries
            // whenever bFX8 is set.
            if (CROSSING.bFX8)
            {
                linha++;
                OTAB.Cells[linha, 0].TextHeight = 1.50;
                OTAB.Cells[linha, 0].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 0].TextString = "";
                OTAB.Cells[linha, 0].BackgroundColor = CORES[8];

                OTAB.Cells[linha, 1].TextHeight = 1.50;
                OTAB.Cells[linha, 1].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 1].TextString = "> 80°";

                OTAB.Cells[linha, 2].TextHeight = 1.50;
                OTAB.Cells[linha, 2].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 2].TextString = LSQTD[8];

                OTAB.Cells[linha, 3].TextHeight = 1.50;
                OTAB.Cells[linha, 3].Alignment = AcDb.CellAlignment.MiddleCenter;
                OTAB.Cells[linha, 3].TextString = LSPCT[8];


            }



            // GenerateLayout recomputes the table's cell layout from the sizes and contents set
            // above, before the entity is added to the database.
            OTAB.GenerateLayout();

            using (AcDb.Transaction TR = doc.TransactionManager.StartTransaction())
            {
                // The block table is opened for read only to look up the model space id; model
                // space itself needs write mode to accept the new entity.
                AcDb.BlockTable OBT = (AcDb.BlockTable)TR.GetObject(doc.Database.BlockTableId, AcDb.OpenMode.ForRead);
                AcDb.BlockTableRecord OMS = (AcDb.BlockTableRecord)TR.GetObject(OBT[AcDb.BlockTableRecord.ModelSpace], AcDb.OpenMode.ForWrite);
                // AppendEntity adds the table to model space and AddNewlyCreatedDBObject registers
                // it with the transaction, so a commit keeps it and an abort discards it.
                OMS.AppendEntity(OTAB); TR.AddNewlyCreatedDBObject(OTAB, true);

                // Without this commit, disposing the transaction at the end of the using block
                // aborts it and the table does not appear in the drawing.
                TR.Commit();
            }

        }
    }
}
