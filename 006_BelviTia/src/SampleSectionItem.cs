using BelviTia;

/// <summary>
/// One section (a range of the profile) of a rate sample: its status and applied rate (the map's
/// cell value) and its sub-sections (the range's points).
/// </summary>
internal class SampleSectionItem : ICNHV2SampleSection
{
    protected AttributeSet Attributes = new AttributeSet();
    protected PropertyBag Properties = new PropertyBag();
    protected SampleSubSectionList SubSections = new SampleSubSectionList();
    protected CNHV2SectionStatus Status = CNHV2SectionStatus.CNHV2SectionStatusUndefined;

    public void d(ProfileTable profile, SectionMap map, int zone, int range)
    {
        Status = (CNHV2SectionStatus)map.GetStatus(zone, range);
        Attribute rate = new Attribute();
        double value = map.GetStartTime(zone, range);
        rate.a(CNHV2AttributeType.CNHV2AttributeTypeApplicationRate, value, value >= 0);
        Attributes.c(rate);
        int first = 0, last = 0;
        profile.GetPointSpan(zone, range, ref first, ref last);
        for (int point = first; point < last; point++)
        {
            SampleSubSectionItem item = new SampleSubSectionItem();
            item.a(profile, map, zone, point);
            SubSections.c(item);
        }
    }

    public ICNHV2AttributeColl AttributeCollection => Attributes;

    public ICNHV2PropertyColl PropertyCollection => Properties;

    public CNHV2SectionStatus SectionStatus => Status;

    public ICNHV2SampleSubSectionColl SampleSubSectionCollection => SubSections;
}

/// <summary>
/// One sub-section (a point of the profile) of a rate sample: the status of its range and its value.
/// </summary>
internal class SampleSubSectionItem : ICNHV2SampleSubSection
{
    protected AttributeSet Attributes = new AttributeSet();
    protected PropertyBag Properties = new PropertyBag();
    protected CNHV2SectionStatus Status = CNHV2SectionStatus.CNHV2SectionStatusUndefined;

    public void a(ProfileTable profile, SectionMap map, int zone, int point)
    {
        Status = (CNHV2SectionStatus)map.GetStatus(zone, profile.FindRangeIndex(zone, point));
        Attribute value = new Attribute();
        value.a(CNHV2AttributeType.CNHV2AttributeTypeApplicationRate, profile.GetPointValue(zone, point), true);
        Attributes.c(value);
    }

    public ICNHV2AttributeColl AttributeCollection => Attributes;

    public ICNHV2PropertyColl PropertyCollection => Properties;

    public CNHV2SectionStatus SectionStatus => Status;
}
