namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Target Streams Collected
    /// </summary>
    public enum TargetStreamType
    {
        /// <summary>A/B Line
        /// </summary>
        FieldABCurve,
        /// <summary>
        /// Field Export
        /// </summary>
        FieldExport,
        /// <summary>
        /// Field Flag
        /// </summary>
        FieldFlag,
        /// <summary>
        /// Field Import and Export
        /// </summary>
        FieldImportExport,
        /// <summary>
        /// Global
        /// </summary>
        Global,
        /// <summary>
        /// Global A/B Line
        /// </summary>
        GlobalABCurve,
        /// <summary>
        /// Log
        /// </summary>
        Log,
        /// <summary>
        /// Setup
        /// </summary>
        Setup,
        /// <summary>
        /// Load
        /// </summary>
        Load,
        /// <summary>
        /// Surface Water Management
        /// </summary>
        SurfaceWaterManagement,
        /// <summary>
        /// Fuel Diary
        /// </summary>
        FuelDiary,
        /// <summary>
        /// Tank Fill Calculator
        /// </summary>
        TankFillCalculator,
        /// <summary>
        /// Transport
        /// </summary>
        Transport,
        // The names 026's catalog streams give their kinds.
        CatalogMgr_Spatial_Field_AB = FieldABCurve,
        FieldFlagCatalog = FieldFlag,
        GlobalSpatialCatalog = GlobalABCurve,
        SpatialCatalog = Global,
        IEA_Field = FieldImportExport,
        SurfaceWaterManagementStream = SurfaceWaterManagement,
        SpatialCatalog3 = FieldExport,
    }
}
