/*
 * Models a setup farm that is linked to a grower and holds a collection of fields. The grower link
 * is written as a whole object through the set-only SetupGrower, and is read back only as the
 * GrowerName and GrowerSUID strings.
 */
namespace BelviTia
{
    public interface ICNHV2SetupFarm
    {
        [System.ComponentModel.Description("Collection of additional setup properties, if any")]
        ICNHV2SetupPropertyColl AdditionalSetupProperties
        {
	        get;
        }

        [System.ComponentModel.Description("Name of the setup grower linked to this setup farm")]
        string GrowerName
        {
	        get;
        }

        [System.ComponentModel.Description("SUID of the setup grower linked to this setup farm")]
        string GrowerSUID
        {
	        get;
        }

        [System.ComponentModel.Description("Setup Farm Name")]
        string Name
        {
            get;

            set;
        }

        [System.ComponentModel.Description("Collection of setup fields linked to this setup farm")]
        ICNHV2SetupFieldColl SetupFieldCollection
        {
	        get;
        }

        /// <summary>
        /// Write-only, with no getter. Code that needs the linked grower object can look it up by
        /// GrowerSUID with IsGrowerInColl on the card's grower collection.
        /// </summary>
        [System.ComponentModel.Description("Sets the GrowerName and GrowerSUID to the Name and SUID of the given Setup Grower")]
        ICNHV2SetupGrower SetupGrower
        {
	        set;
        }
 
        [System.ComponentModel.Description("Setup Farm SUID")]
         string SUID
        {
	        get;
        }        
   }
}
