using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace ZalveVex.Modeling
{
    /// <summary>
    /// Reads and writes the attributes, texts, extension elements and embedded elements of the
    /// serializers of a domain model.
    /// </summary>
    public abstract class SerializationHelper
    {
        public string ReadAttribute(SerializationContext serializationContext, ModelElement element, XmlReader reader, string attributeName)
        {
            return reader.GetAttribute(attributeName);
        }

        public string ReadElementContentAsString(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            return reader.ReadElementContentAsString();
        }

        public void WriteAttributeString(SerializationContext serializationContext, ModelElement element, XmlWriter writer, string attributeName, string attributeValue)
        {
            writer.WriteAttributeString(attributeName, attributeValue);
        }

        public void WriteElementString(SerializationContext serializationContext, ModelElement element, XmlWriter writer, string elementName, string elementValue)
        {
            writer.WriteElementString(elementName, elementValue);
        }

        public void ReadExtensions(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            SerializationUtilities.ReadExtensions(serializationContext, element, reader);
        }

        public void WriteExtensions(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            SerializationUtilities.WriteExtensions(serializationContext, element, writer);
        }

        /// <summary>
        /// Creates the element that the reader is on when its tag is the given one, with the Id it carries.
        /// </summary>
        public ModelElement CreateElement(SerializationContext serializationContext, XmlReader reader, string tagName, Func<PropertyAssignment, ModelElement> create)
        {
            if (serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element || reader.LocalName != tagName)
            {
                return null;
            }

            var idValue = reader.GetAttribute("Id");
            Guid id;
            if (string.IsNullOrEmpty(idValue))
            {
                id = Guid.NewGuid();
                SerializationMessages.MissingId(serializationContext, reader, id);
            }
            else if (!SerializationUtilities.TryGetValue(serializationContext, idValue, out id))
            {
                SerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idValue);
                return null;
            }

            return create(new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
        }

        /// <summary>
        /// Reads the children of the section the reader is on: each an element of the child class
        /// embedded in the parent, or a link written in full.
        /// </summary>
        public void ReadEmbeddings(SerializationContext serializationContext, ModelElement parent, XmlReader reader, Guid childClassId, Guid linkClassId, Guid parentRoleId, Action<ModelElement> add)
        {
            if (reader.IsEmptyElement)
            {
                SerializationUtilities.Skip(reader);
                return;
            }

            SerializationUtilities.SkipToFirstChild(reader);
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                var child = serializationContext.Directory.GetSerializer(childClassId).TryCreateInstance(serializationContext, reader, parent.Partition);
                if (child != null)
                {
                    add(child);
                    serializationContext.Directory.GetSerializer(child.GetDomainClass().Id).Read(serializationContext, child, reader);
                    continue;
                }

                var linkSerializer = serializationContext.Directory.GetSerializer(linkClassId) as DomainRelationshipXmlSerializer;
                var link = linkSerializer == null ? null : linkSerializer.TryCreateInstance(serializationContext, reader, parent.Partition) as ElementLink;
                if (link != null)
                {
                    if (link.GetDomainClass().Id == linkClassId)
                    {
                        SerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, link.GetType());
                    }

                    DomainRoleInfo.SetRolePlayer(link, parentRoleId, parent);
                    serializationContext.Directory.GetSerializer(link.GetDomainClass().Id).Read(serializationContext, link, reader);
                    continue;
                }

                SerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                SerializationUtilities.Skip(reader);
            }

            SerializationUtilities.Skip(reader);
        }

        /// <summary>
        /// Writes the embedded elements in a section of the given tag, when there are any.
        /// </summary>
        public void WriteEmbeddings(SerializationContext serializationContext, XmlWriter writer, string tagName, IEnumerable<ModelElement> children)
        {
            var elements = children.ToList();
            if (serializationContext.Result.Failed || elements.Count == 0)
            {
                return;
            }

            writer.WriteStartElement(tagName);
            foreach (var child in elements)
            {
                serializationContext.Directory.GetSerializer(child.GetDomainClass().Id).Write(serializationContext, child, writer);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads the attribute as a <typeparamref name="T"/>; a value that does not convert is reported and ignored.
        /// </summary>
        public void ReadValue<T>(SerializationContext serializationContext, ModelElement element, XmlReader reader, string attributeName, Action<T> set)
        {
            var attribute = this.ReadAttribute(serializationContext, element, reader, attributeName);
            T value;
            if (serializationContext.Result.Failed || attribute == null)
            {
                return;
            }

            if (SerializationUtilities.TryGetValue(serializationContext, attribute, out value))
            {
                set(value);
            }
            else
            {
                SerializationMessages.IgnoredPropertyValue(serializationContext, reader, attributeName, typeof(T), attribute);
            }
        }

        /// <summary>
        /// Reads the links written in full that the reader is on, each holding its target element,
        /// with the parent in the given role. Returns whether it read any.
        /// </summary>
        public bool ReadLinks(SerializationContext serializationContext, ModelElement parent, XmlReader reader, Guid linkClassId, Guid parentRoleId)
        {
            var serializer = (DomainRelationshipXmlSerializer)serializationContext.Directory.GetSerializer(linkClassId);
            var read = false;
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                var link = serializer.TryCreateInstance(serializationContext, reader, parent.Partition) as ElementLink;
                if (link == null)
                {
                    break;
                }

                DomainRoleInfo.SetRolePlayer(link, parentRoleId, parent);
                serializationContext.Directory.GetSerializer(link.GetDomainClass().Id).Read(serializationContext, link, reader);
                read = true;
            }

            return read;
        }

        /// <summary>
        /// Writes the links in full, each with its target element.
        /// </summary>
        public void WriteLinks(SerializationContext serializationContext, XmlWriter writer, IEnumerable<ElementLink> links)
        {
            foreach (var link in links.ToList())
            {
                if (serializationContext.Result.Failed)
                {
                    return;
                }

                serializationContext.Directory.GetSerializer(link.GetDomainClass().Id).Write(serializationContext, link, writer);
            }
        }

        /// <summary>
        /// Reads the target element of a link written in full, reporting the link as dangling when it has none.
        /// </summary>
        public void ReadTarget(SerializationContext serializationContext, ElementLink link, XmlReader reader, Guid targetClassId, Guid targetRoleId)
        {
            var target = serializationContext.Directory.GetSerializer(targetClassId).TryCreateInstance(serializationContext, reader, link.Partition);
            if (target == null)
            {
                SerializationMessages.DanglingRelationship(serializationContext, reader, link.GetType().Name);
                return;
            }

            DomainRoleInfo.SetRolePlayer(link, targetRoleId, target);
            serializationContext.Directory.GetSerializer(target.GetDomainClass().Id).Read(serializationContext, target, reader);
        }
    }

    /// <summary>
    /// Loads and saves the model of a domain whose root element is <typeparamref name="TRoot"/>.
    /// </summary>
    public abstract class SerializationHelper<TRoot> : SerializationHelper
        where TRoot : ModelElement
    {
        /// <summary>
        /// Gets the serialization behaviors of the domain and of the models that extend it.
        /// </summary>
        protected abstract DomainXmlSerializationBehavior[] Behaviors { get; }

        /// <summary>
        /// Gets the domain class of the root element.
        /// </summary>
        protected abstract Guid RootDomainClassId { get; }

        /// <summary>
        /// Gets the XML namespace the root element is written in.
        /// </summary>
        protected abstract string XmlNamespace { get; }

        /// <summary>
        /// Reads the model in the file into the store, in one transaction; the messages go into the
        /// result. Returns null when the load failed.
        /// </summary>
        public TRoot LoadModel(SerializationResult serializationResult, Store store, string fileName)
        {
            return this.LoadRoot<TRoot>(serializationResult, store, fileName, this.RootDomainClassId);
        }

        /// <summary>
        /// Reads the root element of the given class, and all it holds, from the file into the store.
        /// </summary>
        protected T LoadRoot<T>(SerializationResult serializationResult, Store store, string fileName, Guid rootDomainClassId) where T : ModelElement
        {
            var context = new SerializationContext(this.CreateDirectory(), fileName, serializationResult);
            using (var transaction = store.TransactionManager.BeginTransaction("Load " + Path.GetFileName(fileName), true))
            using (var reader = XmlReader.Create(fileName, new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true, IgnoreProcessingInstructions = true }))
            try
            {
                reader.MoveToContent();
                var serializer = context.Directory.GetSerializer(rootDomainClassId);
                var root = serializer.TryCreateInstance(context, reader, store.DefaultPartitionForClass(rootDomainClassId)) as T;
                if (root == null)
                {
                    SerializationMessages.UnexpectedXmlElement(context, reader);
                    serializationResult.Failed = true;
                    return null;
                }

                serializer.Read(context, root, reader);
                if (root is TRoot)
                {
                    this.OnModelRead(context, (TRoot)(object)root);
                }

                if (serializationResult.Failed)
                {
                    return null;
                }

                // A link that lacks one of its ends was reported where it was read, and goes.
                foreach (var link in store.ElementDirectory.AllElements.OfType<ElementLink>().Where(link => link.LinkedElements.Contains(null)).ToList())
                {
                    link.Delete();
                }

                transaction.Commit();
                return root;
            }
            catch (XmlException e)
            {
                serializationResult.AddMessage(new SerializationMessage(SerializationMessageKind.Error, e.Message, fileName, e.LineNumber, e.LinePosition));
                return null;
            }
        }

        /// <summary>
        /// Writes the model to the file.
        /// </summary>
        public void SaveModel(SerializationResult serializationResult, TRoot root, string fileName)
        {
            this.SaveRoot(serializationResult, root, fileName);
        }

        /// <summary>
        /// Writes the root element, and all it holds, to the file.
        /// </summary>
        protected void SaveRoot(SerializationResult serializationResult, ModelElement root, string fileName)
        {
            var context = new SerializationContext(this.CreateDirectory(), fileName, serializationResult);
            using (var writer = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true }))
            {
                context.Directory.GetSerializer(root.GetDomainClass().Id).Write(context, root, writer, new RootElementSettings { SchemaTargetNamespace = this.XmlNamespace, Version = new Version(1, 0, 0, 0) });
            }
        }

        /// <summary>
        /// Called when the whole file has been read.
        /// </summary>
        protected virtual void OnModelRead(SerializationContext serializationContext, TRoot root)
        {
        }

        protected DomainXmlSerializerDirectory CreateDirectory()
        {
            var directory = new DomainXmlSerializerDirectory();
            foreach (var behavior in this.Behaviors)
            {
                directory.AddBehavior(behavior);
            }

            return directory;
        }
    }
}
