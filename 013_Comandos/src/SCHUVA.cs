using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

namespace Comandos
{
    /// <summary>
    /// Gradual rain (K56h354), modeless: each "Chover" lets water fall on the next triangles of
    /// the surface chosen by the command (Comandos.oSurface_Shared), from their centroids, and
    /// marks the sinks of the paths, as QCHUVA does for the whole surface at once.
    /// </summary>
    public class SCHUVA : Form
    {
        internal readonly NumericUpDown quantidade = new NumericUpDown { Minimum = 1, Maximum = 100000, Value = 100, Dock = DockStyle.Top };
        internal readonly Label situacao = new Label { Dock = DockStyle.Top, Height = 40 };
        internal int proximo;

        public SCHUVA()
        {
            Text = "Chuva gradual";
            var chover = new Button { Text = "Chover", Dock = DockStyle.Bottom };
            var fechar = new Button { Text = "Fechar", Dock = DockStyle.Bottom };
            Controls.Add(situacao);
            Controls.Add(new Label { Text = "Triângulos por vez:", Dock = DockStyle.Top });
            Controls.Add(quantidade);
            Controls.Add(chover);
            Controls.Add(fechar);
            chover.Click += (s, e) => Chover();
            fechar.Click += (s, e) => Close();
        }

        /// <summary>
        /// Rains on the next triangles; returns the number of waterdrop paths made.
        /// </summary>
        internal int Chover()
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var comandos = new Comandos();
            int feitos = 0;
            using (doc.LockDocument())
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                TinSurface surface = Comandos.oSurface_Shared;
                var triangulos = surface.Triangles.Skip(proximo).Take((int)quantidade.Value).ToList();
                foreach (TinSurfaceTriangle t in triangulos)
                {
                    var centro = new Point2d((t.Vertex1.Location.X + t.Vertex2.Location.X + t.Vertex3.Location.X) / 3,
                                             (t.Vertex1.Location.Y + t.Vertex2.Location.Y + t.Vertex3.Location.Y) / 3);
                    ObjectIdCollection gotas = surface.Analysis.CreateWaterdrop(centro, Autodesk.Civil.WaterdropObjectType.Line);
                    feitos += gotas.Count;
                    comandos.markSinks(tr, comandos.filterSinks(gotas, comandos.calculateLongestWaterDrop(gotas)));
                }
                proximo += triangulos.Count;
                tr.Commit();
                situacao.Text = proximo + " / " + surface.Triangles.Count;
            }
            return feitos;
        }
    }
}
