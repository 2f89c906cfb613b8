// Written for 025 (defined nowhere in the source): the card's host file, as 028 reads it.
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD
{
    /// <summary>The file in a card's root that names the host application that last wrote to the card.</summary>
    public interface IHostFile
    {
        /// <summary>The host application's ID.</summary>
        Guid Read();
    }
}
