/*
 * Stores each component's settings as a flat XML file beside the program. Each setting is written
 * as an element with name and value attributes and read back into a ConfigurationSection.
 * OtherComponentConfiguration reads the plain file first and falls back to the default file.
 */
using System;
using System.IO;
using System.Xml;

namespace TrackIt.Core.Configuration
{
	/// <summary>
	/// Keeps each component's configuration as an XML file in the program's folder:
	/// &lt;component&gt;.config, &lt;component&gt;.remote.config and the shipped
	/// &lt;component&gt;.default.config. A missing file reads as null.
	/// </summary>
	public static class RampComponentConfiguration
	{
		private const string SettingNodeName = "setting";

		public static ConfigurationSection GetComponentConfiguration(string component)
		{
			return Read(component + ".config");
		}

		public static ConfigurationSection GetComponentRemoteConfiguration(string component)
		{
			return Read(component + ".remote.config");
		}

		public static ConfigurationSection GetComponentConfigurationDefault(string component)
		{
			return Read(component + ".default.config");
		}

		public static void SaveComponentConfiguration(string component, ConfigurationSection componentConfiguration)
		{
			Write(component + ".config", componentConfiguration);
		}

		public static void SaveComponentRemoteConfiguration(string component, ConfigurationSection componentConfiguration)
		{
			Write(component + ".remote.config", componentConfiguration);
		}

		private static ConfigurationSection Read(string fileName)
		{
			string path = Path.Combine(AppContext.BaseDirectory, fileName);
			if (!File.Exists(path))
			{
				return null;
			}
			XmlDocument document = new XmlDocument();
			// A file that exists but is not well-formed XML makes Load throw; only a missing file
			// reads as null.
			document.Load(path);
			ConfigurationSection section = new ConfigurationSection();
			// GetElementsByTagName finds setting elements at any depth. A missing attribute reads
			// as an empty string, and a later element with the same name overwrites an earlier
			// one.
			foreach (XmlElement setting in document.GetElementsByTagName(SettingNodeName))
			{
				section[setting.GetAttribute("name")] = setting.GetAttribute("value");
			}
			return section;
		}

		/// <summary>
		/// Writing replaces the whole file, so it holds exactly the names in the section; a setting
		/// left out of the section is gone afterwards.
		/// </summary>
		private static void Write(string fileName, ConfigurationSection section)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			// Writes to AppContext.BaseDirectory, the same folder Read looks in, so the next read
			// sees this save.
			using (XmlWriter writer = XmlWriter.Create(Path.Combine(AppContext.BaseDirectory, fileName), settings))
			{
				writer.WriteStartElement("configuration");
				foreach (string name in section.Names)
				{
					writer.WriteStartElement(SettingNodeName);
					writer.WriteAttributeString("name", name);
					writer.WriteAttributeString("value", section[name]);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}
	}
}
