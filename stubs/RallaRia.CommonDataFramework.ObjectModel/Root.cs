// Stand-in for the root of the RallaRia common data framework object model, written from its
// callers (the RallaRia plug-ins 011, 016-029): the plug-in contract, the data model a plug-in
// imports, and the import settings.
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.ObjectModel
{
    /// <summary>A plug-in that reads and writes one kind of display data card.</summary>
    public interface IPlugin
    {
        IDataModel Import(string cardPath, ImportSettings importSettings = null);
        IDataModel Import(byte[] binaryData, ImportSettings importSettings = null);
        void Export(IObjectModel objectModel, string cardPath);
        bool SupportsDatacard(string cardPath);
        bool SupportsBinaryData(byte[] binaryData);
        string PluginName { get; }
        string PluginVersion { get; }
    }

    /// <summary>A plug-in that can also clean the bad data off a card.</summary>
    public interface IDataRepairPlugin : IPlugin
    {
        void Clean(string cardPath);
    }

    /// <summary>Imports data that arrives in binary chunks rather than on a card.</summary>
    public interface IBlobImporter
    {
        IDataModel Import(byte[] sessionContext, byte[] dataChunk, ImportSettings importSettings = null);
        IDataModel Import(byte[] sessionContext, IEnumerable<byte[]> dataChunks, ImportSettings importSettings = null);
    }

    /// <summary>What an import gives: one object model per profile, and the prescriptions found beside them.</summary>
    public interface IDataModel
    {
        IEnumerable<IObjectModel> ObjectModels { get; set; }
        IList<Prescription> ShapeFilePrescriptions { get; set; }
        IList<Prescription> GlobalPrescriptions { get; set; }
    }

    public class DataModel : IDataModel
    {
        public IEnumerable<IObjectModel> ObjectModels { get; set; } = new List<IObjectModel>();
        public IList<Prescription> ShapeFilePrescriptions { get; set; } = new List<Prescription>();
        public IList<Prescription> GlobalPrescriptions { get; set; } = new List<Prescription>();
    }

    /// <summary>The setup (clients, fields, equipment ...) and the logged documentation of one profile.</summary>
    public interface IObjectModel
    {
        ISetupModel SetupModel { get; set; }
        IEnumerable<IDocumentation> Documentation { get; set; }
        string Profile { get; set; }
    }

    public class ObjectModel : IObjectModel
    {
        public ISetupModel SetupModel { get; set; }
        public IEnumerable<IDocumentation> Documentation { get; set; } = new List<IDocumentation>();
        public string Profile { get; set; }
    }

    /// <summary>How an import is to be done: the unit system to give numbers in and the equipment delays.</summary>
    public class ImportSettings
    {
        /// <summary>A new instance each time, so that callers may change it.</summary>
        public static ImportSettings DefaultSettings => new ImportSettings { EquipmentDynamicsSettings = EquipmentDynamicsSettings.DefaultSettings };

        public UnitSystem? UnitOfMeasureSystem { get; set; }
        public EquipmentDynamicsSettings EquipmentDynamicsSettings { get; set; }
    }

    /// <summary>Delays (in seconds) between a machine's measurement and its position, and related switches.</summary>
    public class EquipmentDynamicsSettings
    {
        /// <summary>A new instance each time, so that callers may change it.</summary>
        public static EquipmentDynamicsSettings DefaultSettings => new EquipmentDynamicsSettings();

        public double HarvestYieldDelay { get; set; }
        public double HarvestMoistureDelay { get; set; }
        public double ForageYieldDelay { get; set; }
        public double ForageMoistureDelay { get; set; }
        public double SugarGoToMarketDelay { get; set; }
        public double RecordingOnTransitionDelay { get; set; }
        public double RecordingOffTransitionDelay { get; set; }
        public bool ApplyLatency { get; set; }
        public bool DisperseYield { get; set; }
    }
}
