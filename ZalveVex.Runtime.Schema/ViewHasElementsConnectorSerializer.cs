/*
 * Reads and writes the XML form of ViewHasElementsConnector elements for a Visual Studio Modeling
 * store. Read takes the properties from attributes, then hands the child content to the extension
 * reader and to ReadElements, reporting and skipping any child element they leave unread.
 * TryCreateInstance picks the class to build from the element's local name. Its own tag builds a
 * connector directly, and any other tag is looked up in a table that is built on first use and
 * maps the tag names of descendant classes to their domain class, so the matching serializer
 * builds it. Monikers are not supported here, and qualified names and moniker qualifiers come from
 * the serializer of the embedding element.
 */
namespace ZalveVex.Runtime.Schema
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Xml;
    using Microsoft.VisualStudio.Modeling;

    /// <summary>
    /// Serializer for ViewHasElementsConnector. Its two lookup tables are the only state kept
    /// between calls, and Reset clears them.
    /// </summary>
    internal class ViewHasElementsConnectorSerializer : PatternElementConnectorSerializer
    {
        /// <summary>
        /// Maps the XML tag of each non-abstract descendant class that has a serializer and a
        /// non-empty tag to its DomainClassInfo. It stays null until TryCreateInstance meets a tag
        /// other than its own.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClasses;
        /// <summary>
        /// Maps the moniker tags of descendant classes to their DomainClassInfo. It is built on
        /// first use by TryCreateMonikerInstance and, unlike derivedClasses, does not leave out
        /// abstract classes.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;

        public override void Reset()
        {
            base.Reset();

            // Setting both tables to null makes the next lookup rebuild them from the directory
            // passed in at that time, instead of reusing entries built for an earlier one.
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
        }

        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get { return "viewHasElementsConnector"; }
        }

        /// <summary>
        /// Being empty, this tag can only match an element with an empty local name, so moniker
        /// lookup in practice goes through the derived moniker table.
        /// </summary>
        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get { return string.Empty; }
        }

        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get { return string.Empty; }
        }

        /// <summary>
        /// The reader must be positioned on this connector's element. On return it has moved past
        /// that element, even if reading failed.
        /// </summary>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");

            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");

            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");

            // Read CLR attributes to set property values on the instance.
            this.ReadPropertiesFromAttributes(serializationContext, element, reader);

            // If reading the attributes failed, the children are not read, but the final Skip
            // still moves the reader past this element.
            if (!serializationContext.Result.Failed)
            {
                // Read child elements
                if (reader.IsEmptyElement == false)
                {
                    // Moves into the element's content so that extensions and children are read in
                    // document order.
                    SerializationUtilities.SkipToFirstChild(reader);

                    // Read extension elements
                    PatternModelSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

                    // Now read the child elements.
                    while (!serializationContext.Result.Failed &&
                            !reader.EOF &&
                            reader.NodeType == XmlNodeType.Element)
                    {
                        // ReadElements reads the children it recognizes and returns when it
                        // reaches one it does not recognize.
                        this.ReadElements(serializationContext, element, reader);
                        // A child left unread is reported and skipped. Without the skip, the loop
                        // would stop on the same element again and again.
                        if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                        {
                            PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                            SerializationUtilities.Skip(reader);
                        }
                    }
                }
            }

            // skip rest of the element
            SerializationUtilities.Skip(reader);
        }

        /// <summary>
        /// Returns null if the context has already failed, if the reader is at EOF or not on an
        /// element, or if the tag matches neither this class nor a known descendant. It does not
        /// move the reader.
        /// </summary>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");

            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");

            Debug.Assert(partition != null);
            if (partition == null) throw new ArgumentNullException("partition");

            ModelElement element = null;

            if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
            {
                string xmlElementTagName = reader.LocalName;

                // A culture-aware comparison, the same rule the lookup tables use. For example, on
                // <viewHasElementsConnector> this branch builds the connector directly.
                if (string.Compare(xmlElementTagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    element = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // The table is built only when a foreign tag first shows up, so reading files
                    // that hold only the base tag never walks the descendant classes.
                    if (this.derivedClasses == null)
                    {
                        this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }

                    Debug.Assert(this.derivedClasses != null);

                    DomainClassInfo resultClassInfo = null;
                    if (this.derivedClasses.TryGetValue(xmlElementTagName, out resultClassInfo) && resultClassInfo != null)
                    {
                        // The serializer registered for the matched descendant class builds the
                        // instance.
                        ViewHasElementsConnectorSerializer derivedSerializer = serializationContext.Directory.GetSerializer(resultClassInfo.Id) as ViewHasElementsConnectorSerializer;
                        Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + resultClassInfo.Name + "!");
                        element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }

            return element;
        }

        /// <summary>
        /// Builds a plain connector in the given partition. TryCreateInstance calls it for its own
        /// tag, and on the serializer found by lookup for a descendant tag.
        /// </summary>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            return new ViewHasElementsConnector(partition);
        }

        /// <summary>
        /// Fills derivedClasses from the descendants of the ViewHasElementsConnector domain class.
        /// A descendant is left out if its implementation class is abstract, if no serializer is
        /// registered for it, or if its tag is null or empty.
        /// </summary>
        private void ConstructDerivedClassesLookupTable(
            SerializationContext serializationContext,
            DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClasses == null);

            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            // Despite the variable's name, this is the connector's own domain class, which the
            // walk starts from.
            DomainClassInfo modelRootDomainClassInfo = domainDataDirectory.GetDomainClass(ViewHasElementsConnector.DomainClassId);
            Debug.Assert(modelRootDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

            ReadOnlyCollection<DomainClassInfo> allDerivedTypes = modelRootDomainClassInfo.AllDescendants;
            if (allDerivedTypes != null)
            {
                foreach (DomainClassInfo derivedType in allDerivedTypes)
                {
                    Type implementationClass = derivedType.ImplementationClass;
                    if (!implementationClass.IsAbstract)
                    {
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedType.Id);
                        if (serializer != null)
                        {
                            string elementName = serializer.XmlTagName;

                            if (!string.IsNullOrEmpty(elementName))
                            {
                                // The check is only an assertion. In a release build a duplicate
                                // tag makes Dictionary.Add throw an ArgumentException and stops
                                // the build of the table.
                                Debug.Assert(!this.derivedClasses.ContainsKey(elementName));
                                this.derivedClasses.Add(elementName, derivedType);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as TryCreateInstance, but for moniker tags. A match ends up in
        /// CreateMonikerInstance on the chosen serializer.
        /// </summary>
        public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");

            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");

            Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");

            Debug.Assert(partition != null);
            if (partition == null) throw new ArgumentNullException("partition");

            Moniker element = null;

            if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
            {
                string xmlElementTagName = reader.LocalName;

                if (string.Compare(xmlElementTagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
                {
                    element = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                    if (this.derivedClassMonikers == null)
                    {
                        this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                    }

                    Debug.Assert(this.derivedClassMonikers != null);

                    DomainClassInfo resultClassInfo = null;
                    if (this.derivedClassMonikers.TryGetValue(xmlElementTagName, out resultClassInfo) && resultClassInfo != null)
                    {
                        ViewHasElementsConnectorSerializer derivedSerializer = serializationContext.Directory.GetSerializer(resultClassInfo.Id) as ViewHasElementsConnectorSerializer;
                        Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + resultClassInfo.Name + "!");
                        element = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }

            return element;
        }

        /// <summary>
        /// This class cannot be referenced by moniker, so any call routed here throws.
        /// </summary>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds derivedClassMonikers the same way as the element table, except that abstract
        /// classes are not left out.
        /// </summary>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClassMonikers == null);

            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo modelRootDomainClassInfo = domainDataDirectory.GetDomainClass(ViewHasElementsConnector.DomainClassId);
            Debug.Assert(modelRootDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

            ReadOnlyCollection<DomainClassInfo> allDerivedTypes = modelRootDomainClassInfo.AllDescendants;
            if (allDerivedTypes != null)
            {
                foreach (DomainClassInfo derivedType in allDerivedTypes)
                {
                    // A descendant is left out if no serializer is registered for it or its
                    // moniker tag is empty.
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedType.Id);
                    if (serializer != null)
                    {
                        string monikerTagName = serializer.MonikerTagName;

                        if (!string.IsNullOrEmpty(monikerTagName))
                        {
                            // As in the element table, a duplicate moniker tag only asserts in
                            // debug builds and makes Add throw in release builds.
                            Debug.Assert(!this.derivedClassMonikers.ContainsKey(monikerTagName));
                            this.derivedClassMonikers.Add(monikerTagName, derivedType);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes nothing and does not throw. It reports CannotMonikerizeElement through the
        /// serialization context instead, and the caller sees this as a failed result.
        /// </summary>
        public override void WriteMoniker(
            SerializationContext serializationContext,
            ModelElement element,
            XmlWriter writer,
            ModelElement sourceRolePlayer,
            DomainRelationshipXmlSerializer relSerializer)
        {
            // Should never really get here.
            PatternModelSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ViewHasElementsConnector");
        }

        /// <summary>
        /// The element is written with its attributes and children. The namespace declarations, the
        /// version and the extensions appear only when rootElementSettings is given.
        /// </summary>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");

            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");

            Debug.Assert(writer != null);
            if (writer == null) throw new ArgumentNullException("writer");

            // A target namespace puts the element in that namespace and also declares the
            // namespaces of the domain models on it.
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
                writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

            // Write non-read-only properties as attributes
            this.WritePropertiesAsAttributes(serializationContext, element, writer);

            // Extensions are written only when rootElementSettings is given, before the children
            // and only if nothing has failed so far.
            if (rootElementSettings != null && !serializationContext.Result.Failed)
            {
                PatternModelSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
            }

            // Write child elements
            if (!serializationContext.Result.Failed)
            {
                this.WriteElements(serializationContext, element, writer);
            }

            // The end tag is written even after a failure, so the writer's open elements stay
            // balanced.
            writer.WriteEndElement();
        }

        /// <summary>
        /// This connector has no name of its own. It asks the serializer of the element that embeds
        /// it, which may in turn ask its own embedding element, and so on up the chain. It returns
        /// an empty string if the connector is not embedded.
        /// </summary>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");

            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");

            ViewHasElementsConnector connector = element as ViewHasElementsConnector;
            Debug.Assert(connector != null, "Expecting an instance of ViewHasElementsConnector!");

            // Find embedding element and ask that for the qualified name.
            ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(connector);

            if (embeddingElement != null)
            {
                DomainClassXmlSerializer embeddingSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
                Debug.Assert(embeddingSerializer != null, "Cannot find serializer for " + embeddingElement.GetDomainClass().Name + "!");
                return embeddingSerializer.CalculateQualifiedName(directory, embeddingElement);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Resolves the moniker qualifier the same way CalculateQualifiedName resolves the name,
        /// through the serializer of the embedding element. It returns an empty string if the
        /// connector is not embedded.
        /// </summary>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");

            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");

            ViewHasElementsConnector connector = element as ViewHasElementsConnector;
            Debug.Assert(connector != null, "Expecting an instance of ViewHasElementsConnector!");

            // Find embedding element and ask that for the qualified name.
            ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(connector);

            if (embeddingElement != null)
            {
                // The serializer is looked up by the embedding element's own domain class, so a
                // subclass gets its own serializer's answer.
                DomainClassXmlSerializer embeddingSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
                Debug.Assert(embeddingSerializer != null, "Cannot find serializer for " + embeddingElement.GetDomainClass().Name + "!");
                return embeddingSerializer.GetMonikerQualifier(directory, embeddingElement);
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
