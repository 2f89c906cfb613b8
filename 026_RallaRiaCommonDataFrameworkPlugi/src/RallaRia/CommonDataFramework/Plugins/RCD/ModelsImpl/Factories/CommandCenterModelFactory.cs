using System;
using System.Drawing;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.RxConverter;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.ModelCreators;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories
{
    /// <summary>
    /// Factory for all RCD Command Center Models
    /// </summary>
    /// <remarks>
    /// Assumes incoming CardPath is in standardized folder of Command_Center/Profile#
    /// </remarks>
    public class CommandCenterModelFactory : RcdProfileModelFactory
    {
        /// <summary>
        /// Friendly Product Name
        /// </summary>
        public const string DisplayProductName = "Command Center";
        /// <summary>
        /// Folder Name for this product
        /// </summary>
        public const string StandardPath = "Command_Center";

        #region Constructor

        /// <summary>
        /// The constructor is private, so instances come only from Create or CreateRxConverter, and
        /// both resolve the model creator before construction.
        /// </summary>
        private CommandCenterModelFactory(IRcdModelCreator rcdModelCreator, string baseCardPath) : base(rcdModelCreator, baseCardPath)
        {
        }

        #endregion

        /// <summary>
        /// Gets friendly product name
        /// </summary>
        public override string ProductName
        {
            // This returns the same constant that is formatted into the NotSupportedException
            // messages below.
            get { return DisplayProductName; }
        }


        #region Create

        /// <summary>
        /// Creates an instance of the Command Center model factory with a desired card path.
        /// </summary>
        /// <param name="cardPath">The absolute path to the Flash_File directory.</param>
        /// <param name="hostId">hostId for license validation</param>
        public static CommandCenterModelFactory Create(string cardPath, Guid hostId)
        {
            // With no appId given, hostId is used as both license ids. The standard folder is not
            // appended, licensing errors are not thrown, and caching stays on.
            return Create(cardPath, hostId, hostId, false);
        }

        /// <summary>
        /// Creates an instance of the Command Center model factory with a desired card path.
        /// </summary>
        /// <param name="cardPath">The absolute path to the Flash_File directory.</param>
        /// <param name="hostId">hostId for license validation</param>
        /// <param name="appId">appId for license validation</param>
        public static CommandCenterModelFactory Create(string cardPath, Guid hostId, Guid appId)
        {
            // Defaults here are no folder appended, no licensing exceptions and caching on.
            return Create(cardPath, hostId, appId, false);
        }

        /// <summary>
        /// Creates an instance of the Command Center model factory with a desired card path
        /// </summary>
        /// <param name="cardPath">The absolute path to the Flash_File directory.</param>
        /// <param name="hostId">hostId for license validation</param>
        /// <param name="appendStandardPath">true if Command_Center folder should be appended to cardPath</param>
        public static CommandCenterModelFactory Create(string cardPath, Guid hostId, bool appendStandardPath)
        {
            // hostId doubles as appId, and licensing errors are not thrown.
            return Create(cardPath, hostId, hostId, appendStandardPath, false);
        }

        /// <summary>
        /// Creates an instance of the Command Center model factory with a desired card path
        /// </summary>
        /// <param name="cardPath">The absolute path to the Flash_File directory.</param>
        /// <param name="hostId">hostId for license validation</param>
        /// <param name="appId">appId for license validation</param>
        /// <param name="appendStandardPath">true if Command_Center folder should be appended to cardPath</param>
        public static CommandCenterModelFactory Create(string cardPath, Guid hostId, Guid appId, bool appendStandardPath)
        {
            return Create(cardPath, hostId, appId, appendStandardPath, false);
        }

        /// <summary>
        /// Creates an instance of the Command Center model factory with a desired card path
        /// </summary>
        /// <param name="cardPath">The absolute path to the Flash_File directory.</param>
        /// <param name="hostId">hostId for license validation</param>
        /// <param name="appendStandardPath">true if Command_Center folder should be appended to cardPath</param>
        /// <param name="throwLicensingErrors">true if errors should be thrown for licensing violations</param>        
        public static CommandCenterModelFactory Create(string cardPath, Guid hostId, bool appendStandardPath, bool throwLicensingErrors)
        {
            // hostId doubles as appId here too.
            return Create(cardPath, hostId, hostId, appendStandardPath, throwLicensingErrors);
        }

        /// <summary>
        /// Creates an instance of the Command Center model factory with a desired card path
        /// </summary>
        /// <param name="cardPath">The absolute path to the Flash_File directory.</param>
        /// <param name="hostId">hostId for license validation</param>
        /// <param name="appId">appId for license validation</param>
        /// <param name="appendStandardPath">true if Command_Center folder should be appended to cardPath</param>
        /// <param name="throwLicensingErrors">true if errors should be thrown for licensing violations</param>        
        public static CommandCenterModelFactory Create(string cardPath, Guid hostId, Guid appId, bool appendStandardPath, bool throwLicensingErrors)
        {
            // Caching is on unless the six-argument overload is called with doCaching false.
            return Create(cardPath, hostId, appId, appendStandardPath, throwLicensingErrors, true);
        }

        /// <summary>
        /// Creates an instance of the Command Center model factory with a desired card path
        /// </summary>
        /// <param name="cardPath">The absolute path to the Flash_File directory.</param>
        /// <param name="hostId">hostId for license validation</param>
        /// <param name="appId">appId for license validation</param>
        /// <param name="appendStandardPath">true if Command_Center folder should be appended to cardPath</param>
        /// <param name="throwLicensingErrors">true if errors should be thrown for licensing violations</param>
        /// <param name="doCaching">true if caching should be used, else false</param>
        public static CommandCenterModelFactory Create(string cardPath, Guid hostId, Guid appId, bool appendStandardPath, bool throwLicensingErrors, bool doCaching)
        {
            // Every shorter Create overload forwards here, so this is the only null check on the
            // create path. It runs before AppendStandardPath, so a null path never reaches the
            // path helpers from here.
            if (cardPath == null)
                throw new ArgumentNullException("cardPath");

            // The folder is appended before baseCardPath is copied. With appendStandardPath true,
            // the base path kept by the factory is the card path plus "Command_Center", not the
            // bare card path.
            if (appendStandardPath)
                cardPath = AppendStandardPath(cardPath, StandardPath);

            // This copy of the product-level path is taken before the profile lookup. The factory
            // keeps this copy, while the model creator gets whatever cardPath becomes after
            // RetrieveCardPath.
            string baseCardPath = cardPath;

            // cardPath is passed by ref and may be replaced with a path under StdProfileSubDir.
            // baseCardPath is passed by value, so it stays at the product folder. The model
            // creator and the factory therefore end up holding different folders.
            RetrieveCardPath(baseCardPath, StdProfileSubDir, ref cardPath);

            // The creator reads from the resolved profile path and is tied to the Command Center
            // display info. The license ids and both flags pass through unchanged.
            IRcdModelCreator rcdModelCreator = new CommonRcdModelCreator(cardPath, DisplayInfo.Current_Command_Center, 
                hostId, appId, throwLicensingErrors, doCaching);

            // The factory receives the product-level path, not the profile path that the creator
            // got.
            return new CommandCenterModelFactory(rcdModelCreator, baseCardPath);
        }

        #endregion

        #region ProfilesExist

        /// <summary>
        /// Determines if RCD product profiles exists within the specified folder
        /// </summary>
        /// <param name="cardPath">Folder path for RCD 'card'</param>
        public static bool ProfilesExist(string cardPath)
        {
            // Without the flag, cardPath is checked exactly as given, with no Command_Center
            // folder added.
            return ProfilesExist(cardPath, false);
        }

        /// <summary>
        /// Determines if RCD product profiles exists within the specified folder
        /// </summary>
        /// <param name="cardPath">Folder path for RCD 'card' or base standard folder</param>
        /// <param name="appendStandardPath">true if Command_Center folder should be appended to cardPath</param>
        public static bool ProfilesExist(string cardPath, bool appendStandardPath)
        {
            return ProfilesExist(cardPath, StandardPath, appendStandardPath);
        }

        #endregion

        #region CreateProfile

        /// <summary>
        /// Create a new product profile in the specified parent folder path (or standard path)
        /// </summary>
        /// <param name="cardPath">Base RCD card or standard path</param>
        /// <param name="profileName">New profile name</param>
        /// <returns>path of new product subfolder</returns>
        public static string CreateProfile(string cardPath, string profileName)
        {
            // By default the profile is created directly under cardPath.
            return CreateProfile(cardPath, false, profileName);
        }

        /// <summary>
        /// Create a new product profile in the specified parent folder path (or standard path)
        /// </summary>
        /// <param name="cardPath">Base RCD card path or base standard folder</param>
        /// <param name="appendStandardPath">true if Command_Center folder should be appended to cardPath</param>
        /// <param name="profileName">New profile name</param>
        /// <returns>path of new product subfolder</returns>
        public static string CreateProfile(string cardPath, bool appendStandardPath, string profileName)
        {
            // The new profile name is limited to DefaultMaxProfileNameLength. When the flag is
            // set, the profile goes under the Command_Center folder.
            return CreateProfile(cardPath, StandardPath, appendStandardPath, profileName, DefaultMaxProfileNameLength);
        }
        #endregion

        #region Unsupported Methods
        /// <summary>
        /// Creates an instance of the exporter stream which supports streaming a field's field boundary and background image.  Command Center not supported
        /// </summary>
        /// <param name="field">Field whose field boundary will be streamed.</param>
        public override IFieldExportStream CreateFieldExportStream(IField field)
        {
            // Every member in this region throws NotSupportedException with the product name
            // formatted into the message. Code that works across display models has to expect this
            // exception for boundary streaming and background images.
            throw new NotSupportedException(string.Format(Strings.FactoryNotSupportedFeatureErrorFmt, DisplayProductName));
        }

        /// <summary>
        /// Creates an instance of the exporter stream which supports streaming a field's field boundary and background image.  Command Center not supported
        /// </summary>
        /// <param name="fieldId">ID of the field whose field boundary will be streamed.</param>
        public override IFieldExportStream CreateFieldExportStream(Guid fieldId)
        {
            throw new NotSupportedException(string.Format(Strings.FactoryNotSupportedFeatureErrorFmt, DisplayProductName));
        }

        /// <summary>
        /// Creates an instance of a BackgroundImage with Background palette colors. (Command Center) not supported
        /// </summary>
        /// <param name="backgroundImage">Image that will be processed into a BackgroundImage object.</param>
        /// <param name="backgroundImageLegends">BackgroundImageRangedLegends object containing BackgroundImageRangedLegend objects associated with the background image.</param>
        public override IBackgroundImage CreateBackgroundImage(Bitmap backgroundImage, IBackgroundImageRangedLegends backgroundImageLegends)
        {
            throw new NotSupportedException(string.Format(Strings.FactoryNotSupportedFeatureErrorFmt, DisplayProductName));
        }

        /// <summary>
        /// Creates an instance of a BackgroundImage with palette Ranged Legend colors.  Command Center against not supported
        /// </summary>
        /// <param name="backgroundImage">Image that will be processed into a BackgroundImage object.</param>
        /// <param name="backgroundImageLegends">BackgroundImageRangedLegends object containing BackgroundImageRangedLegend objects associated with the background image.</param>
        public override IBackgroundImage CreateBackgroundImage(Bitmap backgroundImage, IBackgroundImageStringLegends backgroundImageLegends)
        {
            throw new NotSupportedException(string.Format(Strings.FactoryNotSupportedFeatureErrorFmt, DisplayProductName));
        }

        /// <summary>
        /// Constructor for the BackgroundImageRangedLegend class.  Command Center against not supported
        /// </summary>
        /// <param name="color">The color that is associate with the range. 24 bit RGB value in the format of A.B.G.R.  I.E. 3 bytes each of Blue, Green and Red with 1bytes zero padding added to right</param>
        /// <param name="minimumValue">The minimum value of the range.</param>
        /// <param name="maximumValue">The maximum value of the range.</param>
        /// <param name="unitOfMeasure">Units of measure for the range.</param>
        public override IBackgroundImageRangedLegend CreateBackgroundImageRangedLegend(RcdColor color, double minimumValue, double maximumValue, UnitOfMeasure unitOfMeasure)
        {
            throw new NotSupportedException(string.Format(Strings.FactoryNotSupportedFeatureErrorFmt, DisplayProductName));
        }

        /// <summary>
        /// Construct a BackgroundImageRangedLegends object.  Command Center against not supported
        /// </summary>
        public override IBackgroundImageRangedLegends CreateBackgroundImageRangedLegends()
        {
            throw new NotSupportedException(string.Format(Strings.FactoryNotSupportedFeatureErrorFmt, DisplayProductName));
        }

        /// <summary>
        /// Construct a BackgroundImageStringLegend object. Command Center against not supported
        /// </summary>
        public override IBackgroundImageStringLegend CreateBackgroundImageStringLegend(RcdColor color, string legendText)
        {
            throw new NotSupportedException(string.Format(Strings.FactoryNotSupportedFeatureErrorFmt, DisplayProductName));
        }

        /// <summary>
        /// Construct a BackgroundImageStringLegends object. Command Center against not supported
        /// </summary>
        public override IBackgroundImageStringLegends CreateBackgroundImageStringLegends()
        {
            throw new NotSupportedException(string.Format(Strings.FactoryNotSupportedFeatureErrorFmt, DisplayProductName));
        }
        #endregion

        /// <summary>
        /// Creates an instance of the RCD RxConverter
        /// </summary>
        /// <param name="cardPath">The path to the RCD Flash_File directory</param>        
        protected override IRxConverter CreateRxConverter(string cardPath)
        {
            // The converter gets its own factory and its own model creator on the given cardPath
            // instead of reusing this factory's creator. Licensing errors are never thrown there
            // and caching is always on, whatever flags this factory was created with. HostID,
            // AppID and BaseCardPath carry over unchanged.
            return new RxConverter(new CommandCenterModelFactory(new CommonRcdModelCreator(cardPath, DisplayInfo.Current_Command_Center, HostID, AppID, false, true), BaseCardPath));
        }
    }
}
