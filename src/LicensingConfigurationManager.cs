/*
 * Lazily creates and caches the licensing component's deployment spec and its other configuration
 * on first access, and saves a configuration section under the same component name. Both
 * properties are virtual, so a subclass can supply different objects.
 */
using System.Diagnostics;

using TrackIt.Core.Configuration;

namespace TrackIt.Core.Licensing
{
	[DebuggerNonUserCode]
	public class LicensingConfigurationManager
	{
		ComponentDeploymentSpec _componentDeploymentSpec;
		OtherLicensingConfiguration _otherLicensingConfiguration;

		internal LicensingConfigurationManager()
			: base()
		{
		}

		public virtual ComponentDeploymentSpec DeploymentSpec
		{
			get
			{
				if (_componentDeploymentSpec == null)
				{
					_componentDeploymentSpec = new ComponentDeploymentSpec("TrackIt.Core.Licensing");
				}
				return _componentDeploymentSpec;
			}
		}

		public virtual OtherLicensingConfiguration OtherConfiguration
		{
			get
			{
				if (_otherLicensingConfiguration == null)
				{
					_otherLicensingConfiguration = new OtherLicensingConfiguration();
				}
				return _otherLicensingConfiguration;
			}
		}

		public void SaveConfiguration(ConfigurationSection componentRootSection)
		{
			// Passes the given section on under the fixed component name used by DeploymentSpec.
			RampComponentConfiguration.SaveComponentConfiguration("TrackIt.Core.Licensing", componentRootSection);
		}
	}
}
