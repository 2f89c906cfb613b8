/*
 * Builds the setup-side ImplementOffsets for an ADAPT implement configuration. It pulls the
 * control point, length, front offset, receiver point, cutting-edge offset and rear connection
 * point from the configuration's own properties and from its Offsets list. Reference-point
 * conversion goes to the injected reference-point mapper, and numeric conversion goes to the
 * number mapper.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
	using AgGateway.ADAPT.ApplicationDataModel.Equipment;
	using AgGateway.ADAPT.ApplicationDataModel.Representations;
	using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
	using Extensions;
	using ObjectModel.Setup;
	using AgGateway.ADAPT.Representation.RepresentationSystem;
	using System.Collections.Generic;
	using ReferencePoint = RallaRia.CommonDataFramework.ObjectModel.Setup.ReferencePoint;

	public class ImplementOffsetsMapper : IImplementOffsetsMapper
	{
		private readonly IReferencePointMapper _referencePointMapper;
		private readonly IVariableNumberMapper _variableNumberMapper;

		public ImplementOffsetsMapper()
			: this(new ReferencePointMapper(), new VariableNumberMapper())
		{
		}

		public ImplementOffsetsMapper(IReferencePointMapper referencePointMapper, IVariableNumberMapper variableNumberMapper)
		{
			_referencePointMapper = referencePointMapper;
			_variableNumberMapper = variableNumberMapper;
		}

		/// <summary>
		/// There is no null check here, so a null configuration fails on its first property access.
		/// </summary>
		public ImplementOffsets Map(ImplementConfiguration implementConfiguration)
		{
			return new ImplementOffsets
				   {
					   ControlPoint = _referencePointMapper.Map(implementConfiguration.ControlPoint),
					   ImplementLength = _variableNumberMapper.Map(implementConfiguration.ImplementLength),
					   FrontOffset = _variableNumberMapper.Map(implementConfiguration.Offsets.GetOffset(RepresentationInstanceList.vrImplementFrontOffset.ToModelRepresentation())),
					   ReceiverPoint =
						   _referencePointMapper.MapToOffsetReceiverPoint(
							   implementConfiguration.GPSReceiverZOffset,
							   implementConfiguration.Offsets.GetOffset(RepresentationInstanceList.vrInlineConnectionPointToReceiverOffset.ToModelRepresentation()),
							   implementConfiguration.Offsets.GetOffset(RepresentationInstanceList.vrLateralConnectionPointToReceiverOffset.ToModelRepresentation())),
					   VerticalCuttingEdgeToInGroundOffset = _variableNumberMapper.Map(implementConfiguration.VerticalCuttingEdgeZOffset),
					   RearConnectionPointOffset = CreateRearConnectionPointOffset(implementConfiguration.YOffset, implementConfiguration.Offsets)
				   };
		}

		/// <summary>
		/// Lateral comes from the configuration's YOffset, tagged with the rear-connection lateral
		/// representation. Inline is looked up in the Offsets list by its representation.
		/// </summary>
		private ReferencePoint CreateRearConnectionPointOffset(NumericRepresentationValue yOffset, List<NumericRepresentationValue> offsets)
		{
			return
				new ReferencePoint
				{
					LateralOffset =
						_variableNumberMapper.Map(
							yOffset,
							global::RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrLateralRearConnectionPointToConnectionPointOffset),
					InlineOffset =
						_variableNumberMapper.Map(
							offsets.GetOffset(RepresentationInstanceList.vrInlineRearConnectionPointToConnectionPointOffset.ToModelRepresentation()))
				};
		}
	}
}
