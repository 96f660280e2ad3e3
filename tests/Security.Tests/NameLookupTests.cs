/*
 * Checks the static name lookups of licensing types: every LicenseItemNameKey maps to a shared
 * LicenseItemName, and each FromName matches exact names but treats unknown names differently per
 * type.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace TrackIt.Core.Licensing.Tests
{
	public class NameLookupTests
	{
		[Fact]
		public void GetLicenseItemName_GivesTheSharedNameOfEachKey()
		{
			foreach (LicenseItemNameKey key in Enum.GetValues(typeof(LicenseItemNameKey)))
			{
				Assert.NotNull(LicenseItemName.GetLicenseItemName(key));
			}
			Assert.Same(LicenseItemName.Patch, LicenseItemName.GetLicenseItemName(LicenseItemNameKey.Patch));
			Assert.Equal("SLAM", LicenseItemName.GetLicenseItemName(LicenseItemNameKey.SoftwareLicenseManagement).Name);
			// A value outside the enum throws rather than returning null.
			Assert.Throws<ArgumentException>(() => LicenseItemName.GetLicenseItemName((LicenseItemNameKey)999));
		}

		[Fact]
		public void FromName_MatchesExactlyAndTreatsOtherNamesByType()
		{
			Assert.Same(ProductType.Professional, ProductType.FromName("P"));
			// ProductType matching is case-sensitive and an unknown name throws, whereas
			// SupportPlanType and LicenseType return their Unknown member.
			Assert.Throws<KeyNotFoundException>(() => ProductType.FromName("p"));

			Assert.Same(SupportPlanType.EssentialCare, SupportPlanType.FromName("ESSENTIAL CARE"));
			Assert.Same(SupportPlanType.Unknown, SupportPlanType.FromName("essential care"));

			Assert.Same(LicenseType.Subscription, LicenseType.FromName("SUBSCRIPTION"));
			Assert.Same(LicenseType.Unknown, LicenseType.FromName("perpetual"));
		}
	}
}
