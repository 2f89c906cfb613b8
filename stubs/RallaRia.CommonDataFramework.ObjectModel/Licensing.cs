// Stand-in for the licence check of the RallaRia common data framework. It always refuses: no plug-in
// and no feature is licensed, whatever application id it is given (the program's licence checks stay
// in force; see README). Nothing in the program fills its sets of licensed plug-ins and features; tests
// that begin behind the check fill them by reflection in a child process of their own.
using System;

namespace RallaRia.CommonDataFramework.ObjectModel.Licensing
{
    public enum LicenseFeature
    {
        Cloudsteer,
        Guidance,
        EngineersInterfaceCheck,
        SurfaceWaterManagement,
        Prescriptions,
        RateProductDetails,
        JobsAndOperators,
        JobNotes,
        JobInstructions,
        Jobs,
        Profile,
        ANAA2010013
    }

    public sealed class LicenseManager
    {
        public static LicenseManager Instance { get; } = new LicenseManager();

        private LicenseManager()
        {
        }

        /// <summary>The id of the host application; empty until Initialize is called.</summary>
        public Guid ApplicationId { get; private set; }

        public void Initialize(Guid applicationId) => ApplicationId = applicationId;

        private readonly System.Collections.Generic.HashSet<string> licensedPlugins = new System.Collections.Generic.HashSet<string>();

        /// <summary>False: there is no licence to grant one (the set stays empty).</summary>
        public bool IsPluginSupported(string pluginName) => licensedPlugins.Contains(pluginName);

        private readonly System.Collections.Generic.HashSet<LicenseFeature> licensedFeatures = new System.Collections.Generic.HashSet<LicenseFeature>();

        /// <summary>False: there is no licence to grant one (the set stays empty).</summary>
        public bool IsFeatureSupported(LicenseFeature feature) => licensedFeatures.Contains(feature);
    }

    public class LicenseRequiredException : Exception
    {
        public LicenseRequiredException(string message) : base(message)
        {
        }

        public LicenseRequiredException(LicenseFeature feature) : base($"A licence for {feature} is required.")
        {
            Feature = feature;
        }

        public LicenseFeature? Feature { get; }
    }
}
