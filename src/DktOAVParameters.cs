/*
 * Reads a single flag from an XML element: HasDefinitionId is true only when its attribute is
 * exactly "true".
 */
namespace PuntoExe.Patterns.PXOAV
{
	using System.Xml;

	public class DktOAVParameters
	{
		public DktOAVParameters(PXOAVInstance instance, XmlNode node)
		{
			HasDefinitionId = ((XmlElement)node).GetAttribute("HasDefinitionId") == "true";
		}

		public bool HasDefinitionId { get; }
	}
}
