// Stand-in for the host IDE's SDK and template engine, which are not on these machines: the
// members that the pattern's templates and the example call, and no more.
namespace Artech.TemplateEngine
{
	using System.IO;

	public class Template
	{
		protected void Write(TextWriter writer, object value)
		{
			writer.Write(value);
		}
	}

	public interface ITemplateInterface
	{
		Artech.Helper.PropertyTable PropertiesObject { get; set; }

		void RenderCode(TextWriter writer);
	}

	public interface ITemplateInfoInterface
	{
		string DirectoryName { get; set; }

		string LanguageString { get; set; }

		string Description { get; set; }

		string TargetLanguage { get; set; }
	}

	public interface IMainTemplateInterface
	{
		bool IsMainTemplate { get; }
	}
}

namespace Artech.Helper
{
	using System;
	using System.Collections.Generic;

	public class PropertyTable
	{
		private Dictionary<string, object> m_Values = new Dictionary<string, object>();

		public List<PropertySpec> Properties { get; } = new List<PropertySpec>();

		public object this[string name]
		{
			get
			{
				m_Values.TryGetValue(name, out object value);
				return value;
			}
			set
			{
				m_Values[name] = value;
			}
		}
	}

	public class PropertySpec
	{
		public PropertySpec(string name, Type type, string category, string description)
		{
			Name = name;
		}

		public string Name { get; }
	}
}

namespace Artech.Architecture.Common.Objects
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml;

	public class KBObject
	{
		public KBObject(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	public class KBObjectPart
	{
	}

	/// <summary>
	/// The knowledge base: its objects, found by type and name, and the pattern settings.
	/// </summary>
	public class KBModel
	{
		public List<KBObject> Objects { get; } = new List<KBObject>();

		public XmlDocument PatternSettings { get; } = new XmlDocument();

		public T Get<T>(string name) where T : KBObject
		{
			return Objects.OfType<T>().FirstOrDefault(o => o.Name == name);
		}
	}
}

namespace Artech.Packages.Patterns.Objects
{
	using System.Xml;
	using Artech.Architecture.Common.Objects;

	public class PatternInstance
	{
		public PatternInstance(KBModel model, XmlDocument instanceXml)
		{
			Model = model;
			PatternPart = new PatternInstancePart(instanceXml);
		}

		public KBModel Model { get; }

		public PatternInstancePart PatternPart { get; }
	}

	public class PatternInstancePart : KBObjectPart
	{
		private XmlDocument m_Xml;

		public PatternInstancePart(XmlDocument xml)
		{
			m_Xml = xml;
		}

		public XmlDocument ToXmlDocument()
		{
			return m_Xml;
		}
	}

	public class PatternInstanceElement
	{
		public PatternInstanceElement(string internalPath)
		{
			InternalPath = internalPath;
		}

		/// <summary>
		/// An XPath that selects this element in the instance's XML.
		/// </summary>
		public string InternalPath { get; }
	}
}

namespace Artech.Genexus.Common
{
	using System;

	public static class PartType
	{
		public static readonly Guid Variables = new Guid("67e8b2b9-ba3c-4df4-a5c1-911e4aa36678");
	}
}

namespace Artech.Genexus.Common.Objects
{
	using Artech.Architecture.Common.Objects;

	public class Transaction : KBObject
	{
		public Transaction(string name, string[] keys)
			: base(name)
		{
			Keys = keys;
		}

		/// <summary>
		/// The names of the key attributes, in order.
		/// </summary>
		public string[] Keys { get; }
	}

	public class Group : KBObject
	{
		public Group(string name)
			: base(name)
		{
		}
	}
}

namespace Artech.Genexus.Common.Collections
{
}
