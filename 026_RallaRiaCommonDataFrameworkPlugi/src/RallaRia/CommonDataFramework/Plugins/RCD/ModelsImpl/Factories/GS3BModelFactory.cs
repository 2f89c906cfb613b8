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
    /// Factory for all RCD GS3BModel Models (GS3 2630 or GS3 1800)
    /// </summary>
    /// <remarks>
    /// Assumes incoming CardPath is in standardized folder of GS2_1800/Profile#
    /// </remarks>
    public class GS3BModelFactory : RcdProfileModelFactory
    {
        /// <summary>
        /// Friendly Product Name
        /// </summary>
        public const string DisplayProductName = "GS2 1800";
        /// <summary>
        /// Folder Name for this product
        /// </summary>
        public const string StandardPath = "GS2_1800";

        #region Constructor

        /// <summary>
        /// The constructor is private, so only Create and CreateRxConverter build instances, each
        /// with its model creator already set up.
        /// </summary>
        private GS3BModelFactory(IRcdModelCreator rcdModelCreator, string baseCardPath) : base(rcdModelCreator, baseCardPath)
        {
        }

        #endregion

        /// <summary>
        /// Gets friendly product name
        /// </summary>
        public override string ProductName
        {
            // This is the same constant used in the NotSupportedException messages, so the
            // property and those messages name the same product.
            get { return DisplayProductName; }
        }

        #region Create

        /// <summary>
        /// Creates an instance of the GS3BModel model factory with a desired card path
        /// </summary>
        /// <param name="cardPath">The absolute path to the Flash_File directory.</param>
        /// <param name="hostId">hostId for license validation</param>

        public static GS3BModelFactory Create(string cardPath, Guid hostId)
        {
            // When only hostId is supplied it also serves as appId. No folder is appended,
            // licensing errors are not thrown, and caching is on.
            return Create(cardPath, hostId, hostId, false);
        }

        /// <summary>
        /// Creates an instance of the GS3BModel model factory with a desired card path
        /// </summary>
        /// <param name="cardPath">The absolute path to the Flash_File directory.</param>
        /// <param name="hostId">hostId for license validation</param>
        /// <param name="appId">appId for license validation</param>

        public static GS3BModelFactory Create(string cardPath, Guid hostId, Guid appId)
        {
            // The defaults are no GS2_1800 folder, no licensing exceptions and caching enabled.
            return Create(cardPath, hostId, appId, false);
        }

        /// <summary>
        /// Creates an instance of the GS3BModel model factory with a desired card path
        /// </summary>
        /// <param name="cardPath">The absolute path to the Flash_File directory.</param>
        /// <param name="hostId">hostId for license validation</param>
        /// <param name="appendStandardPath">true if GS2_1800 folder should be appended to cardPath</param>
        public static GS3BModelFactory Create(string cardPath, Guid hostId, bool appendStandardPath)
        {
            // hostId is reused as appId.
            return Create(cardPath, hostId, hostId, appendStandardPath, false);
        }

        /// <summary>
        /// Creates an instance of the GS3BModel model factory with a desired card path
        /// </summary>
        /// <param name="cardPath">The absolute path to the Flash_File directory.</param>
        /// <param name="hostId">hostId for license validation</param>
        /// <param name="appId">appId for license validation</param>
        /// <param name="appendStandardPath">true if GS2_1800 folder should be appended to cardPath</param>
        public static GS3BModelFactory Create(string cardPath, Guid hostId, Guid appId, bool appendStandardPath)
        {
            return Create(cardPath, hostId, appId, appendStandardPath, false);
        }

        /// <summary>
        /// Creates an instance of the GS3BModel model factory with a desired card path
        /// </summary>
        /// <param name="cardPath">The absolute path to the Flash_File directory.</param>
        /// <param name="hostId">hostId for license validation</param>
        /// <param name="appendStandardPath">true if GS2_1800 folder should be appended to cardPath</param>
        /// <param name="throwLicensingErrors">true if errors should be thrown for licensing violations</param>
        public static GS3BModelFactory Create(string cardPath, Guid hostId, bool appendStandardPath, bool throwLicensingErrors)
        {
            // hostId is reused as appId, and caching is left on.
            return Create(cardPath, hostId, hostId, appendStandardPath, throwLicensingErrors);
        }

        /// <summary>
        /// Creates an instance of the GS3BModel model factory with a desired card path
        /// </summary>
        /// <param name="cardPath">The absolute path to the Flash_File directory.</param>
        /// <param name="hostId">hostId for license validation</param>
        /// <param name="appId">appId for license validation</param>
        /// <param name="appendStandardPath">true if GS2_1800 folder should be appended to cardPath</param>
        /// <param name="throwLicensingErrors">true if errors should be thrown for licensing violations</param>
        public static GS3BModelFactory Create(string cardPath, Guid hostId, Guid appId, bool appendStandardPath, bool throwLicensingErrors)
        {
            // Caching is enabled unless the six-argument overload passes doCaching false.
            return Create(cardPath, hostId, appId, appendStandardPath, throwLicensingErrors, true);
        }

        /// <summary>
        /// Creates an instance of the GS3BModel model factory with a desired card path
        /// </summary>
        /// <param name="cardPath">The absolute path to the Flash_File directory.</param>
        /// <param name="hostId">hostId for license validation</param>
        /// <param name="appId">appId for license validation</param>
        /// <param name="appendStandardPath">true if GS2_1800 folder should be appended to cardPath</param>
        /// <param name="throwLicensingErrors">true if errors should be thrown for licensing violations</param>
        /// <param name="doCaching">true if caching should be used, else false</param>
        public static GS3BModelFactory Create(string cardPath, Guid hostId, Guid appId, bool appendStandardPath, bool throwLicensingErrors, bool doCaching)
        {
            // All shorter Create overloads end here, so this is the single null check for
            // creation. It must precede AppendStandardPath.
            if (cardPath == null)
                throw new ArgumentNullException("cardPath");

            // Appending comes first, so with the flag set both the base path and the profile
            // lookup start from the card path plus "GS2_1800".
            if (appendStandardPath)
                cardPath = AppendStandardPath(cardPath, StandardPath);

            // This copy is taken after the optional append but before the profile lookup. The
            // factory keeps it, and the creator gets the possibly rewritten cardPath.
            string baseCardPath = cardPath;

            // RetrieveCardPath may rewrite cardPath through ref to a folder under
            // StdProfileSubDir, while baseCardPath keeps the product-level value. From here on,
            // the two paths can differ.
            RetrieveCardPath(baseCardPath, StdProfileSubDir, ref cardPath);

            // The creator is bound to DisplayInfo.Current_GS2_1800 and the resolved profile path.
            // The license ids and flags are forwarded as given.
            IRcdModelCreator rcdModelCreator = new CommonRcdModelCreator(cardPath, DisplayInfo.Current_GS2_1800, hostId, appId, throwLicensingErrors, doCaching);

            // The factory holds the product-level path, not the profile path.
            return new GS3BModelFactory(rcdModelCreator, baseCardPath);
        }
        #endregion

        #region ProfilesExist

        /// <summary>
        /// Determines if RCD product profiles exists within the specified folder
        /// </summary>
        /// <param name="cardPath">Folder path for RCD 'card'</param>
        public static bool ProfilesExist(string cardPath)
        {
            // The path is checked as given, without the GS2_1800 folder.
            return ProfilesExist(cardPath, false);
        }

        /// <summary>
        /// Determines if RCD product profiles exists within the specified folder
        /// </summary>
        /// <param name="cardPath">Folder path for RCD 'card' or base standard folder</param>
        /// <param name="appendStandardPath">true if GS2_1800 folder should be appended to cardPath</param>
        public static bool ProfilesExist(string cardPath, bool appendStandardPath)
        {
            // The shared base check uses this product's folder name.
            return ProfilesExist(cardPath, StandardPath, appendStandardPath);
        }
        #endregion

        #region CreateProfile

        /// <summary>
        /// Create a new product profile in the specified parent folder path (or standard path)
        /// </summary>
        /// <param name="cardPath">Base RCD card path</param>
        /// <param name="profileName">New profile name</param>
        /// <returns>path of new product subfolder</returns>
        public static string CreateProfile(string cardPath, string profileName)
        {
            // The profile is created directly under cardPath unless the other overload sets the
            // flag.
            return CreateProfile(cardPath, false, profileName);
        }

        /// <summary>
        /// Create a new product profile in the specified parent folder path (or standard path)
        /// </summary>
        /// <param name="cardPath">Base RCD card path or base standard folder</param>
        /// <param name="appendStandardPath">true if GS2_1800 folder should be appended to cardPath</param>
        /// <param name="profileName">New profile name</param>
        /// <returns>path of new product subfolder</returns>
        public static string CreateProfile(string cardPath, bool appendStandardPath, string profileName)
        {
            // Profile names are capped at DefaultMaxProfileNameLength. With the flag set, the
            // profile is created under the GS2_1800 folder.
            return CreateProfile(cardPath, StandardPath, appendStandardPath, profileName, DefaultMaxProfileNameLength);
        }
        #endregion

        #region Unsupported Methods
        /// <summary>
        /// Creates an instance of the exporter stream which supports streaming a field's field boundary and background image (Not yet supported by GS2 devices)
        /// </summary>
        /// <param name="field">Field whose field boundary will be streamed.</param>
        public override IFieldExportStream CreateFieldExportStream(IField field)
        {
            // All members in this region throw NotSupportedException naming "GS2 1800". Callers
            // handling several display models need to expect it for field boundary streaming and
            // background images.
            throw new NotSupportedException(string.Format(Strings.FactoryNotSupportedFeatureErrorFmt, DisplayProductName));
        }

        /// <summary>
        /// Creates an instance of the exporter stream which supports streaming a field's field boundary and background image (Not yet supported by GS2 devices)
        /// </summary>
        /// <param name="fieldId">ID of the field whose field boundary will be streamed.</param>
        public override IFieldExportStream CreateFieldExportStream(Guid fieldId)
        {
            throw new NotSupportedException(string.Format(Strings.FactoryNotSupportedFeatureErrorFmt, DisplayProductName));
        }

        /// <summary>
        /// Creates an instance of a BackgroundImage with Background palette colors.  (Not yet supported by GS2 devices)
        /// </summary>
        /// <param name="backgroundImage">Image that will be processed into a BackgroundImage object.</param>
        /// <param name="backgroundImageLegends">BackgroundImageRangedLegends object containing BackgroundImageRangedLegend objects associated with the background image.</param>
        public override IBackgroundImage CreateBackgroundImage(Bitmap backgroundImage, IBackgroundImageRangedLegends backgroundImageLegends)
        {
            throw new NotSupportedException(string.Format(Strings.FactoryNotSupportedFeatureErrorFmt, DisplayProductName));
        }

        /// <summary>
        /// Creates an instance of a BackgroundImage with palette Ranged Legend colors.  (Not yet supported by GS2 devices)
        /// </summary>
        /// <param name="backgroundImage">Image that will be processed into a BackgroundImage object.</param>
        /// <param name="backgroundImageLegends">BackgroundImageRangedLegends object containing BackgroundImageRangedLegend objects associated with the background image.</param>
        public override IBackgroundImage CreateBackgroundImage(Bitmap backgroundImage, IBackgroundImageStringLegends backgroundImageLegends)
        {
            throw new NotSupportedException(string.Format(Strings.FactoryNotSupportedFeatureErrorFmt, DisplayProductName));
        }

        /// <summary>
        /// Constructor for the BackgroundImageRangedLegend class.  (Not yet supported by GS2 devices)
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
        /// Construct a BackgroundImageRangedLegends object.  (Not yet supported by GS2 devices)
        /// </summary>
        public override IBackgroundImageRangedLegends CreateBackgroundImageRangedLegends()
        {
            throw new NotSupportedException(string.Format(Strings.FactoryNotSupportedFeatureErrorFmt, DisplayProductName));
        }

        /// <summary>
        /// Construct a BackgroundImageStringLegend object.  (Not yet supported by GS2 devices)
        /// </summary>
        public override IBackgroundImageStringLegend CreateBackgroundImageStringLegend(RcdColor color, string legendText)
        {
            throw new NotSupportedException(string.Format(Strings.FactoryNotSupportedFeatureErrorFmt, DisplayProductName));
        }

        /// <summary>
        /// Construct a BackgroundImageStringLegends object.  (Not yet supported by GS2 devices)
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
            // The converter gets a separate factory and model creator on the given cardPath.
            // Licensing errors are never thrown and caching is always on there, regardless of the
            // flags this factory was created with. HostID, AppID and BaseCardPath are reused as
            // they are.
            return new RxConverter(new GS3BModelFactory(new CommonRcdModelCreator(cardPath, DisplayInfo.Current_GS2_1800, HostID, AppID, false, true), BaseCardPath));
        }
    }
}
