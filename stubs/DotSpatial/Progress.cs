// Stand-in for DotSpatial.Data: the progress and cancel handler that long feature-set operations take.
namespace DotSpatial.Data
{
    public interface ICancelProgressHandler
    {
        bool Cancel { get; }
        void Progress(string key, int percent, string message);
    }
}
