/*
 * Exception for a file with no session context; the path goes into the message and
 * Data["filePath"].
 */
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Exceptions
{
    public class MissingSessionContextException : Exception
    {
        public MissingSessionContextException(string filePath)
            : base($"File {filePath} is missing session context.")
        {
            Data["filePath"] = filePath;
        }
    }
}
