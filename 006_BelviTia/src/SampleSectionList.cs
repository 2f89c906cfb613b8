using BelviTia;

/// <summary>
/// The sections of a rate sample, one per range of its section profile.
/// </summary>
internal class SampleSectionList : DataCollectionBase<ICNHV2SampleSection>, ICNHV2SampleSectionColl
{
}

/// <summary>
/// The sub-sections of a rate sample, one per point of its section profile.
/// </summary>
internal class SampleSubSectionList : DataCollectionBase<ICNHV2SampleSubSection>, ICNHV2SampleSubSectionColl
{
}
