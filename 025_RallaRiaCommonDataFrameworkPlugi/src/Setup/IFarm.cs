/*
 * A named, Guid-keyed farm with a settable client.
 */
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IFarm : INamedStateEntity<Guid>
    {
        IClient Client { get; set; }
    }
}
