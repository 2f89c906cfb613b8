// The EITOS screen's methods that its files call and no file holds. A row's AGKFRONTS tag is
// BLOCO;COLHE;START;AEITO;NCOLHE;VELMAQ;TMANO;TCH (EITOS.cs, ColetaDadosBlocos).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace MELROVAN
{
    public partial class EITOS
    {
        /// <summary>Splits each block's rows, in order from its start row, among its harvesters (ColetaDadosEitos marks
        /// where each one's strip starts) and draws the general table and one table per block with each strip's area,
        /// tonnes and time, where the previous tables stood (or at a picked point).</summary>
        private void CriarEitosBlocos()
        {
            Database db = AcAp.DocumentManager.MdiActiveDocument.Database;
            List<string> LGERAL = new List<string>();
            List<List<List<string>>> LRESBLOCOS = new List<List<List<string>>>();
            double AREATOT = 0, TONTOT = 0, TEMPOTOT = 0;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                for (int i = 0; i < LINFOBLOCOS.Count; i++)
                {
                    INFOBLOCO B = LINFOBLOCOS[i];
                    List<ObjectId> LORDEM = OrdenaLinhasBloco(tr, B.IDSLINHAS, B.IDSTART).Item2;
                    var (LEITOS, _, _) = ColetaDadosEitos(LORDEM.Select(id => new List<ObjectId> { id }).ToList(), tr, db, i, true);
                    List<List<string>> LBLOCO = new List<List<string>>();
                    double AREA = 0, TEMPO = 0;
                    foreach (List<double> EITO in LEITOS)
                    {
                        double AREAEITO = EITO[2] / 6666;
                        AREA += AREAEITO;
                        TEMPO += EITO[1];
                        LBLOCO.Add(new List<string> { B.NRO.ToString("0"), EITO[0].ToString("0"), AREAEITO.ToString("0.00"), B.TCH.ToString("0"), (AREAEITO * B.TCH).ToString("0.00"), DEC2HR(EITO[1]), B.VELMAQ.ToString("0.00") });
                    }
                    LBLOCO.Add(new List<string> { B.NRO.ToString("0"), "TOTAL", AREA.ToString("0.00"), "", (AREA * B.TCH).ToString("0.00"), DEC2HR(TEMPO), "" });
                    LRESBLOCOS.Add(LBLOCO);
                    AREATOT += AREA;
                    TONTOT += AREA * B.TCH;
                    TEMPOTOT += TEMPO;
                }
                tr.Commit();
            }
            LGERAL.Add(AREATOT.ToString("0.00"));
            LGERAL.Add(TONTOT.ToString("0.00"));
            LGERAL.Add(LINFOBLOCOS.Count.ToString("0"));
            LGERAL.Add(DEC2HR(TEMPOTOT));
            Tabela_Eitos_Geral(LGERAL, LRESBLOCOS, ExcluiTabelas());
        }

        /// <summary>Joins the rows of the blocks the user picks (a sample row each; Enter ends), where their ends meet
        /// within the distance and angle (ConectarLinhas); a point picked after the row makes the block start there.</summary>
        private void ClaBlocos(double minAng, double maxDist)
        {
            Editor ed = AcAp.DocumentManager.MdiActiveDocument.Editor;
            while (true)
            {
                int BLOCO = PegaBloco(ed, "\nSelecione uma linha do grupo: ");
                if (BLOCO < 0) break;
                PromptPointOptions ppo = new PromptPointOptions("\nPonto de início do grupo ou [Enter]: ") { AllowNone = true };
                PromptPointResult ppr = ed.GetPoint(ppo);
                ConectarLinhas(ppr.Status == PromptStatus.OK ? ppr.Value : Point3d.Origin, BLOCO, minAng, maxDist);
                ColetaDadosBlocos();
            }
            ColetaDadosBlocos();
            PrevisaoEito();
        }

        /// <summary>The block number of the tagged row the user picks; -1 when none is picked.</summary>
        static int PegaBloco(Editor ed, string mensagem)
        {
            ed.WriteMessage(mensagem);
            SelectionFilter filtro = new SelectionFilter(new[] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKFRONTS") });
            PromptSelectionResult psr = ed.GetSelection(new PromptSelectionOptions { SingleOnly = true }, filtro);
            if (psr.Status != PromptStatus.OK) return -1;
            using (Transaction tr = ed.Document.Database.TransactionManager.StartTransaction())
                return Tag(tr.GetObject(psr.Value.GetObjectIds()[0], OpenMode.ForRead) as Polyline) is string[] VAR ? Convert.ToInt32(VAR[0]) : -1;
        }

        /// <summary>The fields of the row's AGKFRONTS tag; null without one.</summary>
        static string[] Tag(Polyline linha)
        {
            ResultBuffer rb = linha?.GetXDataForApplication("AGKFRONTS");
            TypedValue? tv = rb?.AsArray().Where(v => v.TypeCode == 1000).Cast<TypedValue?>().LastOrDefault();
            return tv == null ? null : tv.Value.Value.ToString().ToUpper().Split(';');
        }

        /// <summary>Makes the block's row nearest the point (asked for when the point is the origin) its start row: START 1
        /// on it, 0 on the block's other rows.</summary>
        public static void EscolheInicio(int bloco, Point3d inicio)
        {
            Editor ed = AcAp.DocumentManager.MdiActiveDocument.Editor;
            if (inicio == Point3d.Origin)
            {
                PromptPointResult ppr = ed.GetPoint("\nPonto de início do grupo " + bloco.ToString("0") + ": ");
                if (ppr.Status != PromptStatus.OK) return;
                inicio = ppr.Value;
            }
            PromptSelectionResult psr = ed.SelectAll(new SelectionFilter(new[] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKFRONTS") }));
            if (psr.Status != PromptStatus.OK) return;
            List<ObjectId> LINHAS = new List<ObjectId>();
            ObjectId MAISPROXIMA = ObjectId.Null;
            double DMIN = double.MaxValue;
            using (Transaction tr = ed.Document.Database.TransactionManager.StartTransaction())
            foreach (ObjectId id in psr.Value.GetObjectIds())
            {
                Polyline linha = tr.GetObject(id, OpenMode.ForRead) as Polyline;
                string[] VAR = Tag(linha);
                int NRO;
                if (VAR == null || !int.TryParse(VAR[0], out NRO) || NRO != bloco) continue;
                LINHAS.Add(id);
                double D = linha.GetClosestPointTo(inicio, false).DistanceTo(inicio);
                if (D < DMIN) { DMIN = D; MAISPROXIMA = id; }
            }
            if (MAISPROXIMA.IsNull) return;
            ClassificaBlocosEitos(-1, -1, 0, -1, LINHAS.Where(id => id != MAISPROXIMA).ToList());
            ClassificaBlocosEitos(-1, -1, 1, -1, new List<ObjectId> { MAISPROXIMA });
        }

        /// <summary>Writes the harvester number into the row's tag and marks it as the first row of a strip (idStart "1") or
        /// not (AEITO 1 or 0), in the caller's transaction.</summary>
        public static void MarcarDesmarcarEito(ObjectId id, int num, string idStart, Database db, Transaction tr)
        {
            RegAppTable acRegAppTbl = (RegAppTable)tr.GetObject(db.RegAppTableId, OpenMode.ForRead);
            if (!acRegAppTbl.Has("AGKFRONTS"))
            {
                acRegAppTbl.UpgradeOpen();
                RegAppTableRecord acRegAppTblRec = new RegAppTableRecord { Name = "AGKFRONTS" };
                acRegAppTbl.Add(acRegAppTblRec);
                tr.AddNewlyCreatedDBObject(acRegAppTblRec, true);
            }
            Polyline linha = tr.GetObject(id, OpenMode.ForWrite) as Polyline;
            string[] VAR = Tag(linha);
            if (VAR == null || VAR.Length < 4) return;
            VAR[1] = num.ToString("0");
            VAR[3] = idStart == "1" ? "1" : "0";
            linha.XData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKFRONTS"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, string.Join(";", VAR)));
        }

        /// <summary>The block's rows in order from its start row, each followed by the remaining row nearest it; false
        /// (and the rows as given) when the start is not one of them.</summary>
        public static (bool, List<ObjectId>) OrdenaLinhasBloco(Transaction tr, List<ObjectId> linhas, ObjectId inicio)
        {
            if (!linhas.Contains(inicio)) return (false, linhas);
            List<ObjectId> ORDEM = new List<ObjectId> { inicio };
            List<ObjectId> RESTO = linhas.Where(id => id != inicio).ToList();
            while (RESTO.Count > 0)
            {
                Polyline atual = (Polyline)tr.GetObject(ORDEM.Last(), OpenMode.ForRead);
                Point3d MEIO = atual.GetPointAtDist(atual.Length / 2);
                ObjectId PROXIMA = RESTO.OrderBy(id => ((Polyline)tr.GetObject(id, OpenMode.ForRead)).GetClosestPointTo(MEIO, false).DistanceTo(MEIO)).First();
                ORDEM.Add(PROXIMA);
                RESTO.Remove(PROXIMA);
            }
            return (true, ORDEM);
        }
    }
}
