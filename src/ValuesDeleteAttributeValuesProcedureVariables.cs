/*
 * Generates the text of a Variables part for a pattern-generated object. RenderCode writes an
 * opening Part tag and loads the pattern instance and its model settings. It then derives
 * attribute names from configured prefixes, collects variables based on those attributes, and
 * writes them serialized before closing the tag. The inputs Object, Part, Instance and Element
 * live in one property table keyed by name, so Instance and Element must be set before RenderCode
 * runs. A factory maps the class name to a new template and returns null for any other name.
 */
namespace Artech.TemplateEngine
{
	//  C#
	#region Using directives

	using System;
	using System.IO;
	using System.ComponentModel;
	using System.CodeDom.Compiler;

	using Artech.Architecture.Common.Objects;
	using Artech.Helper;
	using Artech.Packages.Patterns.Objects;

	using Artech.Genexus.Common.Objects;        // Transaction...
	using Artech.Genexus.Common.Collections;    // ParmList

	using Artech.Genexus.Common;

	using PuntoExe.Patterns.PXOAV;
	using PuntoExe.Patterns.PXOAV.Helpers;
	using PuntoExe.Patterns.PXTools.Helper;      // ObjectVariables, Variables
	using System.Xml;

	#endregion

	#region Class ValuesDeleteAttributeValuesProcedureVariables

	[Serializable()]
	public class ValuesDeleteAttributeValuesProcedureVariables : Template, ITemplateInterface, ITemplateInfoInterface, IMainTemplateInterface
	{
		#region Private variables

		/// <summary>
		/// Each instance starts with its own table holding the four typed entries built by
		/// CreatePropertiesTable, and CreateEmptyPropertiesTable swaps in a fresh one, discarding
		/// any values already assigned.
		/// </summary>
		protected Artech.Helper.PropertyTable m_Properties = CreatePropertiesTable();

		#endregion

		#region Years, authors, templates, version

		//  main template properties (ITemplateInfoInterface)

		//  directory containing MG, PG and IL developer menus
		private static string myDirectoryName = @"P:\Patterns\PuntoExe\5.0\for XTilo\DktCompiler\PXOAV\";

		//  language supported by the template
		public static string myLanguageString = @"C#";

		//  description of the template
		public static string myDescription = @"Selection Web Form";

		//  target language for which the template is generated
		public static string myTargetLanguage = @"GX";

		#endregion

		#region Constructor

		public ValuesDeleteAttributeValuesProcedureVariables()
			: base()
		{
		}

		#endregion

		#region ITemplateInterface implementation

		public virtual bool IsMainTemplate
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// This and the next three setters write static fields, so a value set through one template
		/// instance is seen by every other instance.
		/// </summary>
		public virtual string DirectoryName
		{
			get
			{
				return myDirectoryName;
			}
			set
			{
				myDirectoryName = value;
			}
		}

		public virtual string LanguageString
		{
			get
			{
				return myLanguageString;
			}
			set
			{
				myLanguageString = value;
			}
		}

		public virtual string Description
		{
			get
			{
				return myDescription;
			}
			set
			{
				myDescription = value;
			}
		}

		public virtual string TargetLanguage
		{
			get
			{
				return myTargetLanguage;
			}
			set
			{
				myTargetLanguage = value;
			}
		}

		#endregion

		#region Properties

		public virtual Artech.Helper.PropertyTable PropertiesObject
		{
			get
			{
				return m_Properties;
			}
			set
			{
				m_Properties = value;
			}
		}

		#region Properties Object

		[Description("")]
		public virtual Artech.Architecture.Common.Objects.KBObject Object
		{
			get
			{
				// The getter casts whatever is stored under the "Object" key, so a value of
				// another type assigned through the table makes this cast throw
				// InvalidCastException; Part, Instance and Element below follow the same pattern.
				return (Artech.Architecture.Common.Objects.KBObject)m_Properties["Object"]; 
			}
			set
			{
				m_Properties["Object"] = value;
			}
		}

		#endregion

		#region Properties Part

		[Description("")]
		public virtual Artech.Architecture.Common.Objects.KBObjectPart Part
		{
			get
			{
				return (Artech.Architecture.Common.Objects.KBObjectPart)m_Properties["Part"]; 
			}
			set
			{
				m_Properties["Part"] = value;
			}
		}

		#endregion

		#region Properties Instance

