/*
 * Exposes a StartUp flag that always reads true; anything assigned to it is discarded.
 */
namespace vdxFcnv
{
    public static class Dump
    {
        public static bool StartUp
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
    }
}
