// Written for 026 (defined nowhere in the source): the errors that TargetStream throws (and 025's ValidationException).
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels
{
    /// <summary>A card stream was used in a state that does not allow the operation.</summary>
    public class TargetStreamException : Exception
    {
        public TargetStreamException(string message) : base(message) { }
        public TargetStreamException(string message, Exception innerException) : base(message, innerException) { }
    }
}
