using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Exceptions
{
    /// <summary>
    /// Uses the ApplicationException class to throw an invalid input file exception with a descriptive message.
    /// </summary>
    public sealed class InvalidInputFile : ApplicationException
    {
        // The message used by every constructor of this exception.
        private const string invalidInputFile = "Unable to read file: File is not in the expected format or might be corrupted";

        /// <summary>
        /// Required constructor used when throwing.
        /// </summary>
        public InvalidInputFile() :
            base(invalidInputFile)
        {
        }

        /// <summary>
        /// Optional constructor.  May be useful to invoke in catch statements.
        /// </summary>
        /// <param name="innerException">The inner exception thrown from the underlying code.</param>
        public InvalidInputFile(Exception innerException) :
            base(invalidInputFile, innerException)
        {
            // The base constructor has already run with the null inner exception before this
            // check, so the null guard only rejects the object after it is built.
            if (innerException == null)
            {
                throw new System.ArgumentNullException("innerException");
            }
        }
    }
}
