/*
 * Holds version strings, display names and type library GUIDs for the VectorDraw components as
 * const strings. Because they are constants, C# copies their values into the code that uses them
 * when it is compiled.
 */
namespace vdVersionInfo
{
    internal static class Constants
    {
        internal const string VersionDate = "2025-12-23";
        private const string Major = "11";
        private const string Minor = "5";
        /// <summary>
        /// Kept as a string so the leading zero of 03 survives in the dotted version.
        /// </summary>
        private const string RevisionMajor = "03";
        private const string RevisionBuild = "0";
        /// <summary>
        /// Equals Major, Minor, RevisionMajor and RevisionBuild joined by dots (11, 5, 03, 0), but
        /// it is a separate literal, so editing a part does not update it.
        /// </summary>
        internal const string Standard = "11.5.03.0";
        /// <summary>
        /// Shares the 5, 03 and 0 parts with Standard but has 4 as its first part.
        /// </summary>
        internal const string Converter4 = "4.5.03.0";
        internal const string build = "5";
        /// <summary>
        /// The display names carry the 11.x family, matching Major.
        /// </summary>
        internal const string VDFRAMECONTROL_WRAPPER = "_vdFrameComWrapper (11.x)";
        internal const string VDGRIDCONTROL_WRAPPER = "_vdGripComWrapper (11.x)";
        internal const string VDPROCONTROL_WRAPPER = "_vdProComWrapper (11.x)";
        internal const string VDCOMMANDLINECONTROL_WRAPPER = "VectorDraw CommandLine Control (11.x)";
        internal const string VDRAWCOMPONENTS = "VectorDraw Components (11.x)";
        internal const string VDRAWI5_INTERFACE = "VectorDraw Professional 5 Interop (11.x)";
        /// <summary>
        /// Each GUID is a brace-less string, some in upper-case hex and some in lower-case, kept
        /// exactly as written.
        /// </summary>
        internal const string GUID_VECTRODRAW_ACTIONS_LIB = "963BC29C-6F91-433a-88ED-59F08D1C7141";
        internal const string GUID_VECTRODRAW_GEOMETRY_LIB = "97F70494-3355-4d25-8A9B-26E5CD846E50";
        internal const string GUID_VECTRODRAW_RENDER_LIB = "977F5B5D-8198-4f41-B2CB-25B742DF61ED";
        internal const string GUID_VECTRODRAW_SERIALIZE_LIB = "729F1920-2308-4618-BB59-AA1B14342BE3";
        internal const string GUID_VECTRODRAW_PROFESSIONAL_LIB = "CFF8A530-61BE-4416-8EB3-047160921536";
        internal const string GUID_VECTRODRAW_VDRAWPRO5_LIB = "A30F13D7-6CF3-4a55-B871-C5450A3EB5AE";
        internal const string GUID_VECTRODRAW_VDPROCONTROL_LIB = "9999A075-5AF6-4E1C-8942-FBF0FFFEC282";
        internal const string GUID_VECTRODRAW_VDCOMMANDLINE_LIB = "bc0af5af-4600-4e90-910c-adda88e55613";
        internal const string GUID_VECTRODRAW_VDSCROLLABLE_LIB = "146d8567-ab40-4a82-8fbb-ac2e92448ff5";
        internal const string GUID_VECTRODRAW_VDROPERTYGRID_LIB = "3aeb0489-57c7-44ca-8728-1b0e590a7cad";
        internal const string GUID_VECTRODRAW_RENDERFORMATS_LIB = "6eef8f39-321f-42f9-a893-f3e5247d6f3e";
        internal const string GUID_VECTRODRAW_VDRAY_LIB = "88f8ac51-c77d-43f0-a815-df89f35962fb";
        internal const string GUID_VECTRODRAW_IFC_LIB = "c26aa7cc-baf1-4551-b91b-76e56ca15567";
        internal const string GUID_VECTRODRAW__VDRAWI5_LIB = "2728E79C-B4F6-4823-B383-C873FE35FB97";
        internal const string GUID_VECTRODRAW_VDRAW_OCX_LIB = "EBDE3150-690A-4fe1-ABB9-48E69B6E0D36";
        internal const string GUID_VECTRODRAW_VDGRID_OCX_LIB = "F6791190-4847-4d2b-9CCC-BA71AC9F035B";
        internal const string GUID_VECTRODRAW_VDNETCORE_LIB = "1F5EC113-4735-4519-B9C2-D31639929E49";
    }
}
