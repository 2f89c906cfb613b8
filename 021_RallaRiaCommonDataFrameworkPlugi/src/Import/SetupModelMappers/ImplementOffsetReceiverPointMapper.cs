/*
 * Converts a Gen4 receiver-point offset record into its COM equivalent, returning null for a null
 * input. The inline offset, the lateral offset and the vertical receiver-to-cutting-edge offset
 * are each translated through the number-representation mapper. The lateral offset type is derived
 * first from both the Gen4 type field and the lateral offset value. That result is then converted
 * by the defined-value mapper. Collaborators are injected, or the parameterless constructor
 * creates them.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using G = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using C = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
	/// <summary>
	///   Maps a Gen4 ImplementOffsetReceiverPoint to a COM ImplementOffsetReceiverPoint.
	/// </summary>
	public class ImplementOffsetReceiverPointMapper : IImplementOffsetReceiverPointMapper
	{
		private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
		private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
		private readonly ILateralOffsetTypeMapper _lateralOffsetTypeMapper;

		public ImplementOffsetReceiverPointMapper() : this(new VariableNumberRepresentationMapper(),
		                                                   new DefinedValueRepresentationMapper(),
		                                                   new LateralOffsetTypeMapper())
		{
		}

		public ImplementOffsetReceiverPointMapper(IVariableNumberRepresentationMapper variableNumberRepresentationMapper,
		                                          IDefinedValueRepresentationMapper definedValueRepresentationMapper,
		                                          ILateralOffsetTypeMapper lateralOffsetTypeMapper)
		{
			_variableNumberRepresentationMapper = variableNumberRepresentationMapper;
			_definedValueRepresentationMapper = definedValueRepresentationMapper;
			_lateralOffsetTypeMapper = lateralOffsetTypeMapper;
		}

		public C.ImplementOffsetReceiverPoint Map(ImplementOffsetReceiverPoint gen4ImplementOffsetReceiverPoint)
		{
			if (gen4ImplementOffsetReceiverPoint == null)
				return null;

			// The lateral offset is passed alongside its type so the type mapper can take its
			// value into account. The same offset is also mapped on its own below, so both COM
			// fields come from one Gen4 value.
			var lateralOffsetType = _lateralOffsetTypeMapper.Map(gen4ImplementOffsetReceiverPoint._LateralOffsetType,
													gen4ImplementOffsetReceiverPoint._LateralOffset);

			// Each numeric field goes through the mapper on its own. The object is returned as
			// built, with no further checks.
			var mountPoint = new C.ImplementOffsetReceiverPoint
							 {
								 InlineOffset = _variableNumberRepresentationMapper.Map(gen4ImplementOffsetReceiverPoint
																						._InlineOffset),
								 LateralOffset =
									 _variableNumberRepresentationMapper.Map(
										 gen4ImplementOffsetReceiverPoint._LateralOffset),
								 LateralOffsetType = _definedValueRepresentationMapper.Map(lateralOffsetType),
								 VerticalReceiverToCuttingEdgeOffset = _variableNumberRepresentationMapper.Map(gen4ImplementOffsetReceiverPoint._VerticalReceiverToCuttingEdgeOffset)
							 };

			return mountPoint;
		}
	}
}
