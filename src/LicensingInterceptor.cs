using TrackIt.Core.Credential;
using TrackIt.Framework.Component;
using TrackIt.Utility.Common.Logging;

namespace TrackIt.Core.Licensing
{
   /// <summary>
   /// LicensingInterceptor is an implementation of Licensing that passes its calls
   /// on to the configured secure delegator.
   /// </summary>
   [System.Diagnostics.DebuggerNonUserCode]
    public class LicensingInterceptor : Licensing
    {
        /// <summary>
        /// Credentials of the authority making use of this instance.
        /// </summary>
        private SecurityCredentials _credentials;

        /// <summary>
        /// Observer notified about licensing events.
        /// </summary>
        private AbstractLicensingObserver _observer;

        /// <summary>
        /// Use this to suppress Warn messages that are logged on close release errors
        /// </summary>
        private static bool _logOnReleaseError = true;

        /// <summary>
        /// Use this to suppress Warn messages that are logged on close disposal errors
        /// </summary>
        private static bool _logOnDisposeError = true;

        /// <summary>
        /// Use this to intercept between TrackIt and the secured delegate
        /// </summary>
        public ILicensingSecureDelegator SecureDelegator { get; set; }

        /// <summary>
        /// Host is unsupported in this mode. This always returns "N/A".
        /// </summary>
        public override string Host
        {
            // The value is fixed, so a host passed to the factory has no effect on this class.
            get
            {
                return "N/A";
            }

            // Assignments are ignored on purpose, so the factory can set Host without an error.
            set {}
        }

        /// <summary>
        /// Port is unsupported in this mode. This always returns -1.
        /// </summary>
        public override int Port
        {
            get
            {
                return -1;
            }

            // Assignments are ignored, like Host.
            set {}
        }

        /// <summary>
        /// Gets the license from the configured SecureDelegator.
        /// </summary>
        /// <returns>The license returned by the SecureDelegator.</returns>
        public override License GetLicense()
        {
            // Needs SecureDelegator to have been assigned; OnInit does not set it.
            return SecureDelegator.GetLicense(_credentials);
        }

        /// <summary>
        /// Called after the factory activates an instance in order to initialize
        /// the LicensingInterceptor with credentials.
        /// </summary>
        /// <param name="initData">Credentials used for authentication.</param>
        public override void OnInit(object initData)
        {
            // Only the credentials are stored; a non-credential object throws
            // InvalidCastException, while null is accepted.
            _credentials = (SecurityCredentials)initData;
        }

        /// <summary>
        /// Called after the factory activates an instance in order to reinitialize
        /// the LicensingInterceptor with credentials.
        /// </summary>
        /// <param name="initData">Credentials used for authentication.</param>
        public override void OnReinit(object initData)
        {
            // Reinit and register are skipped quietly when no delegator is set.
            if (SecureDelegator != null)
            {
                SecureDelegator.OnReinit(initData);
            }
        }

        /// <summary>
        /// Called after the factory activates an instance in order to invoke dispose.
        /// </summary>
        public override void OnDispose()
        {
            Dispose();
        }

        /// <summary>
        /// Registers the instance through the configured SecureDelegator.
        /// </summary>
        public override void OnRegister()
        {
            if (SecureDelegator != null)
            {
                SecureDelegator.OnRegister();
            }
        }

        /// <summary>
        /// Called after the factory activates an instance in order to invoke release.
        /// </summary>
        public override void OnRelease()
        {
            try
            {
                SecureDelegator.OnRelease();
                // The flag is static and shared across instances: only the first failure in a run
                // is logged, and a success re-enables logging.
                _logOnReleaseError = true;
            }
            catch (System.Exception exp)
            {
                if (_logOnReleaseError)
                {
                    Log.Warn(Licensing.ServiceLoggingCategory, "Problems releasing Secure Delegator. Details: " + exp.Message);
                    _logOnReleaseError = false;
                }
            }
        }

        /// <summary>
        /// Dispose this object.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                if (SecureDelegator != null)
                {
                    SecureDelegator.OnDispose();
                    // Same one-warning-per-run rule as release, with its own flag.
                    _logOnDisposeError = true;
                }
            }
            catch (System.Exception exp)
            {
                if (_logOnDisposeError)
                {
                    Log.Warn(Licensing.ServiceLoggingCategory, "Problems disposing Secure Delegator. Details: " + exp.Message);
                    _logOnDisposeError = false;
                }
            }
            finally
            {
                // References are cleared even when disposal fails, so this instance cannot reach a
                // delegator again unless one is reassigned.
                SecureDelegator = null;
                _credentials = null;
                _observer = null;
            }
        }

        /// <summary>
        /// Get the service instance type information from the configured SecureDelegator.
        /// </summary>
        /// <returns>An InstanceInformation object</returns>
        public override InstanceInformation GetInstanceInformation()
        {
            return SecureDelegator.GetInstanceInformation();
        }

        /// <summary>
        /// This implementation intercepts the get and set Observer methods
        /// in order to work with events.
        /// </summary> 
        public override AbstractLicensingObserver Observer 
        { 
            // The observer is only stored here; it is not passed on to the delegator.
            get { return _observer; } 
            set { _observer = value; } 
        }
    }
}
