using System;
using System.Text;

namespace TrackIt.Utility.Encryption
{
	/// <summary>
	/// The bytes that Cryptography gives: cipher bytes from Encrypt, plain bytes from Decrypt.
	/// </summary>
	public class SymmetricCryptoData
	{
		private byte[] _content;

		public SymmetricCryptoData(byte[] content)
		{
			_content = content;
		}

		public string ContentToString()
		{
			return Encoding.UTF8.GetString(_content);
		}

		public string ContentToBase64String()
		{
			return Convert.ToBase64String(_content);
		}
	}
}
