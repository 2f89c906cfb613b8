/*
 * Picks a .resx-backed ResourceManager for the display described by a DisplayInfo and hands out
 * named resource strings from it. The constructor stores the display info first and then calls
 * GetResxFile, which switches on that field's display name. GS2_2600 names read the
 * Current_GS2_2600 resources, GS3_2630 names read Current_GS3_2630, and the command-center name
 * reads one or the other. Each string property looks up the key with its own name in whichever set
 * was chosen, so the same property yields different text per display.
 */
using System;
using System.Resources;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.GS2_2600.Current;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.GS3_2630.Current;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels
{
    public class SchemaLoader
    {
        /// <summary>
        /// Set by the constructor through GetResxFile and read by every property; it is replaced
        /// whenever GetResxFile is called again.
        /// </summary>
        private ResourceManager _resourceManager;
        private readonly DisplayInfo _displayInfo;

        /// <summary>
        /// A display name that GetResxFile does not handle makes construction throw
        /// NotSupportedException, so no loader exists for such displays.
        /// </summary>
        public SchemaLoader(DisplayInfo displayInfo)
        {
            _displayInfo = displayInfo;
            // GetResxFile both assigns the field and returns it, so this assignment stores the
            // same instance again; _displayInfo must already be set because the switch reads it.
            _resourceManager = GetResxFile();
        }
        /// <summary>
        /// Each property fetches the resource whose key equals the property name;
        /// ResourceManager.GetString returns null when the key is absent from the selected
        /// resources.
        /// </summary>
        public string RCDSpatialCatalogFieldWaterManagement
        {
            get { return _resourceManager.GetString("RCDSpatialCatalogFieldWaterManagement"); }
        }

        public string RCDSpatialCatalogFlagItems
        {
            get
            {
                return _resourceManager.GetString("RCDSpatialCatalogFlagItems");
            }
        }

        public string RCDSpatialCatalogFieldIEItems
        {
            get
            {
                return _resourceManager.GetString("RCDSpatialCatalogFieldIEItems");
            }
        }

        public string RCDSpatialCatalog
        {
            get
            {
                return _resourceManager.GetString("RCDSpatialCatalog");
            }
        }

        public string RCDFieldDocFuelDiary
        {
            get { return _resourceManager.GetString("RCDFieldDocFuelDiary"); }
        }

        public string RCDFieldDocLoadFile
        {
            get { return _resourceManager.GetString("RCDFieldDocLoadFile"); }
        }

        public string RCDFieldDocTankFillCalculator
        {
            get { return _resourceManager.GetString("RCDFieldDocTankFillCalculator"); }
        }

        public string RCDFieldDocTransport
        {
            get { return _resourceManager.GetString("RCDFieldDocTransport"); }
        }

        public string SpatialTypes
        {
            get { return _resourceManager.GetString("SpatialTypes"); }
        }

        public string RCDSpatialCatalogABCurves
        {
            get
            {
                return _resourceManager.GetString("RCDSpatialCatalogABCurves");
            }
        }

        public string RCDSpatialCatalogFieldABCurves
        {
            get { return _resourceManager.GetString("RCDSpatialCatalogFieldABCurves"); }
        }

        public string RCDSpatialCatalogFieldItems
        {
            get
            {
                return _resourceManager.GetString("RCDSpatialCatalogFieldItems");
            }
        }

        public string RCDSpatialCatalogBase
        {
            get
            {
                return _resourceManager.GetString("RCDSpatialCatalogBase");
            }
        }

        public string jdtypes
        {
            get
            {
                return _resourceManager.GetString("jdtypes");
            }
        }

        public string RCDFieldDocLogFile
        {
            get { return _resourceManager.GetString("RCDFieldDocLogFile"); }
        }

        public string RCDFieldDocSetup
        {
            get { return _resourceManager.GetString("RCDFieldDocSetup"); }
        }

        public string RepresentationSystem
        {
            get { return _resourceManager.GetString("RepresentationSystem"); }
        }

        public string RepresentationUse
        {
            get { return _resourceManager.GetString("RepresentationUse");}
        }

        public string UnitSystem
        {
            get { return _resourceManager.GetString("UnitSystem"); }
        }

        /// <summary>
        /// Only the major part of the display's global version is returned, so a global version of
        /// 3.2 yields 3.
        /// </summary>
        public int GetVersion()
        {
            return _displayInfo.GlobalVersion.Major;
        }
        /// <summary>
        /// Every call builds a new ResourceManager from the resources embedded with the chosen type
        /// and overwrites the field before returning it.
        /// </summary>
        public ResourceManager GetResxFile()
        {
            switch (_displayInfo.DisplayName)
            {
                case DisplayName.GS2_2600:
                case DisplayName.GS2_2600_Cooperator:
                    _resourceManager = new ResourceManager(typeof(Current_GS2_2600));
                    break;
                case DisplayName.Current_Command_Center:
                    // Only a display info that compares equal with == to
                    // DisplayInfo.Current_Command_Center gets the GS3_2630 resources; any other
                    // display info with the command-center name reads GS2_2600.
                    if (_displayInfo == DisplayInfo.Current_Command_Center)
                    {
                        _resourceManager = new ResourceManager(typeof(Current_GS3_2630));
                    }
                    else
                    {
                        _resourceManager = new ResourceManager(typeof(Current_GS2_2600));
                    }
                    break;
                case DisplayName.GS3_2630:
                case DisplayName.GS3_2630_Cooperator:
                    // Every GS3_2630 display info, the current, the current cooperator, the previous
                    // and any other, reads the GS3_2630 schemas.
                    _resourceManager = new ResourceManager(typeof(Current_GS3_2630));
                    break;
                default:
                    // Unlisted display names throw here, which from the constructor means
                    // construction fails.
                    throw new NotSupportedException();
            }

            return _resourceManager;
        }
    }
}
