/*
 * Shared licensing constants: the XML element and attribute names and the header item names the
 * builder matches, the sentinel dates and blank markers used when parsing values, the fixed
 * culture and date pattern for date text, and the default values filled in for missing items.
 */
using System;
using System.Globalization;

namespace TrackIt.Core.Licensing
{
	public static class LicenseConstants
	{
		public const string LicenseLocatorId = "License";

		public static readonly string MaximumERMPolicyCountDefaultForEnterpriseAndDemo = "999";
		public const string LicenseValueSeparator = " = ";

		public const string OneValue = "1";
		public const string ZeroValue = "0";
		public const int NoQuantity = 0;

		/// <summary>
		/// Marks a license that never expires; ValidToDateDefined is false only for this exact
		/// value.
		/// </summary>
		public static readonly DateTime DoesNotExpire = new DateTime(1899, 12, 30);
		/// <summary>
		/// Tick zero, used for dates that were never set; it is distinct from DoesNotExpire.
		/// </summary>
		public static readonly DateTime NoDate = new DateTime(0);

		public const string DefaultBlankDateValue = "12/30/1899";
		public const string EmptyDate = "/  /";

		public const string DefaultShortDateFormat = "MM/dd/yyyy";

		public static readonly CultureInfo LicenseFormatCultureInfo = CultureInfo.GetCultureInfo("en-US");

		public const string ProductTypeName = "PRODUCT";
		public const string SerialNumberName = "SERIALNUMBER";
		public const string CompanyNameName = "COMPANYNAME";
		public const string SupportExpiresName = "SUPPORTEXPIRES";
		public const string SupportPlanName = "SUPPORTPLAN";
		public const string ExpirationDateName = "EXPIRATIONDATE";
		public const string UserSyncConnectorsName = "USERSYNCCONNECTORS";
		public const string IsDemoLicenseName = "ISDEMO";
		public const string LicenseTypeName = "LICENSETYPE";

		public const string LicenseItemNodeName = "licenseItem";

		public const string NameAttributeName = "name";
		public const string ValueAttributeName = "value";

		public const string PublicGridViewCountForEnterpriseAndDemo = "99";
	}
}
