/*
 * Declares a pair of byte-array transforms, one to encrypt and one to decrypt.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.Core.Crypto
{
    public interface ICryptor
	{
		byte[] Encrypt(byte[] input);
		byte[] Decrypt(byte[] input);
	}
}
