/*
 * Turns numeric representation values into VariableNumber objects by resolving a representation
 * and a unit of measure, and also copies an existing VariableNumberRepresentation. Each overload
 * returns null instead of a partial result when its input is missing.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Representation;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using Context = RallaRia.CommonDataFramework.AdaptMapper.Context;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers {
  public class VariableNumberMapper : IVariableNumberMapper {
    private readonly IRepresentationMapper _representationMapper;

    public VariableNumberMapper() : this(new RepresentationMapper()) {
    }

    public VariableNumberMapper(IRepresentationMapper representationMapper) {
      _representationMapper = representationMapper;
    }

    public VariableNumber Map(NumericRepresentationValue value) {
      return Map(value, null);
    }

    /// <summary>
    /// A representation supplied by the caller takes priority over one mapped from
    /// value.Representation. A null value, or a value with no unit code, gives null.
    /// </summary>
    public VariableNumber Map(NumericRepresentationValue value, VariableRepresentation representation) {
      if (value == null) {
        return null;
      }

      var numericValue = value.Value;
      // The user-provided unit takes precedence over the unit stored on the numeric value.
      var uom = value.UserProvidedUnitOfMeasure != null ? value.UserProvidedUnitOfMeasure.Code : numericValue.UnitOfMeasure?.Code;
      if (uom == null) {
        return null;
      }

      return new VariableNumber(representation ?? _representationMapper.Map(value.Representation),
                                UnitSystemManager.Instance.UnitOfMeasures[uom],
                                numericValue.Value);
    }

    /// <summary>
    /// The as cast turns any value that is not a NumericRepresentationValue into null, so this
    /// overload also returns null for such values.
    /// </summary>
    public VariableNumber Map(RepresentationValue value) {
      return Map(value as NumericRepresentationValue);
    }

    public VariableNumber Map(com.welvelia.galvotix.data.VariableNumberRepresentation value) {
      if (value == null) {
        return null;
      }

      return new VariableNumber(value.Representation, value.SourceUnit, value.Value);
    }
  }
}
