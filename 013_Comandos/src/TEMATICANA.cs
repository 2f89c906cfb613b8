/*
 * Reads a fixed CSV path line by line when the form loads, without keeping any content, and closes
 * the form with a Cancel result when Escape is pressed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace Comandos;

public partial class TEMATICANA : Form
{
    private void TEMATICANA_Load(object sender, EventArgs e)
    {
        try
        {
            using (StreamReader streamReader = new StreamReader("f:\\EXEMPLO-CYM_160120.CSV"))
            {
                string text = streamReader.ReadLine();
                text.Split(new char[1] { ',' });
                // CompareString treats null as an empty string, so the loop stops at the first
                // empty line or at end of file.
                while (Operators.CompareString(text, null, TextCompare: false) != 0)
                {
                    text = streamReader.ReadLine();
                }
            }
        }
        catch (Exception ex)
        {
            // Read errors only go to the console, so the form still opens.
            ProjectData.SetProjectError(ex);
            Console.WriteLine("Erro de leitura");
            Console.WriteLine(ex.Message);
            ProjectData.ClearProjectError();
        }
    }

    protected override bool ProcessDialogKey(Keys keyData)
    {
        // Only a bare Escape closes the form; modified Escape keys pass through.
        if (Control.ModifierKeys == Keys.None && keyData == Keys.Escape)
        {
            base.DialogResult = DialogResult.Cancel;
            Close();
        }
        return base.ProcessDialogKey(keyData);
    }

    private void Button1_Click(object sender, EventArgs e)
    {
    }
}
