/*
 * Extension helpers: a range check of a VariableNumber against the first default range of its
 * representation, two pass-throughs to the core string and directory utilities, and two-digit hex
 * formatting of a byte.
 */
using System;
using System.Linq;
using RallaRia.Representation.RepresentationSystem;
using UnitOfMeasureConverter = RallaRia.Representation.UnitSystem.UnitOfMeasureConverter;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Returns true when the representation has no default range. Otherwise it converts the
        /// source value into that range's unit and checks both bounds inclusively, so a value equal
        /// to MinValue or MaxValue passes.
        /// </summary>
        public static bool ValueIsInDefaultRange(this VariableNumber number)
        {
            var defaultRange = number.Representation.UnitOfMeasureDefaults.FirstOrDefault();

            if (defaultRange == null)
                return true;

            var value = UnitOfMeasureConverter.Create(null).Convert(number.SourceUnitOfMeasure, defaultRange.UnitOfMeasure, number.SourceValue);
            return value >= defaultRange.MinValue && value <= defaultRange.MaxValue;
        }
    

        // The forms in which ModelUtil calls 022's StringUtil and DirUtil, and the hex name of a hash folder.
        public static bool IsGuidString(this string value)
        {
            return Core.Util.StringUtil.IsGuidString(value);
        }

        public static string GetFolderName(this string dirPath)
        {
            return Core.Util.DirUtil.GetFolderName(dirPath);
        }

        /// <summary>
        /// X2 pads to two uppercase digits, so 10 gives 0A and 255 gives FF.
        /// </summary>
        public static string ToHexString(this byte value)
        {
            return value.ToString("X2");
        }
    }
}
