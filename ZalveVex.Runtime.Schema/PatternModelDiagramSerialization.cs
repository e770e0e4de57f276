/*
 * Reads and writes pattern diagram shapes and the view-to-extension-point connector as XML. Each
 * serializer names its element tag and builds its instance by handing that tag and a factory to
 * PatternModelSerializationHelper.Instance.CreateElement. The factory receives an id from the
 * helper and creates the matching shape or connector in the partition being loaded. The connector
 * serializer also sends Read, Write and TryCreateInstance straight to its own instance methods.
 */
using System;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace ZalveVex.Runtime.Schema
{
	/// <summary>
	/// The base of the serializers of the shapes of customizable elements: the element each presents.
	/// </summary>
	internal abstract class CustomizableElementShapeSerializer : ShapeElementSerializer
	{
	}

	/// <summary>
	/// Serializer for <see cref="PatternShape"/>.
	/// </summary>
	internal class PatternShapeSerializer : CustomizableElementShapeSerializer
	{
		public override string XmlTagName
		{
			// The same string is passed to CreateElement below, so one value names this shape for
			// both the serializer and the helper.
			get { return "patternShape"; }
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return PatternModelSerializationHelper.Instance.CreateElement(serializationContext, reader, this.XmlTagName, id => new PatternShape(partition, id));
		}
	}

	/// <summary>
	/// Serializer for <see cref="ViewShape"/>.
	/// </summary>
	internal class ViewShapeSerializer : CustomizableElementShapeSerializer
	{
		public override string XmlTagName
		{
			get { return "viewShape"; }
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return PatternModelSerializationHelper.Instance.CreateElement(serializationContext, reader, this.XmlTagName, id => new ViewShape(partition, id));
		}
	}

	/// <summary>
	/// Serializer for <see cref="ViewHasExtensionPointsConnector"/>.
	/// </summary>
	internal class ViewHasExtensionPointsConnectorSerializer : PatternElementConnectorSerializer
	{
		public override string XmlTagName
		{
			get { return "viewHasExtensionPointsConnector"; }
		}

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Overrides without calling base, so only ReadInstance runs when a connector is read.
			this.ReadInstance(serializationContext, element, reader);
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Likewise, only WriteInstance runs when a connector is written; the base Write body
			// is not used.
			this.WriteInstance(serializationContext, element, writer, rootElementSettings);
		}

		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Returns whatever CreateInstance builds instead of running the base
			// TryCreateInstance.
			return this.CreateInstance(serializationContext, reader, partition);
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Builds the connector in the given partition from the id the helper supplies, under
			// the connector's own tag.
			return PatternModelSerializationHelper.Instance.CreateElement(serializationContext, reader, this.XmlTagName, id => new ViewHasExtensionPointsConnector(partition, id));
		}
	}

	/// <summary>
	/// Serializer for <see cref="PatternModelSchemaDiagram"/>.
	/// </summary>
	internal class PatternModelSchemaDiagramSerializer : PatternModelSchemaDiagramSerializerBase
	{
	}
}
