using System.Drawing;
using System.Windows.Forms;

namespace ExportaDados
{
    /// <summary>
    /// The dialog that asks for a new client, farm or field name (AddCliente, AddFazenda, AddTalhão): OK with a name closes
    /// it with DialogResult.OK and the name in nomeEscolhido.
    /// </summary>
    public class AddNome : Form
    {
        public string nomeEscolhido = "";
        private readonly TextBox txtNome = new TextBox();
        private readonly Button btnOK = new Button(), btnCancelar = new Button();

        public AddNome(string titulo)
        {
            Text = titulo;
            ClientSize = new Size(300, 75);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            txtNome.SetBounds(12, 12, 276, 20);
            btnOK.SetBounds(132, 42, 75, 23); btnOK.Text = "OK";
            btnCancelar.SetBounds(213, 42, 75, 23); btnCancelar.Text = "Cancelar"; btnCancelar.DialogResult = DialogResult.Cancel;
            btnOK.Click += (s, e) =>
            {
                nomeEscolhido = txtNome.Text.Trim();
                if (nomeEscolhido.Length > 0) DialogResult = DialogResult.OK;
            };
            AcceptButton = btnOK;
            CancelButton = btnCancelar;
            Controls.AddRange(new Control[] { txtNome, btnOK, btnCancelar });
        }
    }

    public class AddCliente : AddNome { public AddCliente() : base("Cliente") { } }
    public class AddFazenda : AddNome { public AddFazenda() : base("Fazenda") { } }
    public class AddTalhão : AddNome { public AddTalhão() : base("Talhão") { } }
}
