/*
 * Caches point-in-ring results for each grid vertex and ring index, so cells that share a corner
 * reuse one test. A cell index and a corner name are mapped to a shared vertex slot, and null
 * marks a vertex not yet tested.
 */
namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    public class RasterPointCache
    {
        private readonly bool?[,,] _cache;

        /// <summary>
        /// The supplied array must already span every vertex and ring index that callers use.
        /// </summary>
        public RasterPointCache(bool?[,,] injectedCache)
        {
            _cache = injectedCache;
        }

        public RasterPointCache(int width, int height, int depth)
        {
            // There is one more vertex than cells along each axis, hence width + 1 and height + 1.
            _cache = new bool?[width + 1, height + 1, depth + 1];
        }

        public void AddValue(int cellOffsetX, int cellOffsetY, int polygonId, PointLocation location, bool value)
        {
            // NW maps to (x, y), NE to (x + 1, y), SW to (x, y + 1) and SE to (x + 1, y + 1), with
            // y growing southward. Example: the NE of cell (2, 5) and the NW of cell (3, 5) both
            // land on (3, 5).
            if (location == PointLocation.SE)
            {
                cellOffsetX++;
                cellOffsetY++;
            }
            else if (location == PointLocation.NE)
            {
                cellOffsetX++;
            }
            else if (location == PointLocation.SW)
            {
                cellOffsetY++;
            }

            _cache[cellOffsetX, cellOffsetY, polygonId] = value;
        }

        public bool? GetValue(int cellOffsetX, int cellOffsetY, int polygonId, PointLocation pointLocation)
        {
            // This uses the same mapping as AddValue; the two must stay in step, or reads return
            // another vertex's result.
            if (pointLocation == PointLocation.SE)
            {
                cellOffsetX++;
                cellOffsetY++;
            }
            else if (pointLocation == PointLocation.NE)
            {
                cellOffsetX++;
            }
            else if (pointLocation == PointLocation.SW)
            {
                cellOffsetY++;
            }

            return _cache[cellOffsetX, cellOffsetY, polygonId];
        }
    }
}
