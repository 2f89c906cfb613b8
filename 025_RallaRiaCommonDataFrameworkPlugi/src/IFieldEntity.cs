using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD
{
    /// <summary>
    /// Represents the API for a struct which contains information about a field and its boundaries version. 
    /// </summary>
    public interface IFieldEntity
    {
        /// <summary>
        /// The Field. The field is the object in Boundary Container. Boundary Container is a data structure that permits to store one or more boundaries versions for each field. Further, users can retrieve a persisted fiel and accost its versions for end-user and program-level processing.
        /// </summary>
        IField Field { get; }

        /// <summary>
        /// The setup associated with the field.
        /// </summary>
        ISetup Setup { get; }
    }
}
