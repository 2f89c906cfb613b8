/*
 * Maps a card-model tram-line attribute to its setup-model form, returning null when the input is
 * null.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class TramLineAttributeMapper : ITramLineAttributeMapper
    {
        public ObjectModel.Setup.TramLineAttribute Map(CardModel.SetupModel.TramLineAttribute gen4TramLineAttribute)
        {
            if (gen4TramLineAttribute == null)
            {
                return null;
            }

            // TrackOffset becomes Offset directly, while Spacing is converted with an explicit int
            // cast.
            var tramLineAttribute = new ObjectModel.Setup.TramLineAttribute()
            {
                Offset = gen4TramLineAttribute.TrackOffset,
                Spacing =(int)gen4TramLineAttribute.Spacing,
            };

            return tramLineAttribute;
        }
    }
}
