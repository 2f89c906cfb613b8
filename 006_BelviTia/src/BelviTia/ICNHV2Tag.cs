/*
 * Describes a read-only tag that has a name, an SUID and a collection of extra properties.
 */
namespace BelviTia
{
    public interface ICNHV2Tag
    {
        [System.ComponentModel.Description("property Name")]
        string Name { get; }

        [System.ComponentModel.Description("property SUID")]
        string SUID { get; }

        [System.ComponentModel.Description("property AdditionalProperties")]
        ICNHV2PropertyColl AdditionalProperties { get; }
    }
}
