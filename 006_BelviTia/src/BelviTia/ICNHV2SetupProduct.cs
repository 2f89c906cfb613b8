/*
 * Models a product with identity, form, usage, crop, label data, handling limits, density and
 * package values, application rates and mix data. Every member except SUID and the component
 * collection can be set. Mix components live in ProductMixComponentCollection, where each one is
 * added from another setup product together with an amount.
 */
namespace BelviTia
{
    public interface ICNHV2SetupProduct
    {

        [System.ComponentModel.Description("property SUID")]
        string SUID
        {
	        get;
        }

        [System.ComponentModel.Description("property Name")]
        string Name
        {
	        get;
	        set;
        }	

        [System.ComponentModel.Description("property Form")]
        CNHV2ProductForm Form
        {
	        get;
	        set;
        }	

        [System.ComponentModel.Description("property Usage")]
        CNHV2ProductUsage Usage
        {
	        get;
	        set;
        }

        [System.ComponentModel.Description("property CropID")]
        int CropID
        {
	        get;
	        set;
        }	

        [System.ComponentModel.Description("property EPANumber")]
        string EPANumber
        {
	        get;
	        set;
        }

        [System.ComponentModel.Description("property Manufacturer")]
        string Manufacturer
        {
	        get;
	        set;
        }

        /// <summary>
        /// IsMix and IsFormula are independent settable flags. Nothing in this interface ties IsMix
        /// to whether ProductMixComponentCollection has entries, so code that writes these keeps
        /// them consistent.
        /// </summary>
        [System.ComponentModel.Description("property IsMix")]
        bool IsMix
        {
	        get;
	        set;
        }	

        [System.ComponentModel.Description("property IsFormula")]
        bool IsFormula
        {
	        get;
	        set;
        }	

        [System.ComponentModel.Description("property IsRestricted")]
        bool IsRestricted
        {
	        get;
	        set;
        }	

        [System.ComponentModel.Description("property IsNotificationRequired")]
        bool IsNotificationRequired
        {
	        get;
	        set;
        }	

        [System.ComponentModel.Description("property RequiredBufferDistance")]
        double RequiredBufferDistance
        {
	        get;
	        set;
        }

        [System.ComponentModel.Description("property MaximumWindSpeed")]
        double MaximumWindSpeed
        {
	        get;
	        set;
        }

        [System.ComponentModel.Description("property ProductDensity")]
        double ProductDensity
        {
	        get;
	        set;
        }

        [System.ComponentModel.Description("property SeedPlantDensity")]
        double SeedPlantDensity
        {
	        get;
	        set;
        }

        [System.ComponentModel.Description("property PackageSize")]
        double PackageSize
        {
	        get;
	        set;
        }

        /// <summary>
        /// The default, minimum and maximum rates are separate settable doubles, with no checks
        /// between them in this interface. Any ordering among them is left to the code that writes
        /// them.
        /// </summary>
        [System.ComponentModel.Description("property DefaultApplicationRate")]
        double DefaultApplicationRate
        {
	        get;
	        set;
        }

        [System.ComponentModel.Description("property MinimumApplicationRate")]
        double MinimumApplicationRate
        {
	        get;
	        set;
        }

        [System.ComponentModel.Description("property MaximumApplicationRate")]
        double MaximumApplicationRate
        {
	        get;
	        set;
        }

        /// <summary>
        /// Stored apart from the components' Amount values; nothing here recomputes it when
        /// components are added or removed.
        /// </summary>
        [System.ComponentModel.Description("property MixTotalAmount")]
        double MixTotalAmount
        {
	        get;
	        set;
        }

        /// <summary>
        /// Getter only. Components are added with AddComponent and cleared with RemoveAll on the
        /// returned collection.
        /// </summary>
        [System.ComponentModel.Description("property ProductMixComponentCollection")]
        ICNHV2SetupProductCompColl ProductMixComponentCollection
        {
	        get;
        }
    }
}
