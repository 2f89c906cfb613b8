using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models
{
    /// <summary>
    /// Represents the API exposed by the targetStreams for validation.
    /// </summary>
    public interface IValidate
    {
        /// <summary>
        /// A value indicating if the target can be validated.
        /// </summary>
        bool CanValidate { get; }

        /// <summary>
        /// A value indicating if the target has been validated.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Validates the target.
        /// </summary>
        /// <param name="errors">An ICollection of string errors.</param>
        /// <returns>Returns true if the target is valid.</returns>
        bool Validate(out ICollection<string> errors);
    }
}
