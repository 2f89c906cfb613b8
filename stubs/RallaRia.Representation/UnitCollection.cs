// Stand-in: the unit registry seen as a typed collection of units by code; callers (025, 026) cast
// UnitSystemManager.Instance.UnitOfMeasures to UnitCollection<UnitOfMeasure> and index it.
namespace RallaRia.Representation.UnitSystem
{
    public class UnitCollection<T> where T : UnitOfMeasure
    {
        private readonly UnitOfMeasureCollection _units;

        private UnitCollection(UnitOfMeasureCollection units)
        {
            _units = units;
        }

        public T this[string code] => (T)_units[code];

        public static explicit operator UnitCollection<T>(UnitOfMeasureCollection units) => new UnitCollection<T>(units);
    }
}
