namespace TrackIt.Core.Configuration
{
	/// <summary>
	/// The named settings of one component. A setting is read from the component's configuration
	/// and, where that has none, from its default configuration.
	/// </summary>
	public class OtherComponentConfiguration
	{
		private string _component;

		public OtherComponentConfiguration(string component)
		{
			_component = component;
		}

		public string GetSetting(string name)
		{
			string value = null;
			ConfigurationSection configuration = RampComponentConfiguration.GetComponentConfiguration(_component);
			if (configuration != null)
			{
				value = configuration[name];
			}
			if (value == null)
			{
				ConfigurationSection configurationDefault = RampComponentConfiguration.GetComponentConfigurationDefault(_component);
				if (configurationDefault != null)
				{
					value = configurationDefault[name];
				}
			}
			return value;
		}
	}
}
