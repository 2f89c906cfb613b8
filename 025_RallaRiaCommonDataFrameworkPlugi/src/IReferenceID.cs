namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD
{
    /// <summary>
    /// Represents an entity that has a reference ID.
    /// </summary>
    public interface IReferenceID
    {
        /// <summary>
        /// The reference identifier of the transport element.
        /// </summary>
        /// <remarks>When a transport element references another, the reference identifier points to a corresponding element as indicated by the element.</remarks>
        int RefID { get; set; }
    }
}
