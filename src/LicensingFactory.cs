using System;
using TrackIt.Core.Configuration;
using TrackIt.Core.Credential;
using TrackIt.Framework.Component;
using TrackIt.Framework.ErrorHandling;
using TrackIt.Utility.Common;
using TrackIt.Utility.Common.Logging;

namespace TrackIt.Core.Licensing
{
   /// <summary>
   /// Licensing factory provides the ability to get instances on the licensing implmentation
   /// configured for the current deployment.  
   /// </summary>
   [System.Diagnostics.DebuggerNonUserCode]
    public static class LicensingFactory
    {
        /// <summary>
        /// Guards the one-time type resolution so that concurrent first callers do not resolve the
        /// types twice.
        /// </summary>
        private static object FactoryInitializationLock = new object();
        /// <summary>
        /// Set only after every configured type has loaded, so a configuration error leaves it
        /// false and the next call tries again.
        /// </summary>
        private static bool _isInitialized = false;
        private static string _wrapperImplementationClass = null;
        private static Type _wrapperImplementationClassType = null;
        private static AbstractLicensingObserver _observer = null;
        private static string _observerClass = null;
        private static Type _observerClassType = null;

        /// <summary>
        /// Use this to instantiate the Observer object
        /// {Added by: 11.0}
        /// </summary>
        private static AbstractLicensingObserver Observer
        {
            get { return _observer; }
            set { _observer = value; }
        }

        /// <summary>
        /// This method uses the Licensing configuration to determine the 
        /// implementation and the observer class of the new instance.
        /// </summary>
        private static void InitializeDeploymentInformation()
        {
            // The deployment spec is read once per successful initialization; later configuration
            // changes are not picked up.
            _wrapperImplementationClass = Licensing.ConfigurationManager.DeploymentSpec.ImplementationClass;
            _observerClass = Licensing.ConfigurationManager.DeploymentSpec.ObserverClass;
        }

        /// <summary>
        /// Returns the instance information of the configured Licensing.
        /// </summary>
        /// <returns>Instance information of the Licensing</returns>
        public static InstanceInformation GetInstanceInformation()
        {
            return GetInstance(null).GetInstanceInformation();
        }

        /// <summary>
        /// Given security credentials this method returns an instance of the configured
        /// Licensing.
        /// </summary>
        /// <param name="credentials">Information about the authority using this component.</param>
        /// <returns>Instance of the Licensing</returns>
        public static Licensing GetInstance(SecurityCredentials credentials)
        {
            return GetInstance(ComponentInstanceType.SynchInstance, credentials, null, 0);
        }

        /// <summary>
        /// Given security credentials, licensing server details (host and port), this method returns an 
        /// instance of the configured Licensing.
        /// </summary>
        /// <param name="credentials">Security credentials</param>
        /// <param name="host">Licensing server host</param>
        /// <param name="port">Licensing server port</param>
        /// <returns></returns>
        public static Licensing GetInstance(SecurityCredentials credentials, string host, int port)
        {
            return GetInstance(ComponentInstanceType.SynchInstance, credentials, host, port);
        }

