/*
 * Parses a pattern instance's XML into an optional Definition section, a Values section and a list
 * of class names. Transaction and group names are resolved against the model. Load is the entry
 * point: PXOAVLevel reads the attributes that both sections share, and PXOAVDefinition adds the
 * subtype group.
 */
namespace PuntoExe.Patterns.PXOAV
{
	using System.Collections.Generic;
	using System.Xml;

	using Artech.Architecture.Common.Objects;
	using Artech.Genexus.Common.Objects;
	using Artech.Packages.Patterns.Objects;

	public class PXOAVInstance
	{
		/// <summary>
		/// Null where the instance has no Definition.
		/// </summary>
		public PXOAVDefinition Definition { get; private set; }

		public PXOAVLevel Values { get; private set; }

		public List<string> Classes { get; } = new List<string>();

		public static PXOAVInstance Load(PatternInstance instance)
		{
			XmlDocument instanceXml = instance.PatternPart.ToXmlDocument();
			PXOAVInstance oavInstance = new PXOAVInstance();
			XmlElement definition = (XmlElement)instanceXml.SelectSingleNode("Instance/Definition");
			if (definition != null)
				oavInstance.Definition = new PXOAVDefinition(definition, instance.Model);
			// With no Instance/Values element the node is null and the PXOAVLevel constructor
			// throws.
			oavInstance.Values = new PXOAVLevel((XmlElement)instanceXml.SelectSingleNode("Instance/Values"), instance.Model);
			// Names are added in document order with duplicates kept, and an instance without
			// Classes leaves the list empty.
			foreach (XmlElement oavClass in instanceXml.SelectNodes("Instance/Classes/Class"))
				oavInstance.Classes.Add(oavClass.GetAttribute("Name"));
			return oavInstance;
		}
	}

	/// <summary>
	/// A Definition or Values section; its ParentTransaction is null where none is named.
	/// </summary>
	public class PXOAVLevel
	{
		public PXOAVLevel(XmlElement node, KBModel model)
		{
			// Model.Get returns the first transaction with that name, or null when none matches.
			ParentTransaction = model.Get<Transaction>(node.GetAttribute("ParentTransaction"));
			AttributesPrefix = node.GetAttribute("AttributesPrefix");
		}

		public Transaction ParentTransaction { get; }

		public string AttributesPrefix { get; }
	}

	public class PXOAVDefinition : PXOAVLevel
	{
		public PXOAVDefinition(XmlElement node, KBModel model)
			: base(node, model)
		{
			// Resolved like ParentTransaction, so this is null when the model has no group of that
			// name.
			SubtypeGroup = model.Get<Group>(node.GetAttribute("SubtypeGroup"));
		}

		public Group SubtypeGroup { get; }
	}
}
