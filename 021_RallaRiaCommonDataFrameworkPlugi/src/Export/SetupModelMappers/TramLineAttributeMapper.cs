/*
 * Maps a setup-model tram line attribute to the card-model one, copying Offset into TrackOffset
 * and converting Spacing to an unsigned integer. A null attribute maps to null.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class TramLineAttributeMapper : ITramLineAttributeMapper
    {
        public Protobuf.ProtobufMappers.CardModel.SetupModel.TramLineAttribute Map(ObjectModel.Setup.TramLineAttribute comTramLineAttribute)
        {
            if (comTramLineAttribute == null)
            {
                return null;
            }

            return new Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.TramLineAttribute()
            {
                TrackOffset = comTramLineAttribute.Offset,
                Spacing = (uint)comTramLineAttribute.Spacing
            };
        }
    }
}
