/*
 * Holds one value and its time; both are zero after construction or Reset, and Update overwrites
 * them together.
 */
namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    public class CarryOverValueCaptor
    {
        public CarryOverValueCaptor()
        {
            Reset();
        }

        public long Time { get; set; }

        public double Value { get; set; }

        public void Reset()
        {
            Time = 0;
            Value = 0;
        }

        /// <summary>
        /// Arguments come value first, then time, and each call replaces the previous pair.
        /// </summary>
        public void Update(double value, long time)
        {
            Time = time;
            Value = value;
        }
    }
}
