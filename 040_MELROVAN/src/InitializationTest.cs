/*
 * Runs when AutoCAD loads the extension: turns on BinaryFormatter serialization and code-page
 * encodings, initializes licensing with the stored secret and a directory, loads translations as
 * UTF-8, then reports on the active document's command line.
 */
using System;
using System.Text;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Teltano.Licensing;
using AGK_Translation_Loader;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Windows;

public class InitializationTest : IExtensionApplication
{
    internal string secret = "<LICENSE_SECRET>";

    public void Initialize()
    {
        System.AppContext.SetSwitch("System.Runtime.Serialization.EnableUnsafeBinaryFormatterSerialization", true);
        System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
      
        // MdiActiveDocument is read without a null check, so a document must be open at load time.
        var editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

        LicenseProvider.Initialize(this.secret, @"c:\Teltano\AgroCAD\DLLs");

        // The encoding is assigned before Load so the load runs with UTF-8 set.
        I18n.encoding = System.Text.Encoding.UTF8;
        I18n.Load();

        editor.WriteMessage("Engine License Initialized.");
    }
    public void Terminate()
    {
        System.Console.WriteLine($"Engine License Terminated...");
    }
}
