/*
 * Wraps a single optional identifier string as its own protobuf message.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab
{
    [global::ProtoBuf.ProtoContract(Name=@"WhiteCertificateId")]
    public class WhiteCertificateId : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Written length-prefixed under tag 1; null omits it, while an empty string is still
        /// written.
        /// </summary>
        private string _white_certificate_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"white_certificate_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string white_certificate_id
        {
            get { return _white_certificate_id; }
            set { _white_certificate_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
