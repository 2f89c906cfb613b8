using System;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Clean;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;
using Xunit;

namespace Tests
{
    // The display plug-ins refuse every import and export at their licence check; these tests begin behind
    // it, through the card engines that the plug-ins call.
    public class RcdDisplayPluginTests
    {
        [Theory]
        [InlineData("GS2_2600")]
        [InlineData("GS3_2630")]
        [InlineData("GS2_CommandCenter")]
        public void AdaptPluginIsFoundByItsNameAndRefusedWithoutALicence(string name)
        {
            var plugin = new AgGateway.ADAPT.PluginManager.PluginFactory(ISOXMLTests.PluginFolder()).GetPlugin(name);
            Assert.Equal("Welvelia-" + name, plugin.Name);
            Assert.Throws<LicenseRequiredException>(() => plugin.Initialize("not an application id"));
            Assert.False(plugin.IsDataCardSupported(Child.NewFolder()));
        }
    }
}
