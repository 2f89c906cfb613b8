using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NetTopologySuite.Geometries;

namespace AGE
{
    /// <summary>Progress window of long drawing jobs: a bar (andamento) and the step's text (txtAndamento).</summary>
    public class PROGRESS : Form
    {
        public ProgressBar andamento = new ProgressBar { Left = 10, Top = 35, Width = 360 };
        public Label txtAndamento = new Label { Left = 10, Top = 10, Width = 360 };

        public PROGRESS()
        {
            ClientSize = new System.Drawing.Size(380, 70);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            Controls.Add(txtAndamento);
            Controls.Add(andamento);
        }

        /// <summary>
        /// The points in path order: starting at the first point, each next one is the nearest not yet taken.
        /// </summary>
        public static List<Coordinate> SortByDistance(List<Coordinate> pts)
        {
            var rest = pts.ToList();
            var res = new List<Coordinate>();
            if (rest.Count == 0) return res;
            Coordinate cur = rest[0];
            rest.RemoveAt(0);
            res.Add(cur);
            while (rest.Count > 0)
            {
                int best = 0;
                for (int i = 1; i < rest.Count; i++)
                    if (rest[i].Distance(cur) < rest[best].Distance(cur)) best = i;
                cur = rest[best];
                rest.RemoveAt(best);
                res.Add(cur);
            }
            return res;
        }
    }
}
