using System;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper
{
    ///<summary>
    ///Interface to allow mocking of current time
    ///</summary>
    public interface IClock
    {
        /// <summary>
        /// The current time value
        /// </summary>
        DateTime CurrentTime { get; }
    }
}
