/*
 * Serves licenses in-process. GetLicense reads the Licensing configuration, builds a license from
 * its license-locator value and brackets the build with the observer's pre and post calls. Init
 * data is kept as SecurityCredentials until Dispose, which also drops the observer. Host and port
 * are only stored and reported.
 */
using TrackIt.Core.Configuration;
using TrackIt.Core.Credential;
using TrackIt.Framework.Component;

namespace TrackIt.Core.Licensing
{
	/// <summary>
	/// The in-process Licensing that LicensingFactory loads: it builds the license installed in the
	/// Licensing configuration. Callers call Validate on what it returns.
	/// </summary>
	public class LicensingLocalInstance : Licensing
	{
		private SecurityCredentials _credentials;
		private AbstractLicensingObserver _observer;
		private string _host;
		private int _port;

		public LicensingLocalInstance()
		{
		}

		public override AbstractLicensingObserver Observer
		{
			get { return _observer; }
			set { _observer = value; }
		}

		public override string Host
		{
			get { return _host; }
			set { _host = value; }
		}

		public override int Port
		{
			get { return _port; }
			set { _port = value; }
		}

		public override License GetLicense()
		{
			// PreGetLicense runs before the configuration is read, so it runs even when the build
			// then throws; PostGetLicense runs only after a successful build.
			if (Observer != null)
			{
				Observer.PreGetLicense();
			}
			ConfigurationSection configuration = Licensing.Configuration;
			if (configuration == null)
			{
				throw new LicensingException(LicensingErrorCode.ConfigurationDataMissing);
			}
			// A configuration without the locator value passes null on to the builder.
			License license = new LicenseBuilder().BuildLicense(configuration[LicenseConstants.LicenseLocatorId]);
			if (Observer != null)
			{
				Observer.PostGetLicense();
			}
			return license;
		}

		public override void OnInit(object initData)
		{
			// The cast throws InvalidCastException for init data of any other type; null is
			// accepted.
			_credentials = (SecurityCredentials)initData;
		}

		public override void OnReinit(object initData)
		{
			_credentials = (SecurityCredentials)initData;
		}

		public override void OnRegister()
		{
		}

		public override void OnRelease()
		{
		}

		public override void OnDispose()
		{
			Dispose();
		}

		public override InstanceInformation GetInstanceInformation()
		{
			return new InstanceInformation(ComponentInstanceType.LocalInstance, _host, _port);
		}

		/// <summary>
		/// Dispose only clears the credentials and observer, so GetInstanceInformation still
		/// reports the host and port afterwards.
		/// </summary>
		public override void Dispose()
		{
			_credentials = null;
			_observer = null;
		}
	}
}
