/*
 * Turns encoded session text into a LicenseInfo. It decodes the text with COD.Decodifica, repairs
 * uppercase artefacts of that cipher so the result parses as JSON, and parses it with
 * Newtonsoft.Json. It returns null for null, empty or unparsable input.
 */
using Newtonsoft.Json;
using System;
using System.Windows.Forms;

namespace Teltano
{
    class Deserialize
    {
        internal static LicenseSystem.LicenseInfo DeserializeSessionFile(string session)
        {
            if (session == null)
                return null;

            if (string.IsNullOrEmpty(session))
                return null;

            // Decodifica o arquivo
            string DEC = COD.Decodifica(session);

            if (DEC.Contains(@"\U0026"))
                DEC = DEC.Replace(@"\U0026", "&");

            // Caso o arquivo esteja incompleto
            if (DEC.Contains(",\"CHILDLICENSES\":]"))
                DEC = "{" + DEC.Replace(",\"CHILDLICENSES\":]", "}");
            else
            {
                // substitui ",\"CHILDLICENSES\":NULL" por uma lista vazia
                DEC = DEC.Replace(",\"CHILDLICENSES\":NULL", ",\"CHILDLICENSES\":[]");
            }

            // This instance never reaches the caller: the parse either overwrites it or fails and
            // returns null.
            LicenseSystem.LicenseInfo objInfo = new LicenseSystem.LicenseInfo();
            try
            {
                objInfo = JsonConvert.DeserializeObject<LicenseSystem.LicenseInfo>(DEC);
            }
            catch (Exception)
            {
                return null;
            }
            return objInfo;
        }
    }
}
