/*
 * A named land unit keyed by Guid, with its farm and a comment.
 */
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IField : INamedStateEntity<Guid>, ILandUnit
    {
        IFarm Farm { get; set; }

        String Comment { get; set; }
    }
}
