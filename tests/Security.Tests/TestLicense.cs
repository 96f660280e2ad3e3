using System;
using System.Globalization;
using System.Text;
using TrackIt.Utility.Encryption;

namespace TrackIt.Core.Licensing.Tests
{
	/// <summary>
	/// Builds a license the way its issuer does: the XML of licenseItem name/value pairs, encrypted
	/// with the project's own Cryptography and given as Base64 text.
	/// </summary>
	internal static class TestLicense
	{
		public const string EncryptionKey = "LICENSE_ENCRYPTION_KEY";

		public static string Encrypt(params string[] namesAndValues)
		{
			StringBuilder xml = new StringBuilder("<license>");
			for (int i = 0; i < namesAndValues.Length; i += 2)
			{
				xml.Append("<licenseItem name=\"" + namesAndValues[i] + "\" value=\"" + namesAndValues[i + 1] + "\"/>");
			}
			xml.Append("</license>");
			return Cryptography.Encrypt(xml.ToString(), EncryptionKey, EncryptionKey).ContentToBase64String();
		}

		public static License Build(params string[] namesAndValues)
		{
			return new LicenseBuilder().BuildLicense(Encrypt(namesAndValues));
		}

		public static string Date(DateTime date)
		{
			return date.ToString(LicenseConstants.DefaultShortDateFormat, CultureInfo.InvariantCulture);
		}
	}
}
