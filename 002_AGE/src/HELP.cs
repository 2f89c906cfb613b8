/*
 * Shows a searchable, sortable list of help entries in a grid and lets the user open an entry's
 * link. HELP_Load builds the grid columns and reads the XML index into DADOSHELP. FiltraTopicos
 * filters DADOSHELP by the two type checkboxes and the search text, orders the result, and stores
 * it in LLH. preenche_dg then writes LLH into the grid row by row, so row i of dgHelp always
 * matches LLH[i], which the double-click handler relies on. Layout is recomputed on load, on
 * refill and on resize, using a DPI factor relative to 120.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataTable = System.Data.DataTable;
using DataColumn = System.Data.DataColumn;

using Teltano.Utils;

using System.Drawing.Drawing2D;

namespace AGE
{
    public partial class HELP : Form
    {
        /// <summary>
        /// Help entries read from the XML index. Each entry is a list of strings, and preenche_dg
        /// maps them by position: 0 title, 1 keywords, 2 description, 3 link, 4 type, 5 date, 6
        /// image name. Every entry needs at least seven items. The field is static, so all HELP
        /// instances share it.
        /// </summary>
        public static List<List<string>> DADOSHELP = new List<List<string>>();
        /// <summary>
        /// Index file read in HELP_Load; an exact match against one specific path also decides
        /// whether btnWNew is shown.
        /// </summary>
        public static string XMLHELPFILE = "c:\\teltano\\agengine\\config\\helpidx.xml";
        /// <summary>
        /// Result of the last FiltraTopicos call. The double-click handler indexes it by grid row,
        /// so it must be the list that produced the current rows.
        /// </summary>
        public static List<List<string>> LLH = new List<List<string>>();

        public HELP()
        {
            InitializeComponent();
        }

        // ///////////////////////////////////////////////////

        protected override void WndProc(ref Message m)
        {
            // Answering WM_NCHITTEST with these hit-test codes makes Windows treat points near the
            // edge as a resize border.
            const int wmNcHitTest = 0x84;
            const int htLeft = 10;
            const int htRight = 11;
            const int htTop = 12;
            const int htTopLeft = 13;
            const int htTopRight = 14;
            const int htBottom = 15;
            const int htBottomLeft = 16;
            const int htBottomRight = 17;

            if (m.Msg == wmNcHitTest)
            {
                // Width of the resize band in client pixels; with a ClientSize of 887x455, X<=10
                // is the left edge and X>=877 is the right edge.
                int resizeArea = 10;

                // LParam carries the screen point with X in the low 16 bits and Y in the high 16
                // bits; the Point(int) constructor unpacks them, and unchecked keeps the 64-bit to
                // int cast from throwing.
                Point cursor = this.PointToClient(new Point(unchecked((int)m.LParam.ToInt64())));

                // Corners are tested inside the left and right branches, so a point in both bands
                // gets a corner code rather than a side code.
                if (cursor.X <= resizeArea) //form resiz. 
                {
                    if (cursor.Y <= resizeArea)
                        m.Result = (IntPtr)htTopLeft;
                    else if (cursor.Y >= ClientSize.Height - resizeArea)
                        m.Result = (IntPtr)htBottomLeft;
                    else
                        m.Result = (IntPtr)htLeft;
                    // Returning here skips base.WndProc, which would otherwise replace the chosen
                    // hit-test result.
                    return;
                }
                else if (cursor.X >= ClientSize.Width - resizeArea)
                {
                    if (cursor.Y <= resizeArea)
                        m.Result = (IntPtr)htTopRight;
                    else if (cursor.Y >= ClientSize.Height - resizeArea)
                        m.Result = (IntPtr)htBottomRight;
                    else
                        m.Result = (IntPtr)htRight;
                    return;
                }
                else if (cursor.Y <= resizeArea)
                {
                    m.Result = (IntPtr)htTop;
                    return;
                }
                else if (cursor.Y >= ClientSize.Height - resizeArea)
                {
                    m.Result = (IntPtr)htBottom;
                    return;
                }
            }

            // Messages other than hit tests, and points away from the edges, get default handling.
            base.WndProc(ref m);
        }

        // ///////////////////////////////////////////////////
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // KEYS

            if (Control.ModifierKeys == Keys.None)
            {
                switch (keyData)
                {
                    // Escape with no modifier closes the form the same way btnSair does: a fresh
                    // HELP_RET with RETURN 0 and DialogResult.Cancel.
                    case Keys.Escape:
                        AGENGINE._helpRet = new HELP_RET();
                        AGENGINE._helpRet.RETURN = 0;

                        DialogResult = DialogResult.Cancel;
                        Close();
                        break;
                }
            }

            // The key still goes to base processing after Close has been requested.
            return base.ProcessDialogKey(keyData);
        }

        // ///////////////////////////////////////////////////
        private void HELP_Load(object sender, EventArgs e)
        {
            // Lê CONFIG

            if (XMLHELPFILE == "c:\\teltano\\agengine\\config\\helpidx_AGK.xml")
            {
                // The NOVIDADES button appears only when XMLHELPFILE equals this exact string; the
                // comparison is ordinal and case-sensitive.
                btnWNew.Visible = true;
            }
            else
            {
                btnWNew.Visible = false;
            }


            // BACK TRANSPARENTE 
            panel1.BackColor = System.Drawing.Color.FromArgb(0, Color.White); 
            
            // RESOLUÇÃO ZOOM
            double DPI = 1;
            // 120 is the design DPI (AutoScaleDimensions), so pixel offsets are scaled by
            // DeviceDpi/120; at 144 dpi the factor is 1.2 and 165*1.2 gives 198.
            if (DeviceDpi != 120)
            {
                // The 120d literal forces floating-point division; integer division would give 1
                // for 144 dpi.
                DPI = DeviceDpi / 120d;
            }

            // Clears the placeholder text set by the designer.
            lblMessage.Text = "";
            
            // DATAGRID
            dgHelp.Rows.Clear();

            // set bounds


            dgHelp.Width = this.Width - dgHelp.Location.X * 3;
            dgHelp.Height = this.Height - Convert.ToInt32(Math.Truncate(165 * DPI));

            panel1.Width = this.Width - Convert.ToInt32(Math.Truncate(25 * DPI));
            panel1.Height = this.Height - Convert.ToInt32(Math.Truncate(65 * DPI)); ;
            
            // The seven columns are created here in a fixed order: image, title, description and
            // four hidden ones. preenche_dg's Rows.Add arguments and the column indexes used in
            // HELP_Resize depend on this order.
            DataGridViewImageColumn columnImage = new DataGridViewImageColumn();

            columnImage.HeaderText = "IMAGE";
            columnImage.Name = "img";
            columnImage.ImageLayout = DataGridViewImageCellLayout.Normal;
            columnImage.Width = 60;
            columnImage.Visible = true;

            dgHelp.Columns.Add(columnImage);



            DataGridViewColumn newColumn = new DataGridViewTextBoxColumn();
            newColumn.Name = "TÍTULO";
            // The title gets 4/15 of the grid width: a width of 850 gives Truncate(56.67)=56, so
            // 56*4=224. The description below gets 9/15 here (504) but 10/15 after a resize.
            newColumn.Width = Convert.ToInt32(Math.Truncate(dgHelp.Width / 15.0)) * 4;
            newColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            newColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            
            dgHelp.Columns.Add(newColumn);

            newColumn = new DataGridViewTextBoxColumn();
            newColumn.Name = "DESCRIÇÃO";
            newColumn.Width = Convert.ToInt32(Math.Truncate(dgHelp.Width / 15.0)) * 9;
            newColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            newColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;

            dgHelp.Columns.Add(newColumn);

            newColumn = new DataGridViewTextBoxColumn();
            newColumn.Name = "KEYWORDS";
            newColumn.Width = 100;
            newColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            newColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            // Hidden columns carry keywords, link, type and date in each row without displaying
            // them.
            newColumn.Visible = false;

            dgHelp.Columns.Add(newColumn);

            newColumn = new DataGridViewTextBoxColumn();
            newColumn.Name = "LINK";
            newColumn.Width = 100;
            newColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            newColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            newColumn.Visible = false;

            dgHelp.Columns.Add(newColumn);

            newColumn = new DataGridViewTextBoxColumn();
            newColumn.Name = "TYPE";
            newColumn.Width = 50;
            newColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            newColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            newColumn.Visible = false;

            dgHelp.Columns.Add(newColumn);


            newColumn = new DataGridViewTextBoxColumn();
            newColumn.Name = "DATE";
            newColumn.Width = 50;
            newColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            newColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            newColumn.Visible = false;

            dgHelp.Columns.Add(newColumn);

            pctLupa.ImageLocation = "c:\\teltano\\agengine\\images\\lupa.png";

            // Replaces DADOSHELP on every load. This must happen before the SelectedIndex change
            // below triggers the first fill.
            DADOSHELP = AGENGINE.AGE_READ_XML_HELP(XMLHELPFILE);

            cbOrdem.Items.Clear();

            cbOrdem.Items.Add("POR TÍTULO");
            cbOrdem.Items.Add("MAIS RECENTES");

            // Moving SelectedIndex from -1 to 0 raises SelectedIndexChanged, which runs
            // preenche_dg; this is where the grid is first filled.
            cbOrdem.SelectedIndex = 0;
            
            txtBusca.Focus();
            txtBusca.SelectAll();
            txtBusca.Select();


            // The message label and both buttons sit 10*DPI pixels below the grid's bottom edge.
            lblMessage.Location = new Point(dgHelp.Location.X, dgHelp.Location.Y + dgHelp.Height + Convert.ToInt32(Math.Truncate(10 * DPI)));

            // btnWNew sits to the left of btnSair, with a 15*DPI gap, right-aligned with the grid.
            btnWNew.Location = new Point(dgHelp.Location.X +
                                          dgHelp.Width - btnSair.Width - btnWNew.Width - Convert.ToInt32(Math.Truncate(15 * DPI)),
                                            dgHelp.Location.Y + Convert.ToInt32(Math.Truncate(dgHelp.Height + 10 * DPI)));

            btnSair.Location = new Point(dgHelp.Location.X +
                                          dgHelp.Width - btnSair.Width,
                                            dgHelp.Location.Y + dgHelp.Height + Convert.ToInt32(Math.Truncate(10 * DPI)));
        }


        /// <summary>
        /// Rebuilds every row from scratch. It calls FiltraTopicos with the current text and order,
        /// which also resets LLH, keeping grid rows and LLH aligned. It assumes HELP_Load has
        /// already added the columns.
        /// </summary>
        public void preenche_dg()
        {
            dgHelp.Rows.Clear();
            
            // RESOLUÇÃO ZOOM
            double DPI = 1;
            if (DeviceDpi != 120)
            {
                DPI = DeviceDpi / 120d;
            }

            dgHelp.Width = this.Width - dgHelp.Location.X * 3;
            dgHelp.Height = this.Height - Convert.ToInt32(Math.Truncate(165 * DPI));

            panel1.Width = this.Width - Convert.ToInt32(Math.Truncate(25 * DPI));
            panel1.Height = this.Height - Convert.ToInt32(Math.Truncate(65 * DPI)); ;


            foreach (List<string> ITEM in FiltraTopicos(txtBusca.Text, cbOrdem.SelectedIndex))
            {
                // Each row starts with the EMPTY icon. If a PNG named after ITEM[6] exists, that
                // icon is disposed and replaced by a 40x40 copy. The using block disposes the
                // source so Image.FromFile does not keep the file locked.
                Image img = Image.FromFile("C:\\Teltano\\AgEngine\\IMAGES\\HELP\\EMPTY.png");
                
                if (File.Exists("C:\\Teltano\\AgEngine\\IMAGES\\HELP\\" + ITEM[6] + ".png"))
                {
                    img.Dispose();
                    using (Image src = Image.FromFile("C:\\Teltano\\AgEngine\\IMAGES\\HELP\\" + ITEM[6] + ".png"))
                    {
                        img = new Bitmap(src, 40, 40);
                    }
                }

                // Arguments follow column order, so ITEM[2] lands in the visible description
                // column and ITEM[1] in the hidden keywords column.
                dgHelp.Rows.Add(img, ITEM[0], ITEM[2], ITEM[1], ITEM[3], ITEM[4], ITEM[5]);
            }
        }

        /// <summary>
        /// Uses the same bounds formulas as HELP_Load and preenche_dg. Columns[1] and [2] exist
        /// only after HELP_Load, and any exception in this block is dropped by the empty catch.
        /// </summary>
        private void HELP_Resize(object sender, EventArgs e)
        {
            try
            {
                // RESOLUÇÃO ZOOM
                double DPI = 1;

                if (DeviceDpi != 120)
                {
                    DPI = DeviceDpi / 120d;
                }
                                

                dgHelp.Width = this.Width - dgHelp.Location.X * 3;
                dgHelp.Height = this.Height - Convert.ToInt32( Math.Truncate(165 * DPI));
                
                panel1.Width = this.Width - Convert.ToInt32(Math.Truncate(25 * DPI));
                panel1.Height = this.Height - Convert.ToInt32(Math.Truncate(65 * DPI)); ;


                dgHelp.Columns[1].Width = Convert.ToInt32(Math.Truncate(dgHelp.Width / 15.0)) * 4;
                dgHelp.Columns[2].Width = Convert.ToInt32(Math.Truncate(dgHelp.Width / 15.0)) * 10;
                                
                lblMessage.Location = new Point(dgHelp.Location.X, dgHelp.Location.Y + dgHelp.Height + Convert.ToInt32(Math.Truncate(10 * DPI)));

                btnWNew.Location = new Point(dgHelp.Location.X +
                                          dgHelp.Width - btnSair.Width - btnWNew.Width - Convert.ToInt32(Math.Truncate(15 * DPI)),
                                            dgHelp.Location.Y + Convert.ToInt32(Math.Truncate(dgHelp.Height + 10 * DPI)));

                btnSair.Location = new Point(dgHelp.Location.X +
                                              dgHelp.Width - btnSair.Width,
                                                dgHelp.Location.Y + dgHelp.Height + Convert.ToInt32(Math.Truncate(10 * DPI)));
            }
            catch
            {

            }
        }
        private void HELP_DoubleClick(object sender, EventArgs e)
        {
           
        }
        
        private void dgHelp_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 3 of the LLH entry is the link; e.RowIndex works as an index only because
            // preenche_dg added rows in LLH order.
            TeltanoIO.OpenURL(LLH[e.RowIndex][3]);
        }

        // ///////////////////////////////////////////////////

        private void HELP_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
        // ///////////////////////////////////////////////////

        public List<List<string>> FiltraTopicos(string CRITERIO, int ORDENAR)
        {
            // A new list on every call, so earlier results held elsewhere are not changed.
            LLH = new List<List<string>>();

            List<List<string>> grupo1 = new List<List<string>>();
            List<List<string>> grupo2 = new List<List<string>>();
            List<List<string>> grupo3 = new List<List<string>>();

            // Filtering runs unless both types are checked and the text is blank. In that case
            // every entry is kept, including types that are neither TUTORIAL nor COMMAND.
            if (!chkComandos.Checked || !chkTopicos.Checked || CRITERIO.Trim() != "")
            {
                foreach (List<string> ITEM in DADOSHELP)
                {
                    Boolean YES = false;

                    // Type tests are case-insensitive; in the filtering path, entries of any other
                    // type are dropped.
                    if (!YES && chkTopicos.Checked && ITEM[4].ToUpper() == "TUTORIAL")
                    {
                        YES = true;
                    }

                    if (!YES && chkComandos.Checked && ITEM[4].ToUpper() == "COMMAND")
                    {
                        YES = true;
                    }

                    if (YES)
                    {
                        // An entry goes to at most one group: title match first, then description,
                        // then keywords. Entries matching none are dropped. Empty text matches
                        // everything, so all entries of the checked types land in grupo1.
                        if (ITEM[0].AsSpan().Contains(txtBusca.Text.AsSpan(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            grupo1.Add(ITEM);
                        }
                        else if (ITEM[2].AsSpan().Contains(txtBusca.Text.AsSpan(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            grupo2.Add(ITEM);
                        }
                        else if (ITEM[1].AsSpan().Contains(txtBusca.Text.AsSpan(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            grupo3.Add(ITEM);
                        }
                    }
                }

                LLH = grupo1;
                LLH.AddRange(grupo2);
                LLH.AddRange(grupo3);

            }
            else
            {
                LLH = DADOSHELP;
            }

            // Index 0 is "POR TÍTULO"; index 1 sorts by the date string in descending order, then
            // by title. The dates are compared as text, so the result depends on their format.
            if (ORDENAR == 0)
            {
                LLH = LLH.OrderBy(w => w[0]).ToList();
            }
            else
            {
                LLH = LLH.OrderByDescending(w => w[5]).ThenBy(w => w[0]).ToList(); // Data e Titulo
            }

            return LLH;
        }

        private void chkComandos_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps at least one box checked. Re-checking the other box raises its own
            // CheckedChanged, so the grid is refilled twice.
            if (!chkTopicos.Checked && !chkComandos.Checked)
            {
                chkTopicos.Checked = true;
            }

            preenche_dg();

            txtBusca.Focus();
            txtBusca.SelectAll();
            txtBusca.Select();
        }

        private void chkTopicos_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkTopicos.Checked && !chkComandos.Checked)
            {
                chkComandos.Checked = true;
            }

            preenche_dg();

            txtBusca.Focus();
            txtBusca.SelectAll();
            txtBusca.Select();
        }

        /// <summary>
        /// Every edit to the search text refilters and redraws the whole grid.
        /// </summary>
        private void txtBusca_TextChanged(object sender, EventArgs e)
        {
            preenche_dg();
        }
        private void txtBusca_MouseHover(object sender, EventArgs e)
        {
            // Hover hints are shown in lblMessage; the MouseLeave handlers and the panel hover
            // clear them.
            lblMessage.Text = "Digite o que você quer pesquisar!";
        }
        private void dgHelp_MouseHover(object sender, EventArgs e)
        {
            lblMessage.Text = "Use o duplo clique para ver mais detalhes";
        }
        private void panel1_MouseHover(object sender, EventArgs e)
        {
            lblMessage.Text = "";
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            AGENGINE._helpRet = new HELP_RET();
            AGENGINE._helpRet.RETURN = 0;

            DialogResult = DialogResult.Cancel;
            Close();

        }
        /// <summary>
        /// preenche_dg calls FiltraTopicos itself, so LLH reflects the new order once it returns.
        /// </summary>
        private void cbOrdem_SelectedIndexChanged(object sender, EventArgs e)
        {
            FiltraTopicos(txtBusca.Text, cbOrdem.SelectedIndex);
            
            preenche_dg();
        }

        private void btnWNew_Click(object sender, EventArgs e)
        {
            // Starts an external program with the /nonotify argument; the form stays open.
            System.Diagnostics.Process.Start("c:\\teltano\\agrocad\\interface\\UpdateList.exe","/nonotify");
        }

        private void dgHelp_MouseLeave(object sender, EventArgs e)
        {
            lblMessage.Text = "";
        }

        private void txtBusca_MouseLeave(object sender, EventArgs e)
        {
            lblMessage.Text = "";
        }

        private void dgHelp_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
    }
}
