using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace Comandos;

[DesignerGenerated]
public partial class TEMATICANA : Form
{
    private IContainer components;

    [AccessedThroughProperty("ListBox1")]
    private ListBox _ListBox1;

    [AccessedThroughProperty("Label1")]
    private Label _Label1;

    [AccessedThroughProperty("Label2")]
    private Label _Label2;

    [AccessedThroughProperty("TextBox1")]
    private TextBox _TextBox1;

    [AccessedThroughProperty("Button1")]
    private Button _Button1;

    [AccessedThroughProperty("OpenFileDialog1")]
    private OpenFileDialog _OpenFileDialog1;

    [AccessedThroughProperty("Panel1")]
    private Panel _Panel1;

    public TEMATICANA()
    {
        Load += TEMATICANA_Load;
        InitializeComponent();
    }

    [DebuggerNonUserCode]
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    [DebuggerStepThrough]
    private void InitializeComponent()
    {
        ListBox1 = new ListBox();
        Label1 = new Label();
        Label2 = new Label();
        TextBox1 = new TextBox();
        Button1 = new Button();
        OpenFileDialog1 = new OpenFileDialog();
        Panel1 = new Panel();
        Panel1.SuspendLayout();
        SuspendLayout();
        ListBox1.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
        ListBox1.FormattingEnabled = true;
        ListBox1.ItemHeight = 25;
        ListBox1.Location = new Point(20, 38);
        ListBox1.Margin = new Padding(4);
        ListBox1.Name = "ListBox1";
        ListBox1.Size = new Size(397, 179);
        ListBox1.TabIndex = 0;
        Label1.AutoSize = true;
        Label1.Location = new Point(16, 18);
        Label1.Margin = new Padding(4, 0, 4, 0);
        Label1.Name = "Label1";
        Label1.Size = new Size(64, 16);
        Label1.TabIndex = 1;
        Label1.Text = "Variáveis";
        Label2.AutoSize = true;
        Label2.Location = new Point(16, 255);
        Label2.Margin = new Padding(4, 0, 4, 0);
        Label2.Name = "Label2";
        Label2.Size = new Size(62, 16);
        Label2.TabIndex = 2;
        Label2.Text = "Equação";
        TextBox1.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        TextBox1.Location = new Point(20, 276);
        TextBox1.Margin = new Padding(4);
        TextBox1.Name = "TextBox1";
        TextBox1.Size = new Size(397, 26);
        TextBox1.TabIndex = 3;
        Button1.Location = new Point(229, 329);
        Button1.Margin = new Padding(4);
        Button1.Name = "Button1";
        Button1.Size = new Size(189, 32);
        Button1.TabIndex = 4;
        Button1.Text = "Mapear";
        Button1.UseVisualStyleBackColor = true;
        OpenFileDialog1.FileName = "OpenFileDialog1";
        Panel1.Controls.Add(Button1);
        Panel1.Controls.Add(TextBox1);
        Panel1.Controls.Add(Label2);
        Panel1.Controls.Add(Label1);
        Panel1.Controls.Add(ListBox1);
        Panel1.Location = new Point(0, 0);
        Panel1.Name = "Panel1";
        Panel1.Size = new Size(432, 377);
        Panel1.TabIndex = 5;
        AutoScaleDimensions = new SizeF(120f, 120f);
        AutoScaleMode = AutoScaleMode.Dpi;
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        ClientSize = new Size(435, 379);
        ControlBox = false;
        Controls.Add(Panel1);
        Margin = new Padding(4);
        Name = "TEMATICANA";
        Text = "Mapeamento Temático";
        Panel1.ResumeLayout(false);
        Panel1.PerformLayout();
        ResumeLayout(false);
    }

    internal virtual ListBox ListBox1
    {
        get => _ListBox1;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _ListBox1 = value;
    }

    internal virtual Label Label1
    {
        get => _Label1;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _Label1 = value;
    }

    internal virtual Label Label2
    {
        get => _Label2;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _Label2 = value;
    }

    internal virtual TextBox TextBox1
    {
        get => _TextBox1;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _TextBox1 = value;
    }

    internal virtual Button Button1
    {
        get => _Button1;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            EventHandler value2 = Button1_Click;
            Button obj = _Button1;
            if (obj != null)
            {
                obj.Click -= value2;
            }

            _Button1 = value;
            obj = _Button1;
            if (obj != null)
            {
                obj.Click += value2;
            }
        }
    }

    internal virtual OpenFileDialog OpenFileDialog1
    {
        get => _OpenFileDialog1;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _OpenFileDialog1 = value;
    }

    internal virtual Panel Panel1
    {
        get => _Panel1;
        [MethodImpl(MethodImplOptions.Synchronized)]
        set => _Panel1 = value;
    }
}
