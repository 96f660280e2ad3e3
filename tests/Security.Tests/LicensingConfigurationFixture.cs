using System;
using System.IO;
using TrackIt.Core.Configuration;
using Xunit;

namespace TrackIt.Core.Licensing.Tests
{
	/// <summary>
	/// Tests that write the component configuration or reach LicensingFactory share its files and
	/// its one-time set-up, so they run in this one collection.
	/// </summary>
	[CollectionDefinition(LicensingConfigurationFixture.Name)]
	public class LicensingConfigurationCollection : ICollectionFixture<LicensingConfigurationFixture>
	{
	}

	public class LicensingConfigurationFixture
	{
		public const string Name = "Licensing configuration";

		/// <summary>
		/// LicensingFactory reads the deployment once per process, so the observer is configured
		/// before the first GetInstance.
		/// </summary>
		public LicensingConfigurationFixture()
		{
			InstallLicense(TestLicense.Encrypt("PRODUCT", "S", "EXPIRATIONDATE", TestLicense.Date(DateTime.Today.AddYears(1))));
			LicensingFactory.GetInstance(null);
		}

		public static void InstallLicense(string licenseText)
		{
			ConfigurationSection configuration = new ConfigurationSection();
			configuration["ObserverClass"] = typeof(CountingObserver).FullName + ", Security.Tests";
			configuration[LicenseConstants.LicenseLocatorId] = licenseText;
			Licensing.SaveConfiguration(configuration);
		}

		public static string ConfigurationFile(string component)
		{
			return Path.Combine(AppContext.BaseDirectory, component + ".config");
		}
	}

	public class CountingObserver : AbstractLicensingObserver
	{
		public int PreGetLicenseCount;
		public int PostGetLicenseCount;

		public override void PreGetLicense()
		{
			PreGetLicenseCount++;
		}

		public override void PostGetLicense()
		{
			PostGetLicenseCount++;
		}
	}
}
