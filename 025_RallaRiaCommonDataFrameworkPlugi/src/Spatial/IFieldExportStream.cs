/*
 * Stream for one field, fixed by the read-only FieldID, carrying a variety locator layer and lists
 * of reference and prescription layers for import, export and validation.
 */
using System;
using System.Collections.Generic;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface IFieldExportStream : IRcdStream, ITargetStream, IImport, IExport, IValidate
    {
        Guid FieldID { get; }
        IVarietyLocatorLayer VarietyLocatorLayer { get; set; }
        IList<IReferenceLayer> ReferenceLayers { get; set; }
        IList<IPrescriptionLayer> PrescriptionLayers { get; set; }
    }
}
