using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models
{
    /// <summary>
    /// A display model a card is read or written for: the display's name, the layout of its card
    /// and the version of its global files (whose major part picks the schemas). The known displays
    /// are the static instances, which callers compare by reference.
    /// </summary>
    public class DisplayInfo
    {
        public static readonly DisplayInfo Current_GS2_1800 = new DisplayInfo(DisplayName.GS2_1800, CardModelType.Rcd, new Version(1, 0));
        public static readonly DisplayInfo Current_GS2_2600 = new DisplayInfo(DisplayName.GS2_2600, CardModelType.Rcd, new Version(2, 0));
        public static readonly DisplayInfo Previous_GS3_2630 = new DisplayInfo(DisplayName.GS3_2630, CardModelType.RcdProfile, new Version(2, 0));
        public static readonly DisplayInfo Current_GS3_2630 = new DisplayInfo(DisplayName.GS3_2630, CardModelType.RcdProfile, new Version(3, 0));
        public static readonly DisplayInfo Current_GS3_2630_Cooperator = new DisplayInfo(DisplayName.GS3_2630_Cooperator, CardModelType.RcdHashedProfile, new Version(3, 0));
        public static readonly DisplayInfo Current_Command_Center = new DisplayInfo(DisplayName.Command_Center, CardModelType.RcdProfile, new Version(3, 0));

        public DisplayInfo(DisplayName displayName, CardModelType cardModelType, Version globalVersion)
        {
            DisplayName = displayName;
            CardModelType = cardModelType;
            GlobalVersion = globalVersion;
        }

        public DisplayName DisplayName { get; private set; }

        public CardModelType CardModelType { get; private set; }

        public Version GlobalVersion { get; private set; }

        public override string ToString()
        {
            return string.Format("{0} ({1}, {2})", DisplayName, CardModelType, GlobalVersion);
        }
    }
}
