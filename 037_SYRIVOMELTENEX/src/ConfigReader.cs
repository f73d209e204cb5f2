using System;
using System.Xml;

namespace SYRIVO.MELTENEX
{
	/// <summary>
	/// Reads the SystemInformations of the running program's config file:
	/// &lt;SystemInformations&gt;&lt;add key="Version" value="20.1.0" /&gt;&lt;/SystemInformations&gt;
	/// </summary>
	public class ConfigReader
	{
		public class ConfigReaderException : System.ApplicationException
		{
			public ConfigReaderException(string _meldung)
				: base(_meldung)
			{
			}
			public ConfigReaderException(string _meldung, Exception ex)
				: base(_meldung, ex)
			{
			}
		}

		private const string SYSTEM_INFORMATIONS = "SystemInformations";

		/// <summary>
		/// Iterates over the SystemInformations of the config file and returns the value of the entry
		/// whose key is _key.
		/// </summary>
		/// <exception cref="ConfigReaderException">config file unreadable or key not found</exception>
		public string GetSetting(string _key)
		{
			string configDatei = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.Load(configDatei);
			}
			catch (Exception ex)
			{
				throw new ConfigReaderException("Die Konfigurationsdatei " + configDatei + " konnte nicht gelesen werden", ex);
			}

			foreach (XmlNode systemInformations in doc.GetElementsByTagName(SYSTEM_INFORMATIONS))
			{
				foreach (XmlNode eintrag in systemInformations.ChildNodes)
				{
					if (eintrag.Attributes == null)
						continue;
					XmlAttribute key = eintrag.Attributes["key"] ?? eintrag.Attributes["Key"];
					XmlAttribute value = eintrag.Attributes["value"] ?? eintrag.Attributes["Value"];
					if (key != null && value != null && key.Value == _key)
						return value.Value;
				}
			}

			throw new ConfigReaderException("Der Eintrag " + _key + " fehlt in den SystemInformations von " + configDatei);
		}
	}
}
