/*
 * Caches a successful licence check: once any feature validates, every later call returns true
 * without asking LicenseProvider again.
 */
using Teltano.Licensing;

namespace Teltano.FieldData
{
    class Licensing
    {
        public Licensing()
        {
            
        }

        internal static bool authorized { get; private set; }
        internal static bool ValidateFeature(string feature)
        {
            if (!authorized)
                authorized = LicenseProvider.ValidateFeature(feature);

            return authorized;
        }

    }
}