		[Description("")]
		public virtual Artech.Packages.Patterns.Objects.PatternInstance Instance
		{
			get
			{
				return (Artech.Packages.Patterns.Objects.PatternInstance)m_Properties["Instance"]; 
			}
			set
			{
				m_Properties["Instance"] = value;
			}
		}

		#endregion

		#region Properties Element

		[Description("")]
		public virtual Artech.Packages.Patterns.Objects.PatternInstanceElement Element
		{
			get
			{
				return (Artech.Packages.Patterns.Objects.PatternInstanceElement)m_Properties["Element"]; 
			}
			set
			{
				m_Properties["Element"] = value;
			}
		}
		#endregion

		public virtual void CreateEmptyPropertiesTable()
		{
			m_Properties = CreatePropertiesTable();
		}
		#endregion

		#region RenderCode

		public virtual void RenderCode(System.IO.TextWriter writer)
		{
			
Write(writer, "<Part type=\"");
Write(writer, Artech.Genexus.Common.PartType.Variables);
Write(writer, "\">\r\n");

				// *** Instance ***
				PXOAVInstance oavInstance = PXOAVInstance.Load(Instance);

				// *** Global Config ****
				PXOAVSettings oavSettings = PXOAVSettings.Get(Instance.Model);
				// Both static configurations are populated here, ahead of every
				// GlobalOAVConfig.Config lookup further down, so this order has to be kept.
				PuntoExe.Patterns.PXOAV.Helpers.GlobalOAVConfig.FromXml(oavSettings);		
				PuntoExe.Patterns.PXTools.Helper.GlobalConfigGeneral.FromXml(oavSettings.ToXmlDocument());

				// *** Node ***
				XmlDocument instanceXml = Instance.PatternPart.ToXmlDocument();
				// Element.InternalPath is evaluated as an XPath expression against the instance
				// XML; if nothing matches, SelectSingleNode returns null and that null is what
				// DktOAVParameters receives.
				XmlNode valuesNode = instanceXml.SelectSingleNode(Element.InternalPath);
				DktOAVParameters oavParameters = new DktOAVParameters(oavInstance, valuesNode);

				// *** Variables ***
				ObjectVariables variables = PuntoExe.Patterns.PXTools.Helper.Variables.StandardVariables();

				// Reference Transaction Keys Object Names
				Transaction refTrn = oavInstance.Definition != null ? oavInstance.Definition.ParentTransaction : null;
				Transaction valTrn = oavInstance.Values.ParentTransaction; 

				// OAV Attributes names

					string definitionAttributesPrefix = null;
					string definitionLevelPrefix = null;
					string definitionIdAttribute = null;

					// Without a Definition the three definition-level names stay null.
					if(oavInstance.Definition != null)
					{
						definitionAttributesPrefix = oavInstance.Definition.AttributesPrefix;
						// Names are chained: the attributes prefix yields the level prefix, and
						// the level prefix yields the id attribute name.
						definitionLevelPrefix = GlobalOAVConfig.Config.Suffix("DefinitionAttributes", definitionAttributesPrefix);
						definitionIdAttribute = GlobalOAVConfig.Config.Suffix("DefinitionId", definitionLevelPrefix);
					}

					string valuesAttributesPrefix = oavInstance.Values.AttributesPrefix;

					// The with-RI and without-RI names are derived the same chained way as the
					// definition names, both starting from the values prefix.
					string valuesWRIAttributesPrefix = GlobalOAVConfig.Config.Suffix("ValuesWRIAttributes", valuesAttributesPrefix);
					string valuesWRIIdAttribute = GlobalOAVConfig.Config.Suffix("ValuesWRIId", valuesWRIAttributesPrefix);

					string valuesWORIAttributesPrefix = GlobalOAVConfig.Config.Suffix("ValuesWORIAttributes", valuesAttributesPrefix);
					string valuesWORIIdAttribute = GlobalOAVConfig.Config.Suffix("ValuesWORIId", valuesWORIAttributesPrefix);

				string trnKeys = refTrn != null ? GlobalOAV.ParmInTrnKeysAsVariables(refTrn) + ", " : "";

				// Classes
				bool hasClasses = InstanceHelper.HasClasses(oavInstance.Classes);
				Group registryClassesAttribute = null;
				string classAttribute = null;
				// Subtypes Group Attribute
				if (refTrn != null)
					registryClassesAttribute = oavInstance.Definition.SubtypeGroup;
				// Objects Class Attribute
				if (hasClasses)
				{
					// With a reference transaction the class attribute name comes from the
					// definition level prefix; otherwise it is taken from a system attribute
					// setting.
					if (refTrn != null)
						classAttribute = GlobalOAVConfig.Config.Suffix("DefinitionClass", definitionLevelPrefix);
					else
						classAttribute = GlobalOAVConfig.Config.SystemAttribute("SystemObjectOAVAttributeClass");
				}

				// Standard Dkt Variables
				variables.AddBasedOnAttribute("OAVAttributeId", "", GlobalOAVConfig.Config.SystemAttribute("OAVAttributeId"));
				variables.AddBasedOnAttribute("HasReferentialIntegrity", "", GlobalOAVConfig.Config.SystemAttribute("OAVAttributeReferentialIntegrity"));

				// Object Identifiers
				if(oavParameters.HasDefinitionId)
				{
					// Each identifier variable is named after the attribute it is based on.
					variables.AddBasedOnAttribute(definitionIdAttribute, "", definitionIdAttribute);
					variables.AddBasedOnAttribute(valuesWRIIdAttribute, "", valuesWRIIdAttribute);
					variables.AddBasedOnAttribute(valuesWORIIdAttribute, "", valuesWORIIdAttribute);
				}

				// Classes
				if (hasClasses)	variables.AddBasedOnAttribute(classAttribute, "", classAttribute);

				// Ref TrnKey Object Names
				if (refTrn != null)	GlobalOAV.VariablesTrnKeys(refTrn, variables);

// The serialized variable list is written on one tab-indented line inside the Part element,
// followed by the closing tag.
Write(writer, "\t");
Write(writer, variables.ToKMW());
Write(writer, "\r\n");
Write(writer, "</Part>\r\n\r\n\r\n");

		}

