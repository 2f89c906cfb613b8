// Stand-in for the RallaRia representation framework (RallaRia.Representation.RepresentationSystem),
// written from its callers in the RallaRia parts: representations (a numeric or enumerated meaning
// such as "vrYieldMass" or "dtSignalType"), their lookup by code or tag, numbers with a unit that
// convert for real, and enumerated values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RallaRia.Representation.UnitSystem;
using UnitSystemEnum = RallaRia.Representation.UnitSystem.UnitSystem;

namespace RallaRia.Representation.RepresentationSystem
{
    /// <summary>A meaning a value can have, known by its code (DomainId) and its number (DomainTag).</summary>
    public class Representation
    {
        public string DomainId { get; set; }
        public int DomainTag { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Code => DomainId;

        public override string ToString() => DomainId;
    }

    /// <summary>A numeric representation, with its default units in each unit system.</summary>
    public class VariableRepresentation : Representation
    {
        public UnitType UnitType { get; set; }
        /// <summary>The default unit of each unit system, metric first.</summary>
        public List<UnitOfMeasurePreference> UnitOfMeasureDefaults { get; } = new List<UnitOfMeasurePreference>();
        /// <summary>Further units this representation is commonly shown in.</summary>
        public List<UnitOfMeasurePreference> UnitOfMeasurePreferences { get; } = new List<UnitOfMeasurePreference>();

        /// <summary>The default unit that belongs to the given system, or null.</summary>
        public UnitOfMeasure GetDefaultUnitOfMeasure(UnitSystemEnum unitSystem)
        {
            var system = UnitSystemManager.Instance.UnitOfMeasureSystems[unitSystem];
            return UnitOfMeasureDefaults.FirstOrDefault(u => system.UnitOfMeasureDomainIds.Contains(u.DomainID))?.UnitOfMeasure;
        }
    }

    /// <summary>A unit a representation is shown in, with the range of values allowed in that unit.</summary>
    public class UnitOfMeasurePreference
    {
        public UnitOfMeasurePreference(UnitOfMeasure unitOfMeasure, double minValue = double.MinValue, double maxValue = double.MaxValue)
        {
            UnitOfMeasure = unitOfMeasure;
            MinValue = minValue;
            MaxValue = maxValue;
        }

        public UnitOfMeasure UnitOfMeasure { get; }
        public string DomainID => UnitOfMeasure.DomainID;
        public double MinValue { get; }
        public double MaxValue { get; }
    }

    /// <summary>An enumerated representation and its members.</summary>
    public class DefinedRepresentation : Representation
    {
        public RepresentationCollection<EnumerationMember> EnumerationMembers { get; } = new RepresentationCollection<EnumerationMember>();
    }

    /// <summary>One member of an enumerated representation.</summary>
    public class EnumerationMember : Representation
    {
        /// <summary>The enumerated representation this member belongs to.</summary>
        public DefinedRepresentation Representation { get; set; }
    }

    /// <summary>A named group of representations (all that a kind of harvest logs, for example).</summary>
    public class RepresentationGroup
    {
        public RepresentationGroupList RepresentationGroupList { get; private set; }
        public string DomainID => RepresentationGroupList.ToString();
        public List<Representation> Representations { get; } = new List<Representation>();

        internal static RepresentationGroup Create(RepresentationGroupList id, params Representation[] representations)
        {
            var group = new RepresentationGroup { RepresentationGroupList = id };
            group.Representations.AddRange(representations);
            RepresentationGroups.Instance.Add(group);
            return group;
        }

        public bool IsMember(Representation representation) => representation != null && Representations.Any(r => r.DomainId == representation.DomainId);
    }

    /// <summary>The groups of RepresentationGroupInstanceList, by their id.</summary>
    public sealed class RepresentationGroups
    {
        private readonly Dictionary<RepresentationGroupList, RepresentationGroup> _groups = new Dictionary<RepresentationGroupList, RepresentationGroup>();

        public static RepresentationGroups Instance { get; } = new RepresentationGroups();

        internal void Add(RepresentationGroup group) => _groups[group.RepresentationGroupList] = group;

