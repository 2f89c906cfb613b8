/*
 * Converts a nullable protobuf source type into the CDF SourceType. A missing value maps to
 * Undefined, and each listed protobuf constant maps one-to-one to its CDF counterpart.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Extensions
{
    public static class SourceTypeExtensions
    {
        public static SourceType ToCdf(this ESourceType? value)
        {
            if (!value.HasValue)
            {
                return SourceType.Undefined;
            }

            // Switching on the nullable itself works because null was already handled above, so
            // each case compares a present value with one enum constant.
            switch (value)
            {
                case ESourceType.ST_2630:
                    return SourceType.ST2630;
                case ESourceType.ST_GSix:
                    return SourceType.STGSix;
                case ESourceType.ST_BlackBox:
                    return SourceType.STBlackBox;
                case ESourceType.ST_MJD:
                    return SourceType.STMJD;
                case ESourceType.ST_ApexLegacy:
                    return SourceType.STApexLegacy;
                case ESourceType.ST_PDU:
                    return SourceType.STPDU;
                case ESourceType.ST_APP:
                    return SourceType.STAPP;
                case ESourceType.ST_CMServer:
                    return SourceType.STCMServer;
                case ESourceType.ST_MyWork:
                    return SourceType.STMyWork;
                case ESourceType.ST_MTG_Yukon:
                    return SourceType.STMTGYukon;
                case ESourceType.ST_Gen5:
                    return SourceType.STGen5;
                case ESourceType.ST_MTG2Doc:
                    return SourceType.STMTG2Doc;
            }

            // Any protobuf source type without a case here, including ones added later, throws
            // instead of falling back to Undefined.
            throw new NotSupportedException();
        }
    }
}
