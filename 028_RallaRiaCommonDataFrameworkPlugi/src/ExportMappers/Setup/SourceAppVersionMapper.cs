/*
 * Builds the source application version record of an RCD setup stream from the setup's display
 * information. Any display value that is missing, unparsable or all zero falls back to what the
 * stream already holds. Map reads the name, the ID and the version, and the node and session IDs
 * are always copied from the existing record. It reads all of these before it replaces
 * setupStream.SourceAppVersion, so each fallback still sees the old values.
 */
using System;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class SourceAppVersionMapper : ISourceAppVersionMapper
    {
        public void Map(ISetup eicSetup, IRcdStream setupStream)
        {
            string sourceApplicationName = MapName(eicSetup, setupStream);
            Guid sourceApplicationId = MapId(eicSetup, setupStream);
            Guid vuNodeId = setupStream.SourceAppVersion.NodeID;
            Guid vuSessionId = setupStream.SourceAppVersion.SessionID;
            IBuildVersionInfo version = MapVersion(eicSetup, setupStream);

            setupStream.SourceAppVersion = new SourceAppVersionInfoType(version.Major, version.Minor, version.Build,
                version.Revision, sourceApplicationName, sourceApplicationId, vuNodeId, vuSessionId);
        }

        /// <summary>
        /// A display name wins only when it is neither null nor empty; otherwise the stream's
        /// current name is kept.
        /// </summary>
        private static string MapName(ISetup eicSetup, IRcdStream setupStream)
        {
            if (!String.IsNullOrEmpty(eicSetup.DisplayInformation.DisplayName))
                return eicSetup.DisplayInformation.DisplayName;

            return setupStream.SourceAppVersion.Name;
        }

        private static Guid MapId(ISetup eicSetup, IRcdStream setupStream)
        {
            Guid sourceApplicationId;
            // When parsing fails, TryParse leaves Guid.Empty. That value, or a display GUID that
            // really is all zero, sends the method to the stream's existing ID.
            Guid.TryParse(eicSetup.DisplayInformation.SourceApplication, out sourceApplicationId);
            if (sourceApplicationId != Guid.Empty)
                return sourceApplicationId;

            return setupStream.SourceAppVersion.ID;
        }

        private static IBuildVersionInfo MapVersion(ISetup eicSetup, IRcdStream setupStream)
        {
            int[] version = FormatVersion(eicSetup.DisplayInformation.Version);

            if (version[0] != 0 || version[1] != 0 || version[2] != 0 || version[3] != 0)
            {
                return new VersionInfoType(version[0], version[1], version[2], version[3]);
            }
            
            int major = setupStream.SourceAppVersion.Major;
            int minor = setupStream.SourceAppVersion.Minor;
            int build = setupStream.SourceAppVersion.Build;
            int revision = setupStream.SourceAppVersion.Revision;

            return new VersionInfoType(major, minor, build, revision);
        }

        private static int[] FormatVersion(string version)
        {
            int major = 0, minor = 0, build = 0, revision = 0;
            if(version == null)
                return new[] { major, minor, build, revision };

            // Every character other than a digit or a dot is removed first. For example,
            // "v1.2.3-beta" becomes "1.2.3".
            var formattedVersion = new string(version.Where(c=> char.IsDigit(c) || c == '.').Aggregate(string.Empty, (current, c) => current + c.ToString()).ToCharArray());
            var values = formattedVersion.Split('.');

            // Parts are filled from the left and the rest stay 0. "1.2.3" gives 1,2,3,0, and
            // anything past the fourth part is ignored. An empty part or an out-of-range number
            // parses to 0, so "1..2" gives 1,0,2,0, and "" gives all zeros.
            if (values.Length >= 4)
            {
                    int.TryParse(values[0], out major);
                    int.TryParse(values[1], out minor);
                    int.TryParse(values[2], out build);
                    int.TryParse(values[3], out revision);
            }
            else if (values.Length == 3)
            {
                int.TryParse(values[0], out major);
                int.TryParse(values[1], out minor);
                int.TryParse(values[2], out build);
            }
            else if (values.Length == 2)
            {
                int.TryParse(values[0], out major);
                int.TryParse(values[1], out minor);
            }
            else
            {
                int.TryParse(values[0], out major);
            }

            return new[] { major, minor, build, revision };
       }

    }
}
