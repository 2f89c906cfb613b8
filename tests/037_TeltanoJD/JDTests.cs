using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Teltano.FieldData;
using Teltano.JD;
using Xunit;

namespace Tests
{
    // No licence for JD-EXP can be had: the export is refused at its check; the other tests begin behind it
    // (the check's result, stored by the constructor, is set as a granted licence would set it).
    public class JDTests
    {
        static object Call(JD_EXPORT export, string name, params object[] args) =>
            typeof(JD_EXPORT).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(export, args);

        [Fact]
        public void ExportRefusedWithoutLicence()
        {
            var export = new JD_EXPORT("secret", ISOXMLTests.PluginFolder(), Child.NewFolder());
            Assert.False(export.ExportJD(new List<Field> { ISOXMLTests.NewField("North", -47) }, JD_EXPORT.JDFormat.GS3_2630, "Profile", JD_EXPORT.Units.Metric, false, false, true));
            Assert.Contains("JD-EXP", export._exception.Message);
        }

        // The display plug-ins (GS3_2630 …) are not in the plug-in folder yet: the export stops where the
        // plug-in is looked up, and says which one and where.
        [Fact]
        public void ExportLooksUpTheDisplayPluginInThePluginFolder()
        {
            string output = Child.NewFolder();
            var export = new JD_EXPORT("secret", ISOXMLTests.PluginFolder(), output);
            typeof(JD_EXPORT).GetProperty("authorized").SetValue(export, true);

            Assert.False(export.ExportJD(new List<Field> { ISOXMLTests.NewField("North", -47) }, JD_EXPORT.JDFormat.GS3_2630, "Profile", JD_EXPORT.Units.Metric, false, false, true));
            Assert.Contains("'GS3_2630'", export._exception.Message);
            Assert.Contains(ISOXMLTests.PluginFolder(), export._exception.Message);
            Assert.Empty(Directory.GetFileSystemEntries(output));
        }

        // MergeSetupData puts the client, farm and field entries of the exported setup.fds in place of the default
        // setup's own, right after its synchronization block, and keeps the rest of the default setup.
        [Fact]
        public void MergeSetupDataReplacesTheEntriesOfTheDefaultSetup()
        {
            string folder = Child.NewFolder(), exported = Path.Combine(folder, "setup.fds"), defaults = Path.Combine(folder, "default.fds");
            File.WriteAllLines(exported, new[] { "<?xml version=\"1.0\" encoding=\"utf-8\"?>", "<Setup>", "<Participant>",
                "<Client id=\"2\" name=\"New\"/>", "<Farm id=\"3\"/>", "<Field id=\"4\">", "<Area v=\"5\"/>", "</Field>", "</Participant>", "</Setup>" });
            File.WriteAllLines(defaults, new[] { "<?xml version=\"1.0\" encoding=\"windows-1252\"?>", "<Setup>", "<bt:Synchronization>",
                "</bt:Synchronization>", "<Participant>", "<Client id=\"1\" name=\"Old\"/>", "</Participant>", "<Product id=\"7\"/>", "</Setup>" }, Encoding.Default);

            Call(new JD_EXPORT("secret", folder, folder), "MergeSetupData", exported, defaults);

            Assert.Equal(new[] { "<?xml version=\"1.0\" encoding=\"utf-8\"?>", "<Setup>", "<bt:Synchronization>", "</bt:Synchronization>",
                "<Participant>", "<Client id=\"2\" name=\"New\"/>", "<Farm id=\"3\"/>", "<Field id=\"4\">", "<Area v=\"5\"/>", "</Field>",
                "</Participant>", "<Product id=\"7\"/>", "</Setup>" }, File.ReadAllLines(exported));
        }
    }
}
