/*
 * Records whether a branded product is in use, on which sections, and a map color together with a
 * HasMapColor flag.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.UnitSystem;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    public interface IProductInfoUse
    {
        Boolean IsInUse { get; }

        IList<ISection> Sections { get; }

        Boolean HasMapColor { get; }

        RcdColor MapColor { get; }

        IBrandedEntity Product { get; }
    }
}
