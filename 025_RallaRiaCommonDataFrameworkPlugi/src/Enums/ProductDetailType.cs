namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Implicit values run from BufferZone at 0 to GmoInformation at 8.
    /// </summary>
    public enum ProductDetailType
    {
        BufferZone,
        WaitingTime,
        Content,
        ActiveIngredient,
        Indication,
        ThousandCropWeight,
        PrimingInformation,
        GerminationRate,
        GmoInformation,
        // The names 026 uses for product contents and limit indications, and the seed details.
        Germination,
        FieldPerformance,
        PestResistant,
        Yield,
        ProductContent = Content,
        ProductLimitIndication = Indication
    }
}
