/*
 * Declares generic conversion of objects to byte arrays and back, reading either bytes or a file.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin
{
    public interface ISerializerBytes
    {
        #region Interface Methods

        T DeserializeFromFile<T>(string filePath);

        T Deserialize<T>(byte[] bytes);

        byte[] Serialize<T>(T objectToSerialize);

        #endregion Interface Methods
    }
}
