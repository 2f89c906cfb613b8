/*
 * Holds separate boundary sequences for headland and passable boundaries.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IImplementBoundarySequences
    {
        IBoundarySequence HeadlandSequence { get; set; }
        IBoundarySequence PassableSequence { get; set; }
    }
}
