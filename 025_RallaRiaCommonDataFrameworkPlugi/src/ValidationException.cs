// Written for 025 (defined nowhere in the source): the error that a card stream (026) and 028's mappers throw.
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models
{
    /// <summary>A card file's content broke its schema or its references.</summary>
    public class ValidationException : Exception
    {
        public ValidationException() { }
        public ValidationException(string message) : base(message) { }
    }
}
