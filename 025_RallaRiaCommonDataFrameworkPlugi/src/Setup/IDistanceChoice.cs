/*
 * Offers a plain distance and a row distance, with a read-only UseRowDistance flag.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IDistanceChoice
    {
        VariableNumber Distance { get; set; }
        IRowDistance RowDistance { get; set; }
        bool UseRowDistance { get; }
    }
}
