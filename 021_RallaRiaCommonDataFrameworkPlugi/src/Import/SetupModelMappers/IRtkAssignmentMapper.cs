namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    using System.Collections.Generic;

    using CardModel.SetupModel;

    using ObjectModel.Setup;

    using Assignment = ObjectModel.Setup.RTKAssignment;

    /// <summary>
    /// Map between gen4 type RTKAssignment to CDF type RTKAssignment.
    /// </summary>
    public interface IRtkAssignmentMapper
    {
        /// <summary>
        /// Maps Gen4 list of <see cref="CardModel.SetupModel.RTKAssignment"/> to <see cref="Assignment"/>.
        /// </summary>
        /// <param name="rtkAssignments">Gen4 list of <see cref="CardModel.SetupModel.RTKAssignment"/> object.</param>
        /// <returns>List of <see cref="Assignment"/> object.</returns>
        List<Assignment> Map(
            List<CardModel.SetupModel.RTKAssignment> rtkAssignments);
    }
}
