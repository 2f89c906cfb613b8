/*
 * Holds state shared by the import form: a cached license check, the result object an import
 * returns, and static settings and attribute names that every IMPORT instance sees.
 */
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.Representation.UnitSystem;
using Newtonsoft.Json;
using NetTopologySuite.IO;
using System.Collections.Generic;
using System.Net.Security;
using System.Windows.Forms;
using Teltano.IXRAREX;
using Teltano.GeoAPI;
using Teltano.GeoJson;
using Teltano.ISOXML;
using Teltano.WELBEBEX;
using Teltano.JD;
using Teltano.Shapefile;
using Teltano.PRIVEREX;
using static AgGateway.ADAPT.ApplicationDataModel.Common.ProductRate;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ToolBar;

namespace AGInterfaces
{
    #region AUXILIARY

    internal class Licensing
    {
        internal static bool authorized { get; private set; }
        /// <summary>
        /// Asks the license provider only while authorized is false; once a check succeeds, later
        /// calls return true without calling the provider, whatever feature is passed.
        /// </summary>
        internal static bool ValidateFeature(string feature)
        {
            if (!authorized)
            {
                authorized = Teltano.Licensing.LicenseProvider.ValidateFeature(feature);
            }
            return authorized;
        }
    }
    #endregion
    /// <summary>
    /// Starts with RETURN set to 0 and an empty, non-null Featuresets list.
    /// </summary>
    public class IMPORT_RET
    {
        public int RETURN = 0;
        public List<Featureset> Featuresets = new List<Featureset>();
    }
    public partial class IMPORT : Form
    {        
        /// <summary>
        /// Static, so every IMPORT form shares this value.
        /// </summary>
        static string _lastFolder = "";
        /// <summary>
        /// Read from Program once, when IMPORT's static fields are initialized.
        /// </summary>
        static System.Globalization.DateTimeFormatInfo _dateFormatInfo = Program._dateFormatInfo;
        static string lang = "en";
        static internal string SIGNAL_ATT = "Signal_Type";
        static internal string MACHINE_ATT = "MACHINE";
        static internal string ELEVATION_ATT = "Elevation";
        static internal string RATETARGET_ATT = "Rate_Target";
        static internal string RATEACTUAL_ATT = "Rate_Actual";
        internal static bool _CS_ALLOWED = false;
        internal static bool _CS_CHECKED = false;
        internal static int _percent = 100;
        internal static List<List<string>> _LATTs = new List<List<string>>();
        internal static bool _ATTsShow = true;
    }
}
