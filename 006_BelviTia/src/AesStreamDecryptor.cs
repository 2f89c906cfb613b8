/*
 * Reads a framed header from the stream, unmasks it, and takes an AES IV and key from it. It then
 * copies the rest of the stream into a new MemoryStream. Two leading flag bytes decide whether
 * that copy is decrypted and whether it goes through CryptoHelpers.w. The caller gets the copy
 * rewound to position 0.
 */
using BelviTia;
using System.IO;
using System.Security.Cryptography;

internal class AesStreamDecryptor
{
	public static MemoryStream DecryptStream(Stream source)
	{
		BinaryReader reader = new BinaryReader(source);
		Aes aes = Aes.Create();
		bool isEncrypted = reader.ReadBoolean();
		bool isCompressed = reader.ReadBoolean();
		int headerLength = reader.ReadUInt16();
		byte[] header = new byte[headerLength];
		reader.Read(header, 0, headerLength);
		byte[] mask = new byte[4];
		reader.Read(mask, 0, 4);
		for (int i = 0; i < headerLength; i++)
		{
			// Header byte i is XORed with mask byte i % 4, so a 6-byte header uses mask bytes 0,
			// 1, 2, 3, 0, 1.
			header[i] = (byte)(header[i] ^ mask[i % 4]);
		}
		BinaryReader binaryReader = new BinaryReader(new MemoryStream(header, writable: false));
		binaryReader.ReadString();
		binaryReader.ReadBoolean();
		int ivLength = binaryReader.ReadByte();
		byte[] iv = new byte[ivLength];
		binaryReader.Read(iv, 0, ivLength);
		aes.IV = iv;
		int keyLength = binaryReader.ReadByte();
		byte[] key = new byte[keyLength];
		binaryReader.Read(key, 0, keyLength);
		aes.Key = key;
		MemoryStream memoryStream = new MemoryStream();
		if (isEncrypted)
		{
			using (CryptoStream cryptoStream = new CryptoStream(source, aes.CreateDecryptor(), CryptoStreamMode.Read))
			{
				if (isCompressed)
				{
					CryptoHelpers.w(cryptoStream, memoryStream);
				}
				else
				{
					CopyStream(cryptoStream, memoryStream);
				}
			}
		}
		else if (isCompressed)
		{
			CryptoHelpers.w(source, memoryStream);
		}
		else
		{
			CopyStream(source, memoryStream);
		}
		// Without this rewind the caller's first read would start at the end and return nothing.
		memoryStream.Position = 0L;
		return memoryStream;
	}

	private static void CopyStream(Stream source, Stream destination)
	{
		byte[] buffer = new byte[4096];
		int bytesRead;
		while ((bytesRead = source.Read(buffer, 0, buffer.Length)) > 0)
		{
			destination.Write(buffer, 0, bytesRead);
		}
	}
}
