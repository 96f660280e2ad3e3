using System.Collections.Generic;

namespace TrackIt.Core.Configuration
{
	/// <summary>
	/// A component's configuration: a set of named string values. A name that is not set reads
	/// as null.
	/// </summary>
	public class ConfigurationSection
	{
		private Dictionary<string, string> _values = new Dictionary<string, string>();

		public string this[string name]
		{
			get
			{
				string value;
				if (_values.TryGetValue(name, out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				_values[name] = value;
			}
		}

		public ICollection<string> Names
		{
			get
			{
				return _values.Keys;
			}
		}
	}
}
