// Stand-in for the RallaRia unit framework (RallaRia.Representation.UnitSystem), written from its
// callers in the RallaRia parts: units, unit types, unit systems and real conversion between units
// of one type. Scalar units hold their factor (and offset) to the base unit of their type; compound
// codes such as "km1hr-1" or "seeds1[m2]-1" are built from scalar units and powers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace RallaRia.Representation.UnitSystem
{
    /// <summary>The unit systems a number can be shown in.</summary>
    public enum UnitSystem
    {
        Metric,
        Imperial
    }

    /// <summary>A kind of quantity (length, mass per area ...); units of one type convert into each other.</summary>
    public class UnitType
    {
        public UnitType(string domainId, string name)
        {
            DomainID = domainId;
            Name = name;
        }

        public string DomainID { get; }
        public string Name { get; }

        public override string ToString() => DomainID;
    }

    /// <summary>A unit of measure, known by its code (its DomainID).</summary>
    public abstract class UnitOfMeasure
    {
        protected UnitOfMeasure(string domainId, UnitType unitType)
        {
            DomainID = domainId;
            UnitType = unitType;
        }

        public string DomainID { get; }
        public string Code => DomainID;
        public string Name => DomainID;
        public string Label => DomainID;
        public UnitType UnitType { get; internal set; }

        /// <summary>What one of this unit is in the base units of its type.</summary>
        internal abstract double Factor { get; }
        /// <summary>Added after the factor (only temperatures on a scale have one).</summary>
        internal virtual double Offset => 0;
        /// <summary>Base dimension (scalar unit type id) to power, used to match compound units.</summary>
        internal abstract IDictionary<string, int> Dimensions { get; }

        internal double ToBase(double value) => value * Factor + Offset;
        internal double FromBase(double value) => (value - Offset) / Factor;

        public bool IsConvertibleTo(UnitOfMeasure other)
        {
            if (other == null) return false;
            if (UnitType != null && other.UnitType != null && UnitType.DomainID == other.UnitType.DomainID) return true;
            var a = Dimensions;
            var b = other.Dimensions;
            return a.Count == b.Count && a.All(p => b.TryGetValue(p.Key, out var power) && power == p.Value);
        }

        public double Convert(UnitOfMeasure target, double value)
        {
            if (target == null || ReferenceEquals(this, target)) return value;
            if (!IsConvertibleTo(target))
            {
                throw new InvalidOperationException($"Cannot convert from {DomainID} to {target.DomainID}.");
            }
            return target.FromBase(ToBase(value));
        }

        public override string ToString() => DomainID;
    }

    public class ScalarUnitOfMeasure : UnitOfMeasure
    {
        private readonly double _factor;
        private readonly double _offset;
        private readonly string _baseDimension;
        private readonly int _basePower;

        /// <summary>
        /// An area or volume unit names its base dimension (length) and power, so that it converts
        /// with compound units such as "m1m1"; its factor is then to the base unit to that power.
        /// </summary>
        public ScalarUnitOfMeasure(string domainId, UnitType unitType, double factor, double offset = 0, string baseDimension = null, int basePower = 1)
            : base(domainId, unitType)
        {
            _factor = factor;
            _offset = offset;
            _baseDimension = baseDimension;
            _basePower = basePower;
        }

        internal override double Factor => _factor;
        internal override double Offset => _offset;
        internal override IDictionary<string, int> Dimensions => new Dictionary<string, int> { { _baseDimension ?? UnitType.DomainID, _basePower } };
    }

    /// <summary>One factor of a compound unit: a unit to a power.</summary>
    public class UnitOfMeasureComponent
    {
        public UnitOfMeasureComponent(UnitOfMeasure unit, int power)
        {
            Unit = unit;
            Power = power;
        }

        public UnitOfMeasure Unit { get; }
        public int Power { get; }
    }

    public class CompositeUnitOfMeasure : UnitOfMeasure
    {
        public CompositeUnitOfMeasure(string domainId, UnitType unitType, IEnumerable<UnitOfMeasureComponent> components)
            : base(domainId, unitType)
        {
            Components = components.ToList();
        }

        public List<UnitOfMeasureComponent> Components { get; }

        internal override double Factor => Components.Aggregate(1.0, (f, c) => f * Math.Pow(c.Unit.Factor, c.Power));

        internal override IDictionary<string, int> Dimensions
        {
            get
            {
                var dimensions = new Dictionary<string, int>();
                foreach (var component in Components)
                {
                    foreach (var dimension in component.Unit.Dimensions)
                    {
                        dimensions.TryGetValue(dimension.Key, out var power);
                        dimensions[dimension.Key] = power + dimension.Value * component.Power;
                    }
                }
                return dimensions.Where(d => d.Value != 0).ToDictionary(d => d.Key, d => d.Value);
            }
        }
    }

    /// <summary>The units that belong to one unit system.</summary>
    public class UnitOfMeasureSystem
    {
        public UnitOfMeasureSystem(UnitSystem unitSystem, IEnumerable<string> unitOfMeasureDomainIds)
        {
            UnitSystem = unitSystem;
            UnitOfMeasureDomainIds = new List<string>(unitOfMeasureDomainIds);
        }

        public UnitSystem UnitSystem { get; }
        public string DomainID => UnitSystem.ToString();
        public List<string> UnitOfMeasureDomainIds { get; }
    }

    /// <summary>Units by code; a compound code not listed is built from its scalar parts on first use.</summary>
    public class UnitOfMeasureCollection : IEnumerable<UnitOfMeasure>
    {
        private static readonly Regex ComponentPattern = new Regex(@"\G(?:\[(?<unit>[^\]]+)\]|(?<unit>[A-Za-z]+))(?<power>-?\d+)");
        private readonly Dictionary<string, UnitOfMeasure> _units = new Dictionary<string, UnitOfMeasure>();
        private readonly Func<string, UnitType> _typeOfCompound;

        internal UnitOfMeasureCollection(Func<string, UnitType> typeOfCompound)
        {
            _typeOfCompound = typeOfCompound;
        }

        internal void Add(UnitOfMeasure unitOfMeasure) => _units[unitOfMeasure.DomainID] = unitOfMeasure;

        public int Count => _units.Count;

        public UnitOfMeasure this[string code]
        {
            get
            {
                if (code == null) throw new ArgumentNullException(nameof(code));
                lock (_units)
                {
                    if (_units.TryGetValue(code, out var unit)) return unit;
                    unit = ParseCompound(code) ?? throw new KeyNotFoundException($"Unknown unit of measure '{code}'.");
                    _units[code] = unit;
                    return unit;
                }
            }
        }

        public bool Contains(string code)
        {
            if (code == null) return false;
            if (_units.ContainsKey(code)) return true;
            lock (_units) return ParseCompound(code) != null;
        }

        public bool TryGetValue(string code, out UnitOfMeasure unitOfMeasure)
        {
            unitOfMeasure = Contains(code) ? this[code] : null;
            return unitOfMeasure != null;
        }

        private UnitOfMeasure ParseCompound(string code)
        {
            var components = new List<UnitOfMeasureComponent>();
            var position = 0;
            while (position < code.Length)
            {
                var match = ComponentPattern.Match(code, position);
                if (!match.Success || !_units.TryGetValue(match.Groups["unit"].Value, out var unit)) return null;
                components.Add(new UnitOfMeasureComponent(unit, int.Parse(match.Groups["power"].Value, CultureInfo.InvariantCulture)));
                position += match.Length;
            }
            if (components.Count == 0) return null;
            var compound = new CompositeUnitOfMeasure(code, null, components);
            compound.UnitType = _typeOfCompound(code) ?? new UnitType("ut" + code, code);
            return compound;
        }

        public IEnumerator<UnitOfMeasure> GetEnumerator() => _units.Values.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A value in a unit (source); a target unit may be set, and TargetValue is the value converted into it.</summary>
    public interface INumber
    {
        double SourceValue { get; set; }
        UnitOfMeasure SourceUnitOfMeasure { get; }
        double TargetValue { get; set; }
        UnitOfMeasure TargetUnitOfMeasure { get; }
        void SetTarget(UnitOfMeasure unitOfMeasure);
        INumber Add(INumber other);
    }

    /// <summary>A value in a unit, with no representation.</summary>
    public class BaseNumber : INumber
    {
        private UnitOfMeasure _targetUnitOfMeasure;

        public BaseNumber(UnitOfMeasure unitOfMeasure, double value)
        {
            SourceUnitOfMeasure = unitOfMeasure ?? throw new ArgumentNullException(nameof(unitOfMeasure));
            SourceValue = value;
        }

        public BaseNumber(double value, UnitOfMeasure unitOfMeasure) : this(unitOfMeasure, value)
        {
        }

        public BaseNumber(string unitOfMeasureCode, double value) : this(UnitSystemManager.Instance.UnitOfMeasures[unitOfMeasureCode], value)
        {
        }

        public UnitOfMeasure SourceUnitOfMeasure { get; private set; }
        public double SourceValue { get; set; }

        /// <summary>The target unit; the source unit until one is set.</summary>
        public UnitOfMeasure TargetUnitOfMeasure => _targetUnitOfMeasure ?? SourceUnitOfMeasure;

        public double TargetValue
        {
            get => SourceUnitOfMeasure.Convert(TargetUnitOfMeasure, SourceValue);
            set => SourceValue = TargetUnitOfMeasure.Convert(SourceUnitOfMeasure, value);
        }

        public double Value { get => SourceValue; set => SourceValue = value; }

        public void SetTarget(UnitOfMeasure unitOfMeasure)
        {
            if (unitOfMeasure != null && !SourceUnitOfMeasure.IsConvertibleTo(unitOfMeasure))
            {
                throw new InvalidOperationException($"Cannot convert from {SourceUnitOfMeasure} to {unitOfMeasure}.");
            }
            _targetUnitOfMeasure = unitOfMeasure;
        }

        public void SetTarget(string unitOfMeasureCode) => SetTarget(UnitSystemManager.Instance.UnitOfMeasures[unitOfMeasureCode]);

        /// <summary>A number of the same kind with another value in this number's units.</summary>
        protected virtual BaseNumber With(double value)
        {
            var number = new BaseNumber(SourceUnitOfMeasure, value);
            number._targetUnitOfMeasure = _targetUnitOfMeasure;
            return number;
        }

        /// <summary>The other number is taken in this number's source unit.</summary>
        private double InThisUnit(INumber other) => other.SourceUnitOfMeasure.Convert(SourceUnitOfMeasure, other.SourceValue);

        public BaseNumber Add(INumber other) => With(SourceValue + InThisUnit(other));
        INumber INumber.Add(INumber other) => Add(other);
        public BaseNumber Subtract(INumber other) => With(SourceValue - InThisUnit(other));
        public BaseNumber Add(double value) => With(SourceValue + value);
        public BaseNumber Subtract(double value) => With(SourceValue - value);
        public BaseNumber Multiply(double factor) => With(SourceValue * factor);

        /// <summary>The product of two numbers, in the product of their units ("m" times "m" gives "m2").</summary>
        public BaseNumber Multiply(INumber other)
        {
            string Part(UnitOfMeasure unit) => unit.DomainID.Any(char.IsDigit) ? "[" + unit.DomainID + "]" : unit.DomainID;
            var code = SourceUnitOfMeasure.DomainID == other.SourceUnitOfMeasure.DomainID
                ? Part(SourceUnitOfMeasure) + "2"
                : Part(SourceUnitOfMeasure) + "1" + Part(other.SourceUnitOfMeasure) + "1";
            return new BaseNumber(UnitSystemManager.Instance.UnitOfMeasures[code], SourceValue * other.SourceValue);
        }
        public BaseNumber Divide(double divisor) => With(SourceValue / divisor);

        public override string ToString() => $"{SourceValue} {SourceUnitOfMeasure}";
    }

    /// <summary>Converts values between units of one type.</summary>
    public class UnitOfMeasureConverter
    {
        private UnitOfMeasureConverter()
        {
        }

        /// <summary>The argument (a unit system definition in the original framework) is not needed here.</summary>
        public static UnitOfMeasureConverter Create(object definition) => new UnitOfMeasureConverter();

        public double Convert(UnitOfMeasure source, UnitOfMeasure target, double value)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            return source.Convert(target, value);
        }
    }

    /// <summary>The units, unit types and unit systems known to the program.</summary>
    public sealed class UnitSystemManager
    {
        private static readonly Lazy<UnitSystemManager> LazyInstance = new Lazy<UnitSystemManager>(() => new UnitSystemManager());

        public static UnitSystemManager Instance => LazyInstance.Value;

        public SchemaVersion SchemaVersion { get; } = new SchemaVersion(1, 0);
        public Dictionary<string, UnitType> UnitTypes { get; } = new Dictionary<string, UnitType>();
        public UnitOfMeasureCollection UnitOfMeasures { get; }
        public Dictionary<UnitSystem, UnitOfMeasureSystem> UnitOfMeasureSystems { get; } = new Dictionary<UnitSystem, UnitOfMeasureSystem>();

        public UnitOfMeasure GetUnitOfMeasure(string code) => UnitOfMeasures[code];

        private UnitSystemManager()
        {
            UnitOfMeasures = new UnitOfMeasureCollection(TypeOfCompound);
            var metric = new List<string>();
            var imperial = new List<string>();

            void Scalar(string type, string code, double factor, UnitSystem? system, double offset = 0)
            {
                if (!UnitTypes.TryGetValue(type, out var unitType)) UnitTypes[type] = unitType = new UnitType(type, type.Substring(2));
                // Areas and volumes are lengths squared and cubed (factors to m2 and m3).
                var power = type == "utArea" ? 2 : type == "utVolume" ? 3 : 1;
                UnitOfMeasures.Add(new ScalarUnitOfMeasure(code, unitType, factor, offset, power == 1 ? null : "utLength", power));
                if (system == UnitSystem.Metric || system == null) metric.Add(code);
                if (system == UnitSystem.Imperial || system == null) imperial.Add(code);
            }

            const UnitSystem M = UnitSystem.Metric, I = UnitSystem.Imperial;
            Scalar("utLength", "m", 1, M);
            Scalar("utLength", "mm", 0.001, M);
            Scalar("utLength", "cm", 0.01, M);
            Scalar("utLength", "km", 1000, M);
            Scalar("utLength", "in", 0.0254, I);
            Scalar("utLength", "ft", 0.3048, I);
            Scalar("utLength", "yd", 0.9144, I);
            Scalar("utLength", "mi", 1609.344, I);
            Scalar("utArea", "m2", 1, M);
            Scalar("utArea", "ha", 10000, M);
            Scalar("utArea", "ft2", 0.09290304, I);
            Scalar("utArea", "ac", 4046.8564224, I);
            Scalar("utVolume", "l", 0.001, M);
            Scalar("utVolume", "ml", 0.000001, M);
            Scalar("utVolume", "m3", 1, M);
            Scalar("utVolume", "gal", 0.003785411784, I);
            Scalar("utVolume", "floz", 0.0000295735295625, I);
            Scalar("utVolume", "bu", 0.03523907016688, I);
            Scalar("utMass", "kg", 1, M);
            Scalar("utMass", "g", 0.001, M);
            Scalar("utMass", "mg", 0.000001, M);
            Scalar("utMass", "t", 1000, M);
            Scalar("utMass", "lb", 0.45359237, I);
            Scalar("utMass", "oz", 0.028349523125, I);
            Scalar("utMass", "ton", 907.18474, I);
            Scalar("utTime", "sec", 1, null);
            Scalar("utTime", "ms", 0.001, null);
            Scalar("utTime", "min", 60, null);
            Scalar("utTime", "hr", 3600, null);
            Scalar("utAngle", "arcdeg", 1, null);
            Scalar("utAngle", "rad", 180 / Math.PI, null);
            Scalar("utTemperature", "C", 1, M, 273.15);
            Scalar("utTemperature", "K", 1, M);
            Scalar("utTemperature", "F", 5.0 / 9.0, I, 273.15 - 32 * 5.0 / 9.0);
            Scalar("utTemperatureDifference", "dlK", 1, M);
            Scalar("utTemperatureDifference", "dlC", 1, M);
            Scalar("utTemperatureDifference", "dlF", 5.0 / 9.0, I);
            Scalar("utRatio", "unitless", 1, null);
            Scalar("utRatio", "prcnt", 0.01, null);
            Scalar("utCount", "count", 1, null);
            Scalar("utSeeds", "seeds", 1, null);
            Scalar("utRows", "row", 1, null);
            Scalar("utFrequency", "MHz", 1000000, null);
            Scalar("utPressure", "kPa", 1000, M);
            Scalar("utPressure", "psi", 6894.757293168, I);

            foreach (var code in new[] { "km1hr-1", "m1sec-1", "kg1sec-1", "mg1sec-1", "l1sec-1", "kg1ha-1", "t1ha-1", "l1ha-1", "seeds1ha-1", "seeds1[m2]-1" })
            {
                metric.Add(UnitOfMeasures[code].DomainID);
            }
            foreach (var code in new[] { "mi1hr-1", "ft1sec-1", "lb1sec-1", "gal1sec-1", "lb1ac-1", "ton1ac-1", "gal1ac-1", "bu1ac-1", "seeds1ac-1", "lb1bu-1" })
            {
                imperial.Add(UnitOfMeasures[code].DomainID);
            }
            foreach (var code in new[] { "arcdeg1sec-1", "count1sec-1" })
            {
                metric.Add(UnitOfMeasures[code].DomainID);
                imperial.Add(code);
            }

            UnitOfMeasureSystems[UnitSystem.Metric] = new UnitOfMeasureSystem(UnitSystem.Metric, metric);
            UnitOfMeasureSystems[UnitSystem.Imperial] = new UnitOfMeasureSystem(UnitSystem.Imperial, imperial);
        }

        /// <summary>Compound units get the named type of their dimensions ("utMassPerArea" ...), else one of their own.</summary>
        private UnitType TypeOfCompound(string code)
        {
            var known = new Dictionary<string, string>
            {
                { "utLength1utTime-1", "utSpeed" },
                { "utMass1utTime-1", "utMassFlow" },
                { "utVolume1utTime-1", "utVolumeFlow" },
                { "utMass1utArea-1", "utMassPerArea" },
                { "utVolume1utArea-1", "utVolumePerArea" },
                { "utSeeds1utArea-1", "utSeedsPerArea" },
                { "utMass1utVolume-1", "utMassPerVolume" },
                { "utAngle1utTime-1", "utAngularRate" },
                { "utCount1utTime-1", "utCountPerTime" },
                { "utVolume1utLength-1", "utVolumePerLength" },
                { "utMass1utLength-1", "utMassPerLength" },
            };
            var parsed = Regex.Matches(code, @"(?:\[(?<unit>[^\]]+)\]|(?<unit>[A-Za-z]+))(?<power>-?\d+)").Cast<Match>()
                .Select(m => UnitOfMeasures.Contains(m.Groups["unit"].Value) ? UnitOfMeasures[m.Groups["unit"].Value].UnitType.DomainID + m.Groups["power"].Value : null);
            var key = string.Concat(parsed);
            if (!known.TryGetValue(key, out var typeId)) return null;
            if (!UnitTypes.TryGetValue(typeId, out var unitType)) UnitTypes[typeId] = unitType = new UnitType(typeId, typeId.Substring(2));
            return unitType;
        }
    }
}
