/*
 * Models a marker with a settable name and latch flag, a read-only SUID, and a property collection
 * exposed as pVal.
 */
namespace BelviTia
{
    public interface ICNHV2SetupMarker
    {

        [System.ComponentModel.Description("property Name")]
        string Name
        {
	        get;
            set;
        }

        [System.ComponentModel.Description("property Name")]
        string SUID
        {
            get;
        }

        [System.ComponentModel.Description("Marks are either Latched or Momentary. Latched marks will repeat until the button is pressed again, momentary will only happen once per press.")]
        bool IsLatched
        {
	        get;
            set;
        }

        /// <summary>
        /// Getter only, so the collection itself cannot be replaced through this interface.
        /// </summary>
        [System.ComponentModel.Description("property pVal")]
        ICNHV2SetupPropertyColl pVal
        {
	        get;
        }
    }
}
