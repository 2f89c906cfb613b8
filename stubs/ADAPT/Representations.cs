// Stand-in for AgGateway ADAPT: ApplicationDataModel.Representations, written from its callers.
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Common;

namespace AgGateway.ADAPT.ApplicationDataModel.Representations
{
    public enum RepresentationCodeSourceEnum { Unknown, ADAPT }

    public abstract class Representation
    {
        public CompoundIdentifier Id { get; private set; } = CompoundIdentifierFactory.Instance.Create();
        public string Code { get; set; }
        public string Description { get; set; }
        public RepresentationCodeSourceEnum CodeSource { get; set; }
    }

    public class NumericRepresentation : Representation
    {
        public int DecimalDigits { get; set; }
        public double? MinValue { get; set; }
    }

    public class NumericValue
    {
        public NumericValue(UnitOfMeasure uom, double value) { UnitOfMeasure = uom; Value = value; }
        public UnitOfMeasure UnitOfMeasure { get; set; }
        public double Value { get; set; }
    }

    public abstract class RepresentationValue
    {
        public string Code { get; set; }
    }

    public class NumericRepresentationValue : RepresentationValue
    {
        public NumericRepresentationValue() { }
        public NumericRepresentationValue(NumericRepresentation representation, NumericValue value) { Representation = representation; Value = value; }
        public NumericRepresentationValue(NumericRepresentation representation, UnitOfMeasure userProvidedUnitOfMeasure, NumericValue value) : this(representation, value) { UserProvidedUnitOfMeasure = userProvidedUnitOfMeasure; }
        public NumericRepresentation Representation { get; set; }
        public UnitOfMeasure UserProvidedUnitOfMeasure { get; set; }
        public NumericValue Value { get; set; }
    }
}

namespace AgGateway.ADAPT.ApplicationDataModel.Representations
{
    public class EnumeratedRepresentation : Representation
    {
        public List<EnumerationMember> EnumeratedMembers { get; set; } = new List<EnumerationMember>();
    }

    public class StringRepresentation : Representation
    {
    }

    public class EnumerationMember
    {
        public int Code { get; set; }
        public string Value { get; set; }
    }

    public class EnumeratedValue : RepresentationValue
    {
        public EnumeratedRepresentation Representation { get; set; }
        public EnumerationMember Value { get; set; }
    }
}
