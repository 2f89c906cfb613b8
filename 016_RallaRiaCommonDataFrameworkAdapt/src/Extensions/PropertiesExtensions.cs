/*
 * Reads string properties into import settings. GetImportSettings starts from the default import
 * settings and overrides the unit system when the UnitOfMeasureSystem property parses. It then
 * always assigns the equipment dynamics settings that GetEquipmentDynamicsSettings builds. That
 * method starts from the default dynamics settings, and SetValues overwrites a field only when its
 * property is present and parses, so a missing or malformed value leaves the default in place.
 */
using System;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
    public static class PropertiesExtensions
    {
        /// <summary>
        /// These are the property names looked up in the dictionary. Each one feeds the settings
        /// field of the same name, except SugarYieldDelay.
        /// </summary>
        private const string HarvestYieldDelay = "HarvestYieldDelay";
        private const string HarvestMoistureDelay = "HarvestMoistureDelay";
        private const string ForageYieldDelay = "ForageYieldDelay";
        private const string ForageMoistureDelay = "ForageMoistureDelay";
        private const string SugarYieldDelay = "SugarYieldDelay";
        private const string RecordingOnTransitionDelay = "RecordingOnTransitionDelay";
        private const string RecordingOffTransitionDelay = "RecordingOffTransitionDelay";
        private const string ApplyLatency = "ApplyLatency";
        private const string DisperseYield = "DisperseYield";

        public static EquipmentDynamicsSettings GetEquipmentDynamicsSettings(this Properties properties)
        {
            // SetValues changes this object in place before it is returned.
            var settings = EquipmentDynamicsSettings.DefaultSettings;
            SetValues(properties.GetAllProperties(), settings);

            return settings;
        }

        public static ImportSettings GetImportSettings(this Properties properties)
        {
            var importSettings = ImportSettings.DefaultSettings;

            // Matching ignores case. A missing property fails to parse and keeps the default.
            // Enum.TryParse also accepts numeric strings such as "1", even when no enum member has
            // that value.
            if (Enum.TryParse(properties.GetProperty("UnitOfMeasureSystem"), true, out UnitSystem unitOfMeasureSystem))
            {
                importSettings.UnitOfMeasureSystem = unitOfMeasureSystem;
            }

            importSettings.EquipmentDynamicsSettings = properties.GetEquipmentDynamicsSettings();

            return importSettings;
        }

        private static void SetValues(System.Collections.ObjectModel.ReadOnlyDictionary<string, string> propertyValues, EquipmentDynamicsSettings settings)
        {
            var harvestYieldDelay = GetValue(propertyValues, HarvestYieldDelay);

            if (harvestYieldDelay != null)
            {
                settings.HarvestYieldDelay = harvestYieldDelay.Value;
            }

            var harvestMoistureDelay = GetValue(propertyValues, HarvestMoistureDelay);

            if (harvestMoistureDelay != null)
            {
                settings.HarvestMoistureDelay = harvestMoistureDelay.Value;
            }

            var forageYieldDelay = GetValue(propertyValues, ForageYieldDelay);

            if (forageYieldDelay != null)
            {
                settings.ForageYieldDelay = forageYieldDelay.Value;
            }

            var forageMoistureDelay = GetValue(propertyValues, ForageMoistureDelay);

            if (forageMoistureDelay != null)
            {
                settings.ForageMoistureDelay = forageMoistureDelay.Value;
            }

            var recordingOnTransitionDelay = GetValue(propertyValues, RecordingOnTransitionDelay);

            if (recordingOnTransitionDelay != null)
            {
                settings.RecordingOnTransitionDelay = recordingOnTransitionDelay.Value;
            }

            var recordingOffTransitionDelay = GetValue(propertyValues, RecordingOffTransitionDelay);

            if (recordingOffTransitionDelay != null)
            {
                settings.RecordingOffTransitionDelay = recordingOffTransitionDelay.Value;
            }

            var sugarYieldDelay = GetValue(propertyValues, SugarYieldDelay);

            if (sugarYieldDelay != null)
            {
                // The SugarYieldDelay property feeds the SugarGoToMarketDelay field.
                settings.SugarGoToMarketDelay = sugarYieldDelay.Value;
            }

            var applyLatency = GetBool(propertyValues, ApplyLatency);

            if (applyLatency != null)
            {
                settings.ApplyLatency = applyLatency.Value;
            }

            var disperseYield = GetBool(propertyValues, DisperseYield);

            if (disperseYield != null)
            {
                settings.DisperseYield = disperseYield.Value;
            }
        }

        private static double? GetValue(System.Collections.ObjectModel.ReadOnlyDictionary<string, string> propertyValues, string propertyName)
        {
            // double.TryParse uses the current culture, so "1.5" means 1.5 only where the period
            // is the decimal separator. Text that does not parse, such as "abc", returns null, and
            // the caller keeps its default.
            if (propertyValues.ContainsKey(propertyName) && double.TryParse(propertyValues[propertyName], out var value))
            {
                return value;
            }

            return null;
        }

        private static bool? GetBool(System.Collections.ObjectModel.ReadOnlyDictionary<string, string> propertyValues, string propertyName)
        {
            // bool.TryParse accepts only true or false, in any letter case and with surrounding
            // whitespace. Values such as 1 or yes give null.
            if (propertyValues.ContainsKey(propertyName) && bool.TryParse(propertyValues[propertyName], out var value))
            {
                return value;
            }

            return null;
        }
    }
}
