// The 17 dialogs that 040 opens and that no file holds (040_MELROVAN.md, "Forms and openers"), declared with the
// members their openers read or set. Each one's window and work are written by the batch named beside it; until
// then its constructor is a placeholder.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;

namespace MELROVAN
{
    /// <summary>Manoeuvres (mam, Form1.2.2.cs): B1.</summary>
    public partial class MANOBRAS : Form
    {
        public MANOBRAS() { throw new NotImplementedException(); }
    }

    /// <summary>Comma-shaped curves (k51961145, PARALELISMO.14.cs): B1.</summary>
    public partial class VIRGULAS : Form
    {
        public VIRGULAS() { throw new NotImplementedException(); }
    }

    /// <summary>Trans-shipment trampling analysis (k967, PARALELISMO.16.cs): B1.</summary>
    public partial class TRANSBORDO : Form
    {
        public TRANSBORDO() { throw new NotImplementedException(); }
    }

    /// <summary>COLPV (PARALELISMO.16.cs): B1.</summary>
    public partial class COLPV : Form
    {
        public COLPV() { throw new NotImplementedException(); }
    }

    /// <summary>Adherence analysis (k46373, PARALELISMO.16.cs): B1.</summary>
    public partial class ADERENCIA : Form
    {
        public ADERENCIA() { throw new NotImplementedException(); }
    }

    /// <summary>Save and restore of surface analyses (k349340, PARALELISMO.17.cs): B3.</summary>
    public partial class SAVERESTORE : Form
    {
        public SAVERESTORE() { throw new NotImplementedException(); }
    }

    /// <summary>Variable offset (k0754r14531, PARALELISMO.18.cs): B3.</summary>
    public partial class OFFSET_VARIAVEL : Form
    {
        /// <summary>The drawing's layers, filled by the opener.</summary>
        public static List<string> LISTALAYS;

        public OFFSET_VARIAVEL() { throw new NotImplementedException(); }
    }

    /// <summary>Crossings (k166ru2433, PARALELISMO.19.cs): B1.</summary>
    public partial class CROSSING : Form
    {
        public static bool bFX0, bFX1, bFX2, bFX3, bFX4, bFX5, bFX6, bFX7, bFX8;
        public static bool MANTERESTILO;
        public static string MSMLAY;

        public CROSSING() { throw new NotImplementedException(); }
    }

    /// <summary>Layer sums (K5147, PARALELISMO.21.cs): B1.</summary>
    public partial class SOMALAY : Form
    {
        public SOMALAY() { throw new NotImplementedException(); }
    }

    /// <summary>Vinasse lines (K51N4464, PARALELISMO.21.cs): B1.</summary>
    public partial class VINHACA : Form
    {
        public VINHACA() { throw new NotImplementedException(); }
    }

    /// <summary>Statistics tables of the CFT layouts (PARALELISMO.31.cs): B4.</summary>
    public partial class STATISTICS : Form
    {
        public STATISTICS() { throw new NotImplementedException(); }

        public static void CriaTabStats(string titulo, List<List<string>> linhas, Point3d pos, int colunas, double escala, string espaco)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>Boxes (cxr, PARALELISMO.33.cs): B4.</summary>
    public partial class CAIXAS : Form
    {
        public CAIXAS() { throw new NotImplementedException(); }
    }

    /// <summary>Surface sampling grid (gamo, PARALELISMO.36.cs): B3.</summary>
    public partial class SAMPLING : Form
    {
        public static double MINX, MAXX, MINY, MAXY;

        public SAMPLING() { throw new NotImplementedException(); }
    }

    /// <summary>Variable whiskers (PARALELISMO.37.cs): B1.</summary>
    public partial class BGDVAR : Form
    {
        public static double DV, M1, M2, M3, S1, S2, S3;

        public BGDVAR() { throw new NotImplementedException(); }
    }

    /// <summary>The thematic map's second window, which every Form1 makes (Form1.cs) and none shows yet: its title here, its
    /// controls (the Idioma keys f2_*) and work are B5's.</summary>
    public partial class Form2 : Form
    {
        public Form2() { Text = Form1.TXT("f2_Form2"); }
    }
}
