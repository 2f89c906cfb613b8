namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;

    /// <summary>
    /// Mapper to map WorkAssignment type.
    /// </summary>
    public interface IWorkAssignmentMapper
    {
        /// <summary>
        /// Maps list of work assignment.
        /// </summary>
        /// <param name="gen4WorkAssignments">Protobuf list of work assignment.</param>
        /// <returns>List of work assignment.</returns>
        List<ObjectModel.Setup.WorkAssignment> Map(List<CardModel.SetupModel.WorkAssignment> gen4WorkAssignments);
    }
}
