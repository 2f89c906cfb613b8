// Written for 026 (defined nowhere in the source): the model creators that the display factories make.
// A card is accepted up to the RCD version of its display (DisplayInfo.GlobalVersion: GS2 1800 1.0,
// GS2 2600 2.0, previous GS3 2630 2.0, current GS3 2630, its cooperator layout and Command Center 3.0).
using System;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.ModelCreators
{
    public class CommonRcdModelCreator : ModelCreator
    {
        public CommonRcdModelCreator(string cardPath, DisplayInfo displayInfo, Guid hostId, Guid appId, bool throwLicensingErrors, bool doCaching)
            : base(cardPath, displayInfo, hostId, appId, throwLicensingErrors, doCaching)
        {
        }

        protected override int MinMajor
        {
            get { return 1; }
        }

        protected override int MinMinor
        {
            get { return 0; }
        }

        protected override int MaxMajor
        {
            get { return CurrentDisplayInfo.GlobalVersion.Major; }
        }

        protected override int MaxMinor
        {
            get { return CurrentDisplayInfo.GlobalVersion.Minor; }
        }
    }

    /// <summary>The model creator of the GS3 2630's profile cards.</summary>
    public class GS3_2630_RcdModelCreator : CommonRcdModelCreator
    {
        public GS3_2630_RcdModelCreator(string cardPath, DisplayInfo displayInfo, Guid hostId, Guid appId, bool throwLicensingErrors, bool doCaching)
            : base(cardPath, displayInfo, hostId, appId, throwLicensingErrors, doCaching)
        {
        }
    }
}
