/*
 * Holds suffix settings in a process-wide Config instance, which FromXml rebuilds from the
 * Settings/Suffix elements. Until FromXml runs, Config is empty and any Suffix call throws.
 */
namespace PuntoExe.Patterns.PXOAV.Helpers
{
	using System.Collections.Generic;
	using System.Xml;

	using PuntoExe.Patterns.PXTools.Helper;

	public class GlobalOAVConfig
	{
		private Dictionary<string, string> m_Suffixes = new Dictionary<string, string>();

		public static GlobalOAVConfig Config { get; private set; } = new GlobalOAVConfig();

		public static void FromXml(PXOAVSettings settings)
		{
			// A fresh instance replaces the old one, so suffixes from an earlier load do not carry
			// over.
			Config = new GlobalOAVConfig();
			foreach (XmlElement suffix in settings.ToXmlDocument().SelectNodes("Settings/Suffix"))
				Config.m_Suffixes[suffix.GetAttribute("Name")] = suffix.GetAttribute("Value");
		}

		public string Suffix(string key, string prefix)
		{
			// Throws KeyNotFoundException for a key that was not loaded; otherwise the result is
			// the prefix followed by the configured value.
			return prefix + m_Suffixes[key];
		}

		/// <summary>
		/// Reads the general config, so GlobalConfigGeneral.FromXml must have loaded it first.
		/// </summary>
		public string SystemAttribute(string key)
		{
			return GlobalConfigGeneral.SystemAttribute(key);
		}
	}
}
