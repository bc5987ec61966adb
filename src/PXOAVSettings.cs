/*
 * Wraps the model's pattern settings document so that GlobalOAVConfig.FromXml can select its
 * Settings elements.
 */
namespace PuntoExe.Patterns.PXOAV
{
	using System.Xml;

	using Artech.Architecture.Common.Objects;

	public class PXOAVSettings
	{
		private XmlDocument m_Settings;

		private PXOAVSettings(XmlDocument settings)
		{
			m_Settings = settings;
		}

		public static PXOAVSettings Get(KBModel model)
		{
			return new PXOAVSettings(model.PatternSettings);
		}

		public XmlDocument ToXmlDocument()
		{
			// Returns the held document itself, so edits made through it change these settings.
			return m_Settings;
		}
	}
}
