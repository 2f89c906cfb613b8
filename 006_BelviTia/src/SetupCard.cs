using System.Collections.Generic;
using BelviTia;

/// <summary>
/// A card being written (ICNHV2SetupCard), over a TempCard: a new card folder below the folder it
/// is opened on, with its setup files (growers, products, operators, tags, markers) and farm files.
/// WriteCard saves them all. It stands behind CNHV2ClassFactory's licence check, which refuses every
/// key.
/// </summary>
internal class SetupCard : ICNHV2SetupCard
{
    protected DataCard Card;
    protected SetupGrowerCollection Growers = new SetupGrowerCollection();
    protected SetupFarmCollection Farms = new SetupFarmCollection();
    protected SetupProductCollection Products = new SetupProductCollection();
    protected SetupOperatorCollection Operators = new SetupOperatorCollection();
    protected SetupTagCollection Tags = new SetupTagCollection();
    protected SetupMarkerCollection Markers = new SetupMarkerCollection();
    protected PropertyCollection Properties = new PropertyCollection();

    public SetupCard()
    {
    }

    public SetupCard(DataCard card)
    {
        Bind(card);
    }

    protected void Bind(DataCard card)
    {
        Card = card;
        Growers.SetFactory(card.GetSettings());
        Farms.SetFactory(card);
        Products.SetFactory(card.GetLayout());
        Operators.SetFactory(card.GetGeometry());
        Tags.SetFactory(card.GetTracking());
        Markers.SetFactory(card.GetStatistics());
    }

    /// <summary>Creates the new card's folder (CardName) below card_path.</summary>
    public void OpenCard(string card_path)
    {
        Bind(new TempCard(card_path));
    }

    public void MergeCard(ICNHV2Card card)
    {
        Merge(card, false);
    }

    public void MergeCardByName(ICNHV2Card card)
    {
        Merge(card, true);
    }

    /// <summary>
    /// Adds the growers, products, operators, tags, farms and fields of another card that this card
    /// lacks (matched by SUID, or by name for growers, products, farms and fields when byName), and
    /// merges the boundary, guidance, obstacles and prescriptions of the fields both cards hold.
    /// </summary>
    protected void Merge(ICNHV2Card card, bool byName)
    {
        foreach (ICNHV2Grower grower in card.GrowerCollection)
        {
            ICNHV2SetupGrower found = null;
            string suid = grower.SUID;
            if (!(byName ? Growers.IsGrowerInColl(grower.Name, ref found) : Growers.IsGrowerInColl(ref suid, ref found)))
            {
                Growers.AddGrower(grower, out found);
            }
        }
        Dictionary<string, ICNHV2SetupProduct> products = new Dictionary<string, ICNHV2SetupProduct>();
        foreach (ICNHV2Product product in card.ProductCollection)
        {
            ICNHV2SetupProduct found = null;
            string suid = product.SUID;
            if (!(byName ? Products.IsProductInColl(product.Name, ref found) : Products.IsProductInColl(ref suid, ref found)))
            {
                Products.AddProduct(product, out found);
            }
            products[product.SUID] = found;
        }
        foreach (ICNHV2Operator oper in card.OperatorCollection)
        {
            ICNHV2SetupOperator found = null;
            string suid = oper.SUID;
            if (!Operators.IsOperatorInColl(ref suid, ref found))
            {
                Operators.AddOperator(oper, out found);
            }
        }
        foreach (ICNHV2Tag tag in card.TagCollection)
        {
            ICNHV2SetupTag found = null;
            string suid = tag.SUID;
            if (!Tags.IsTagInColl(ref suid, ref found))
            {
                Tags.AddTag(tag, out found);
            }
        }
        foreach (ICNHV2Farm farm in card.FarmCollection)
        {
            ICNHV2SetupFarm setupFarm = null;
            string suid = farm.SUID;
            if (!(byName ? Farms.IsFarmInColl(farm.Name, ref setupFarm) : Farms.IsFarmInColl(ref suid, ref setupFarm)))
            {
                Farms.AddFarm(farm, out setupFarm);
                continue;
            }
            foreach (ICNHV2Field field in farm.FieldCollection)
            {
                ICNHV2SetupField setupField = null;
                string fieldSuid = field.SUID;
                if (!(byName ? setupFarm.SetupFieldCollection.IsFieldInColl(field.Name, ref setupField) : setupFarm.SetupFieldCollection.IsFieldInColl(ref fieldSuid, ref setupField)))
                {
                    setupFarm.SetupFieldCollection.AddField(field, out setupField);
                    continue;
                }
                SetupField target = (SetupField)setupField;
                target.UpdateBoundary(field.Boundary);
                target.MergeGuidance(field.GuidanceCollection);
                target.MergeObstacles((FieldRecord)field);
                target.MergePrescriptions(field.PrescriptionCollection, products);
            }
        }
    }

    public ICNHV2SetupGrowerColl SetupGrowerCollection => Growers;

    public ICNHV2SetupFarmColl SetupFarmCollection => Farms;

    public ICNHV2SetupPropertyColl AdditionalSetupProperties => Properties;

    public void WriteCard()
    {
        Card.Save();
    }

    public ICNHV2SetupOperatorColl SetupOperatorCollection => Operators;

    public ICNHV2SetupProductColl SetupProductCollection => Products;

    public ICNHV2SetupTagColl SetupTagCollection => Tags;

    public ICNHV2SetupMarkerColl SetupMarkerCollection => Markers;

    /// <summary>The name of the card's folder.</summary>
    public string CardName => Card is TempCard temp ? temp.Save() : string.Empty;

    /// <summary>No additional interface is offered by a setup card (rval null).</summary>
    public void GetAdditionalInterface(CNHV2DAdditionalInterface interface_type, ref object rval)
    {
        rval = null;
    }

    public string GenerateSUIDstring()
    {
        return V2_SUID.GenerateSUID();
    }
}
