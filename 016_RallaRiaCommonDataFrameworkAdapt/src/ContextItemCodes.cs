/*
 * Defines string constants that name context items, where each field's text is identical to its
 * own field name.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper
{
    public class ContextItemCodes
    {
        public static string WorkingFunctionId = "WorkingFunctionId";

        public static string IsSetupOrDoc = "IsSetupOrDoc";

        public static string FlagType = "FlagType";

        public static string Session = "Session";

        public static string Width = "Width";

        public static string NamedFlagName = "NamedFlagName";

        public static string NamedFlagId = "NamedFlagId";

        public static string WidthDataPlaneID = "WidthDataPlaneID";
    }
}
