namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Represents a Product application rate polygon outputStream recording state type.
    /// </summary>
    public enum RecordingState
    {
        /// <summary>
        /// Indicates the product rate polygone outputStream is off.
        /// </summary>
        Off,

        /// <summary>
        /// Indicates the product rate polygone outputStream is on.
        /// </summary>
        On,

        // The names 026 reads these states under.
        NOT_RECORDING = Off,
        RECORDING = On
    }
}
