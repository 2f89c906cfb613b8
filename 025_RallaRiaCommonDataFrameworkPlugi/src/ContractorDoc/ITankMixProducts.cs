namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc
{
    /// <summary>The carrier of a sprayed tank mix and the amount of it used.</summary>
    public interface ITankMixCarrier : IProductAmountUse
    {
    }

    /// <summary>A component of a sprayed tank mix and the amount of it used.</summary>
    public interface ITankMixComponent : IProductAmountUse
    {
    }
}
