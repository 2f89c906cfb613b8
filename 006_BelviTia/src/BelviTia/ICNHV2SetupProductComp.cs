/*
 * Models one mix component as a read-only SUID and a settable amount.
 */
namespace BelviTia
{
    public interface ICNHV2SetupProductComp
    {
        [System.ComponentModel.Description("property SUID")]
        string SUID
        {
	        get;
        }

        [System.ComponentModel.Description("property Amount")]
        double Amount
        {
	        get;
	        set;
        }
    };
}
