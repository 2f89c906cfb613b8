/*
 * Translates the protobuf session enum for working-state sources into the framework's
 * WorkingStateSource. It is an extension on the nullable protobuf type, so a possibly absent field
 * can be converted directly. Null and WSS_UNKNOWN both become Undefined. WSS_SCV1 through
 * WSS_SCV16 map by number to Switch1 through Switch16. The PTO, implement switch, three-point
 * hitch and Accudepth values each map one-to-one. Any other enum value throws
 * NotSupportedException, so a protobuf member without a case here makes conversion of that value
 * fail at runtime.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using corePB = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Extensions
{
    public static class WorkingStateSourceExtensions
    {
        public static WorkingStateSource ToCdf(this corePB.EWorkingStateSource? workingStateSource)
        {
            // A missing field is treated the same as WSS_UNKNOWN rather than as an error.
            if (!workingStateSource.HasValue)
            {
                return WorkingStateSource.Undefined;
            }

            if (workingStateSource.HasValue)
            {
                // Only non-null values reach this switch, so each case compares a real enum value
                // against its constant.
                switch (workingStateSource)
                {
                    case corePB.EWorkingStateSource.WSS_UNKNOWN:
                        return WorkingStateSource.Undefined;

                    case corePB.EWorkingStateSource.WSS_MANUAL:
                        return WorkingStateSource.Manual;

                    case corePB.EWorkingStateSource.WSS_AUTO:
                        return WorkingStateSource.Auto;

                    // Switch numbering carries over directly, e.g. WSS_SCV7 becomes Switch7 and
                    // WSS_SCV16 becomes Switch16.
                    case corePB.EWorkingStateSource.WSS_SCV1:
                        return WorkingStateSource.Switch1;

                    case corePB.EWorkingStateSource.WSS_SCV2:
                        return WorkingStateSource.Switch2;

                    case corePB.EWorkingStateSource.WSS_SCV3:
                        return WorkingStateSource.Switch3;

                    case corePB.EWorkingStateSource.WSS_SCV4:
                        return WorkingStateSource.Switch4;

                    case corePB.EWorkingStateSource.WSS_SCV5:
                        return WorkingStateSource.Switch5;

                    case corePB.EWorkingStateSource.WSS_SCV6:
                        return WorkingStateSource.Switch6;

                    case corePB.EWorkingStateSource.WSS_SCV7:
                        return WorkingStateSource.Switch7;

                    case corePB.EWorkingStateSource.WSS_SCV8:
                        return WorkingStateSource.Switch8;

                    case corePB.EWorkingStateSource.WSS_SCV9:
                        return WorkingStateSource.Switch9;

                    case corePB.EWorkingStateSource.WSS_SCV10:
                        return WorkingStateSource.Switch10;

                    case corePB.EWorkingStateSource.WSS_SCV11:
                        return WorkingStateSource.Switch11;

                    case corePB.EWorkingStateSource.WSS_SCV12:
                        return WorkingStateSource.Switch12;

                    case corePB.EWorkingStateSource.WSS_SCV13:
                        return WorkingStateSource.Switch13;

                    case corePB.EWorkingStateSource.WSS_SCV14:
                        return WorkingStateSource.Switch14;

                    case corePB.EWorkingStateSource.WSS_SCV15:
                        return WorkingStateSource.Switch15;

                    case corePB.EWorkingStateSource.WSS_SCV16:
                        return WorkingStateSource.Switch16;

                    // Front and rear positions stay distinct for both PTO and three-point hitch;
                    // none of these sources are merged.
                    case corePB.EWorkingStateSource.WSS_REAR_PTO:
                        return WorkingStateSource.RearPto;

                    case corePB.EWorkingStateSource.WSS_FRONT_PTO:
                        return WorkingStateSource.FrontPto;

                    case corePB.EWorkingStateSource.WSS_IMP_SWITCH:
                        return WorkingStateSource.ImpSwitch;

                    case corePB.EWorkingStateSource.WSS_REAR_3PT_HITCH:
                        return WorkingStateSource.RearThreePointHitch;

                    case corePB.EWorkingStateSource.WSS_FRONT_3PT_HITCH:
                        return WorkingStateSource.FrontThreePointHitch;

                    case corePB.EWorkingStateSource.WSS_ACCUDEPTH:
                        return WorkingStateSource.Accudepth;

                    // Reached for any numeric enum value without a named case here, such as an
                    // integer cast to EWorkingStateSource. The exception stops conversion of that
                    // value instead of mapping it to Undefined.
                    default:
                        throw new NotSupportedException();
                }
            }

            throw new NotSupportedException();
        }
    }
}
