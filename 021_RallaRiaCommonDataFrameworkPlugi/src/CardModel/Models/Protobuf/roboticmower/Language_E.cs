/*
 * Defines Language_E, a protobuf-net enumeration of sixteen languages numbered 0 to 15 without
 * gaps. Each ProtoEnum attribute repeats its member's name and value. Only the integer goes on the
 * wire, so the numbers here fix which language each stored value means.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    
    [global::ProtoBuf.ProtoContract(Name=@"Language_E")]
    public enum Language_E
    {
            
        /// <summary>
        /// LANGUAGE_ENGLISH is 0, so default(Language_E) and any Language_E field that is never
        /// assigned resolve to English.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"LANGUAGE_ENGLISH", Value=0)]
        LANGUAGE_ENGLISH = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LANGUAGE_GERMAN", Value=1)]
        LANGUAGE_GERMAN = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LANGUAGE_ITALIAN", Value=2)]
        LANGUAGE_ITALIAN = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LANGUAGE_DUTCH", Value=3)]
        LANGUAGE_DUTCH = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LANGUAGE_FRENCH", Value=4)]
        LANGUAGE_FRENCH = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LANGUAGE_SWEDISH", Value=5)]
        LANGUAGE_SWEDISH = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LANGUAGE_NORWEGIAN", Value=6)]
        LANGUAGE_NORWEGIAN = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LANGUAGE_DANISH", Value=7)]
        LANGUAGE_DANISH = 7,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LANGUAGE_FINNISH", Value=8)]
        LANGUAGE_FINNISH = 8,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LANGUAGE_SPANISH", Value=9)]
        LANGUAGE_SPANISH = 9,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LANGUAGE_CZECH", Value=10)]
        LANGUAGE_CZECH = 10,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LANGUAGE_POLISH", Value=11)]
        LANGUAGE_POLISH = 11,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LANGUAGE_ESTONIAN", Value=12)]
        LANGUAGE_ESTONIAN = 12,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LANGUAGE_SLOVENIAN", Value=13)]
        LANGUAGE_SLOVENIAN = 13,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LANGUAGE_LATVIAN", Value=14)]
        LANGUAGE_LATVIAN = 14,
            
        /// <summary>
        /// LANGUAGE_LITHUANIAN at 15 is the last value. A new language needs an unused number such
        /// as 16, because reusing an existing number would change the meaning of data already
        /// written with it.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"LANGUAGE_LITHUANIAN", Value=15)]
        LANGUAGE_LITHUANIAN = 15
    }
}
