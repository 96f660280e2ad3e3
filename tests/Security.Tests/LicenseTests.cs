/*
 * Checks License itself on built licenses: expiry and validity, the item names, date items,
 * duplicate items, number and text items, the summary text, and the parsing of date and blank
 * values.
 */
using System;
using TrackIt.Framework.ErrorHandling;
using Xunit;

namespace TrackIt.Core.Licensing.Tests
{
	public class LicenseTests
	{
		/// <summary>
		/// An enterprise license that expired on 01/31/2026, with X given twice.
		/// </summary>
		private static License BuildExpiredLicense()
		{
			// PATCH takes a date as its value, which the date-item test reads back as
			// ValidFromDate.
			return TestLicense.Build("COMPANYNAME", "Acme", "PRODUCT", "E", "EXPIRATIONDATE", "01/31/2026", "NAMEDUSERS", "25",
				"X", "5", "X", "0", "PATCH", "12/31/2030", "KBDATE", "03/01/2026", "DASHBOARD", "1");
		}

		[Fact]
		public void ExpiredLicense_IsInvalidAndItsReportWarns()
		{
			License license = BuildExpiredLicense();

			// An expiry in the past makes IsValid false and Validate throw InvalidLicense. The
			// report then opens with a blank line and a warning but still lists the items.
			Assert.True(license.IsLicenseExpired());
			Assert.False(license.IsValid);
			LicensingException invalid = Assert.Throws<LicensingException>(() => license.Validate());
			Assert.Same(LicensingErrorCode.InvalidLicense, invalid.ErrorCode);
			Assert.StartsWith(Environment.NewLine + "*** WARNING: Invalid license!", license.ToString());
			Assert.Contains("\tNAMEDUSERS = 25", license.ToString());
		}

		[Fact]
		public void LicenseItemsNames_HoldsTheItemsThatTheBuilderAdds()
		{
			License license = BuildExpiredLicense();

			// The expected names are in alphabetical order. They include the four defaults the
			// enterprise builder adds, and X appears only once.
			Assert.Equal(new string[] { "DASHBOARD", "EVENTPOLICYLOCATION", "KBDATE", "MAXIMUMERMPOLICYCOUNT", "NAMEDUSERS", "PATCH",
				"PUBLICGRIDVIEWCOUNT", "SKILLSROUTELOCATION", "X" }, license.LicenseItemsNames.ToArray());
		}

		[Fact]
		public void GetLicenseItem_OfADateItem_AnswersAsTheLicenseDoes()
		{
			License license = BuildExpiredLicense();

			Assert.True(license.IsItemLicensed(LicenseItemName.Patch));
			Assert.True(license.GetLicenseItem(LicenseItemName.Patch).IsLicensed);
			// Item lookup ignores case, so "patch" finds PATCH, and an unknown name gives null.
			Assert.Equal(new DateTime(2030, 12, 31), license.GetLicenseItem("patch").ValidFromDate);
			Assert.Null(license.GetLicenseItem("NOSUCHITEM"));
		}

		[Fact]
		public void DuplicateItem_OverridesTheValueAndItsLicensing()
		{
			License license = BuildExpiredLicense();

			// The second X value of 0 replaces 5, so the item counts 0, is unlicensed and is
			// starred in the report.
			Assert.Equal("0", license.GetLicenseItem("X").Value);
			Assert.Equal(0, license.GetLicenseItemQuantity("X"));
			Assert.False(license.IsItemLicensed("X"));
			Assert.Contains("\t* X = 0", license.ToString());
		}

		[Fact]
		public void GetLicenseItemQuantity_OfATextItem_ThrowsInvalidArgumentType()
		{
			License license = TestLicense.Build("PRODUCT", "S", "EXPIRATIONDATE", TestLicense.Date(DateTime.Today.AddYears(1)), "SPELL", "YES");

			// Asking a text item for a quantity throws the framework's InvalidArgumentType code,
			// filled with Number and String. An unknown item gives NoQuantity, and a null name
			// reads as unlicensed rather than throwing.
			LicensingException exception = Assert.Throws<LicensingException>(() => license.GetLicenseItemQuantity(LicenseItemName.SpellChecking));
			Assert.Same(ErrorCode.InvalidArgumentType, exception.ErrorCode);
			Assert.Equal("Invalid argument type. Expected: Number, found: String", exception.Message);
			Assert.Equal(LicenseConstants.NoQuantity, license.GetLicenseItemQuantity("NOSUCHITEM"));
			Assert.False(license.IsItemLicensed((string)null));

			// A later text value replaces an earlier number, so the item is text and the quantity
			// call throws.
			License overridden = TestLicense.Build("PRODUCT", "S", "EXPIRATIONDATE", TestLicense.Date(DateTime.Today.AddYears(1)), "SPELL", "2", "SPELL", "YES");
			Assert.Throws<LicensingException>(() => overridden.GetLicenseItemQuantity(LicenseItemName.SpellChecking));
		}

		[Fact]
		public void GetLicenseSummaryInfo_ListsCompanySerialTypeAndExpiration()
		{
			License license = TestLicense.Build("COMPANYNAME", "Acme", "SERIALNUMBER", "TI-42", "PRODUCT", "P",
				"EXPIRATIONDATE", TestLicense.Date(DateTime.Today.AddYears(1)));

			// The summary has four lines, each ending in NewLine, with the expiration in the
			// current culture's short date format.
			Assert.Equal("Company: Acme" + Environment.NewLine + "Serial Number: TI-42" + Environment.NewLine + "License Type: Professional"
				+ Environment.NewLine + "Expiration: " + DateTime.Today.AddYears(1).ToShortDateString() + Environment.NewLine, license.GetLicenseSummaryInfo());
			// A license with no start date gives an empty from-date text.
			Assert.Equal(string.Empty, license.ValidFromDateAsString);
		}

		[Fact]
		public void DateAndBlankValues_ReadZeroAndTheBlankDateAsNoDate()
		{
			// Zero and the blank-date constant both read as NoDate, and unparsable text throws
			// FormatException. For blanks, EmptyDate and an empty string count as blank but "0"
			// does not.
			Assert.Equal(LicenseConstants.NoDate, License.GetDateValueFromString("0"));
			Assert.Equal(LicenseConstants.NoDate, License.GetDateValueFromString(LicenseConstants.DefaultBlankDateValue));
			Assert.Equal(new DateTime(2026, 1, 31), License.GetDateValueFromString("01/31/2026"));
			Assert.Throws<FormatException>(() => License.GetDateValueFromString("someday"));
			Assert.True(License.IsBlankValue(LicenseConstants.EmptyDate));
			Assert.True(License.IsBlankValue(""));
			Assert.False(License.IsBlankValue("0"));
		}
	}
}
