/*
 * Defines the abstract base for the licensing component. Subclasses supply the observer, host,
 * port, GetLicense and the lifecycle methods. The static members give every subclass one shared
 * logging category and configuration manager, plus access to the component's configuration
 * sections. The logging category, manager and default section are made on first read and then
 * reused, while the current and remote sections are fetched anew on each read.
 */
using TrackIt.Framework.ErrorHandling;
using TrackIt.Framework.Component;
using TrackIt.Utility.Common.Logging;
using TrackIt.Core.Configuration;
using TrackIt.Utility.CodeGeneration;

namespace TrackIt.Core.Licensing
{
	[ComponentType("Component")]
	[ComponentName("Licensing")]
	public abstract class Licensing : IComponent
	{
		private static LoggingCategory _serviceLoggingCategory = null;
		private static LicensingConfigurationManager _configurationManager = null;
		private static ConfigurationSection _componentConfigurationDefault = null;

		/// <summary>
		/// Returns LoggingCategory instance for logging output from this component
		/// </summary>
		public static LoggingCategory ServiceLoggingCategory
		{
			[System.Diagnostics.DebuggerNonUserCode]
			 get
			{
				// Created on first read and kept in the static field, so every later read returns
				// the same category.
				if(_serviceLoggingCategory == null)
				{
					_serviceLoggingCategory = new LoggingCategory("Licensing");
				}
				return _serviceLoggingCategory;
			}
		}
		public static LicensingConfigurationManager ConfigurationManager
		{
			[System.Diagnostics.DebuggerNonUserCode]
			 get
			{
				// Built on first read and then reused, so all readers share one manager.
				if(_configurationManager == null)
				{
					_configurationManager = new LicensingConfigurationManager();
				}
				return _configurationManager;
			}
		}

		public abstract AbstractLicensingObserver Observer
		{
			get;
			set;
		}
		
		public abstract string Host
		{
			get;
			set;
		}

		public abstract int Port
		{
			get;
			set;
		}
		public static ConfigurationSection Configuration
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				// This is not cached: every read calls RampComponentConfiguration again, using the
				// same component key that the save methods below write under.
				return RampComponentConfiguration.GetComponentConfiguration("TrackIt.Core.Licensing");
			}
		}
		public static ConfigurationSection RemoteConfiguration
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				return RampComponentConfiguration.GetComponentRemoteConfiguration("TrackIt.Core.Licensing");
			}
		}
		/// <summary>
		/// If configuration is null, returns default values
		/// </summary>
		public static ConfigurationSection ConfigurationDefault
		{
			[System.Diagnostics.DebuggerNonUserCode]
			get
			{
				// A null result is not stored as a value, so the lookup runs again on each read
				// until it returns a section.
				if (_componentConfigurationDefault == null)
				{
					_componentConfigurationDefault = RampComponentConfiguration.GetComponentConfigurationDefault("TrackIt.Core.Licensing");
				}
				return _componentConfigurationDefault;
			}
		}
		
		public static void SaveConfiguration(ConfigurationSection componentConfiguration)
		{
			// The key string here must match the one used by the getters above, or the save and
			// the reads would target different entries.
			RampComponentConfiguration.SaveComponentConfiguration("TrackIt.Core.Licensing", componentConfiguration);
		}
		public static void SaveRemoteConfiguration(ConfigurationSection componentConfiguration)
		{
			RampComponentConfiguration.SaveComponentRemoteConfiguration("TrackIt.Core.Licensing", componentConfiguration);
		}

		#region Abstract Members

		[ComponentMethodType("visible")]
		public abstract License GetLicense();

		/// <summary>
		/// These lifecycle methods are left for each subclass to implement.
		/// </summary>
		public abstract void OnDispose();
		public abstract void OnInit(object initData);
		public abstract void OnReinit(object initData);
		public abstract void OnRegister();
		public abstract void OnRelease();
		public abstract InstanceInformation GetInstanceInformation();
		public abstract void Dispose();

		#endregion


	}
}
