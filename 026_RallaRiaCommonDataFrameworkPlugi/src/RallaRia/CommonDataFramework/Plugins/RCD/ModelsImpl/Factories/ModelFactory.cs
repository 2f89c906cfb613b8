using System;
using System.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.ModelCreators;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories
{
    /// <summary>
    /// Facade to expose models
    /// </summary>
    public abstract class ModelFactory
    {
        /// <summary>
        /// The host and app IDs are fixed at construction and passed on to every model creator the
        /// factory makes.
        /// </summary>
        private readonly Guid _hostId;
        private readonly Guid _appId;
        private readonly DisplayInfo _currentDisplayInfo;

        protected ModelFactory(DisplayInfo displayInfo, Guid hostId, Guid appId)
        {
            _currentDisplayInfo = displayInfo;
            _hostId = hostId;
            _appId = appId;
        }

        /// <summary>
        /// The host ID
        /// </summary>
        public Guid HostID
        {
            get { return _hostId; }
        }


        /// <summary>
        /// The app ID
        /// </summary>
        public Guid AppID
        {
            get { return _appId; }
        }


        /// <summary>
        /// Gets the path to the root card
        /// </summary>
        public abstract string CardPath { get; }
        /// <summary>
        /// Gets the product name.
        /// </summary>
        /// <value>
        /// The product name.
        /// </value>
        public virtual string ProductName { get { throw new NotSupportedException(); } }


        /// <summary>
        /// The model that is currently supported
        /// </summary>
        public DisplayInfo CurrentDisplayInfo
        {
            get { return _currentDisplayInfo; }
        }
        /// <summary>
        /// Retrieves a model factory based on the path passed in.
        /// </summary>
        /// <param name="cardPath">The path.</param>
        /// <returns>Returns a model factory that can be used to retrieve the models</returns>
        public static ModelFactory GetAppropriateFactory(string cardPath)
        {
            // One new GUID is used as both host and app ID. Calls without IDs therefore get a
            // different identity each time.
            var id = Guid.NewGuid();
            return GetAppropriateFactory(cardPath, id, id);
        }


        /// <summary>
        /// Retrieves a model factory based on the path passed in.
        /// </summary>
        /// <param name="cardPath">The path.</param>
        /// <param name="hostId">The host id to manage license</param>
        /// <param name="appId">The application ID to manage licenses</param>
        /// <returns>Returns a model factory that can be used to retrieve the models</returns>
        public static ModelFactory GetAppropriateFactory(string cardPath, Guid hostId, Guid appId)
        {
            if (cardPath == null)
            {
                throw new ArgumentNullException("cardPath");
            }

            // The folder must exist before its name is used to pick the factory, so a wrong path
            // fails early rather than giving an empty model.
            if (!Directory.Exists(cardPath))
            {
                throw new DirectoryNotFoundException();
            }


            // Only the last folder name is used to pick the factory. The card contents are not
            // examined.
            string eFolderName = DirUtil.GetFolderName(cardPath);

            // Each factory is created with appendStandardPath false, because cardPath already ends
            // in the display's folder.
            switch (eFolderName)
            {
                case "Command_Center":
                    return CommandCenterModelFactory.Create(cardPath, hostId, appId, false);
                case "RCD":
                    return GS2ModelFactory.Create(cardPath, hostId, appId, false);
                // A "GS2_1800" folder is handled by GS3BModelFactory, not by a GS2 factory.
                case "GS2_1800":
                    return GS3BModelFactory.Create(cardPath, hostId, appId, false);
                case GS3ModelFactory.StandardPath:
                    return GS3ModelFactory.Create(cardPath, hostId, appId, false);
                default:
                    // Any folder name that is not recognised falls back to the GS2 factory, so
                    // this method never returns null.
                    return GS2ModelFactory.Create(cardPath, hostId, appId, false);
            }
        }


        /// <summary>
        /// Appends the standard path to a string
        /// </summary>
        /// <param name="cardPath">The base card path</param>
        /// <param name="standardPath">The standard path to append.  This is an unqualified path</param>
        /// <returns>Returns the fully qualified path.</returns>
        protected static string AppendStandardPath(string cardPath, string standardPath)
        {
            // Whitespace is trimmed first so that stray spaces do not become part of a folder
            // name.
            string fullCardPath = cardPath.Trim();
            fullCardPath = Path.Combine(fullCardPath, standardPath);
            // The result always ends in a separator, for example "C:\Card" gives
            // "C:\Card\GS3_2630\".
            if (!fullCardPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                fullCardPath += Path.DirectorySeparatorChar;
            return fullCardPath;
        }
    }
}
