using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    /// <summary>
    /// A global stream to represent ABCurves
    /// </summary>
    public interface IGlobalABCurveStream : IRcdStream, ITargetStream, IImport, IExport, IValidate
    {
        /// <summary>
        /// Holds both AB lines and curved tracks through the shared IABCurve contract.
        /// </summary>
        IList<IABCurve> ABCurves { get; set; }
    }
}