        /// <summary>
        /// This overloaded helper method returns an instance of the desired instance
        /// type (Live or Synch). If this is the first time the method is called, the
        /// deployment information is intialized.
        /// </summary>
        /// <param name="requestedInstanceType">Desired instance type (Live or Synch).</param>
        /// <param name="credentials">Authority making the call.</param>
        /// <returns>Instance of the Licensing.</returns>
        private static Licensing GetInstance(ComponentInstanceType requestedInstanceType, SecurityCredentials credentials, string host, int port)
        {
            try
            {
                // The flag is checked outside and again inside the lock, so callers after
                // initialization skip the lock.
                if (!_isInitialized)
                {
                    lock (FactoryInitializationLock)
                    {
                        if (!_isInitialized)
                        {
                            InitializeDeploymentInformation();

                            if (ValueUtility.IsEmptyOrNullString(_wrapperImplementationClass))
                            {
                                throw new ConfigurationException(ConfigurationErrorCode.ConfigurationBoostrapError,
                                    "Implementation class not specified in configuration.");
                            }

                            // The suffix is always the local instance type, whatever instance type
                            // was requested.
                            string instanceType = ComponentInstanceType.LocalInstance.ToString();

                            TrackIt.Utility.Common.Stopwatch typeLoadWatch = Log.TraceIn(Licensing.ServiceLoggingCategory);

                            // The class name is replaced by "Licensing" plus the instance type, in
                            // the same namespace and assembly. Example: "A.B.Impl, Asm" becomes
                            // "A.B.LicensingLocalInstance, Asm".
                            string[] typeDetails = _wrapperImplementationClass.Split(',');
                            // Only the first two comma parts are used, so any version, culture or
                            // key in the setting is dropped. A value with no comma or no dot
                            // throws here and is wrapped as a LicensingException below.
                            string assemblyQualifiedTypeName = typeDetails[0].Substring(0, typeDetails[0].LastIndexOf(".")) +
                                                              ".Licensing" + instanceType + "," + typeDetails[1];

                            // Type.GetType returns null rather than throwing when the type is not
                            // found, so the null check below is the real failure test.
                            _wrapperImplementationClassType = System.Type.GetType(assemblyQualifiedTypeName);

                            if (_wrapperImplementationClassType == null)
                            {
                                throw new ConfigurationException(ConfigurationErrorCode.ConfigurationBoostrapError,
                                      "Cannot load type: " + assemblyQualifiedTypeName);
                            }

                            // The observer is optional, but once it is named it must load, or
                            // initialization fails.
                            if (ValueUtility.IsNotEmptyOrNullString(_observerClass))
                            {
                                _observerClassType = System.Type.GetType(_observerClass);

                                if (_observerClassType == null)
                                {
                                    throw new ConfigurationException(ConfigurationErrorCode.ConfigurationBoostrapError,
                                          "Cannot load type: " + _observerClass);
                                }
                            }

                            Log.TraceOut(Licensing.ServiceLoggingCategory, typeLoadWatch);
                            // Set last, so other threads see the flag only after the types are
                            // assigned.
                            _isInitialized = true;
                        }
                    }
                }

                Licensing licensing = null;
                if (_wrapperImplementationClassType != null)
                {
                    // A new Licensing object is created on every call; only the types and the
                    // observer are shared.
                    licensing = (Licensing)Activator.CreateInstance(_wrapperImplementationClassType);
                    
                    //Set the server's host and port if available
                    if (ValueUtility.IsNotEmptyOrNullString(host))
                    {
                        licensing.Host = host;
                    }

                    // A port of zero or less keeps the implementation's own default.
                    if (port > 0)
                    {
                        licensing.Port = port;
                    }
                    // Host and port are set before OnInit, so initialization can see them.
                    licensing.OnInit(credentials);

                    if (_observerClassType != null)
                    {
                        // One observer instance is created lazily and then shared by every
                        // Licensing handed out.
                        if (Observer == null)
                        {
                            Observer = (AbstractLicensingObserver)Activator.CreateInstance(_observerClassType);
                        }

                        licensing.Observer = Observer;
                    }
                }

                return licensing;
            }
            catch (BaseException)
            {
                // Exceptions derived from BaseException pass through unchanged. Any other
                // exception is logged and then wrapped with ComponentInitializationError.
                throw;
            }
            catch (Exception exp)
            {
                Log.Error(Licensing.ServiceLoggingCategory, exp);
                throw new LicensingException(exp, ErrorCode.ComponentInitializationError);
            }
        }
    }

    /// <summary>
    /// LicensingException wraps basic unchecked exceptions (thrown by .NET
    /// framework) and allows them to be conveyed to another module in the
    /// execution stack.  These unchecked exceptions are encapsulated by 
    /// this class.
    /// </summary>
    /// <example>
    /// Given the following sample code:
    /// <code>
    /// try
    /// {
    ///    FileInfo[] fileInfos = new FileInfo[0];
    ///    Console.WriteLine(fileInfos[0].Name);
    /// }
    /// catch (IndexOutOfRangeException exp)
    /// {
    ///    throw new LicensingException(exp);
    /// }
    /// </code>
    /// </example>
    [Serializable]
    [System.Diagnostics.DebuggerNonUserCode]
    public class LicensingException : BaseException
    {
        /// <summary>
        /// Creates an instance of the class.
        /// </summary>
        public LicensingException()
            : base()
        {
        }

        /// <summary>
        /// Creates an instance of the class wrapping the passed in wrappedException.
        /// </summary>
        /// <param name="code">ErrorCode associated with this exception.</param>
        /// <param name="parameters">List of parameters to be injected into the
        /// error message as described by the errorCode.</param>
        public LicensingException(ErrorCode code, params object[] parameters)
            : base(code, parameters)
        {
        }

        /// <summary>
        /// Creates an instance of the class wrapping the passed in wrappedException.
        /// </summary>
        /// <param name="wrappedException">Exception that is being wrapped"/></param>
        /// <param name="code">ErrorCode associated with this exception.</param>
        /// <param name="parameters">List of parameters to be injected into the
        /// error message as described by the errorCode.</param>
        public LicensingException(Exception wrappedException, ErrorCode code, params object[] parameters)
            : base(wrappedException, code, parameters)
        {
        }

        /// <summary>
        /// Creates an instance of the class with wrappedException set to the passed in instance. 
        /// </summary>
        /// <param name="wrappedException">The wrappedException that is being encapsulated by this exception.</param>
        public LicensingException(System.Exception wrappedException)
            : base(wrappedException)
        {
        }

        /// <summary>
        /// Constructor needed for .NET Remoting
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected LicensingException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Licensing Observer is an observer pattern that notifies interested 
    /// parties when certain items in Licensing happen.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    public abstract class AbstractLicensingObserver
    {
        /// <summary>
        /// Called anytime before the GetLicense method is called.
        /// </summary>
        public abstract void PreGetLicense();

        /// <summary>
        /// Called anytime after  the GetLicense method is called.
        /// </summary>
        public abstract void PostGetLicense();
    }
}
