// Stand-in for AgroCADBaselib's configuration (see Main.cs): the settings the session client is started with.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace AgroCADBaselib.Configuration
{
    public struct Configuration
    {
        public LocalConfig Local;
        public ServerConfig Server;
        public LogConfig Log;

        public class LocalConfig
        {
            public int CheckIntervalSeconds;
            public string ProductName;
            public string SessionFile;
            public string LockFile;
            public bool LogEnabled;
            public string LogFile;
            public string JsonLogFile;
            public string VersionRegistryKey;
        }

        public class ServerConfig
        {
            public Dictionary<string, List<string>> DomainPins;
            public string Url;
        }

        public class LogConfig
        {
            public string Url;
            public int BulkSize;
            public int MinutesToSync;
            public string Token;
        }
    }

    public static class ConfigurationUtils
    {
        private static string configFile;

        /// <summary>Takes the local configuration file; the url is not fetched (no server can be reached).</summary>
        public static void Configure(string file, string url)
        {
            configFile = file;
        }

        /// <summary>The configuration read from the local file (JSON), or null when there is none.</summary>
        public static Configuration? Default()
        {
            if (configFile == null || !File.Exists(configFile))
                return null;
            try
            {
                return JsonConvert.DeserializeObject<Configuration>(File.ReadAllText(configFile));
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
