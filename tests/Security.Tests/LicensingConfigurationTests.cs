/*
 * Checks that licensing configuration saved through Licensing reads back under the component's
 * key, and that the deployment spec takes class names from the saved configuration before the
 * shipped defaults. It runs in the shared collection because it rewrites the same component
 * configuration the fixture installed.
 */
using TrackIt.Core.Configuration;
using Xunit;

namespace TrackIt.Core.Licensing.Tests
{
	[Collection(LicensingConfigurationFixture.Name)]
	public class LicensingConfigurationTests
	{
		[Fact]
		public void SavedConfigurations_ReadBackUnderTheComponentKey()
		{
			ConfigurationSection configuration = new ConfigurationSection();
			// The value holds XML-special characters, so the assertion shows the saved text comes
			// back unchanged.
			configuration[LicenseConstants.LicenseLocatorId] = "saved <license> & \"text\"";
			Licensing.SaveConfiguration(configuration);
			Assert.Equal("saved <license> & \"text\"", Licensing.Configuration[LicenseConstants.LicenseLocatorId]);
			// Nothing wrote ImplementationClass into this section, so Configuration yields null;
			// only ConfigurationDefault supplies that key.
			Assert.Null(Licensing.Configuration["ImplementationClass"]);

			ConfigurationSection remote = new ConfigurationSection();
			remote["Host"] = "licensing.local";
			Licensing.SaveRemoteConfiguration(remote);
			Assert.Equal("licensing.local", Licensing.RemoteConfiguration["Host"]);

			ConfigurationSection managed = new ConfigurationSection();
			managed[LicenseConstants.LicenseLocatorId] = "managed";
			// Saving through ConfigurationManager writes the store that Licensing.Configuration
			// reads, replacing the text saved above.
			Licensing.ConfigurationManager.SaveConfiguration(managed);
			Assert.Equal("managed", Licensing.Configuration[LicenseConstants.LicenseLocatorId]);
		}

		[Fact]
		public void DeploymentSpec_ReadsTheConfigurationBeforeTheShippedDefault()
		{
			string localInstance = "TrackIt.Core.Licensing.LicensingLocalInstance, Security";
			Assert.Equal(localInstance, Licensing.ConfigurationDefault["ImplementationClass"]);

			// An empty license rewrites the configuration with only ObserverClass and the license
			// entry, so ImplementationClass must come from the default.
			LicensingConfigurationFixture.InstallLicense("");
			Assert.Equal(localInstance, Licensing.ConfigurationManager.DeploymentSpec.ImplementationClass);
			// ObserverClass comes from the saved configuration, because the default has none.
			Assert.Equal(typeof(CountingObserver).FullName + ", Security.Tests", Licensing.ConfigurationManager.DeploymentSpec.ObserverClass);
			Assert.Null(Licensing.ConfigurationDefault["ObserverClass"]);
		}
	}
}
