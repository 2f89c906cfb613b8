using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    /// <summary>
	/// A field import/export stream that contains a boundary and any number of headland groups
	/// </summary>
	public interface IFieldImportExportStream : IGlobalStream, IRcdStream, ITargetStream, IImport, IExport, IValidate, IFieldEntity
    {
        [Obsolete("The Constants.ISOListMaxCount property should be used instead.")]
        int MaxHeadlandGroups { get; }
        /// <summary>
        /// The first headland group for this boundary must have IsTurnPredictor and
        /// IsDrivenExterior set to true.
        /// </summary>
        IBoundary Boundary { get; set; }
        IList<IHeadlandGroup> HeadlandGroups { get; set; }
    }
}
