/*
 * Tests a code template that TemplatesClassesFactory returns by name, and Program.Run, which
 * renders it for a model file, an instance file and an element XPath and writes a Variables part
 * as XML. Render writes the instance to a temporary file, runs the template and parses the output.
 * Variables flattens each variable to Name:Attribute so that whole lists can be compared in order.
 * The cases cover the factory's info, an unknown name, the property table, the sample instance,
 * and instances with no Definition or no Classes.
 */
using System.IO;
using System.Linq;
using System.Xml;

using Artech.Genexus.Common;
using Artech.Packages.Patterns.Objects;
using Artech.TemplateEngine;
using Xunit;

public class TemplateTests
{
	private const string TemplateName = "ValuesDeleteAttributeValuesProcedureVariables";

	private static XmlDocument Render(string instanceXml)
	{
		string instanceFile = Path.GetTempFileName();
		File.WriteAllText(instanceFile, instanceXml);
		StringWriter output = new StringWriter();
		// Run takes the template name, the model path, the instance path and the element XPath,
		// and returns 0 on success.
		Assert.Equal(0, Program.Run(new[] { TemplateName, "model.xml", instanceFile, "/Instance/Values" }, output, new StringWriter()));
		File.Delete(instanceFile);
		XmlDocument part = new XmlDocument();
		part.LoadXml(output.ToString());
		return part;
	}

	private static string[] Variables(XmlDocument part)
	{
		// A variable with no Attribute gives an empty string after the colon, as in "Pgmname:".
		return part.SelectNodes("Part/Variable").Cast<XmlElement>().Select(v => v.GetAttribute("Name") + ":" + v.GetAttribute("Attribute")).ToArray();
	}

	[Fact]
	public void FactoryGivesTheTemplateWithItsInfo()
	{
		Template template = TemplatesClassesFactory.GetTemplateInstance(TemplateName);

		Assert.True(((IMainTemplateInterface)template).IsMainTemplate);
		ITemplateInfoInterface info = (ITemplateInfoInterface)template;
		Assert.Equal("C#", info.LanguageString);
		Assert.Equal("Selection Web Form", info.Description);
		Assert.Equal("GX", info.TargetLanguage);
		Assert.EndsWith(@"\PXOAV\", info.DirectoryName);
	}

	[Fact]
	public void UnknownNameGivesNullAndTheExampleReportsIt()
	{
		StringWriter error = new StringWriter();

		Assert.Null(TemplatesClassesFactory.GetTemplateInstance("Other"));
		// An unknown template name makes Run return 1 and write the name to the error writer.
		Assert.Equal(1, Program.Run(new[] { "Other", "model.xml", "instance.xml", "/Instance/Values" }, new StringWriter(), error));
		Assert.Contains("Other", error.ToString());
	}

	[Fact]
	public void InputsAreHandedByNameThroughThePropertyTable()
	{
		ValuesDeleteAttributeValuesProcedureVariables template = (ValuesDeleteAttributeValuesProcedureVariables)TemplatesClassesFactory.GetTemplateInstance(TemplateName);
		PatternInstanceElement element = new PatternInstanceElement("/Instance/Values");

		template.PropertiesObject["Element"] = element;
		template.Object = new Artech.Architecture.Common.Objects.KBObject("Product");
		// The Element and Object properties read from and write to the property table by name, so
		// each side sees the other's writes.
		Assert.Same(element, template.Element);
		Assert.Same(template.Object, template.PropertiesObject["Object"]);

		// Resetting empties the table, so Element reads null, and it registers the four property
		// specs in this order.
		template.CreateEmptyPropertiesTable();
		Assert.Null(template.Element);
		Assert.Equal(new[] { "Object", "Part", "Instance", "Element" }, template.PropertiesObject.Properties.Select(p => p.Name));
	}

	[Fact]
	public void RendersTheSampleInstance()
	{
		XmlDocument part = Render(File.ReadAllText("instance.xml"));

		// The part's type attribute carries the Variables part-type GUID as a string.
		Assert.Equal(PartType.Variables.ToString(), part.DocumentElement.GetAttribute("type"));
		// The standard variables come first, then the fixed OAV variables, then the prefix-derived
		// ids and the class variable, and last the transaction keys.
		Assert.Equal(new[] { "Pgmname:", "Pgmdesc:", "OAVAttributeId:OAVAttributeId", "HasReferentialIntegrity:OAVAttributeHasRI", "ProductDefId:ProductDefId", "ProductValueWRIId:ProductValueWRIId", "ProductValueWORIId:ProductValueWORIId", "ProductDefClass:ProductDefClass", "CompanyId:CompanyId", "ProductId:ProductId" }, Variables(part));
	}

	[Fact]
	public void WithoutDefinitionTheClassIsTheSystemAttributeAndNoKeysFollow()
	{
		XmlDocument part = Render("<Instance><Values ParentTransaction=\"ProductValue\" AttributesPrefix=\"ProductValue\" /><Classes><Class Name=\"Book\" /></Classes></Instance>");

		// With no Definition the class variable is OAVObjectClass, and no key variables follow
		// even though Values names a parent transaction.
		Assert.Equal(new[] { "Pgmname:", "Pgmdesc:", "OAVAttributeId:OAVAttributeId", "HasReferentialIntegrity:OAVAttributeHasRI", "OAVObjectClass:OAVObjectClass" }, Variables(part));
	}

	[Fact]
	public void WithoutClassesNoClassVariable()
	{
		XmlDocument part = Render("<Instance><Definition ParentTransaction=\"Product\" AttributesPrefix=\"Product\" /><Values AttributesPrefix=\"ProductValue\" HasDefinitionId=\"true\" /></Instance>");

		// With a Definition but no Classes, ProductDefClass drops out while the key variables
		// remain.
		Assert.Equal(new[] { "Pgmname:", "Pgmdesc:", "OAVAttributeId:OAVAttributeId", "HasReferentialIntegrity:OAVAttributeHasRI", "ProductDefId:ProductDefId", "ProductValueWRIId:ProductValueWRIId", "ProductValueWORIId:ProductValueWORIId", "CompanyId:CompanyId", "ProductId:ProductId" }, Variables(part));
	}
}
