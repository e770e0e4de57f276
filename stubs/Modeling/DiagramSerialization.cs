// Stand-in for the modeling framework of the Visual Studio SDK (Microsoft.VisualStudio.Modeling.Diagrams):
// XML serialization of diagrams and shapes: the element each shape presents, and the shapes a diagram holds.
using System;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>
    /// Reads and writes the element that a shape presents, by its Id, and the shapes a diagram holds.
    /// </summary>
    public abstract class ShapeElementSerializer : DomainClassXmlSerializer
    {
        protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadElements(serializationContext, element, reader);
            var shape = (ShapeElement)element;
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                if (reader.LocalName == "subject")
                {
                    var subject = FindSubject(element.Store, reader);
                    if (subject == null)
                    {
                        SerializationUtilities.AddMessage(serializationContext, reader, SerializationMessageKind.Warning, "The element '{0}' that a shape presents is not in the model.", reader.GetAttribute("Id"));
                    }

                    shape.ModelElement = subject;
                    SerializationUtilities.Skip(reader);
                }
                else if (reader.LocalName == "nestedChildShapes" && shape is Diagram)
                {
                    this.ReadNestedChildShapes(serializationContext, (Diagram)shape, reader);
                }
                else
                {
                    return;
                }
            }
        }

        protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WriteElements(serializationContext, element, writer);
            var shape = (ShapeElement)element;
            if (shape.ModelElement != null)
            {
                writer.WriteStartElement("subject");
                writer.WriteAttributeString("Id", shape.ModelElement.Id.ToString("D", CultureInfo.InvariantCulture));
                var link = shape.ModelElement as ElementLink;
                if (link != null)
                {
                    writer.WriteAttributeString("source", link.LinkedElements[0].Id.ToString("D", CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("target", link.LinkedElements[1].Id.ToString("D", CultureInfo.InvariantCulture));
                }

                writer.WriteEndElement();
            }

            var diagram = shape as Diagram;
            if (diagram != null && diagram.NestedChildShapes.Count > 0)
            {
                writer.WriteStartElement("nestedChildShapes");
                foreach (var child in diagram.NestedChildShapes)
                {
                    serializationContext.Directory.GetSerializer(child.GetDomainClass().Id).Write(serializationContext, child, writer);
                }

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Finds the presented element by its Id or, for a link whose Id the model does not keep, by the
        /// elements it links.
        /// </summary>
        private static ModelElement FindSubject(Store store, XmlReader reader)
        {
            Guid id, source, target;
            var subject = Guid.TryParse(reader.GetAttribute("Id"), out id) ? store.ElementDirectory.FindElement(id) : null;
            if (subject == null && Guid.TryParse(reader.GetAttribute("source"), out source) && Guid.TryParse(reader.GetAttribute("target"), out target))
            {
                var sourceElement = store.ElementDirectory.FindElement(source);
                subject = sourceElement == null ? null : sourceElement.Links.FirstOrDefault(link => link.LinkedElements[0] == sourceElement && link.LinkedElements[1] != null && link.LinkedElements[1].Id == target);
            }

            return subject;
        }

        private void ReadNestedChildShapes(SerializationContext serializationContext, Diagram diagram, XmlReader reader)
        {
            if (reader.IsEmptyElement)
            {
                SerializationUtilities.Skip(reader);
                return;
            }

            SerializationUtilities.SkipToFirstChild(reader);
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                var serializer = serializationContext.Directory.AllSerializers.FirstOrDefault(s => s.XmlTagName == reader.LocalName);
                var child = serializer == null ? null : serializer.TryCreateInstance(serializationContext, reader, diagram.Partition) as ShapeElement;
                if (child == null)
                {
                    SerializationUtilities.AddMessage(serializationContext, reader, SerializationMessageKind.Warning, "Unexpected XML element '{0}'.", reader.LocalName);
                    SerializationUtilities.Skip(reader);
                    continue;
                }

                diagram.AddNestedChildShape(child);
                serializationContext.Directory.GetSerializer(child.GetDomainClass().Id).Read(serializationContext, child, reader);
            }

            SerializationUtilities.Skip(reader);
        }
    }

    public abstract class DiagramSerializer : ShapeElementSerializer
    {
    }

    public abstract class BinaryLinkShapeSerializer : ShapeElementSerializer
    {
    }
}
