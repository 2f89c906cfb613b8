// Dialogs that 040 opens and that no file holds, declared with the members their openers read or set (the windows
// and work of SAVERESTORE, SAMPLING and BGDVAR are in TerrainDialogs.cs).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;

namespace MELROVAN
{
    /// <summary>Save and restore of surface analyses (k349340, PARALELISMO.AdherenceAndAnalysisSave.cs).</summary>
    public partial class SAVERESTORE : Form
    {
    }

    /// <summary>Surface sampling grid (gamo, PARALELISMO.TerrainDataAndSampling.cs).</summary>
    public partial class SAMPLING : Form
    {
        public static double MINX, MAXX, MINY, MAXY;
    }

    /// <summary>Variable whiskers (PARALELISMO.Whiskers.cs).</summary>
    public partial class BGDVAR : Form
    {
        public static double DV, M1, M2, M3, S1, S2, S3;
    }

    /// <summary>The thematic map's second window, which every Form1 makes (Form1.cs) and none shows: it has its title
    /// only.</summary>
    public partial class Form2 : Form
    {
        public Form2() { Text = Form1.TXT("f2_Form2"); }
    }
}
