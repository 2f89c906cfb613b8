/*
 * Converts a list of Gen4 headland offsets into COM headland offsets, keeping each entry's offset
 * id and translating its Item payload according to the payload's runtime type. A top/bottom
 * payload becomes the COM top/bottom type, with top, bottom and heading each converted through the
 * shared number-representation mapper. A bare number representation is converted directly. That
 * mapper is injected, or the parameterless constructor creates one.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using HeadlandOffsets = RallaRia.CommonDataFramework.ObjectModel.Setup.HeadlandOffsets;
using Gen4HeadlandOffset = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.HeadlandOffset;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
	/// <summary>
	///   Mapping helper for converting from the Gen4 storage implementations
	///   to the classes used in the COM setup model.
	/// </summary>
	public class HeadlandOffsetsMapper : IHeadlandOffsetsMapper
	{
		private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;

		public HeadlandOffsetsMapper() : this(new VariableNumberRepresentationMapper())
		{
		}

		public HeadlandOffsetsMapper(IVariableNumberRepresentationMapper variableNumberRepresentationMapper)
		{
			_variableNumberRepresentationMapper = variableNumberRepresentationMapper;
		}

		public List<HeadlandOffsets> Map(List<Gen4HeadlandOffset> headlandOffsets)
		{
			// A null input gives an empty list rather than null, so callers can enumerate the
			// result directly.
			if (headlandOffsets == null)
				return new List<HeadlandOffsets>();

			// Null entries are filtered out before Select, so the private per-item Map never sees
			// null. The remaining entries keep their order.
			return headlandOffsets
					.Where(ho => ho != null)
					.Select(Map)
					.ToList();
		}

		private HeadlandOffsets Map(Gen4HeadlandOffset gen4HeadlandOffset)
		{
			var o = new HeadlandOffsets
					{
						OffsetId = gen4HeadlandOffset.OffsetId
					};
			// An Item of any other type leaves o.Item null, so only the offset id is carried over.
			if ( gen4HeadlandOffset.Item is TopBottomOffsets )
			{
				var topBottom = gen4HeadlandOffset.Item as TopBottomOffsets;
				o.Item = new ObjectModel.Setup.TopBottomOffsets
						 {
							 TopOffset = _variableNumberRepresentationMapper.Map(topBottom._TopOffset),
							 BottomOffset = _variableNumberRepresentationMapper.Map(topBottom._BottomOffset),
							 Heading = _variableNumberRepresentationMapper.Map(topBottom._Heading)
						 };
			}
			else if ( gen4HeadlandOffset.Item is VariableNumberRepresentation )
			{
				var variableNumberRepresentation =
					gen4HeadlandOffset.Item as VariableNumberRepresentation;
				o.Item =
					_variableNumberRepresentationMapper.MapToVariableNumberRepresentation(
						variableNumberRepresentation);
			}
			return o;
		}
	}
}
