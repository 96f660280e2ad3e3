using System;
using System.Security.Cryptography;
using System.Text;

namespace TrackIt.Utility.Encryption
{
	/// <summary>
	/// AES encryption with the key and the IV derived from the two strings by hashing: SHA-256 gives the
	/// key and MD5 the IV.
	/// </summary>
	public static class Cryptography
	{
		public static SymmetricCryptoData Encrypt(string text, string key, string iv)
		{
			using (Aes aes = CreateAes(key, iv))
			{
				byte[] plain = Encoding.UTF8.GetBytes(text);
				return new SymmetricCryptoData(aes.EncryptCbc(plain, aes.IV));
			}
		}

		/// <summary>
		/// Throws when the text is not Base64, or not cipher text of this key.
		/// </summary>
		public static SymmetricCryptoData Decrypt(string base64, string key, string iv)
		{
			using (Aes aes = CreateAes(key, iv))
			{
				byte[] cipher = Convert.FromBase64String(base64);
				return new SymmetricCryptoData(aes.DecryptCbc(cipher, aes.IV));
			}
		}

		private static Aes CreateAes(string key, string iv)
		{
			Aes aes = Aes.Create();
			aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
			aes.IV = MD5.HashData(Encoding.UTF8.GetBytes(iv));
			return aes;
		}
	}
}
