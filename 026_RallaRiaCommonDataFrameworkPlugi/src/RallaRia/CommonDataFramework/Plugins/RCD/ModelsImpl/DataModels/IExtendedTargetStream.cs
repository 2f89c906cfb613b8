// Written for 026 (defined nowhere in the source): the card stream as TargetStream exposes it to
// another stream (Initialize copies its paths and flags; SetSpatialReferences takes its entities).
using System.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels
{
    public interface IExtendedTargetStream : ITargetStream
    {
        string FilePath { get; }
        void Import(Stream stream);
        void Export(Stream stream);
        void Initialize(IExtendedTargetStream stream);
        void SetSpatialReferences(IExtendedTargetStream stream);
    }
}
