/*
 * Converts a list of protobuf file fixer contexts into object model FileFixerContext objects, one
 * per input and in the same order, copying text and version fields directly and converting the
 * identifier and timestamp.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using CardModel.Models.Protobuf.session;
    using ObjectModel.Log;

    /// <summary>
    /// Maps File Fixer Contexts from Protobuf to CDF classes
    /// </summary>
    public class FileFixerDetailsMapper : IFileFixerDetailsMapper
    {
        /// <summary>
        /// Maps File Fixer Contexts from Protobuf to CDF classes
        /// </summary>
        /// <param name="protoSessionFileFixerContexts">Proto Session File Fixer Contexts</param>
        /// <returns>List of File Fixer Contexts</returns>
        public List<ObjectModel.Log.FileFixerContext> Map(List<CardModel.Models.Protobuf.session.FileFixerContext> protoSessionFileFixerContexts)
        {
            // The input list must not be null, because LINQ Any throws ArgumentNullException on a
            // null source; an empty list yields a new empty list.
            if (!protoSessionFileFixerContexts.Any())
            {
                return new List<ObjectModel.Log.FileFixerContext>();
            }

            var fileFixerContexts = new List<ObjectModel.Log.FileFixerContext>();
            foreach (var protoSessionFileFixerContext in protoSessionFileFixerContexts)
            {
                // A null file_fixer_id becomes Guid.Empty; any other value goes through
                // Guid.Parse, which throws FormatException when the text is not a GUID, so one bad
                // entry aborts the whole mapping.
                var fileFixerContext = new ObjectModel.Log.FileFixerContext
                                       {
                                           DetailsOfChange = protoSessionFileFixerContext.details_of_change,
                                           FileFixerId =
                                               protoSessionFileFixerContext.file_fixer_id == null
                                                   ? Guid.Empty
                                                   : Guid.Parse(protoSessionFileFixerContext.file_fixer_id),
                                           FileFixerVersion = protoSessionFileFixerContext.file_fixer_version,
                                           FixDateTime = UnixTimeConverter.Convert(protoSessionFileFixerContext.fix_date_time),
                                           ReasonForFix = protoSessionFileFixerContext.reason_for_fix
                                       };
                fileFixerContexts.Add(fileFixerContext);
            }

            return fileFixerContexts;
        } 
    }
}
