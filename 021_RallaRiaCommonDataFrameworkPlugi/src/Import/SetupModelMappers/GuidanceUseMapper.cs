/*
 * Converts a Gen4 guidance-use record into a COM guidance use by copying its track-set and
 * track-reference values straight across.
 */
using C = RallaRia.CommonDataFramework.ObjectModel.Setup;
using G = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
	/// <summary>
	///   Maps a Gen4 GuidanceUse to a COM GuidanceUse.
	/// </summary>
	public class GuidanceUseMapper : IGuidanceUseMapper
	{
		public C.GuidanceUse Map(G.GuidanceUse gen4GuidanceUse)
		{
			// A null source returns null, not an empty object.
			if (gen4GuidanceUse == null)
				return null;
			return new C.GuidanceUse
				   {
					   TrackSets = gen4GuidanceUse.TrackSet,
					   Tracks = gen4GuidanceUse.TrackRef
				   };
		}
	}
}
