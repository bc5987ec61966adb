// Stand-in for the pattern maker's tools library, which is not on these machines: the variable
// list and the general settings, with the members that the pattern calls, and no more.
namespace PuntoExe.Patterns.PXTools.Helper
{
	using System.Collections.Generic;
	using System.Xml;
	using System.Xml.Linq;

	public class ObjectVariables
	{
		private List<XElement> m_Variables = new List<XElement>();

		/// <summary>
		/// A null attribute name adds a variable that is based on no attribute.
		/// </summary>
		public void AddBasedOnAttribute(string name, string description, string attributeName)
		{
			m_Variables.Add(new XElement("Variable", new XAttribute("Name", name), new XAttribute("Description", description), attributeName == null ? null : new XAttribute("Attribute", attributeName)));
		}

		public string ToKMW()
		{
			return string.Join("\r\n", m_Variables);
		}
	}

	public static class Variables
	{
		public static ObjectVariables StandardVariables()
		{
			ObjectVariables variables = new ObjectVariables();
			variables.AddBasedOnAttribute("Pgmname", "Program name", null);
			variables.AddBasedOnAttribute("Pgmdesc", "Program description", null);
			return variables;
		}
	}

	public static class GlobalConfigGeneral
	{
		private static Dictionary<string, string> m_SystemAttributes = new Dictionary<string, string>();

		public static void FromXml(XmlDocument settings)
		{
			m_SystemAttributes = new Dictionary<string, string>();
			foreach (XmlElement attribute in settings.SelectNodes("Settings/SystemAttribute"))
				m_SystemAttributes[attribute.GetAttribute("Name")] = attribute.GetAttribute("Value");
		}

		public static string SystemAttribute(string key)
		{
			return m_SystemAttributes[key];
		}
	}
}
