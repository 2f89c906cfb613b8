// Methods that 040's files call and that no file holds, declared with the signatures of their calls. PARALELISMO's
// andamento_Click is the progress window's.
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

        /// <summary>For k433, sua and k1N59: a point (as CriaPontoID).</summary>
        public static ObjectId CriaPonto(Point3d ponto) => CriaPontoID(ponto);
    }

    public partial class Form1
    {
        /// <summary>For ctd, k93646397, k076037 and k0513: a point (as PARALELISMO.CriaPontoID).</summary>
        public static ObjectId CriaPonto(Point3d ponto) => PARALELISMO.CriaPontoID(ponto);

        /// <summary>Runs while every Form1 is made, so before any of Form1's commands: the list of fields
        /// fills panel1 beside the load button, which keeps to the right edge, with the margins of the design.</summary>
        private void panel1_Resize(object sender, EventArgs e)
        {
            btnCarregar.Left = panel1.ClientSize.Width - 9 - btnCarregar.Width;
            lv.Width = Math.Max(0, btnCarregar.Left - 14 - lv.Left);
            lv.Height = btnCarregar.Height = Math.Max(0, panel1.ClientSize.Height - 16 - lv.Top);
        }
    }
}
