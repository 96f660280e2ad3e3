/*
 * Checks LicenseBuilder by passing names and values in turn to TestLicense.Build. It covers header
 * fields, plain items, the knowledge-base date rule, the defaults each product type adds, and the
 * errors for empty, undecryptable and bad header text.
 */
using System;
using TrackIt.Framework.ErrorHandling;
using Xunit;

namespace TrackIt.Core.Licensing.Tests
{
	public class LicenseBuilderTests
	{
		[Fact]
		public void BuildLicense_ReadsHeaderItemsKnowledgeBaseDateAndEnterpriseOverrides()
		{
			// Six months back, so a knowledge base that runs one year from this date is still
			// current.
			DateTime kbDate = DateTime.Today.AddMonths(-6);
			// SUPPORTPLAN is given as text with a space, and dates go through TestLicense.Date.
			License license = TestLicense.Build(
				"COMPANYNAME", "Acme", "SERIALNUMBER", "TI-42", "SUPPORTPLAN", "BASIC PLUS",
				"SUPPORTEXPIRES", TestLicense.Date(DateTime.Today.AddYears(1)), "PRODUCT", "E",
				"EXPIRATIONDATE", TestLicense.Date(DateTime.Today.AddYears(2)), "ISDEMO", "0", "LICENSETYPE", "SUBSCRIPTION",
				"NAMEDUSERS", "25", "KBDATE", TestLicense.Date(kbDate), "EVENTPOLICYPENDINGOVERDUE", "0", "SPELL", "YES");

			Assert.Equal("Acme", license.CompanyName);
			Assert.Equal("TI-42", license.SerialNumber);
			Assert.Same(SupportPlanType.BasicPlus, license.SupportPlan.PlanType);
			Assert.Equal(DateTime.Today.AddYears(1), license.SupportPlan.ExpirationDate);
			Assert.Same(ProductType.Enterprise, license.ProductType);
			Assert.Same(LicenseType.Subscription, license.LicenseType);
			Assert.Equal(DateTime.Today.AddYears(2), license.ValidToDate);
			Assert.False(license.IsDemo);
			Assert.True(license.IsValid);
			// Validate returns normally for a current license; any throw fails the test.
			license.Validate();

			Assert.Equal(25, license.GetLicenseItemQuantity(LicenseItemName.NamedUsers));
			Assert.True(license.IsItemLicensed("SPELL"));
			// The knowledge-base item is derived from KBDATE and runs one year from it; a date six
			// months back leaves about six months.
			Assert.Equal(kbDate.AddYears(1), license.GetLicenseItem(LicenseItemName.KnowledgeBaseSubscription).ValidToDate);
			Assert.True(license.IsItemLicensed(LicenseItemName.KnowledgeBaseSubscription));
			// Enterprise turns the pending-overdue policy on and gets the enterprise defaults.
			Assert.True(license.IsItemLicensed(LicenseItemName.EventPolicyPendingOverdue));
			Assert.Equal(999, license.GetLicenseItemQuantity(LicenseItemName.MaximumERMPolicyCount));
			Assert.True(license.IsItemLicensed(LicenseItemName.EventPolicyLocation));
			Assert.True(license.IsItemLicensed(LicenseItemName.SkillsRouteLocation));
			// The enterprise default of 99 applies here because this license gives no
			// PUBLICGRIDVIEWCOUNT of its own.
			Assert.Equal(99, license.GetLicenseItemQuantity(LicenseItemName.PublicGridViewCount));

			// The report starts with company, serial and type in a fixed order, then lists each
			// item as a tab, the name, " = " and the value.
			string report = license.ToString();
			Assert.DoesNotContain("Invalid license", report);
			Assert.Contains("Company: Acme" + Environment.NewLine + "Serial Number: TI-42" + Environment.NewLine + "License Type: Enterprise", report);
			Assert.Contains("Support Plan: BASIC PLUS", report);
			Assert.Contains("\tNAMEDUSERS = 25", report);
			Assert.Contains("\tSPELL = YES", report);
		}

