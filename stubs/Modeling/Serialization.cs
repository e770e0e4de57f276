// Stand-in for the modeling framework of the Visual Studio SDK (Microsoft.VisualStudio.Modeling):
// XML serialization of a store, driving the overrides of the generated serializers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace Microsoft.VisualStudio.Modeling
{
    public enum SerializationMessageKind
    {
        Info,
        Warning,
        Error,
    }

    public class SerializationMessage
    {
        public SerializationMessage(SerializationMessageKind kind, string message, string location, int line, int column)
        {
            this.Kind = kind;
            this.Message = message;
            this.Location = location;
            this.Line = line;
            this.Column = column;
        }

        public SerializationMessageKind Kind { get; private set; }

        public string Message { get; private set; }

        public string Location { get; private set; }

        public int Line { get; private set; }

        public int Column { get; private set; }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0}({1},{2}): {3}: {4}", this.Location, this.Line, this.Column, this.Kind, this.Message);
        }
    }

    /// <summary>
    /// The messages of a load or a save; an error fails it.
    /// </summary>
    public class SerializationResult : IEnumerable<SerializationMessage>
    {
        private readonly List<SerializationMessage> messages = new List<SerializationMessage>();

        public bool Failed { get; set; }

        public void AddMessage(SerializationMessage message)
        {
            this.messages.Add(message);
            if (message.Kind == SerializationMessageKind.Error)
            {
                this.Failed = true;
            }
        }

        public IEnumerator<SerializationMessage> GetEnumerator()
        {
            return this.messages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public class SerializationContext
    {
        public SerializationContext(DomainXmlSerializerDirectory directory, string location, SerializationResult result)
        {
            this.Directory = directory;
            this.Location = location;
            this.Result = result;
        }

        public DomainXmlSerializerDirectory Directory { get; private set; }

        public string Location { get; private set; }

        public SerializationResult Result { get; private set; }

        public bool WriteOptionalPropertiesWithDefaultValue { get; set; }
    }

    public class RootElementSettings
    {
        public string SchemaTargetNamespace { get; set; }

        public Version Version { get; set; }
    }

    public sealed class DomainXmlSerializerDirectoryEntry
    {
        public DomainXmlSerializerDirectoryEntry(Guid domainClassId, Type serializerType)
        {
            this.DomainClassId = domainClassId;
            this.SerializerType = serializerType;
        }

        public Guid DomainClassId { get; private set; }

        public Type SerializerType { get; private set; }
    }

    public sealed class DomainXmlSerializerNamespaceEntry
    {
        public DomainXmlSerializerNamespaceEntry(string xmlNamespace, Type domainModelType)
        {
            this.XmlNamespace = xmlNamespace;
            this.DomainModelType = domainModelType;
        }

        public string XmlNamespace { get; private set; }

        public Type DomainModelType { get; private set; }
    }

    /// <summary>
    /// The serializers and XML namespaces of a domain model.
    /// </summary>
    public abstract class DomainXmlSerializationBehavior
    {
        public abstract ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers { get; }

        public abstract ReadOnlyCollection<DomainXmlSerializerNamespaceEntry> AllNamespaces { get; }
    }

    /// <summary>
    /// The serializer of each domain class, from the behaviors added to it.
    /// </summary>
    public class DomainXmlSerializerDirectory
    {
        private readonly Dictionary<Guid, DomainClassXmlSerializer> serializers = new Dictionary<Guid, DomainClassXmlSerializer>();
        private readonly List<DomainXmlSerializerNamespaceEntry> namespaces = new List<DomainXmlSerializerNamespaceEntry>();

        public IEnumerable<DomainClassXmlSerializer> AllSerializers
        {
            get { return this.serializers.Values; }
        }

        public IEnumerable<DomainXmlSerializerNamespaceEntry> AllNamespaces
        {
            get { return this.namespaces; }
        }

        public void AddBehavior(DomainXmlSerializationBehavior behavior)
        {
            foreach (var entry in behavior.AllSerializers)
            {
                this.serializers[entry.DomainClassId] = (DomainClassXmlSerializer)Activator.CreateInstance(entry.SerializerType, true);
            }

            this.namespaces.AddRange(behavior.AllNamespaces);
        }

        public DomainClassXmlSerializer GetSerializer(Guid domainClassId)
        {
            DomainClassXmlSerializer serializer;
            return this.serializers.TryGetValue(domainClassId, out serializer) ? serializer : null;
        }
    }

    /// <summary>
    /// Reads and writes the elements of a domain class. The generated serializers override its
    /// parts; Read and Write drive them.
    /// </summary>
    public abstract class DomainClassXmlSerializer
    {
        protected DomainClassXmlSerializer()
        {
        }

        public virtual string XmlTagName
        {
            get { return string.Empty; }
        }

        public virtual string MonikerTagName
        {
            get { return string.Empty; }
        }

        public virtual string MonikerAttributeName
        {
            get { return string.Empty; }
        }

        public virtual void Reset()
        {
        }

        /// <summary>
        /// Reads the element the reader is on: its attributes, extension elements and children, and
        /// leaves the reader after it.
        /// </summary>
        public virtual void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            this.ReadInstance(serializationContext, element, reader);
        }

        protected void ReadInstance(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            this.ReadPropertiesFromAttributes(serializationContext, element, reader);
            if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
            {
                SerializationUtilities.SkipToFirstChild(reader);
                SerializationUtilities.ReadExtensions(serializationContext, element, reader);
                while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                {
                    this.ReadElements(serializationContext, element, reader);
                    if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        SerializationUtilities.AddMessage(serializationContext, reader, SerializationMessageKind.Warning, "Unexpected XML element '{0}'.", reader.LocalName);
                        SerializationUtilities.Skip(reader);
                    }
                }
            }

            SerializationUtilities.Skip(reader);
        }

        protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
        }

        protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
        }

        /// <summary>
        /// Creates the element that the reader is on, when it is one of this serializer's.
        /// </summary>
        public virtual ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            if (serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element || reader.LocalName != this.XmlTagName)
            {
                return null;
            }

            return this.CreateInstance(serializationContext, reader, partition);
        }

        protected virtual ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            return null;
        }

        public virtual Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            if (serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element || reader.LocalName != this.MonikerTagName)
            {
                return null;
            }

            return this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
        }

        protected virtual Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            return null;
        }

        public virtual void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
        }

        public void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            this.Write(serializationContext, element, writer, new RootElementSettings());
        }

        /// <summary>
        /// Writes the element: its Id, attributes, extension elements and children.
        /// </summary>
        public virtual void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            this.WriteInstance(serializationContext, element, writer, rootElementSettings);
        }

        protected void WriteInstance(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
                writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
                SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {
                writer.WriteStartElement(this.XmlTagName);
            }

            if (rootElementSettings != null && rootElementSettings.Version != null)
            {
                writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
            }

            var relationshipSerializer = this as DomainRelationshipXmlSerializer;
            if (relationshipSerializer == null || relationshipSerializer.SerializesId)
            {
                writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.InvariantCulture));
            }

            this.WritePropertiesAsAttributes(serializationContext, element, writer);
            if (!serializationContext.Result.Failed)
            {
                SerializationUtilities.WriteExtensions(serializationContext, element, writer);
            }

            if (!serializationContext.Result.Failed)
            {
                this.WriteElements(serializationContext, element, writer);
            }

            writer.WriteEndElement();
        }

        protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
        }

        protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
        }

        public virtual string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            return element.Id.ToString("D", CultureInfo.CurrentCulture);
        }

        public virtual string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            return string.Empty;
        }
    }

    public abstract class DomainRelationshipXmlSerializer : DomainClassXmlSerializer
    {
        public virtual ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            return this.TryCreateInstance(serializationContext, reader, partition) as ElementLink;
        }

        public virtual bool SerializesId
        {
            get { return false; }
        }

        public virtual bool UsesFullForm
        {
            get { return false; }
        }
    }

    /// <summary>
    /// The name by which an element of a class is referred to from a relationship.
    /// </summary>
    public sealed class MonikerKey
    {
        public MonikerKey(string monikerName, Guid domainRelationshipId, Guid monikerDomainClassId, Store store)
        {
            this.MonikerName = monikerName;
            this.DomainRelationshipId = domainRelationshipId;
            this.MonikerDomainClassId = monikerDomainClassId;
        }

        public string MonikerName { get; private set; }

        public Guid DomainRelationshipId { get; private set; }

        public Guid MonikerDomainClassId { get; private set; }
    }

    /// <summary>
    /// A reference, read from a file, to an element that is found once the whole file is read.
    /// </summary>
    public class Moniker
    {
        public Moniker(MonikerKey key, Store store)
        {
            this.Key = key;
            this.Store = store;
        }

        public MonikerKey Key { get; private set; }

        public Store Store { get; private set; }

        public string Location { get; set; }

        public int Line { get; set; }

        public int Column { get; set; }

        /// <summary>
        /// Gets or sets the qualifier that the name is unique within.
        /// </summary>
        public string Qualifier { get; set; }
    }

    /// <summary>
    /// Finds the elements that monikers name.
    /// </summary>
    public interface IMonikerResolver
    {
        ModelElement Resolve(Moniker moniker);
    }

    /// <summary>
    /// Resolves monikers by the qualified names that the serializers give the elements it is told of.
    /// </summary>
    public class SimpleMonikerResolver : IMonikerResolver
    {
        private readonly DomainXmlSerializerDirectory directory;
        private readonly Dictionary<string, ModelElement> elements = new Dictionary<string, ModelElement>();

        public SimpleMonikerResolver(Store store, DomainXmlSerializerDirectory directory)
        {
            this.directory = directory;
        }

        /// <summary>
        /// Registers the element under its moniker; throws when another element has the same one.
        /// </summary>
        public void ProcessAddedElement(ModelElement element)
        {
            var serializer = this.directory.GetSerializer(element.GetDomainClass().Id);
            if (serializer == null || string.IsNullOrEmpty(serializer.MonikerTagName))
            {
                return;
            }

            var moniker = GetKey(serializer.GetMonikerQualifier(this.directory, element), serializer.CalculateQualifiedName(this.directory, element));
            ModelElement existing;
            if (this.elements.TryGetValue(moniker, out existing) && existing != element)
            {
                throw new AmbiguousMonikerException(moniker, existing);
            }

            this.elements[moniker] = element;
        }

        public void Reset()
        {
            this.elements.Clear();
        }

        public ModelElement Resolve(Moniker moniker)
        {
            ModelElement element;
            return this.elements.TryGetValue(GetKey(moniker.Qualifier, moniker.Key.MonikerName), out element) && element.GetDomainClass().IsDerivedFrom(moniker.Key.MonikerDomainClassId) ? element : null;
        }

        private static string GetKey(string qualifier, string name)
        {
            return (qualifier ?? string.Empty) + "/" + name;
        }
    }

    public class AmbiguousMonikerException : Exception
    {
        public AmbiguousMonikerException(string moniker, ModelElement element)
            : base("The moniker '" + moniker + "' names more than one element.")
        {
            this.Moniker = moniker;
            this.Element = element;
        }

        public string Moniker { get; private set; }

        public ModelElement Element { get; private set; }
    }

    public static class SerializationUtilities
    {
        /// <summary>
        /// Moves the reader from an element's start tag to its first child element, or to its end tag.
        /// </summary>
        public static void SkipToFirstChild(XmlReader reader)
        {
            reader.Read();
            SkipToNextElement(reader);
        }

        /// <summary>
        /// Moves the reader past the element or end tag it is on, to the next element or end tag.
        /// </summary>
        public static void Skip(XmlReader reader)
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                reader.Skip();
            }
            else if (!reader.EOF)
            {
                reader.Read();
            }

            SkipToNextElement(reader);
        }

        public static void SkipToNextElement(XmlReader reader)
        {
            while (!reader.EOF && reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
            {
                reader.Read();
            }
        }

        public static bool TryGetValue<T>(SerializationContext serializationContext, string value, out T result)
        {
            try
            {
                result = GetValue<T>(value);
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is NotSupportedException || ex is OverflowException || ex.InnerException is FormatException)
            {
                result = default(T);
                return false;
            }
        }

        public static T GetValue<T>(string value)
        {
            if (typeof(T) == typeof(string))
            {
                return (T)(object)value;
            }

            if (typeof(T) == typeof(Guid))
            {
                return (T)(object)new Guid(value);
            }

            if (typeof(T).IsEnum)
            {
                return (T)Enum.Parse(typeof(T), value);
            }

            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value);
        }

        public static string GetString<T>(SerializationContext serializationContext, T value)
        {
            if (value is Guid)
            {
                return ((Guid)(object)value).ToString("D", CultureInfo.InvariantCulture);
            }

            if (value is bool)
            {
                return XmlConvert.ToString((bool)(object)value);
            }

            return TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value);
        }

        /// <summary>
        /// Declares the XML namespaces of the other domain models in the directory on the root element.
        /// </summary>
        public static void WriteDomainModelNamespaces(DomainXmlSerializerDirectory directory, XmlWriter writer, string targetNamespace)
        {
            var index = 0;
            foreach (var xmlNamespace in directory.AllNamespaces.Select(entry => entry.XmlNamespace).Where(ns => ns != targetNamespace).Distinct())
            {
                writer.WriteAttributeString("xmlns", "dm" + index++, null, xmlNamespace);
            }
        }

        /// <summary>
        /// Gets the name of the element: its Name property, else its Id.
        /// </summary>
        public static string GetElementName(ModelElement element)
        {
            var name = element.GetType().GetProperty("Name", BindingFlags.Instance | BindingFlags.Public, null, typeof(string), Type.EmptyTypes, null);
            return name != null ? (string)name.GetValue(element, null) : element.Id.ToString("D", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Adds a message at the reader's position.
        /// </summary>
        public static void AddMessage(SerializationContext serializationContext, XmlReader reader, SerializationMessageKind kind, string format, params object[] args)
        {
            var lineInfo = reader as IXmlLineInfo;
            serializationContext.Result.AddMessage(new SerializationMessage(
                kind,
                string.Format(CultureInfo.CurrentCulture, format, args),
                serializationContext.Location,
                lineInfo != null ? lineInfo.LineNumber : 0,
                lineInfo != null ? lineInfo.LinePosition : 0));
        }

        /// <summary>
        /// Reads the extension elements that the reader is on, each by the extension serializer of
        /// its tag, and attaches them to the element.
        /// </summary>
        public static void ReadExtensions(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            var serializers = serializationContext.Directory.AllSerializers.OfType<ExtensionElementSerializer>().ToList();
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                var serializer = serializers.FirstOrDefault(s => s.XmlTagName == reader.LocalName);
                var extension = serializer == null ? null : serializer.TryCreateInstance(serializationContext, reader, element.Partition) as ExtensionElement;
                if (extension == null)
                {
                    return;
                }

                extension.Extends(element);
                serializer.Read(serializationContext, extension, reader);
            }
        }

        /// <summary>
        /// Writes the extension elements of the element.
        /// </summary>
        public static void WriteExtensions(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            foreach (var extension in ExtensionElement.GetExtensions(element))
            {
                var serializer = serializationContext.Directory.GetSerializer(extension.GetDomainClass().Id);
                if (serializer != null)
                {
                    serializer.Write(serializationContext, extension, writer);
                }
            }
        }
    }
}
