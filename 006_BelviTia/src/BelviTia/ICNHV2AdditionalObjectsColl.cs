namespace BelviTia
{
    /// <summary>
    /// The card's further objects, 0-based like the other collections.
    /// </summary>
    public interface ICNHV2AdditionalObjectsColl : System.Collections.IEnumerable
    {
        int Count { get; }

        object get_Entry(int Index);
    }
}
