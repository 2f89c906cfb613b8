using System.Collections.Generic;

namespace AGAreaManager
{
    /// <summary>
    /// Result of the AREAS form: RETURN 0 exit, 1 register a new limit, 2 draw the selected boundaries
    /// (LBoundaries, with their LDescriptions).
    /// </summary>
    public class AREA_RET
    {
        public int RETURN;
        public List<List<Teltano.FieldData.Point>> LBoundaries;
        public List<string> LDescriptions;
    }
}
