/*
 * Builds BoundaryFeature records for exterior, interior and headland parts of a boundary. Each
 * nullable input is split into a plain value and a matching "Specified" flag, so callers can tell
 * an absent value from zero.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
	public class BoundaryFeatureMapper : IBoundaryFeatureMapper
	{
		/// <summary>
		/// An exterior feature is always passable and carries neither a parent nor an offset.
		/// </summary>
		public BoundaryFeature MapExteriorFeature(BoundaryType boundaryType, int id)
		{
			return new BoundaryFeature
			{
				Id = id,
				BoundaryType = boundaryType,
				IsPassable = true,
				OffsetIdSpecified = false,
				ParentIdSpecified = false
			};
		}

		/// <summary>
		/// A null isPassable becomes false. A null parentId gives ParentId 0 with ParentIdSpecified
		/// false.
		/// </summary>
		public BoundaryFeature MapInteriorFeature(BoundaryType boundaryType, int id, int? parentId, bool? isPassable, string name)
		{
			return new BoundaryFeature
			{
				Id = id,
				BoundaryType = boundaryType,
				OffsetIdSpecified = false,
				IsPassable = isPassable.GetValueOrDefault(),
				ParentId = parentId.GetValueOrDefault(),
				ParentIdSpecified = parentId.HasValue,
				Name = name
			};
		}

		/// <summary>
		/// Headlands also record the offset they belong to. For example, offsetId null gives
		/// OffsetId 0 and OffsetIdSpecified false.
		/// </summary>
		public BoundaryFeature MapHeadlandFeature(BoundaryType boundaryType, string name, int id, int? offsetId, int? parentId, bool? isPassable)
		{
			return new BoundaryFeature
			{
				Id = id,
				BoundaryType = boundaryType,
				OffsetId = offsetId.GetValueOrDefault(),
				OffsetIdSpecified = offsetId.HasValue,
				IsPassable = isPassable.GetValueOrDefault(),
				ParentId = parentId.GetValueOrDefault(),
				ParentIdSpecified = parentId.HasValue,
				Name = name
			};
		}
	}
}
