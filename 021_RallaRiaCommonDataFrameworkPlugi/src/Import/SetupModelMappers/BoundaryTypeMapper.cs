/*
 * Maps a GeoJSON boundary type string to the setup-model BoundaryType enum. It compares the string
 * in turn against the six GeoJSON BoundaryType constants and returns the first match. Any string
 * that matches none of them throws NotSupportedException.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
	public class BoundaryTypeMapper : IBoundaryTypeMapper
	{
		public BoundaryType Map(string gen4BoundaryType)
		{
			// String == is an ordinal, case-sensitive comparison, so a value that differs from a
			// constant only in case falls through to the exception.
			if(gen4BoundaryType == RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson.BoundaryType.Interior)
			{
				return BoundaryType.Interior;
			}

			if(gen4BoundaryType == RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson.BoundaryType.Exterior)
			{
				return BoundaryType.Exterior;
			}

			if(gen4BoundaryType == RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson.BoundaryType.DrivenExteriorHeadland)
			{
				return BoundaryType.DrivenExteriorHeadland;
			}

			if(gen4BoundaryType == RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson.BoundaryType.DrivenInteriorHeadland)
			{
				return BoundaryType.DrivenInteriorHeadland;
			}

			if(gen4BoundaryType == RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson.BoundaryType.OffsetGeneratedInteriorHeadland)
			{
				return BoundaryType.OffsetGeneratedInteriorHeadland;
			}

			if(gen4BoundaryType == RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson.BoundaryType.OffsetGeneratedExteriorHeadland)
			{
				return BoundaryType.OffsetGeneratedExteriorHeadland;
			}

			// The message includes the unmatched value. Called from BoundaryFeatureMapper, this
			// exception stops the mapping of that boundary's whole feature list.
			throw new NotSupportedException("Not supported boundary type " + gen4BoundaryType);
		}
	}
}
