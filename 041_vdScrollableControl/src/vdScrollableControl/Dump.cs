namespace vdScrollableControl
{
    /// <summary>
    /// Dump and startup.
    /// </summary>
    public static class Dump
    {
        /// <summary>
        /// Always true; assigned values are ignored.
        /// </summary>
        public static bool StartUp
        {
            get
            {
                // No field backs this property, so every read returns true regardless of any
                // earlier assignment.
                return true;
            }
            set
            {
            }
        }
    }
}
