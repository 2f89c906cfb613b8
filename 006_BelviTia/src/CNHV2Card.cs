using BelviTia;

/// <summary>
/// A card opened for reading (ICNHV2Card), over a DataCard: its farms with their fields, and its
/// growers, products, operators, tags and markers, each read from the card's setup files when first
/// asked for; its tasks are those of all its fields. It stands behind CNHV2ClassFactory's licence
/// check, which refuses every key.
/// </summary>
internal class CNHV2Card : ICNHV2Card
{
    protected DataCard Card;
    protected FarmList Farms;
    protected PropertyBag Properties = new PropertyBag();

    public CNHV2Card()
    {
    }

    public CNHV2Card(DataCard card)
    {
        Card = card;
    }

    public void OpenCard(string card_path)
    {
        Card = new DataCard(card_path);
        Farms = null;
    }

    public ICNHV2GrowerColl GrowerCollection
    {
        get
        {
            GrowerList list = new GrowerList();
            GrowerSetupFile file = Card.GetSettings();
            for (int i = 0; file != null && i < file.GetRecordCount(); i++)
            {
                list.c(new GrowerSource(file.GetGrowerAt(i)));
            }
            return list;
        }
    }

    public ICNHV2FarmColl FarmCollection
    {
        get
        {
            if (Farms == null)
            {
                Farms = new FarmList();
                int count = Card.GetRecordCount();
                for (int i = 0; i < count; i++)
                {
                    Farms.c(new FarmSource(Card.GetRecord(i)));
                }
            }
            return Farms;
        }
    }

    public ICNHV2PropertyColl AdditionalProperties => Properties;

    /// <summary>The cards this library opens are never archive copies.</summary>
    public bool IsArchived => false;

    public ICNHV2AdditionalObjectsColl AdditionalObjectsCollection => new AdditionalObjectsList();

    public ICNHV2OperatorColl OperatorCollection
    {
        get
        {
            NamedList list = new NamedList();
            OperatorSetupFile file = Card.GetGeometry();
            for (int i = 0; file != null && i < file.GetRecordCount(); i++)
            {
                list.c(new NamedSource(file.GetOperatorAt(i)));
            }
            return list;
        }
    }

    public ICNHV2ProductColl ProductCollection
    {
        get
        {
            ProductList list = new ProductList();
            ProductSetupFile file = Card.GetLayout();
            for (int i = 0; file != null && i < file.GetRecordCount(); i++)
            {
                list.c(new ProductSource(file.GetProductAt(i)));
            }
            return list;
        }
    }

    public ICNHV2TagColl TagCollection
    {
        get
        {
            NamedList list = new NamedList();
            TagSetupFile file = Card.GetTracking();
            for (int i = 0; file != null && i < file.GetRecordCount(); i++)
            {
                list.c(new NamedSource(file.GetTagAt(i)));
            }
            return list;
        }
    }

    public ICNHV2MarkerColl MarkerCollection
    {
        get
        {
            NamedList list = new NamedList();
            MarkerSetupFile file = Card.GetStatistics();
            for (int i = 0; file != null && i < file.GetRecordCount(); i++)
            {
                list.c(new NamedSource(file.GetMarkerAt(i)));
            }
            return list;
        }
    }

    /// <summary>No additional interface is offered by a card (null).</summary>
    public object GetAdditionalInterface(CNHV2DAdditionalInterface interface_type)
    {
        return null;
    }

    public ICNHV2TaskColl TaskCollection
    {
        get
        {
            TaskList tasks = new TaskList();
            foreach (ICNHV2Farm farm in FarmCollection)
            {
                foreach (ICNHV2Field farmField in farm.FieldCollection)
                {
                    foreach (ICNHV2Task task in farmField.TaskCollection)
                    {
                        tasks.c(task);
                    }
                }
            }
            return tasks;
        }
    }
}

/// <summary>The other objects of a card (none are read by this library).</summary>
internal class AdditionalObjectsList : DataCollectionBase<object>, ICNHV2AdditionalObjectsColl
{
}
