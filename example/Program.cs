/*
 * Builds a KBModel from the model XML's Transaction and Group elements and imports its Settings
 * element. It then puts the instance and the element path into the template's property table,
 * under the keys Instance and Element, and renders. Run takes its writers as parameters, so output
 * need not go to the console.
 */
using System;
using System.IO;
using System.Xml;

using Artech.Architecture.Common.Objects;
using Artech.Genexus.Common.Objects;
using Artech.Packages.Patterns.Objects;
using Artech.TemplateEngine;

/// <summary>
/// Does the host's part: loads the model and the instance, hands them to the template named by
/// the first argument and renders it. Arguments: TEMPLATE MODEL.xml INSTANCE.xml ELEMENT-PATH.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		return Run(args, Console.Out, Console.Error);
	}

	public static int Run(string[] args, TextWriter output, TextWriter error)
	{
		Template template = TemplatesClassesFactory.GetTemplateInstance(args[0]);
		if (template == null)
		{
			error.WriteLine("Unknown template: " + args[0]);
			// Main returns this code, so 1 signals an unknown template name and 0 a completed
			// render.
			return 1;
		}

		XmlDocument modelXml = new XmlDocument();
		modelXml.Load(args[1]);
		KBModel model = new KBModel();
		foreach (XmlElement trn in modelXml.SelectNodes("Model/Transaction"))
			model.Objects.Add(new Transaction(trn.GetAttribute("Name"), trn.GetAttribute("Keys").Split(',', StringSplitOptions.TrimEntries)));
		foreach (XmlElement group in modelXml.SelectNodes("Model/Group"))
			model.Objects.Add(new Group(group.GetAttribute("Name")));
		// ImportNode makes a deep copy owned by PatternSettings, since a node from modelXml cannot
		// be appended to another XmlDocument.
		model.PatternSettings.AppendChild(model.PatternSettings.ImportNode(modelXml.SelectSingleNode("Model/Settings"), true));

		XmlDocument instanceXml = new XmlDocument();
		instanceXml.Load(args[2]);

		ITemplateInterface main = (ITemplateInterface)template;
		main.PropertiesObject["Instance"] = new PatternInstance(model, instanceXml);
		main.PropertiesObject["Element"] = new PatternInstanceElement(args[3]);
		main.RenderCode(output);
		return 0;
	}
}
