/*
 * Models a setup card that is opened from a path and filled by merging cards. It exposes
 * collections of growers, farms, operators, products, tags and markers, plus additional
 * properties. WriteCard takes no arguments, so where it saves is decided by the card's own state
 * rather than by the caller at save time.
 */
using System.ComponentModel;

namespace BelviTia
{
    public interface ICNHV2SetupCard
    {
        [Description("Open the card at the given path.")]
        void OpenCard(string card_path);

        [Description("Merge provided card into setup card.")]
        void MergeCard(ICNHV2Card card);

        [Description("Merge provided card into setup card")]
        void MergeCardByName(BelviTia.ICNHV2Card card);

        [Description("Collection of setup growers in this card")]
        ICNHV2SetupGrowerColl SetupGrowerCollection
        {
	        get;
        }

        [Description("Collection of setup farms in this card")]
        ICNHV2SetupFarmColl SetupFarmCollection
        {
	        get;
        }

        [Description("Collection of additional setup properties, if any")]
        ICNHV2SetupPropertyColl AdditionalSetupProperties
        {
	        get;
        }

        [Description("Save the card to the disk")]
        void WriteCard();

        [Description("property SetupOperatorCollection")]
        ICNHV2SetupOperatorColl SetupOperatorCollection
        {
	        get;
        }

        [Description("property SetupProductCollection")]
        ICNHV2SetupProductColl SetupProductCollection
        {
	        get;
        }

        [Description("property SetupTagCollection")]
        ICNHV2SetupTagColl SetupTagCollection
        {
	        get;
        }

        [Description("property SetupMarkerCollection")]
        ICNHV2SetupMarkerColl SetupMarkerCollection
        {
	        get;
        }

        [Description("property CardName")]
        string CardName
        {
	        get;
        }

        /// <summary>
        /// Returns its result through rval, a ref object, so callers assign rval first and then
        /// cast it to the interface that matches interface_type.
        /// </summary>
        [Description("method GetAdditionalInterface")]
        void GetAdditionalInterface(CNHV2DAdditionalInterface interface_type, ref object rval);

        [Description("method GenerateSUIDstring")]
        string GenerateSUIDstring();
    }
}
