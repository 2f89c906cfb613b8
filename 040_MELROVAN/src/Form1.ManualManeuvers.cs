/*
 * Orders lists of cut points into one path by repeatedly taking the remaining list with an end
 * nearest the current point, starting from INICIO, and draws the result as one polyline. A
 * separate command opens the MANOBRAS dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;

namespace MELROVAN
{
    public partial class Form1 : Form
    {
        [CommandMethod("mam")]
        public void manobras_manuais()
        {
            // faz aparecer o diálogo de manobras
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new MANOBRAS());
        }
        public void desenha_manobra(List<List<Point3d>> GPTS, Point2d INICIO)
        {
            List<Point3d> GPTS_SRT = new List<Point3d>();
            // The loop runs once per original list and removes one list each round, so the
            // caller's GPTS ends up empty and some of its lists may be left reversed.
            for (int i = GPTS.Count, c = 0; c < i; c++)
            {
                double distmin = Double.MaxValue;
                List<Point3d> GCUT = new List<Point3d>();
                int GCUT_CNT = 0;
                int _c = 0;
                foreach (List<Point3d> cut in GPTS)
                {
                    Point2d CUT0 = new Point2d(cut[0].X, cut[0].Y);
                    Point2d CUT1 = new Point2d(cut[cut.Count - 1].X, cut[cut.Count - 1].Y);

                    double dist0 = INICIO.GetDistanceTo(CUT0);
                    double dist1 = INICIO.GetDistanceTo(CUT1);

                    // The strict comparison keeps the first list on a tie. A list is reversed as
                    // soon as it improves, so its nearer end comes first; ends 5 and 2 away make
                    // it start at the 2.
                    if (dist0 < distmin || dist1 < distmin)
                    {
                        if (dist0 > dist1)
                        {
                            cut.Reverse();
                        }
                        GCUT = cut;
                        distmin = Math.Min(dist0, dist1);
                        GCUT_CNT = _c;
                    }
                    _c++;

                }
                // The chosen list's last point becomes the origin for the next search.
                INICIO = new Point2d(GCUT[GCUT.Count - 1].X, GCUT[GCUT.Count - 1].Y);
                GPTS_SRT.AddRange(GCUT);
                GPTS.RemoveAt(GCUT_CNT);
            }
            CriaPolilinhaLayer(GPTS_SRT, 0, "0");
        }

    }
}
