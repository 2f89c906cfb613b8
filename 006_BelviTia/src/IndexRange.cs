/*
 * Pairs a start index with a length in two public int fields, without checking either value.
 */
using BelviTia;
internal struct IndexRange
{
	public int Start;
	public int Length;
}