		#endregion

		#region DisposeDomain

		/// <summary>
		/// Nothing is released here; the method has an empty body.
		/// </summary>
		public virtual void DisposeDomain()
		{
		}

		#endregion

		#region Create Properties Table
		/// <summary>
		/// Builds the four property specs, each with a name, a type and two empty strings, in the
		/// order Object, Part, Instance, Element; the property getters read them back by these
		/// exact names.
		/// </summary>
		private static Artech.Helper.PropertyTable CreatePropertiesTable()
		{
			Artech.Helper.PropertyTable props = new Artech.Helper.PropertyTable();

			#region Property Object

			Artech.Helper.PropertySpec prop;
			prop = new Artech.Helper.PropertySpec(
				"Object",
				typeof(Artech.Architecture.Common.Objects.KBObject),
				"",
				""
				);

			props.Properties.Add(prop);
			#endregion
			#region Property Part

			prop = new Artech.Helper.PropertySpec(
				"Part",
				typeof(Artech.Architecture.Common.Objects.KBObjectPart),
				"",
				""
				);

			props.Properties.Add(prop);
			#endregion
			#region Property Instance

			prop = new Artech.Helper.PropertySpec(
				"Instance",
				typeof(Artech.Packages.Patterns.Objects.PatternInstance),
				"",
				""
				);

			props.Properties.Add(prop);
			#endregion
			#region Property Element

			prop = new Artech.Helper.PropertySpec(
				"Element",
				typeof(Artech.Packages.Patterns.Objects.PatternInstanceElement),
				"",
				""
				);

			props.Properties.Add(prop);
			#endregion
			return props;
	}
		#endregion
	}
	#endregion

	#region TemplatesClassesFactory Class

	// Instances main templates and copy the properties
	[Serializable()]
	public class TemplatesClassesFactory
	{

		#region TemplatesClassesFactory( )

		private TemplatesClassesFactory()
		{
		}

		#endregion

		#region GetTemplateInstance( )
		/// <summary>
		/// The match is exact and case-sensitive, and the only recognized name creates a new
		/// template with an empty-valued property table; any other name, including null, falls
		/// through to return null.
		/// </summary>
		public static Template GetTemplateInstance(string templateName)
		{
			switch(templateName)
			{
				case "ValuesDeleteAttributeValuesProcedureVariables":
{
					return new ValuesDeleteAttributeValuesProcedureVariables();
					}
			}
			return null;
		}
		#endregion
	}
	#endregion
}
