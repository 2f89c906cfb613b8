namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities
{
    using System.Collections.Generic;

    using CardModel.Models.Protobuf.session;

    /// <summary>
    /// This class defines an interface to filter working data.
    /// </summary>
    public interface IWorkingFunctionFilter
    {
        /// <summary>
        /// Filters the working function.
        /// </summary>
        /// <param name="protoWorkingFunctions">Proto GNSSWorking Function definition.</param>
        /// <param name="protoSessionContext">Proto Session Context.</param>
        /// <returns>Returns the list of Filtered Protobuf Working Functions.</returns>
        List<ProtoWorkingFunction> Filter(List<ProtoWorkingFunction> protoWorkingFunctions, ProtoSessionContext protoSessionContext);
    }
}
