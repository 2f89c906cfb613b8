/*
 * Plain result holder carrying a string list, an integer code and a string, CS, that starts empty.
 */
using System.Collections.Generic;

namespace Teltano.Shapefile
{
    public class SHPREADER_RET
    {
        public List<string> LFiles = new List<string>();
        public int RETURN;
        public string CS = string.Empty;
    }
}
