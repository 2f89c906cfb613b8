// Stand-in for the ADAPT ISO 11783 plug-in: writes and reads ISO 11783-10 TASKDATA (customers, farms,
// partfields with their boundary polygons, guidance groups and patterns) for the ADAPT catalog.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using AgGateway.ADAPT.ISOv4Plugin.ISOEnumerations;

namespace AgGateway.ADAPT.ISOv4Plugin
{
    using ApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel.ADM.ApplicationDataModel;

    public class Plugin : IPlugin
    {
        public const string TaskDataFolder = "TASKDATA";
        public const string TaskDataFile = "TASKDATA.XML";
        internal static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        public string Name => "ISOv4Plugin";
        public string Version => Assembly.GetExecutingAssembly().GetName().Version.ToString();
        public string Owner => "AgGateway";
        public IList<IError> Errors { get; } = new List<IError>();

        public void Initialize(string args = null) { }

        /// <summary>True when the folder, or its TASKDATA subfolder, holds a TASKDATA.XML.</summary>
        public bool IsDataCardSupported(string dataPath, Properties properties = null)
        {
            return FindTaskData(dataPath) != null;
        }

        public IList<IError> ValidateDataOnCard(string dataPath, Properties properties = null)
        {
            var errors = new List<IError>();
            if (FindTaskData(dataPath) == null)
                errors.Add(new Error { Source = Name, Description = "No " + TaskDataFile + " in " + dataPath });
            return errors;
        }

        /// <summary>One model per TASKDATA.XML found; an empty list when there is none.</summary>
        public IList<ApplicationDataModel> Import(string dataPath, Properties properties = null)
        {
            // Only the first TASKDATA.XML found, in dataPath or its TASKDATA subfolder, is read
            // here, so this stub returns at most one model. The ADAPT plug-in searches the whole
            // folder tree and returns one model for each task data set it finds.
            var file = FindTaskData(dataPath);
            var models = new List<ApplicationDataModel>();
            if (file != null)
                models.Add(TaskDataReader.Read(file));
            return models;
        }

        /// <summary>Writes exportPath/TASKDATA/TASKDATA.XML from the model's catalog.</summary>
        public void Export(ApplicationDataModel dataModel, string exportPath, Properties properties = null)
        {
            var folder = Path.Combine(exportPath, TaskDataFolder);
            Directory.CreateDirectory(folder);
            // Only the catalog is written here. The ADAPT plug-in also writes the model's
            // documents, such as tasks and their logged data.
            TaskDataWriter.Write(dataModel.Catalog ?? new Catalog(), Path.Combine(folder, TaskDataFile), Version);
        }

        public Properties GetProperties(string dataPath) { return new Properties(); }

        private static string FindTaskData(string dataPath)
        {
            if (string.IsNullOrEmpty(dataPath) || !Directory.Exists(dataPath))
                return null;
            foreach (var folder in new[] { dataPath, Path.Combine(dataPath, TaskDataFolder) })
            {
                if (!Directory.Exists(folder))
                    continue;
                var file = Directory.GetFiles(folder).FirstOrDefault(f => string.Equals(Path.GetFileName(f), TaskDataFile, StringComparison.OrdinalIgnoreCase));
                if (file != null)
                    return file;
            }
            return null;
        }

        internal static ISOGNSSMethod? ToGnssMethod(GpsSource source)
        {
            switch (source?.SourceType)
            {
                case null: case GpsSourceEnum.Unknown: return null;
                case GpsSourceEnum.Calculated: case GpsSourceEnum.Drawn: case GpsSourceEnum.DesktopGenerated: return ISOGNSSMethod.DesktopGenerated;
                case GpsSourceEnum.ManualInput: return ISOGNSSMethod.ManualInput;
                case GpsSourceEnum.SimulateMode: return ISOGNSSMethod.SimulateMode;
                case GpsSourceEnum.EstDRmode: return ISOGNSSMethod.EstDRMode;
                case GpsSourceEnum.GNSSfix: return ISOGNSSMethod.GNSSFix;
                case GpsSourceEnum.PreciseGNSS: return ISOGNSSMethod.PreciseGNSS;
                case GpsSourceEnum.RTKFloat: return ISOGNSSMethod.RTKFloat;
                case GpsSourceEnum.RTK: case GpsSourceEnum.RTKX: case GpsSourceEnum.WelveliaRTK: case GpsSourceEnum.WelveliaRTKX: case GpsSourceEnum.RTKFixedInteger: return ISOGNSSMethod.RTKFixedInteger;
                case GpsSourceEnum.SF1: case GpsSourceEnum.SF2: case GpsSourceEnum.WAAS: case GpsSourceEnum.WelveliaSF1: case GpsSourceEnum.WelveliaSF2: case GpsSourceEnum.WelveliaWAAS: case GpsSourceEnum.DGNSSfix: return ISOGNSSMethod.DGNSSFix;
                default: return ISOGNSSMethod.Other;
            }
        }

        internal static GpsSourceEnum FromGnssMethod(ISOGNSSMethod method)
        {
            switch (method)
            {
                case ISOGNSSMethod.DesktopGenerated: return GpsSourceEnum.DesktopGenerated;
                case ISOGNSSMethod.ManualInput: return GpsSourceEnum.ManualInput;
                case ISOGNSSMethod.SimulateMode: return GpsSourceEnum.SimulateMode;
                case ISOGNSSMethod.EstDRMode: return GpsSourceEnum.EstDRmode;
                case ISOGNSSMethod.GNSSFix: return GpsSourceEnum.GNSSfix;
                case ISOGNSSMethod.DGNSSFix: return GpsSourceEnum.DGNSSfix;
                case ISOGNSSMethod.PreciseGNSS: return GpsSourceEnum.PreciseGNSS;
                case ISOGNSSMethod.RTKFixedInteger: return GpsSourceEnum.RTKFixedInteger;
                case ISOGNSSMethod.RTKFloat: return GpsSourceEnum.RTKFloat;
                case ISOGNSSMethod.NoGPSFix: return GpsSourceEnum.Unknown;
                default: return GpsSourceEnum.Other;
            }
        }
    }
}
