using System;
using System.IO;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace ZalveVex.Modeling
{
    /// <summary>
    /// Loads and saves the model of a domain whose root element is <typeparamref name="TRoot"/>, and
    /// reads and writes the attributes, texts and extension elements of its serializers.
    /// </summary>
    public abstract class SerializationHelper<TRoot> where TRoot : ModelElement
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
            var context = new SerializationContext(this.CreateDirectory(), fileName, serializationResult);
            using (var transaction = store.TransactionManager.BeginTransaction("Load " + Path.GetFileName(fileName), true))
            using (var reader = XmlReader.Create(fileName, new XmlReaderSettings { IgnoreWhitespace = true, IgnoreComments = true, IgnoreProcessingInstructions = true }))
            {
                reader.MoveToContent();
                var serializer = context.Directory.GetSerializer(this.RootDomainClassId);
                var root = serializer.TryCreateInstance(context, reader, store.DefaultPartitionForClass(this.RootDomainClassId)) as TRoot;
                if (root == null)
                {
                    SerializationMessages.UnexpectedXmlElement(context, reader);
                    serializationResult.Failed = true;
                    return null;
                }

                serializer.Read(context, root, reader);
                this.OnModelRead(context, root);
                if (serializationResult.Failed)
                {
                    return null;
                }

                transaction.Commit();
                return root;
            }
        }

        /// <summary>
        /// Writes the model to the file.
        /// </summary>
        public void SaveModel(SerializationResult serializationResult, TRoot root, string fileName)
        {
            var context = new SerializationContext(this.CreateDirectory(), fileName, serializationResult);
            using (var writer = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true }))
            {
                context.Directory.GetSerializer(root.GetDomainClass().Id).Write(context, root, writer, new RootElementSettings { SchemaTargetNamespace = this.XmlNamespace, Version = new Version(1, 0, 0, 0) });
            }
        }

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
        /// Called when the whole file has been read.
        /// </summary>
        protected virtual void OnModelRead(SerializationContext serializationContext, TRoot root)
        {
        }

        private DomainXmlSerializerDirectory CreateDirectory()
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
