// Stand-in for AgGateway ADAPT: Representation.UnitSystem (unit catalogue and conversion), written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using ModelUnitOfMeasure = AgGateway.ADAPT.ApplicationDataModel.Common.UnitOfMeasure;
using AgGateway.ADAPT.ApplicationDataModel.Common;

namespace AgGateway.ADAPT.Representation.UnitSystem
{
    /// <summary>A unit of the catalogue: value in the dimension's base unit = value * Scale + Offset.</summary>
    public class UnitOfMeasure
    {
        public UnitOfMeasure(string code, UnitOfMeasureDimensionEnum dimension, double scale, double offset = 0)
        {
            DomainID = Code = code; Dimension = dimension; Scale = scale; Offset = offset;
        }
        public string Code { get; }
        public string DomainID { get; }
        public UnitOfMeasureDimensionEnum Dimension { get; }
        public double Scale { get; }
        public double Offset { get; }
        public bool IsReferenceForDimension => Scale == 1 && Offset == 0;
    }

    public class UnitOfMeasureCollection : IEnumerable<UnitOfMeasure>
    {
        private readonly Dictionary<string, UnitOfMeasure> _units = new Dictionary<string, UnitOfMeasure>();
        internal void Add(UnitOfMeasure unit) { _units[unit.Code] = unit; }
        public UnitOfMeasure this[string code] => _units.TryGetValue(code, out var u) ? u : throw new KeyNotFoundException("Unknown unit of measure: " + code);
        public bool Contains(string code) { return code != null && _units.ContainsKey(code); }
        public IEnumerator<UnitOfMeasure> GetEnumerator() { return _units.Values.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class UnitSystemManager
    {
        public static UnitSystemManager Instance { get; } = new UnitSystemManager();
        public UnitOfMeasureCollection UnitOfMeasures { get; } = new UnitOfMeasureCollection();

        private UnitSystemManager()
        {
            const double inch = 0.0254, foot = 0.3048, mile = 1609.344, gallon = 0.003785411784, pound = 0.45359237;
            void Add(string code, UnitOfMeasureDimensionEnum d, double scale, double offset = 0) => UnitOfMeasures.Add(new UnitOfMeasure(code, d, scale, offset));
            var L = UnitOfMeasureDimensionEnum.Length; var A = UnitOfMeasureDimensionEnum.Area; var V = UnitOfMeasureDimensionEnum.Volume;
            var M = UnitOfMeasureDimensionEnum.Mass; var T = UnitOfMeasureDimensionEnum.Time; var S = UnitOfMeasureDimensionEnum.Speed;
            // This catalogue holds only the units listed here, while the library's holds many
            // more. A code the library knows can still throw KeyNotFoundException in this stub.
            Add("m", L, 1); Add("mm", L, 0.001); Add("cm", L, 0.01); Add("km", L, 1000); Add("in", L, inch); Add("ft", L, foot); Add("yd", L, 3 * foot); Add("mi", L, mile);
            Add("m2", A, 1); Add("ha", A, 10000); Add("km2", A, 1e6); Add("ac", A, 4046.8564224); Add("ft2", A, foot * foot); Add("in2", A, inch * inch);
            Add("m3", V, 1); Add("l", V, 0.001); Add("ml", V, 1e-6); Add("gal", V, gallon); Add("floz", V, gallon / 128); Add("bu", V, 0.03523907016688);
            Add("kg", M, 1); Add("g", M, 0.001); Add("mg", M, 1e-6); Add("t", M, 1000); Add("lb", M, pound); Add("oz", M, pound / 16); Add("ton", M, 2000 * pound);
            Add("s", T, 1); Add("ms", T, 0.001); Add("min", T, 60); Add("hr", T, 3600); Add("h", T, 3600);
            Add("m1s-1", S, 1); Add("km1hr-1", S, 1000 / 3600.0); Add("mi1hr-1", S, mile / 3600); Add("ft1s-1", S, foot);
            Add("arcdeg", UnitOfMeasureDimensionEnum.Angle, 1); Add("rad", UnitOfMeasureDimensionEnum.Angle, 180 / Math.PI);
            Add("dlK", UnitOfMeasureDimensionEnum.Temperature, 1); Add("dlC", UnitOfMeasureDimensionEnum.Temperature, 1, 273.15);
            Add("dlF", UnitOfMeasureDimensionEnum.Temperature, 5 / 9.0, 273.15 - 32 * 5 / 9.0);
            Add("prcnt", UnitOfMeasureDimensionEnum.Ratio, 0.01); Add("ratio", UnitOfMeasureDimensionEnum.Ratio, 1);
            Add("count", UnitOfMeasureDimensionEnum.Count, 1); Add("seeds", UnitOfMeasureDimensionEnum.Count, 1);
        }

        /// <summary>The model unit for a catalogue code.</summary>
        public static ModelUnitOfMeasure GetUnitOfMeasure(string code)
        {
            return ToModelUom(Instance.UnitOfMeasures[code]);
        }

        internal static ModelUnitOfMeasure ToModelUom(UnitOfMeasure unit)
        {
            return new ModelUnitOfMeasure { Code = unit.Code, Dimension = unit.Dimension, Scale = unit.Scale, Offset = unit.Offset, IsReferenceForDimension = unit.IsReferenceForDimension };
        }
    }

    public class UnitOfMeasureConverter
    {
        public static UnitOfMeasureConverter Create(object settings) { return new UnitOfMeasureConverter(); }

        /// <summary>The value given in <paramref name="from"/> expressed in <paramref name="to"/>.</summary>
        public double Convert(UnitOfMeasure from, UnitOfMeasure to, double value)
        {
            if (from.Code == to.Code) return value;
            if (from.Dimension != to.Dimension)
                throw new InvalidOperationException("Cannot convert " + from.Code + " to " + to.Code);
            return (value * from.Scale + from.Offset - to.Offset) / to.Scale;
        }
    }
}

namespace AgGateway.ADAPT.Representation.UnitSystem.ExtensionMethods
{
    using AgGateway.ADAPT.ApplicationDataModel.Representations;

    public static class UnitOfMeasureExtensions
    {
        /// <summary>The catalogue unit with the model unit's code.</summary>
        public static UnitOfMeasure ToInternalUom(this ModelUnitOfMeasure unit)
        {
            return UnitSystemManager.Instance.UnitOfMeasures[unit.Code];
        }

        public static ModelUnitOfMeasure ToModelUom(this UnitOfMeasure unit)
        {
            return UnitSystemManager.ToModelUom(unit);
        }

        /// <summary>The value expressed in the target unit.</summary>
        public static double ConvertToUnit(this NumericValue value, UnitOfMeasure target)
        {
            return new UnitOfMeasureConverter().Convert(value.UnitOfMeasure.ToInternalUom(), target, value.Value);
        }

        public static double ConvertToUnit(this NumericRepresentationValue value, UnitOfMeasure target)
        {
            return value.Value.ConvertToUnit(target);
        }
    }
}
