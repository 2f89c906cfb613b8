/*
 * Builds a `Gin` named after the module's gin id, or returns null when the module is null or the
 * id is empty.
 */
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.HidExtractor.Import
{
    public class GinMapper : IGinMapper
    {
        public Gin Map(HidModule hidModule)
        {
            string ginName = hidModule?.GinId;

            if ( string.IsNullOrEmpty(ginName) )
                return null;

            return new Gin { Name = hidModule.GinId };
        }

    }

}
