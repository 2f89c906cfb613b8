// Stand-in for the licence check that the form calls and that is defined nowhere: it asks Teltano.LicenseSystem,
// whose client (stubs/AgroCADBaselib) always refuses, so the program ends.
using System;
using Teltano;

namespace Seeding_Cleaner {
    internal static class Utils {
        /// <summary>
        /// Licence check of the program for the product named by its switch ("/AGROCAD"): asks for the login
        /// through Teltano.LicenseSystem; without a session the login is refused and the program ends.
        /// </summary>
        internal static void ChecaLogin(string product) {
            LicenseSystem.StartLicenseSystem(product.TrimStart('/'));
            if (!LicenseSystem.CheckLogin())
                Environment.Exit(1);
        }
    }
}
