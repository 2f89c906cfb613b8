using System;
using System.Collections.Generic;
using System.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.RxConverter;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.ModelCreators;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories
{
    /// <summary>
    /// Provides access to the model for the GS3.
    /// </summary>
    public class GS3ModelFactory : RcdProfileModelFactory
    {
        /// <summary>
        /// The product name to display when allowing the user to select a profile model
        /// </summary>
        public const string DisplayProductName = "GS3 2630";

        /// <summary>
        /// The standard path to the RCD files for this device from the root card directory
        /// </summary>
        public const string StandardPath = "GS3_2630";

        /// <summary>
        /// The maximum profile name length allowed by the device
        /// </summary>
        private const int MaxProfileNameLen = 20;

        /// <summary>
        /// Contains the path to the data card for the device.  This is only used to scan for .HID files
        /// </summary>
        private static string _originalCardPath;

        /// <summary>
        /// Created per instance in the constructor, but it reads the static _originalCardPath, so
        /// every instance scans the card path of the most recent Create call.
        /// </summary>
        private HidModuleUtility _hidModuleUtility;

        /// <summary>
        /// The sub directory for this factory if profiles are enabled
        /// </summary>
        private static readonly string Gs3StdProfileSubDir = Path.Combine(StdProfileSubDir, "EIC");

        /// <summary>
        /// Creates a GS3ModelFactory
        /// </summary>
        /// <param name="rcdModelCreator">To create RCD files</param>
        /// <param name="baseCardPath">The base card path</param>
        private GS3ModelFactory(IRcdModelCreator rcdModelCreator, string baseCardPath)
            : base(rcdModelCreator, baseCardPath)
        {
            // Set here rather than in Create so that factories built directly by
            // CreateRxConverter(string) can also list HID files.
            _hidModuleUtility = new HidModuleUtility();
        }

        /// <summary>
        /// Retrieve a list of HID files
        /// </summary>
        /// <returns>The HID files found under the original card path</returns>
        public override IEnumerable<string> HidFiles()
        {
            // Uses the path as given to Create, before the standard path or profile folder is
            // added, so HID files are found from the card root.
            return _hidModuleUtility.GetHidFiles(_originalCardPath);
        }

        /// <summary>
        /// Gets the product name.
        /// </summary>
        /// <value>
        /// The product name.
        /// </value>
        public override string ProductName
        {
            get { return DisplayProductName; }
        }

        /// <summary>
        /// Gets max profile name length, which is the max device supports.
        /// </summary>
        /// <value>
        /// Max profile name length.
        /// </value>
        public override int MaxProfileNameLength
        {
            get { return MaxProfileNameLen; }
        }

        /// <summary>
        /// Gets the standard profile sub directory.
        /// </summary>
        /// <value>
        /// Standard profile sub directory.
        /// </value>
        public override string StandardProfileSubdirectory
        {
            get { return Gs3StdProfileSubDir; }
        }

        /// <summary>
        /// Creates an instance of the <see cref="GS3ModelFactory"/>.
        /// </summary>
        /// <param name="cardPath">The parent path that contains the root card's contents from Scan</param>
        /// <param name="hostId">The host ID to manage license</param>
        /// <returns>Returns a GS3ModelFactory ready to use</returns>
        public static GS3ModelFactory Create(string cardPath, Guid hostId)
        {
            // The host ID is reused as the app ID. Caching stays on and licensing errors are not
            // thrown.
            return Create(cardPath, hostId, hostId, false);
        }

        /// <param name="cardPath">The parent path that contains the root card's contents from Scan</param>
        /// <param name="hostId">The host ID to manage license</param>
        /// <param name="appId">The application ID to manage license</param>
        /// <returns>Returns a GS3ModelFactory ready to use</returns>
        public static GS3ModelFactory Create(string cardPath, Guid hostId, Guid appId)
        {
            return Create(cardPath, hostId, appId, false);
        }

        /// <param name="cardPath">The parent path that contains the root card's contents from Scan</param>
        /// <param name="hostId">The host ID to manage license</param>
        /// <param name="appendStandardPath">Should the standard GS3 path be added to the path?</param>
        /// <returns>Returns a GS3ModelFactory ready to use</returns>
        public static GS3ModelFactory Create(string cardPath, Guid hostId, bool appendStandardPath)
        {
            return Create(cardPath, hostId, hostId, appendStandardPath, false);
        }

        /// <param name="cardPath">The parent path that contains the root card's contents from Scan</param>
        /// <param name="hostId">The host ID to manage license</param>
        /// <param name="appId">The application ID to manage license</param>
        /// <param name="appendStandardPath">Should the standard GS3 path be added to the path?</param>
        /// <returns>Returns a GS3ModelFactory ready to use</returns>
        public static GS3ModelFactory Create(string cardPath, Guid hostId, Guid appId, bool appendStandardPath)
        {
            return Create(cardPath, hostId, appId, appendStandardPath, false);
        }

        /// <param name="cardPath">The parent path that contains the root card's contents from Scan</param>
        /// <param name="hostId">The host ID to manage license</param>
        /// <param name="appendStandardPath">Should the standard GS3 path be added to the path?</param>
        /// <param name="throwLicensingErrors">Parameter to set whether licensing errors should be thrown</param>
        /// <returns>Returns a GS3ModelFactory ready to use</returns>
        public static GS3ModelFactory Create(string cardPath, Guid hostId, bool appendStandardPath, bool throwLicensingErrors)
        {
            return Create(cardPath, hostId, hostId, appendStandardPath, throwLicensingErrors);
        }

        /// <param name="cardPath">The parent path that contains the root card's contents from Scan</param>
        /// <param name="hostId">The host ID to manage license</param>
        /// <param name="appId">The application ID to manage license</param>
        /// <param name="appendStandardPath">Should the standard GS3 path be added to the path?</param>
        /// <param name="throwLicensingErrors">Parameter to set whether licensing errors should be thrown</param>
        /// <returns>Returns a GS3ModelFactory ready to use</returns>
        public static GS3ModelFactory Create(string cardPath, Guid hostId, Guid appId, bool appendStandardPath, bool throwLicensingErrors)
        {
            return Create(cardPath, hostId, appId, appendStandardPath, throwLicensingErrors, true);
        }

        /// <summary>
        /// All other Create overloads end up here. doCaching is passed unchanged to the model
        /// creator.
        /// </summary>
        public static GS3ModelFactory Create(string cardPath, Guid hostId, Guid appId, bool appendStandardPath, bool throwLicensingErrors, bool doCaching)
        {
            // Checked before anything is stored, so a null path leaves _originalCardPath as it
            // was.
            if (cardPath == null)
            {
                throw new ArgumentNullException("cardPath");
            }
            // Stored before any path is appended. The field is static, so each Create call
            // replaces the value for every existing GS3ModelFactory.
            _originalCardPath = cardPath;

            if (appendStandardPath)
            {
                // For example, "D:\Card" becomes "D:\Card\GS3_2630\" after trimming, combining and
                // adding a trailing separator.
                cardPath = AppendStandardPath(cardPath, StandardPath);
            }

            // The path is copied before RetrieveCardPath can change cardPath by ref. The factory
            // keeps this value as its base path, while the model creator gets the resolved one.
            var basePath = cardPath;
            // Given the profile subfolder so that cardPath can resolve to a path inside the
            // profile layout.
            RetrieveCardPath(basePath, Gs3StdProfileSubDir, ref cardPath);
            
            DisplayInfo displayInfo = DisplayInfo.Current_GS3_2630;


            // A new model creator is built for every call, so no creator state is shared between
            // factories apart from the static card path.
            return new GS3ModelFactory(new GS3_2630_RcdModelCreator(cardPath, displayInfo, hostId, appId, throwLicensingErrors, doCaching), basePath);
        }

        /// <summary>
        /// Determines if the profiles directory exists that contains the profile directories and files
        /// </summary>
        /// <param name="cardPath">The cardpath that contains "GS3_2630\Profiles" or just "Profiles"</param>
        /// <returns>True if path contains profile directory, else false</returns>
        public static bool ProfilesExist(string cardPath)
        {
            // The "GS3_2630" folder is not appended, so cardPath should already contain it or
            // point to where "Profiles" sits.
            return ProfilesExist(cardPath, false);
        }

        /// <summary>
        /// Determines if the profiles directory exists that contains the profile directories and files
        /// </summary>
        /// <param name="cardPath">The cardpath to add "GS3_2630\Profiles" to, or just "Profiles"</param>
        /// <param name="appendStandardPath">
        /// Should the standard GS3_2630 path be added to the param <paramref name="cardPath" />
        /// , otherwise it will just append "Profiles" to it
        /// </param>
        /// <returns>True if path contains profile directory, else false</returns>
        public static bool ProfilesExist(string cardPath, bool appendStandardPath)
        {
            return ProfilesExist(cardPath, StandardPath, appendStandardPath);
        }

        /// <summary>
        /// Creates a profile at location with name
        /// </summary>
        /// <param name="cardPath">The path to create the profile at</param>
        /// <param name="profileName">They profile name</param>
        /// <returns>
        /// Returns the absolute path to the newly created profile that can be used with
        /// <see cref="CreateCardModel" /> and <see cref="CreateRxConverter" /> moving forward, or blank if invalid path
        /// </returns>
        public static string CreateProfile(string cardPath, string profileName)
        {
            // The standard path is not appended here either.
            return CreateProfile(cardPath, false, profileName);
        }

        /// <summary>
        /// Creates a profile at location with name
        /// </summary>
        /// <param name="cardPath">The path to create the profile at</param>
        /// <param name="appendStandardPath">
        /// Should the standard GS3_2630 path be added to the param <paramref name="cardPath" />
        /// , otherwise it will just append "Profiles" to it
        /// </param>
        /// <param name="profileName">They profile name</param>
        /// <returns>
        /// Returns the absolute path to the newly created profile that can be used with
        /// <see cref="CreateCardModel" /> and <see cref="CreateRxConverter" /> moving forward, or blank if invalid path
        /// </returns>
        public static string CreateProfile(string cardPath, bool appendStandardPath, string profileName)
        {
            // Names longer than MaxProfileNameLen (20) are limited by the base helper. Profiles
            // are placed under the GS3 profile subfolder.
            return CreateProfile(cardPath, StandardPath, appendStandardPath, profileName, MaxProfileNameLen, Gs3StdProfileSubDir);
        }

        public override IRcdCardModel CreateCardModel()
        {
            // The hashed and cooperator layouts are tried only when CardPath is not recognised as
            // a plain RCD card model.
            if (!ModelUtil.IsRcdCardModel(CardPath))
            {
                // The cooperator model reads from the parent of CardPath and uses the cooperator
                // display info.
                var cModel = new RcdCardModel(CooperatorCardPath, DisplayInfo.Current_GS3_2630_Cooperator, DeleteStream,
                CreateSetupStream, CreateLogStream, CreateAbCurveFieldStream, CreateAbCurveGlobalStream, CreateFieldExportStream,
                CreateFieldFlagStream, CreateFieldImportExportStream, CreateGlobalStream, CreateSurfaceWaterManagementStream,
                CreateTankFillCalculatorStream, CreateTransportLogStream, CreateFuelDiaryStream, CreateLoadStream);

                var hModel = new HashedRcdCardModel(CardPath, DeleteStream,
                CreateSetupStream, CreateLogStream, CreateAbCurveFieldStream, CreateAbCurveGlobalStream, CreateFieldExportStream,
                CreateFieldFlagStream, CreateFieldImportExportStream, CreateGlobalStream, CreateSurfaceWaterManagementStream,
                CreateTankFillCalculatorStream, CreateTransportLogStream, CreateFuelDiaryStream, CreateLoadStream);

                // The hashed layout wins when both have streams. If neither has any, the empty
                // hashed model is still returned.
                if (hModel.GetAllStreams().Count > 0)
                    return hModel;
                else if (cModel.GetAllStreams().Count > 0)
                    return cModel;
                return hModel;
            }
            return base.CreateCardModel();
            }

        /// <summary>
        /// Prescription conversion is not supported for this device
        /// </summary>
        /// <returns>Never returns; always throws <see cref="NotSupportedException" /></returns>
        public override IRxConverter CreateRxConverter()
        {
            // Rx conversion is refused for this display even though CreateRxConverter(string) is
            // overridden below.
            throw new NotSupportedException(string.Format(Strings.FactoryNotSupportedFeatureErrorFmt, DisplayProductName));
        }

        private string CooperatorCardPath
        {
            get
            {
                // For example, "...\Profiles\Field1" gives "...\Profiles". The cooperator model
                // reads from here.
                return DirUtil.RemoveLastFolderFromPath(CardPath);
            }
        }

        /// <summary>
        /// <see cref="RcdModelFactory.CreateRxConverter" />
        /// </summary>
        /// <param name="cardPath"></param>
        /// <returns></returns>
        protected override IRxConverter CreateRxConverter(string cardPath)
        {
            // The converter gets its own factory, with licensing errors not thrown and caching on,
            // using the host and app IDs of this instance.
            return new RxConverter(new GS3ModelFactory(new CommonRcdModelCreator(cardPath, DisplayInfo.Current_GS3_2630, HostID, AppID, false, true), BaseCardPath));
        }
    }
}
