/*
 * Exercise LicensingFactory against licenses installed through the fixture's helper: building and
 * validating a license with observer notifications, reporting the host and port an instance was
 * created with, and failing when the component configuration file is gone. The observer is the
 * CountingObserver the fixture configured.
 */
using System;
using System.IO;
using TrackIt.Core.Credential;
using TrackIt.Framework.Component;
using Xunit;

namespace TrackIt.Core.Licensing.Tests
{
	[Collection(LicensingConfigurationFixture.Name)]
	public class LicensingFactoryTests
	{
		[Fact]
		public void GetLicense_BuildsTheInstalledLicenseAndTellsTheObserver()
		{
			// The expiry is a year ahead of today, so Validate passes whatever day the test runs.
			LicensingConfigurationFixture.InstallLicense(TestLicense.Encrypt("COMPANYNAME", "Acme", "PRODUCT", "P",
				"EXPIRATIONDATE", TestLicense.Date(DateTime.Today.AddYears(1)), "NAMEDUSERS", "12"));
			Licensing licensing = LicensingFactory.GetInstance(new SecurityCredentials());
			CountingObserver observer = Assert.IsType<CountingObserver>(licensing.Observer);
			// Counts are read just before GetLicense, so the assertions require exactly one pre
			// and one post call from it, whatever came earlier.
			int pre = observer.PreGetLicenseCount;
			int post = observer.PostGetLicenseCount;

			License license = licensing.GetLicense();

			license.Validate();
			Assert.Equal("Acme", license.CompanyName);
			// The NAMEDUSERS value "12" is read back as the integer quantity 12.
			Assert.Equal(12, license.GetLicenseItemQuantity(LicenseItemName.NamedUsers));
			Assert.Equal(pre + 1, observer.PreGetLicenseCount);
			Assert.Equal(post + 1, observer.PostGetLicenseCount);
		}

		[Fact]
		public void GetInstanceInformation_GivesTheLocalInstanceWithItsHostAndPort()
		{
			// The default ImplementationClass is the local instance, which is expected to report
			// the host and port passed to GetInstance.
			InstanceInformation information = LicensingFactory.GetInstance(null, "licensing.local", 4100).GetInstanceInformation();
			Assert.Equal(ComponentInstanceType.LocalInstance, information.InstanceType);
			Assert.Equal("licensing.local", information.Host);
			Assert.Equal(4100, information.Port);

			// The static overload is expected to give a null host and port 0.
			InstanceInformation unset = LicensingFactory.GetInstanceInformation();
			Assert.Null(unset.Host);
			Assert.Equal(0, unset.Port);
		}

		[Fact]
		public void GetLicense_WithoutLicensingConfiguration_ThrowsConfigurationDataMissing()
		{
			Licensing licensing = LicensingFactory.GetInstance(null);
			// The file is deleted after the instance exists, so GetLicense is expected to read
			// configuration at call time and fail.
			File.Delete(LicensingConfigurationFixture.ConfigurationFile("TrackIt.Core.Licensing"));

			LicensingException exception = Assert.Throws<LicensingException>(() => licensing.GetLicense());
			Assert.Same(LicensingErrorCode.ConfigurationDataMissing, exception.ErrorCode);
		}
	}
}
