using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AGInterfaces
{
    /// <summary>
    /// Export dialog for fields or feature sets (opened by 003's k60EXP). Declared with the signatures its callers use;
    /// its body is still to be written (004's issue).
    /// </summary>
    public partial class EXPORT : Form
    {
        public EXPORT(string secret, int EPSG, List<Teltano.FieldData.Field> fields, bool silent) { throw new NotImplementedException(); }
        public EXPORT(string secret, int EPSG, List<Teltano.GeoAPI.Featureset> featuresets, bool silent) { throw new NotImplementedException(); }
    }
}
