/*
 * Turns a tillage info message into a user-defined type instance. The description becomes the
 * name, and the message's type identifier becomes the Id, or a freshly generated Id is used when
 * the identifier is absent.
 */
using RallaRia.CommonDataFramework.ObjectModel.Representation;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers
{
    /// <summary>
    /// Mapper to map Protobuf TillageInfo message to Cdf UserDefinedTypeInstance
    /// </summary>
    public class TillageInfoMapper : ITillageInfoMapper
    {
        #region Public Methods
        /// <summary>
        /// Maps ProtoTillageInfo into UserTypeDefinedInstance
        /// </summary>
        /// <param name="tillageInfo">ProtoBuf generated type</param>
        /// <returns>UserTypeDefinedInstance</returns>
        public UserDefinedTypeInstance Map(TillageInfo tillageInfo)
        {
            Guid guid = Guid.NewGuid();
            // A null identifier gives a random Id, so mapping the same message twice gives
            // different Ids. A non-null but malformed string makes Guid.Parse throw
            // FormatException.
            if (tillageInfo.tillage_type_uuid != null)
            {
                guid = Guid.Parse(tillageInfo.tillage_type_uuid);
            }

            return new UserDefinedTypeInstance
            {
                Name = tillageInfo.tillage_type_description,
                Id = guid,
            };
        }

        #endregion
    }
}
