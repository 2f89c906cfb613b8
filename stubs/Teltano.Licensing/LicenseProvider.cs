// Stand-in for the licence component Teltano.Licensing (outside code, no licence to be had).
// It always refuses: ValidateFeature returns false, autorized stays false and exception tells why.
using System;

namespace Teltano.Licensing
{
    public static class LicenseProvider
    {
        /// <summary>Set by ValidateFeature when a feature is refused; callers throw or show it.</summary>
        /// Kept per thread, so that a check made on one thread doesn't change what another reads after its own.
        public static Exception exception { get => _exception; private set => _exception = value; }
        [ThreadStatic] static Exception _exception;

        /// <summary>Whether the last check passed; never true here.</summary>
        public static bool autorized { get; private set; }

        public static void Initialize(string secret, string path = "")
        {
            autorized = false;
            exception = new UnauthorizedAccessException("No licence is installed.");
        }

        public static bool ValidateFeature(string feature, string[] args = null)
        {
            autorized = false;
            exception = new UnauthorizedAccessException("Feature " + feature + " is not licensed.");
            return false;
        }
    }

    public static class Licensing
    {
        public static bool authorized { get; private set; }

        public static bool ValidateFeature(string feature)
        {
            authorized = LicenseProvider.ValidateFeature(feature);
            return authorized;
        }
    }
}
