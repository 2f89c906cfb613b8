/*
 * Declares a serializable exception type that adds no members of its own and passes every
 * constructor argument straight to Exception.
 */
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models
{
    [Serializable()]
    public class GlobalVersionException : Exception
    {
        public GlobalVersionException() : base() { }
        public GlobalVersionException(string message) : base(message) { }
        /// <summary>
        /// Keeps the causing exception as InnerException.
        /// </summary>
        public GlobalVersionException(string message, System.Exception innerException) : base(message, innerException) { }
    }
}
