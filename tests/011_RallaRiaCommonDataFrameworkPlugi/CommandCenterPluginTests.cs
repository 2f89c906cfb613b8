using System;
using System.IO;
using System.Linq;
using System.Reflection;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.GS2_CommandCenterPlugin;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;
using Xunit;

namespace Tests
{
    public class CommandCenterPluginTests
    {
        // Behind the plug-in's licence check (features granted in a child process), an object model exported to a
        // Command Center card folder through the parts the plug-in builds for itself, and imported back, gives the
        // same grower, farm, field, products, boundary (outer and inner ring), AB line and AB curve; the plug-in's card
        // test finds the card.
        [Fact]
        public void CommandCenterCardExportedAndImportedGivesTheSameSetup()
        {
            string home = Child.NewFolder();
            var (code, output) = Child.Run(Child.Exe, "CommandCenterRoundTrip \"" + Path.Combine(home, "card") + "\"", home);
            RcdDisplayPluginTests.AssertCardCameBack(code, output);
            Assert.Contains("card found", output);
        }

        // Child: the host's id is set as AdaptPlugin.Initialize sets it, then the plug-in is built by its default
        // constructor; from its own parts, what Export, Import and SupportsDatacard do after the licence check.
        static int Drive_CommandCenterRoundTrip(string[] args)
        {
            LicenseManager.Instance.Initialize(Guid.NewGuid());
            var plugin = new Plugin();
            Func<string, object> part = name => typeof(Plugin).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(plugin);
            Func<IRcdProfileModelFactory> modelFactory = () => (IRcdProfileModelFactory)typeof(Plugin).GetMethod("GetModelFactory", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plugin, new object[] { args[0] });
            var objectModel = RcdDisplayPluginTests.LicensedObjectModel();

            ((IProfileModelExporter)part("_modelExporter")).Export(modelFactory(), (IMapperFactory)part("_mapperFactory"), objectModel);
            if (((IFileSystem)part("_fileSystem")).GetDirectories(args[0], "Command_Center").Any())
                Console.WriteLine("card found");
            IDataModel dataModel = ((IProfileModelImporter)part("_modelImporter")).Import(modelFactory(), ImportSettings.DefaultSettings);

            RcdDisplayPluginTests.PrintBack((SetupModel)objectModel.SetupModel, dataModel.ObjectModels.Single(m => m.Profile == "Farm office").SetupModel);
            return 0;
        }
    }
}
