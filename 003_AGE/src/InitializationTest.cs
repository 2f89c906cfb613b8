namespace AGE
{
    using System;
    using System.Text;
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.Runtime;
    using Teltano;
    using static AGE.AGENGINE;

    /// <summary>
    /// AutoCAD calls Initialize when it loads this module and Terminate when it unloads it.
    /// </summary>
    public class InitializationTest : IExtensionApplication
    {
        internal string secret = "SECRET_PLACEHOLDER";
        /// <summary>
        /// Executado ao iniciar o programa. Checa se o programa tem todas as licenças necessárias para inicar os módulos.
        /// </summary>
        public void Initialize()
        {
            // Registered first so legacy code-page encodings resolve for every step that follows.
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            // Requires an open document; with none, MdiActiveDocument is null and this line
            // throws.
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            // Inicializing AGTools.dll License Control
            // Inicializando o controlador de licenças do AGTools.dll
            LicenseSystem.StartLicenseSystem("AgroCAD");
            ed.WriteMessage("\nEngine License Initialized.");

            // Inicializing AGTools Constructors
            // Iniciando Construtores do AGTools
            AGE_READ_OPTIONS();
            ed.WriteMessage("\nOptions Loaded.");

            // Inicializing AGTools Translation File (Just necessary here to Load New Differents String)
            // Iniciando Arquivo de Tradução do AGTools (Apenas necessário aqui para Carregar Novo Strings Diferentes)
            AGK_Translation_Loader.I18n.encoding = Encoding.UTF8;
            AGK_Translation_Loader.I18n.Load();
        }

        public void Terminate()
        {
            Console.WriteLine("\nEngine License Terminated...");
        }
    }
}
