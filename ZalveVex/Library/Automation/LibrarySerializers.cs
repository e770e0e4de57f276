/*
 * Gives each property-less extension element of the automation library a serializer that names its
 * XML tag and builds the element from the reader. Each CreateInstance passes its tag and a
 * constructor lambda to the shared LibrarySerializationHelper.Instance. CreateElement there
 * returns null unless the context has not failed and the reader is on an element with that local
 * name. It then reads the Id attribute and calls the lambda with an Id assignment.
 */
using System;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using ZalveVex.Modeling;

namespace ZalveVex.Library.Automation
{
	/// <summary>
	/// Reads and writes the attributes, texts and extension elements of the automation library's serializers.
	/// </summary>
	internal sealed class LibrarySerializationHelper : SerializationHelper
	{
		/// <summary>
		/// One shared instance. The class adds nothing to SerializationHelper, so all reading and
		/// writing runs the inherited code.
		/// </summary>
		public static readonly LibrarySerializationHelper Instance = new LibrarySerializationHelper();
	}

	/// <summary>
	/// The messages of the automation library's serializers.
	/// </summary>
	internal abstract class LibrarySerializationBehaviorSerializationMessages : SerializationMessages
	{
	}

	/// <summary>
	/// Serializer for <see cref="TemplateSettings"/>.
	/// </summary>
	internal class TemplateSettingsSerializer : ExtensionElementSerializer
	{
		public override string XmlTagName
		{
			// Compared with ordinal equality against the reader's LocalName, so case must match
			// and any namespace prefix is ignored.
			get { return "templateSettings"; }
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// With no Id attribute, a new Guid is made and MissingId reported. With an Id that
			// does not parse as a Guid, InvalidPropertyValue is reported and null returned, so no
			// element is made.
			return LibrarySerializationHelper.Instance.CreateElement(serializationContext, reader, this.XmlTagName, id => new TemplateSettings(partition, id));
		}
	}

	/// <summary>
	/// Serializer for <see cref="CommandSettings"/>.
	/// </summary>
	internal class CommandSettingsSerializer : ExtensionElementSerializer
	{
		public override string XmlTagName
		{
			get { return "commandSettings"; }
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// When the reader is on another tag, the result is null and the caller can try another
			// serializer.
			return LibrarySerializationHelper.Instance.CreateElement(serializationContext, reader, this.XmlTagName, id => new CommandSettings(partition, id));
		}
	}

	/// <summary>
	/// Serializer for <see cref="MenuSettings"/>.
	/// </summary>
	internal class MenuSettingsSerializer : ExtensionElementSerializer
	{
		public override string XmlTagName
		{
			get { return "menuSettings"; }
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Same path as TemplateSettings, matching only "menuSettings".
			return LibrarySerializationHelper.Instance.CreateElement(serializationContext, reader, this.XmlTagName, id => new MenuSettings(partition, id));
		}
	}

	/// <summary>
	/// Serializer for <see cref="GuidanceExtension"/>.
	/// </summary>
	internal class GuidanceExtensionSerializer : ExtensionElementSerializer
	{
		public override string XmlTagName
		{
			get { return "guidanceExtension"; }
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// The lambda runs only after the Id has been read or made, and receives it as the
			// element's Id assignment.
			return LibrarySerializationHelper.Instance.CreateElement(serializationContext, reader, this.XmlTagName, id => new GuidanceExtension(partition, id));
		}
	}

	/// <summary>
	/// Serializer for <see cref="WizardSettings"/>.
	/// </summary>
	internal class WizardSettingsSerializer : ExtensionElementSerializer
	{
		public override string XmlTagName
		{
			get { return "wizardSettings"; }
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Returns null once the serialization result has failed, without reading the Id.
			return LibrarySerializationHelper.Instance.CreateElement(serializationContext, reader, this.XmlTagName, id => new WizardSettings(partition, id));
		}
	}

	/// <summary>
	/// Serializer for <see cref="ArtifactExtension"/>.
	/// </summary>
	internal class ArtifactExtensionSerializer : ExtensionElementSerializer
	{
		public override string XmlTagName
		{
			get { return "artifactExtension"; }
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Same path as the others, matching only "artifactExtension".
			return LibrarySerializationHelper.Instance.CreateElement(serializationContext, reader, this.XmlTagName, id => new ArtifactExtension(partition, id));
		}
	}
}