		/// <summary>
		/// S gets no ERM policies and P gets 999; neither gets the location items or the
		/// pending-overdue override that the enterprise product gets.
		/// </summary>
		[Theory]
		[InlineData("S", 0)]
		[InlineData("P", 999)]
		public void BuildLicense_AddsTheDefaultsOfItsProductType(string product, int ermPolicyCount)
		{
			License license = TestLicense.Build("PRODUCT", product, "EXPIRATIONDATE", TestLicense.Date(DateTime.Today.AddYears(1)),
				"PUBLICGRIDVIEWCOUNT", "7", "EVENTPOLICYPENDINGOVERDUE", "0");

			Assert.Equal(ermPolicyCount, license.GetLicenseItemQuantity(LicenseItemName.MaximumERMPolicyCount));
			Assert.False(license.IsItemLicensed(LicenseItemName.EventPolicyLocation));
			Assert.False(license.IsItemLicensed(LicenseItemName.SkillsRouteLocation));
			Assert.False(license.IsItemLicensed(LicenseItemName.EventPolicyPendingOverdue));
			// An item the license holds keeps its own value.
			Assert.Equal(7, license.GetLicenseItemQuantity(LicenseItemName.PublicGridViewCount));
		}

		[Fact]
		public void BuildLicense_WithAnOldKnowledgeBaseDate_LeavesTheKnowledgeBaseUnlicensed()
		{
			License license = TestLicense.Build("PRODUCT", "S", "EXPIRATIONDATE", TestLicense.Date(DateTime.Today.AddYears(1)),
				"KBDATE", TestLicense.Date(DateTime.Today.AddYears(-2)));

			// A KBDATE two years back ended its one-year term a year ago, so the item is
			// unlicensed and its report line is marked with a star.
			Assert.False(license.IsItemLicensed(LicenseItemName.KnowledgeBaseSubscription));
			Assert.Contains("\t* KBDATE = ", license.ToString());
		}

		[Fact]
		public void BuildLicense_WithADemoProduct_IsADemoWithoutSerialNumber()
		{
			// A demo product drops the serial number it was given, is reported as perpetual and
			// still gets 999 ERM policies.
			License license = TestLicense.Build("PRODUCT", "D", "SERIALNUMBER", "TI-42", "EXPIRATIONDATE", TestLicense.Date(DateTime.Today.AddDays(5)));

			Assert.True(license.IsDemo);
			Assert.Same(ProductType.Demo, license.ProductType);
			Assert.Same(LicenseType.Perpetual, license.LicenseType);
			Assert.Equal(string.Empty, license.SerialNumber);
			Assert.Equal(999, license.GetLicenseItemQuantity(LicenseItemName.MaximumERMPolicyCount));
		}

		[Fact]
		public void BuildLicense_RefusesEmptyUndecryptableAndBadHeaderText()
		{
			// Empty text fails before any decryption is tried, with its own code and a fixed
			// message.
			LicensingException empty = Assert.Throws<LicensingException>(() => new LicenseBuilder().BuildLicense(""));
			Assert.Same(LicensingErrorCode.LicenseFileContentMissing, empty.ErrorCode);
			Assert.Equal("No data found in the license. The license was empty.", empty.Message);

			LicensingException undecryptable = Assert.Throws<LicensingException>(() => new LicenseBuilder().BuildLicense("this is no license"));
			Assert.Same(LicensingErrorCode.FailedToDecryptLicenseData, undecryptable.ErrorCode);

			// An unknown product letter fails while the license is made. The outer error is
			// UnableToCreateLicenseFile, and the inner one names the parameter and its value.
			LicensingException badHeader = Assert.Throws<LicensingException>(() => TestLicense.Build("COMPANYNAME", "Acme", "PRODUCT", "Q"));
			Assert.Same(LicensingErrorCode.UnableToCreateLicenseFile, badHeader.ErrorCode);
			LicensingException headerValue = Assert.IsType<LicensingException>(badHeader.InnerException);
			Assert.Same(LicensingErrorCode.InvalidLicenseFileValue, headerValue.ErrorCode);
			Assert.Equal("Invalid license file parameter: PRODUCT, Q", headerValue.Message);
		}
	}
}
