/*
 * A named, Guid-keyed entity with a reference ID and a settable brand.
 */
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IBrandedEntity : INamedStateEntity<Guid>, IReferenceID
    {
        IBrand Brand { get; set; }
    }
}
