// CLASS's designer half, which no file holds (040_MELROVAN.md, gap (c) 7): the controls and state that CLASS*.cs use.
// The window's layout (InitializeComponent) and the list-building methods are written by batch B4; until then their
// bodies are placeholders.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MELROVAN
{
    public partial class CLASS
    {
        private System.ComponentModel.IContainer components = null;
        private ListView lvGrupos;
        private ListView lvLeg;
        private TextBox txtFilter;
        private ComboBox cbGLE;
        private ComboBox cbCLI;
        private ComboBox cbFAZ;
        private ComboBox cbTAL;
        private ComboBox cbTipo;
        private ComboBox cbLayers;
        private CheckBox chkFilterCli;
        private CheckBox chkFilterFar;
        private CheckBox chkFilterFie;
        private CheckBox chkLimQtd;
        private CheckBox chkLimTam;
        private CheckBox chkLimVer;
        private NumericUpDown nrLimQtd;
        private NumericUpDown nrLimTam;
        private NumericUpDown nrLimVer;
        private Button btnClaDiv;
        private Button btnLayers;
        private Button btnCFT;
        private Button btnGleba;
        private Button btnGrupo;
        private Button btnNome;
        private Button btnTipo;
        private Button btnNext;
        private CheckBox chkZoom;

        /// <summary>Rows of lvGrupos that pass the filter, and the one shown.</summary>
        private List<int> IDXFILTROS = new List<int>();
        private int IDXPOS;
        /// <summary>Title of the legend table.</summary>
        private string TITULOLEG;
        /// <summary>AutoCAD colour indices of the groups.</summary>
        private List<int> PALETA_CORES;
        private List<int> LIDX;
        private List<GRUPOS_CLA> LGRUPOS;

        /// <summary>A classification group.</summary>
        public class GRUPOS_CLA
        {
        }

        public CLASS()
        {
            InitializeComponent();
        }

        private void InitializeComponent() { throw new NotImplementedException(); }

        private void monta_lv_classificacao() { throw new NotImplementedException(); }

        private void Remover_Classificacao() { throw new NotImplementedException(); }

        private void add_CLI() { throw new NotImplementedException(); }

        private void add_FAZ() { throw new NotImplementedException(); }

        private void add_TAL() { throw new NotImplementedException(); }

        private void del_CLI() { throw new NotImplementedException(); }

        private void del_FAZ() { throw new NotImplementedException(); }

        private void del_TAL() { throw new NotImplementedException(); }
    }
}
