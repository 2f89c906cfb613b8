using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.RxConverter;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.ModelCreators;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories
{
	/// <summary>
	/// A factory that implements the common RCD model
	/// </summary>
	public class GS2ModelFactory : RcdModelFactory
	{
		/// <summary>
		/// This is the product name that is being supported by this factory
		/// </summary>
		public const string DisplayProductName = "GS2 2600";

		/// <summary>
		/// This is the standard path under which all RCD model information is stored below
		/// a card or folder root
		/// </summary>
		public const string StandardPath = "RCD";

		/// <summary>
		/// The constructor is private, so instances can only come from the Create overloads, which
		/// validate and prepare the card path.
		/// </summary>
		private GS2ModelFactory(IRcdModelCreator rcdModelCreator)
			: base(rcdModelCreator)
		{
		}

		/// <summary>
		/// This mandated property identifies the display made by this factory
		/// </summary>
		public override string ProductName
		{
			// The value comes from the constant, so ProductName and DisplayProductName always
			// match.
			get { return DisplayProductName; }
		}

		/// <summary>
		/// Creates an instance of model factory that produces <see cref="DisplayInfo.Current_GS2_2600"/>
		/// models.  If you do not have a registered licensing portal, nor do you use a
		/// separate app and host, you will want to use this call.  If you have a licensing
		/// portal, use the <see cref="Create(string, Guid, bool, bool)"/> call.  If you use a
		/// different host and application product, use the <see cref="Create(string, Guid, Guid)"/>
		/// or <see cref="Create(string, Guid, Guid,bool,bool)"/> call.
		/// </summary>
		/// <param name="cardPath">the path to a RCD removable mass storage card (i.e. CF card, flash memory unit, etc.);
		/// this path can also be set so it points to the "RCD" folder under the root of the mass storage card</param>
		/// <param name="hostId">the globally unique identifier of the application (a.k.a host) runtime</param>
		/// <returns>an object to produce RCD models</returns>
		/// <remarks>GUIDs for host ids can be created from <c>new Guid(...).ToString()</c>
		/// or <c>Guid.NewGuid()</c>.  Keep in mind that the GUIDs you create
		/// for hostIds here must be registered and entitled via the licensing portal
		/// to not cause licensing related exceptions.</remarks>
		public static GS2ModelFactory Create(string cardPath, Guid hostId)
		{
			// The host id also stands in for the application id. The path is used as given, and
			// licensing errors are not thrown.
			return Create(cardPath, hostId, hostId, false);
		}

		/// <summary>
		/// Creates an instance of model factory that produces <see cref="DisplayInfo.Current_GS2_2600"/>
		/// models.  If you do not have a registered licensing portal you want to use this call.
		/// If you have a licensing framework, use the <see cref="Create(string, Guid, bool, bool)"/>
		/// call.
		/// </summary>
		/// <param name="cardPath">the path to a RCD removable mass storage card (i.e. CF card, flash memory unit, etc.);
		/// this path can also be set so it points to the "RCD" folder under the root of the mass storage card</param>
		/// <param name="hostId">the globally unique identifier of the firmware runtime</param>
		/// <param name="appId">the globally unique identifier of the application</param>
		/// <returns>an object to produce RCD models</returns>
		/// <remarks>GUIDs for host ids can be created from <c>new Guid(...).ToString()</c>
		/// or <c>Guid.NewGuid()</c>.  Keep in mind that the GUIDs you create
		/// for hostIds here must be registered and entitled via the licensing portal
		/// to not cause licensing related exceptions.</remarks>
		public static GS2ModelFactory Create(string cardPath, Guid hostId, Guid appId)
		{
			// The path is used as given, and licensing errors are not thrown.
			return Create(cardPath, hostId, appId, false);
		}

		/// <summary>
		/// Creates an instance of model factory that produces <see cref="DisplayInfo.Current_GS2_2600"/>
		/// models.
		/// </summary>
		/// <param name="cardPath">the path to a RCD removable mass storage card (i.e. CF card, flash memory unit, etc.);
		/// this path can also be set so it points to the "RCD" folder under the root of the mass storage card</param>
		/// <param name="hostId">the globally unique identifier of the firmware runtime</param>
		/// <param name="appendStandardPath">a switch to indicate if the creator should check if the cardPath
		/// has already appended "RCD" to the path; if switch is on, and the creator sees "RCD" on the path, no
		/// changes are made, otherwise "RCD" is appended to the path</param>
		/// <returns>an object to produce RCD models</returns>
		/// <remarks>GUIDs for host ids can be created from <c>new Guid(...).ToString()</c>
		/// or <c>Guid.NewGuid()</c>.  Keep in mind that the GUIDs you create
		/// for hostIds here must be registered and entitled via the licensing portal
		/// to not cause licensing related exceptions.</remarks>
		public static GS2ModelFactory Create(string cardPath, Guid hostId, bool appendStandardPath)
		{
			// The host id also stands in for the application id, and licensing errors are not
			// thrown.
			return Create(cardPath, hostId, appendStandardPath, false);
		}

		/// <summary>
		/// Creates an instance of model factory that produces <see cref="DisplayInfo.Current_GS2_2600"/>
		/// models.  This includes all the elements in the base model plus all the common flags, features,
		/// and configuration items.
		/// </summary>
		/// <param name="cardPath">the path to a RCD removable mass storage card (i.e. CF card, flash memory unit, etc.);
		/// this path can also be set so it points to the "RCD" folder under the root of the mass storage card</param>
		/// <param name="hostId">the globally unique identifier of the host runtime</param>
		/// <param name="appId">the globally unique identifier of the application</param>
		/// <param name="appendStandardPath">a switch to indicate if the creator should check if the cardPath
		/// has already appended "RCD" to the path; if switch is on, and the creator sees "RCD" on the path, no
		/// changes are made, otherwise "RCD" is appended to the path</param>
		/// <returns>an object to produce RCD models</returns>
		/// <remarks>GUIDs for host ids can be created from <c>new Guid(...).ToString()</c>
		/// or <c>Guid.NewGuid()</c>.  Keep in mind that the GUIDs you create
		/// for hostIds here must be registered and entitled via the licensing portal
		/// to not cause licensing related exceptions.</remarks>
		public static GS2ModelFactory Create(string cardPath, Guid hostId, Guid appId, bool appendStandardPath)
		{
			// Licensing errors are not thrown, and caching is left on by the next overload.
			return Create(cardPath, hostId, appId, appendStandardPath, false);
		}

		/// <summary>
		/// Creates an instance of model factory that produces <see cref="DisplayInfo.Current_GS2_2600"/>
		/// models.  If you do not have a registered licensing portal, you'll want to use this call.
		/// </summary>
		/// <param name="cardPath">the path to a RCD removable mass storage card (i.e. CF card, flash memory unit, etc.);
		/// this path can also be set so it points to the "RCD" folder under the root of the mass storage card</param>
		/// <param name="hostId">the globally unique identifier of the firmware runtime</param>
		/// <param name="appendStandardPath">a switch to indicate if the creator should check if the cardPath
		/// has already appended "RCD" to the path; if switch is on, and the creator sees "RCD" on the path, no
		/// changes are made, otherwise "RCD" is appended to the path</param>
		/// <param name="throwLicensingErrors">a switch to control whether factory should throw exceptions in the case of a licensing problem</param>
		/// <returns>an object to produce RCD models</returns>
		/// <remarks>GUIDs for host ids can be created from <c>new Guid(...).ToString()</c>
		/// or <c>Guid.NewGuid()</c>.  Keep in mind that the GUIDs you create
		/// for hostIds here must be registered and entitled via the licensing portal
		/// to not cause licensing related exceptions.</remarks>
		public static GS2ModelFactory Create(string cardPath, Guid hostId, bool appendStandardPath, bool throwLicensingErrors)
		{
			// The host id also stands in for the application id.
			return Create(cardPath, hostId, hostId, appendStandardPath, throwLicensingErrors);
		}

		/// <summary>
		/// Creates an instance of model factory that produces <see cref="DisplayInfo.Current_GS2_2600"/>
		/// models.
		/// </summary>
		/// <param name="cardPath">the path to a RCD removable mass storage card (i.e. CF card, flash memory unit, etc.);
		/// this path can also be set so it points to the "RCD" folder under the root of the mass storage card</param>
		/// <param name="hostId">the globally unique identifier of the host runtime</param>
		/// <param name="appId">the globally unique identifier of the application</param>
		/// <param name="appendStandardPath">a switch to indicate if the creator should check if the cardPath
		/// has already appended "RCD" to the path; if switch is on, and the creator sees "RCD" on the path, no
		/// changes are made, otherwise "RCD" is appended to the path</param>
		/// <param name="throwLicensingErrors">a switch to control whether factory should throw exceptions in the case of a licensing problem</param>
		/// <returns>an object to produce RCD models</returns>
		/// <remarks>GUIDs for host ids can be created from <c>new Guid(...).ToString()</c>
		/// or <c>Guid.NewGuid()</c>.  Keep in mind that the GUIDs you create
		/// for hostIds here must be registered and entitled via the licensing portal
		/// to not cause licensing related exceptions.</remarks>
		public static GS2ModelFactory Create(string cardPath, Guid hostId, Guid appId, bool appendStandardPath, bool throwLicensingErrors)
		{
			// Caching is turned on by default for every overload that does not take doCaching.
			return Create(cardPath, hostId, appId, appendStandardPath, throwLicensingErrors, true);
		}

		/// <summary>
		/// Creates an instance of model factory that produces <see cref="DisplayInfo.Current_GS2_2600"/>
		/// models.  This extra version of the constructor allows you to control whether intermittent
		/// intermmediate data is cached inside the model or whether you want it to live on in the
		/// original objects that use it to create a separate model instance.  Caching can save time and
		/// at the expense of more memory.  It allows you to shorten things like shape file processing
		/// if you intend to re-use models based on the same data sources, models, or what-not.
		/// </summary>
		/// <param name="cardPath">the path to a RCD removable mass storage card (i.e. CF card, flash memory unit, etc.);
		/// this path can also be set so it points to the "RCD" folder under the root of the mass storage card</param>
		/// <param name="hostId">the globally unique identifier of the host runtime</param>
		/// <param name="appId">the globally unique identifier of the application</param>
		/// <param name="appendStandardPath">a switch to indicate if the creator should check if the cardPath
		/// has already appended "RCD" to the path; if switch is on, and the creator sees "RCD" on the path, no
		/// changes are made, otherwise "RCD" is appended to the path</param>
		/// <param name="throwLicensingErrors">a switch to control whether factory warns of licensing problems 
		/// throwing exceptions on detection of one</param>
		/// <param name="doCaching">a switch to cause intermediate data, such a region shape files, to be cached in the model created
		/// allowing it to re-used by an application; with caching off, applications will lose shape files and other information 
		/// used to create the model as they re-create the object model if they need it again</param>
		/// <returns>an object to produce RCD models</returns>
		/// <remarks>GUIDs for host ids can be created from <c>new Guid(...).ToString()</c>
		/// or <c>Guid.NewGuid()</c>.  Keep in mind that the GUIDs you create
		/// for hostIds here must be registered and entitled via the licensing portal
		/// to not cause licensing related exceptions.</remarks>
		public static GS2ModelFactory Create(string cardPath, Guid hostId, Guid appId, bool appendStandardPath, bool throwLicensingErrors, bool doCaching)
		{
			// The null check must come before AppendStandardPath, so a missing path is reported as
			// an argument error on cardPath.
			if (cardPath == null)
				throw new ArgumentNullException("cardPath");

			// The path is only adjusted when the caller asks for it. Otherwise cardPath is used
			// exactly as given, whether it points at the card root or at its "RCD" folder.
			if (appendStandardPath)
				cardPath = AppendStandardPath(cardPath, StandardPath);

			// This is the only place a GS2ModelFactory is built from outside the class, because
			// the constructor is private. Every overload ends here, so path handling and licensing
			// settings stay in one spot.
			return new GS2ModelFactory(new CommonRcdModelCreator(cardPath, DisplayInfo.Current_GS2_2600, hostId, appId, throwLicensingErrors, doCaching));
		}

		/// <summary>
		/// Creates a new <see cref="IRxConverter"/> object.
		/// </summary>
		public override IRxConverter CreateRxConverter()
		{
			// The prescription log folder is taken as a sibling of CardPath, not a child of it.
			// For example, "E:\RCD" becomes "E:\RCD\..\GRX" and then "E:\GRX". This assumes
			// CardPath already ends in the "RCD" folder.
			var rxLogCardPath = Path.Combine(CardPath, "..");
			// GetFullPath collapses the ".." segment, so the converter gets an absolute path with
			// no relative parts left in it.
			rxLogCardPath = Path.GetFullPath(Path.Combine(rxLogCardPath, "GRX"));
			return CreateRxConverter(rxLogCardPath);
		}

		/// <summary>
		/// Creates a new <see cref="IBackgroundImage"/> object.
		/// </summary>
		public override IBackgroundImage CreateBackgroundImage(Bitmap backgroundImage, IBackgroundImageRangedLegends backgroundImageLegends)
		{
			if (backgroundImage == null)
				throw new ArgumentNullException("backgroundImage");

			if (backgroundImageLegends == null)
				throw new ArgumentNullException("backgroundImageLegends");

			// The cast lets Count be read from the legends object. It runs after the null check
			// because calling Count on a null reference would throw a NullReferenceException
			// instead of the argument exception. An empty legend set is rejected.
			if (((ICollection<IBackgroundImageRangedLegend>)backgroundImageLegends).Count == 0)
				throw new ArgumentOutOfRangeException("backgroundImageLegends");

			return new SpatialCatalogSpatialItemsReferenceLayerBackgroundImage(backgroundImage, backgroundImageLegends);
		}

		/// <summary>
		/// Creates a new <see cref="IBackgroundImage"/> object.
		/// </summary>
		public override IBackgroundImage CreateBackgroundImage(Bitmap backgroundImage, IBackgroundImageStringLegends backgroundImageLegends)
		{
			if (backgroundImage == null)
				throw new ArgumentNullException("backgroundImage");

			if (backgroundImageLegends == null)
				throw new ArgumentNullException("backgroundImageLegends");

			// An empty legend set is rejected the same way here, and the null check must also come
			// first.
			if (((ICollection<IBackgroundImageStringLegend>)backgroundImageLegends).Count == 0)
				throw new ArgumentOutOfRangeException("backgroundImageLegends");

			return new SpatialCatalogSpatialItemsReferenceLayerBackgroundImage(backgroundImage, backgroundImageLegends);
		}

		/// <summary>
		/// Creates a new <see cref="IBackgroundImageRangedLegends"/> object.
		/// </summary>
		public override IBackgroundImageRangedLegends CreateBackgroundImageRangedLegends()
		{
			// Each call returns a new, empty collection. It must be filled with at least one
			// legend before it goes to CreateBackgroundImage, which rejects an empty set.
			return new SpatialCatalogSpatialItemsReferenceLayerBackgroundImageRangedLegends();
		}

		/// <summary>
		/// Creates a new <see cref="IBackgroundImageStringLegends"/> object.
		/// </summary>
		public override IBackgroundImageStringLegends CreateBackgroundImageStringLegends()
		{
			// Each call returns a new, empty collection. At least one legend must be added before
			// it is passed to CreateBackgroundImage.
			return new SpatialCatalogSpatialItemsReferenceLayerBackgroundImageStringLegends();
		}

		/// <summary>
		/// Creates a new <see cref="IBackgroundImageRangedLegend"/> object.
		/// </summary>
		public override IBackgroundImageRangedLegend CreateBackgroundImageRangedLegend(RcdColor color, double minimumValue, double maximumValue, UnitOfMeasure unitOfMeasure)
		{
			if (color == null)
				throw new ArgumentNullException("color");

			// Colours that are not valid for a background map are rejected before the legend is
			// built. This check runs after the null check because it reads a property of color.
			if (!color.IsValidBackgroundMapColor)
				throw new ArgumentOutOfRangeException(Strings.InvalidBackgroundMapColorSpecifiedError);

			if (unitOfMeasure == null)
				throw new ArgumentNullException("unitOfMeasure");

			// The constructor takes the unit before the range, which is a different order from
			// this method's parameters. The minimum and maximum are passed through as given.
			return new SpatialCatalogSpatialItemsReferenceLayerReferenceDataValueRangedLegend(color, unitOfMeasure, minimumValue, maximumValue);
		}

		/// <summary>
		/// Creates a new <see cref="IBackgroundImageStringLegend"/> object.
		/// </summary>
		public override IBackgroundImageStringLegend CreateBackgroundImageStringLegend(RcdColor color, string legendText)
		{
			if (color == null)
				throw new ArgumentNullException("color");

			// The colour is checked the same way as for ranged legends: the null check comes
			// first, then map validity.
			if (!color.IsValidBackgroundMapColor)
				throw new ArgumentOutOfRangeException(Strings.InvalidBackgroundMapColorSpecifiedError);

			// The legend text goes through ModelUtil.VerifyName, and only after both colour checks
			// have passed.
			ModelUtil.VerifyName(legendText);

			return new SpatialCatalogSpatialItemsReferenceLayerReferenceDataValueDiscreteStringLegend(color, legendText);
		}

        /// <summary>
        /// Creates a new <see cref="IRxConverter"/> object.
        /// </summary>
        protected override IRxConverter CreateRxConverter(string cardPath)
        {
            // The converter gets its own factory instead of this one. It reuses this factory's
            // HostID and AppID, but licensing errors are always off and caching is always on,
            // whatever this factory was created with.
            return new RxConverter(new GS2ModelFactory(new CommonRcdModelCreator(cardPath, DisplayInfo.Current_GS2_2600, HostID, AppID, false, true)));
        }
    }
}
