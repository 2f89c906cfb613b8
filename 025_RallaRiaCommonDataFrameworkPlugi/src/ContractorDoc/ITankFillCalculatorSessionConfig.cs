/*
 * Describes the set-up of one tank fill calculator session as a Guid-keyed entity. It brings
 * together the setup, the task and its list of fields, an area and a tank size as variable
 * numbers, and the product mix to be used.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc
{
    public interface ITankFillCalculatorSessionConfig : IEntity<Guid>
    {
        ISetup Setup { get; }

        ITask Task { get; }

        IList<IField> Fields { get; }

        VariableNumber Area { get; }

        VariableNumber TankSize { get; }

        IProductMixUse ProductMixUse { get; }
    }
}
