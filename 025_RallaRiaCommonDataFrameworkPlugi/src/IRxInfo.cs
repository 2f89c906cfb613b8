using System.Collections.Generic;
using System.Drawing;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD
{
    /// <summary>
    /// Legend keys are doubles, so a look-up needs the exact stored key; a nearby value will not
    /// match.
    /// </summary>
    public interface IRxInfo
    {
        /// <summary>
        /// Receives the resulting bitmap prescription.
        /// </summary>
        Bitmap PrescriptionBitmap { get; }

        /// <summary>
        /// Recieves the instance legend defined by key values and assigned Color values defined by an associated dictionary.
        /// </summary>
        Dictionary<double, Color> Legend { get; }
    }
}
