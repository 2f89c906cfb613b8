using AgGateway.ADAPT.ApplicationDataModel.Representations;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
    public class ValueMerger : IValueMerger
    {
        /// <summary>
        /// Merges two string values taking the newest.  If newest is empty or null, returns original.
        /// </summary>
        /// <param name="original">original value.  Returned if newValue is empty or null</param>
        /// <param name="newValue">new value.  Returned if it is not empty or null</param>
        /// <returns>non empty value</returns>
        public string Merge(string original, string newValue)
        {
            return string.IsNullOrEmpty(newValue) ? original : newValue;
        }

        /// <summary>
        /// Merges two objects
        /// </summary>
        /// <param name="original">original value.  Returned if newValue's value is null</param>
        /// <param name="newValue">newValue.  Returned if it is not null and its value is not null</param>
        /// <returns>non null value</returns>
        public NumericRepresentationValue Merge(NumericRepresentationValue original, NumericRepresentationValue newValue)
        {
            // An original with no value always yields to the new one, even when the new one is
            // null too.
            if (original?.Value == null)
            {
                return newValue;
            }

            if (newValue?.Value == null)
            {
                return original;
            }

            // With both values present the new value wins, e.g. original 0 and new 5 gives 5.
            return newValue;
        }
    }
}