        public RepresentationGroup GetGroup(RepresentationGroupList id)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RepresentationGroupInstanceList).TypeHandle);
            return _groups.TryGetValue(id, out var group) ? group : null;
        }
    }

    /// <summary>Representations found by code (DomainId) or by number (DomainTag), in the order added.</summary>
    public class RepresentationCollection<T> : IEnumerable<T> where T : Representation
    {
        private readonly List<T> _items = new List<T>();
        private readonly Dictionary<string, T> _byId = new Dictionary<string, T>();
        private readonly Dictionary<int, T> _byTag = new Dictionary<int, T>();

        public int Count => _items.Count;

        public T this[string domainId] => domainId != null && _byId.TryGetValue(domainId, out var item) ? item : null;

        public T this[int domainTag] => _byTag.TryGetValue(domainTag, out var item) ? item : null;

        public bool Contains(string domainId) => domainId != null && _byId.ContainsKey(domainId);

        public void Add(T item)
        {
            _items.Add(item);
            _byId[item.DomainId] = item;
            if (!_byTag.ContainsKey(item.DomainTag)) _byTag[item.DomainTag] = item;
        }

        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public T this[long domainTag] => domainTag >= int.MinValue && domainTag <= int.MaxValue ? this[(int)domainTag] : null;
    }

    /// <summary>All representations known to the program (those of RepresentationInstanceList).</summary>
    public sealed class RepresentationManager
    {
        private static readonly Lazy<RepresentationManager> LazyInstance = new Lazy<RepresentationManager>(() => new RepresentationManager());

        public static RepresentationManager Instance => LazyInstance.Value;

        public SchemaVersion SchemaVersion { get; } = new SchemaVersion(1, 0);
        public RepresentationCollection<Representation> Representations { get; } = new RepresentationCollection<Representation>();

        private RepresentationManager()
        {
            foreach (var representation in RepresentationInstanceList.All)
            {
                Representations.Add(representation);
            }
        }
    }

    /// <summary>A value in a unit that has a representation (its meaning).</summary>
    public class VariableNumber : BaseNumber
    {
        public VariableNumber(Representation representation, UnitOfMeasure unitOfMeasure, double value)
            : base(unitOfMeasure, value)
        {
            Representation = representation as VariableRepresentation ?? throw new ArgumentException("Not a variable representation.", nameof(representation));
        }

        public VariableNumber(Representation representation, BaseNumber number) : this(representation, number.SourceUnitOfMeasure, number.SourceValue)
        {
        }

        public VariableNumber(Representation representation, string unitOfMeasureCode, double value = 0)
            : this(representation, UnitSystemManager.Instance.UnitOfMeasures[unitOfMeasureCode], value)
        {
        }

        public VariableNumber(string representationDomainId, UnitOfMeasure unitOfMeasure, double value = 0)
            : this(Find(representationDomainId), unitOfMeasure, value)
        {
        }

        public VariableNumber(string representationDomainId, string unitOfMeasureCode, double value = 0)
            : this(Find(representationDomainId), UnitSystemManager.Instance.UnitOfMeasures[unitOfMeasureCode], value)
        {
        }

        public VariableNumber(int representationDomainTag, BaseNumber number) : this(Find(representationDomainTag), number)
        {
        }

        public VariableNumber(int representationDomainTag, string unitOfMeasureCode, double value = 0)
            : this(Find(representationDomainTag), UnitSystemManager.Instance.UnitOfMeasures[unitOfMeasureCode], value)
        {
        }

        private static Representation Find(string domainId) =>
            RepresentationManager.Instance.Representations[domainId] ?? throw new KeyNotFoundException($"Unknown representation '{domainId}'.");

        private static Representation Find(int domainTag) =>
            RepresentationManager.Instance.Representations[domainTag] ?? throw new KeyNotFoundException($"Unknown representation {domainTag}.");

        public VariableRepresentation Representation { get; }

        protected override BaseNumber With(double value)
        {
            var number = new VariableNumber(Representation, SourceUnitOfMeasure, value);
            number.SetTarget(TargetUnitOfMeasure);
            return number;
        }

        public new VariableNumber Add(INumber other) => (VariableNumber)base.Add(other);
        public new VariableNumber Subtract(INumber other) => (VariableNumber)base.Subtract(other);
        public new VariableNumber Add(double value) => (VariableNumber)base.Add(value);
        public new VariableNumber Subtract(double value) => (VariableNumber)base.Subtract(value);
        public new VariableNumber Multiply(double factor) => (VariableNumber)base.Multiply(factor);
        public new VariableNumber Divide(double divisor) => (VariableNumber)base.Divide(divisor);

        public override string ToString() => $"{Representation.DomainId}: {base.ToString()}";

        /// <summary>The product of two numbers (see BaseNumber.Multiply), with the representation given.</summary>
        public VariableNumber Multiply(INumber other, Representation representation) => new VariableNumber(representation, base.Multiply(other));
    }

    /// <summary>A value of an enumerated representation: one of its members.</summary>
    public class DefinedTypeValue
    {
        public DefinedTypeValue(DefinedRepresentation representation, EnumerationMember enumerationMember)
        {
            Representation = representation;
            EnumerationMember = enumerationMember;
        }

        public DefinedTypeValue(EnumerationMember enumerationMember) : this(enumerationMember.Representation, enumerationMember)
        {
        }

        /// <summary>By the codes of the representation and of its member.</summary>
        public DefinedTypeValue(string representationDomainId, string memberDomainId)
            : this(Find(RepresentationManager.Instance.Representations[representationDomainId]), memberDomainId)
        {
        }

        /// <summary>By the numbers of the representation and of its member.</summary>
        public DefinedTypeValue(int representationDomainTag, long memberDomainTag)
            : this(Find(RepresentationManager.Instance.Representations[representationDomainTag]), memberDomainTag)
        {
        }

        private DefinedTypeValue(DefinedRepresentation representation, string memberDomainId)
            : this(representation, representation.EnumerationMembers[memberDomainId] ?? throw new KeyNotFoundException($"Unknown member '{memberDomainId}'."))
        {
        }

        private DefinedTypeValue(DefinedRepresentation representation, long memberDomainTag)
            : this(representation, representation.EnumerationMembers[(int)memberDomainTag] ?? throw new KeyNotFoundException($"Unknown member {memberDomainTag}."))
        {
        }

        private static DefinedRepresentation Find(Representation representation) =>
            representation as DefinedRepresentation ?? throw new KeyNotFoundException("Unknown enumerated representation.");

        public DefinedRepresentation Representation { get; set; }
        public EnumerationMember EnumerationMember { get; set; }

        public override string ToString() => $"{Representation?.DomainId}: {EnumerationMember?.DomainId}";
    }
}
