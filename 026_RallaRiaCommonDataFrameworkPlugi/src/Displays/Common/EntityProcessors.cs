// Written for 026 (defined nowhere in the source): the reference passes that ModelUtil runs over
// the generated RCD entities after an import (SetReferences) and before an export (ValidateReferences).
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    /// <summary>An entity that resolves its references within its own stream.</summary>
    public interface IEntityProcessor
    {
        void SetReferences();

        /// <summary>Adds a message to errors for each reference that does not resolve.</summary>
        bool ValidateReferences(ICollection<string> errors);
    }

    /// <summary>An entity whose references point into the card's setup (and that takes the stream passes too).</summary>
    public interface IRcdEntityProcessor : IEntityProcessor
    {
        void SetReferences(ISetup setup);
    }
}
