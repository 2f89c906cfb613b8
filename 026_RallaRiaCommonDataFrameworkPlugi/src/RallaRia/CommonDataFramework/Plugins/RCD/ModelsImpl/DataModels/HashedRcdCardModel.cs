// Written for 026 (the class is missing): the card model of a card whose documentation is kept in
// hashed folders (Documentation/<hash of the session ID>/), as the load references' FAT32 layout and
// ModelUtil.GetHashedDocumentationDir name them; setup, global and field files sit where a plain RCD
// card holds them.
using System.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels
{
    /// <summary>
    /// An RCD card model that also reads the logs, tank-fill calculator and load files of the card's
    /// hashed documentation folders.
    /// </summary>
    public class HashedRcdCardModel : RcdCardModel
    {
        /// <summary>The folder of the card that holds the hashed documentation folders.</summary>
        public const string DocumentationFolder = "Documentation";

        public HashedRcdCardModel(string cardPath, Delegates.StreamDeletor<IRcdStream> streamDeletor, Delegates.StreamCreator<IRcdStream> setupStreamCreator, Delegates.StreamCreator<IRcdStream> logStreamCreator, Delegates.StreamCreator<IRcdStream> abCurveFieldStreamCreator, Delegates.StreamCreator<IRcdStream> abCurveGlobalStreamCreator, Delegates.StreamCreator<IRcdStream> fieldExportStreamCreator, Delegates.StreamCreator<IRcdStream> fieldFlagStreamCreator, Delegates.StreamCreator<IRcdStream> fieldImportExportStreamCreator, Delegates.StreamCreator<IRcdStream> globalStreamCreator, Delegates.StreamCreator<IRcdStream> waterManagementStreamCreator, Delegates.StreamCreator<IRcdStream> tankFillCalculatorStreamCreator, Delegates.StreamCreator<IRcdStream> transportLogStreamCreator, Delegates.StreamCreator<IRcdStream> fuelDiaryLogStreamCreator, Delegates.StreamCreator<IRcdStream> loadFileStreamCreator)
            : base(cardPath, DisplayInfo.Current_GS3_2630_Cooperator, streamDeletor, setupStreamCreator, logStreamCreator, abCurveFieldStreamCreator, abCurveGlobalStreamCreator, fieldExportStreamCreator, fieldFlagStreamCreator, fieldImportExportStreamCreator, globalStreamCreator, waterManagementStreamCreator, tankFillCalculatorStreamCreator, transportLogStreamCreator, fuelDiaryLogStreamCreator, loadFileStreamCreator)
        {
        }

        protected override void AddTopLevelFiles()
        {
            base.AddTopLevelFiles();
            var documentationDir = Path.Combine(CardPath, DocumentationFolder);
            if (!FileSystem.Current.DirectoryExists(documentationDir))
            {
                return;
            }
            foreach (var hashDir in FileSystem.Current.GetDirectories(documentationDir))
            {
                AddFiles(CardPath, hashDir, "*.fdl", LogCreator);
                AddFiles(CardPath, hashDir, "*.bpc", TankFillCalculatorStreamCreator);
                AddFiles(CardPath, hashDir, "*.fdr", LoadFileStreamCreator);
            }
        }
    }
}
