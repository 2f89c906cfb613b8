/*
 * Exception for a file holding more than one session context; its path goes into the message and
 * Data["filePath"].
 */
using System;


namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Exceptions
{
    public class MultipleSessionContextException : Exception
    {
        public MultipleSessionContextException(string logFilePath)
            : base($"File {logFilePath} has multiple session contexts")
        {
            Data["filePath"] = logFilePath;
        }
    }
}
