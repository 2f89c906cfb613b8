// Stand-in (see README, "Stand-ins"): the version of the representation and unit catalogues, as 021 writes it.
namespace RallaRia.Representation
{
    public class SchemaVersion
    {
        public SchemaVersion(int major, int minor) { this.major = major; this.minor = minor; }
        public int major { get; }
        public int minor { get; }
        public override string ToString() => major + "." + minor;
    }
}
