/*
 * Converts a protobuf setup-model spatial projection into the object-model SpatialProjection by
 * handing each of its two fields to a sub-mapper: the elevation reference point goes to the
 * variable-number mapper and the projection type to the defined-value mapper. The parameterless
 * constructor supplies the default mapper implementations, and the other constructor accepts
 * replacements.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Primitive;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
	public class SpatialProjectionMapper : ISpatialProjectionMapper
	{
		private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
		private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;

		public SpatialProjectionMapper()
			: this(new DefinedValueRepresentationMapper(), new VariableNumberRepresentationMapper())
		{
		}

		/// <summary>
		/// The mappers are stored without null checks, so a null argument only fails later, when
		/// Map dereferences it.
		/// </summary>
		public SpatialProjectionMapper(IDefinedValueRepresentationMapper definedValueRepresentationMapper, IVariableNumberRepresentationMapper variableNumberRepresentationMapper)
		{
			_definedValueRepresentationMapper = definedValueRepresentationMapper;
			_variableNumberRepresentationMapper = variableNumberRepresentationMapper;
		}

		public RallaRia.CommonDataFramework.ObjectModel.Setup.SpatialProjection Map(RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.SpatialProjection gen4SpatialProjection)
		{
			// A missing projection maps to null rather than to an empty object, so an absent
			// source field stays absent in the result.
			if (gen4SpatialProjection == null) return null;

			return new RallaRia.CommonDataFramework.ObjectModel.Setup.SpatialProjection
			{
				ElevationReferencePoint = _variableNumberRepresentationMapper.Map(gen4SpatialProjection._ElevationReferencePoint),
				ProjectionType = _definedValueRepresentationMapper.Map(gen4SpatialProjection._ProjectionType)
			};
		}
	}
}
