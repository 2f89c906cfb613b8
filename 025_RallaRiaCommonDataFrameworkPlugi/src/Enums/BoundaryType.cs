namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Represents a boundary type.
    /// </summary>
    public enum BoundaryType : byte
    {
        /// <summary>
        /// Indicates the instance polygon is an eterior boundary.
        /// </summary>
        Exterior = 0,

        /// <summary>
        /// Indicates the instance polygon is an exterior headland that was offset generated.
        /// </summary>
        OffsetGeneratedExteriorHeadland = 1,

        /// <summary>
        /// Indicates the instance polygon is an interior boundary.
        /// </summary>
        Interior = 2,

        /// <summary>
        /// Indicates the instance polygon is an interior headland that was offset generated.
        /// </summary>
        OffsetGeneratedInteriorHeadland = 3,

        /// <summary>
        /// Indicates the instance polygon is an exterior headland that was driven. 
        /// </summary>
        DrivenExteriorHeadland = 4,

        /// <summary>
        /// Indicates the instance polygon is an interior headland that was driven. 
        /// </summary>
        DrivenInteriorHeadland = 5,

        // The names under which 026 reads the same values.
        DrivenExterior = DrivenExteriorHeadland,
        DrivenInterior = DrivenInteriorHeadland,

        // The names under which 028 maps the display's other boundary kinds.
        NonDriven = Interior,
        DrivenHeadland = 7,
        Arbitrary = 8,
        NormalBypass = 9,
        TramLines = 10,
        ExternalExterior = DrivenExteriorHeadland,
        InternalExterior = DrivenInteriorHeadland,
        // The name under which 008 writes a field's (exterior) boundary.
        Field = Exterior
    }
}
