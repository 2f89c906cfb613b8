/*
 * A point whose Z value is kept in its own field, apart from the X and Y coordinate; Z starts at
 * zero.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry
{
    public class MyPointZ : MyPoint
    {
        private double _z;

        public MyPointZ()
        {
        }

        public double Z
        {
            get
            {
                return _z;
            }
            set
            {
                _z = value;
            }
        }
    }
}
