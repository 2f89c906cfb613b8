using System.IO;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor
{
    /// <summary>
    /// A point of a shape file: X, Y and the slope at the point, three doubles (24 bytes).
    /// </summary>
    public class SpatialPoint
    {
        public SpatialPoint(double x, double y, double slope)
        {
            X = x;
            Y = y;
            Slope = slope;
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double Slope { get; private set; }

        public static SpatialPoint Read(BinaryReader reader)
        {
            return new SpatialPoint(reader.ReadDouble(), reader.ReadDouble(), reader.ReadDouble());
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(X);
            writer.Write(Y);
            writer.Write(Slope);
        }
    }
}
