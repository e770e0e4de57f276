/*
 * Reads and writes ElementHasElementsConnector model elements as XML, using the DSL serialization
 * framework's context, directory and partition. Read takes the element's attributes, then its
 * extension data, then its child elements; Write produces the same shape in the same order.
 * TryCreateInstance and TryCreateMonikerInstance turn an XML tag into a new element or moniker: a
 * tag equal to this class's own tag name is handled directly, and any other tag is resolved
 * through a table of descendant domain classes keyed by their serializers' tag names. Each table
 * is built the first time it is needed, stored in a field, and cleared by Reset. Qualified names
 * and moniker qualifiers come from the serializer of whatever element embeds the connector.
 */
using System;
using System.Diagnostics;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using ZalveVex.Runtime.Schema;

namespace ZalveVex.Runtime.Schema
{
    /// <summary>
    /// Serializer for ElementHasElementsConnector
    /// </summary>
    internal class ElementHasElementsConnectorSerializer : PatternElementConnectorSerializer
    {
        /// <summary>
        /// Maps the XmlTagName of each non-abstract descendant's serializer to that descendant's
        /// DomainClassInfo. It stays null until TryCreateInstance first meets a foreign tag, and
        /// Reset sets it back to null.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClasses;
        /// <summary>
        /// Maps the MonikerTagName of each descendant's serializer to that descendant's
        /// DomainClassInfo. It is built lazily by TryCreateMonikerInstance and cleared by Reset.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClassMonikers;

        public ElementHasElementsConnectorSerializer()
        {
        }

        /// <summary>
        /// Both lookup tables are dropped together with the base state, so the next lookup rebuilds
        /// them from whatever directory is current at that point.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
        }

        /// <summary>
        /// This is the element name that Write emits and that TryCreateInstance compares against
        /// when choosing its direct path.
        /// </summary>
        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get { return "elementHasElementsConnector"; }
        }

        /// <summary>
        /// The moniker tag name is empty, so when the descendant moniker table is built, this class
        /// itself adds no entry.
        /// </summary>
        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get { return String.Empty; }
        }

        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get { return String.Empty; }
        }

        /// <summary>
        /// On return the reader has moved past the whole element, whether or not reading succeeded,
        /// so the caller can go on to the next sibling.
        /// </summary>
        public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");

            // Attributes are read first because the reader has to be on the start tag to see them;
            // any later step would already have moved past it.
            ReadPropertiesFromAttributes(serializationContext, element, reader);

            // Once attribute reading has failed, none of the children are read, and the final Skip
            // discards them.
            if (!serializationContext.Result.Failed)
            {
                // An empty element such as <x/> has no children to step into, so the code goes
                // straight to the final Skip.
                if (!reader.IsEmptyElement)
                {
                    SerializationUtilities.SkipToFirstChild(reader);

                    // Extension data is expected before the ordinary child elements and is read
                    // first on every call, whereas Write emits it only when root settings are
                    // supplied.
                    PatternModelSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

                    // The loop goes on while the reader sits on an element start. ReadElements
                    // takes whatever children it recognises and leaves the reader on the first one
                    // it does not.
                    while (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
                    {
                        ReadElements(serializationContext, element, reader);
                        // If the reader is still on an element after ReadElements, that child was
                        // not recognised. It is reported and skipped so that one unknown node does
                        // not stop the remaining children from being read.
                        if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
                        {
                            // Unknown node encountered; log it, skip it and continue reading
                            PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                            SerializationUtilities.Skip(reader);
                        }
                    }
                }
            }

            // This skip is outside every branch, so it runs even on failure or for an empty
            // element, leaving the reader past this element's end.
            SerializationUtilities.Skip(reader);
        }

        /// <summary>
        /// Returns null when the context has already failed, the reader is at EOF or not on an
        /// element, or the tag matches neither this class nor any descendant in the table. No
        /// reader position is changed here.
        /// </summary>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");
            Debug.Assert(partition != null);
            if (partition == null) throw new ArgumentNullException("partition");

            ModelElement newElement = null;

            if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
            {
                String elementName = reader.LocalName;
                // The comparison is culture-sensitive and case-sensitive, and the dictionary built
                // below uses the same CurrentCulture comparer, so both paths match tags by the
                // same rule.
                if (String.Compare(elementName, XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    // Perf mode - ElementHasElementsConnector is not a base class for other elements
                    newElement = CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // Revert to dynamic lookup mode
                    if (null == derivedClasses)
                    {
                        // The table is built only on the first unmatched tag and is then reused by
                        // later calls on this serializer instance until Reset.
                        ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    Debug.Assert(null != derivedClasses);
                    DomainClassInfo concreteDomainClassInfo = null;
                    // For example, if a non-abstract descendant's serializer reports tag "t", the
                    // table holds t → that descendant. A "t" element then goes to that
                    // serializer's CreateInstance, while an unknown tag leaves newElement null.
                    if (derivedClasses.TryGetValue(elementName, out concreteDomainClassInfo) && concreteDomainClassInfo != null)
                    {
                        // The serializer found for the descendant must be an
                        // ElementHasElementsConnectorSerializer, because its protected
                        // CreateInstance is called through this type.
                        ElementHasElementsConnectorSerializer customDerivedSerializer =
                            serializationContext.Directory.GetSerializer(concreteDomainClassInfo.Id) as ElementHasElementsConnectorSerializer;
                        Debug.Assert(customDerivedSerializer != null, "Cannot find serializer for " + concreteDomainClassInfo.Name + "!");
                        newElement = customDerivedSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }
            return newElement;
        }

        /// <summary>
        /// Only constructs the element in the partition. Properties and children are filled in
        /// later by Read.
        /// </summary>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
        {
            ModelElement newElement = new ElementHasElementsConnector(partition);
            return newElement;
        }

        /// <summary>
        /// Construct the hashtable of elements which can act as the root element, for lazy instantiation.
        /// </summary>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // Building is allowed only once per Reset cycle, and callers check the field for null
            // before calling.
            Debug.Assert(null == derivedClasses);

            derivedClasses = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            // The table covers AllDescendants of the connector's own domain class. The class
            // itself is handled by the direct tag comparison in TryCreateInstance.
            DomainClassInfo rootDomainClass = domainDataDirectory.GetDomainClass(ElementHasElementsConnector.DomainClassId);
            Debug.Assert(rootDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDerivedClasses = rootDomainClass.AllDescendants;
            if (allDerivedClasses != null)
            {
                foreach (DomainClassInfo descendent in allDerivedClasses)
                {
                    Type customDerivedType = descendent.ImplementationClass;
                    // Abstract implementation classes are left out because no instance can be
                    // created for them, so their tags fall through to a null result.
                    if (!customDerivedType.IsAbstract)
                    {
                        DomainClassXmlSerializer derivedElementXmlSerializer = serializationContext.Directory.GetSerializer(descendent.Id);
                        if (derivedElementXmlSerializer != null)
                        {
                            String tagName = derivedElementXmlSerializer.XmlTagName;
                            // Descendants whose serializer reports a null or empty tag get no
                            // entry and cannot be matched by name.
                            if (!String.IsNullOrEmpty(tagName))
                            {
                                // In a release build the assert is gone, and Dictionary.Add throws
                                // ArgumentException if two descendants report the same tag.
                                Debug.Assert(!derivedClasses.ContainsKey(tagName));
                                derivedClasses.Add(tagName, descendent);
                            }
                        }
                    }
                    else
                    {
                    }
                }
            }
        }

        /// <summary>
        /// This follows the same null-returning rules and the same two-path lookup as
        /// TryCreateInstance, but it matches moniker tags and produces monikers.
        /// </summary>
        public override Moniker TryCreateMonikerInstance(
            SerializationContext serializationContext,
            System.Xml.XmlReader reader,
            ModelElement sourceRolePlayer,
            Guid relDomainClassId,
            Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");
            Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
            Debug.Assert(partition != null);
            if (partition == null) throw new ArgumentNullException("partition");

            Moniker newMoniker = null;

            if ((!serializationContext.Result.Failed) && (!reader.EOF) && (XmlNodeType.Element == reader.NodeType))
            {
                String elementName = reader.LocalName;
                // MonikerTagName is empty here and an element's local name is not, so this
                // comparison does not match, and the descendant moniker table decides the result.
                if (String.Compare(elementName, MonikerTagName, StringComparison.CurrentCulture) == 0)
                {
                    // Perf mode - ElementHasElementsConnector is not a base class for other elements
                    newMoniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                    // Revert to dynamic lookup mode
                    if (null == derivedClassMonikers)
                    {
                        ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    Debug.Assert(null != derivedClassMonikers);
                    DomainClassInfo concreteDomainClassInfo = null;
                    // A moniker is produced only when a descendant's serializer declared a
                    // matching moniker tag. Otherwise newMoniker stays null.
                    if (derivedClassMonikers.TryGetValue(elementName, out concreteDomainClassInfo) && concreteDomainClassInfo != null)
                    {
                        ElementHasElementsConnectorSerializer customDerivedSerializer =
                            serializationContext.Directory.GetSerializer(concreteDomainClassInfo.Id)
                            as ElementHasElementsConnectorSerializer;
                        Debug.Assert(customDerivedSerializer != null, "Cannot find serializer for " + concreteDomainClassInfo.Name + "!");
                        newMoniker = customDerivedSerializer.CreateMonikerInstance(serializationContext, reader,
                            sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }
            return newMoniker;
        }

        /// <summary>
        /// Every call throws. Monikers for this class are expected to be created by the descendant
        /// serializers that TryCreateMonikerInstance dispatches to.
        /// </summary>
        protected override Moniker CreateMonikerInstance(
            SerializationContext serializationContext,
            System.Xml.XmlReader reader,
            ModelElement sourceRolePlayer,
            Guid relDomainClassId,
            Partition partition)
        {
            // We shouldn't get here, since the Moniker class for a directional relationship should inherit
            // from ExternalRelationshipMoniker, so we should read the relationship role player from there.
            throw new NotSupportedException();

        }

        /// <summary>
        /// Construct the hashtable of elements which can act as the root element, for lazy instantiation.
        /// </summary>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // As with the instance table, this runs at most once until Reset clears the field.
            Debug.Assert(null == derivedClassMonikers);

            derivedClassMonikers = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo rootDomainClass = domainDataDirectory.GetDomainClass(ElementHasElementsConnector.DomainClassId);
            Debug.Assert(rootDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDerivedClasses = rootDomainClass.AllDescendants;
            if (allDerivedClasses != null)
            {
                foreach (DomainClassInfo descendent in allDerivedClasses)
                {
                    // Unlike the instance table, abstract descendants are not filtered out here,
                    // because only the serializer's moniker tag name is consulted.
                    DomainClassXmlSerializer derivedElementXmlSerializer = serializationContext.Directory.GetSerializer(descendent.Id);
                    if (derivedElementXmlSerializer != null)
                    {
                        String tagName = derivedElementXmlSerializer.MonikerTagName;
                        if (!String.IsNullOrEmpty(tagName))
                        {
                            Debug.Assert(!derivedClassMonikers.ContainsKey(tagName));
                            derivedClassMonikers.Add(tagName, descendent);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the element using moniker syntax. Intended for use with relationships where the <paramref name="element"/> is the
        /// role player.
        /// </summary>
        /// <param name="serializationContext">Serialization context for current serialization activity.</param>
        /// <param name="element">Instance of the element to be serialized using moniker syntax</param>
        /// <param name="writer">XmlWriter to which the instance should be written</param>
        /// <param name="sourceRolePlayer">Element which plays the specified source role in the relationship containing
        /// <paramref name="element"/> as a role player.</param>
        /// <param name="relSerializer">DomainRelationshipXmlSerializer for the relationship domain class. Used
        /// if you need to call methods that require domain relationship specific information in order to
        /// write the element or require the data directory that includes the relationship to find the element
        /// serializer for <paramref name="element"/>.
        /// </param>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            // Nothing is written to the writer. The context only receives a message that this
            // element type cannot be written as a moniker.
            PatternModelSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ElementHasElementsConnector");
        }

        public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            Debug.Assert(writer != null);
            if (writer == null) throw new ArgumentNullException("writer");

            // Only root elements receive root settings. With a non-empty target namespace, the
            // element is written in that namespace and the domain model namespace declarations are
            // added to it.
            if ((rootElementSettings != null) &&
                (!String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace)))
            {
                writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
                SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {
                writer.WriteStartElement(XmlTagName);
            }

            if ((rootElementSettings != null) && (rootElementSettings.Version != null))
                writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

            WritePropertiesAsAttributes(serializationContext, element, writer);

            // Extension data is written only for root elements, and only while the context has not
            // failed. It is placed after the attributes and before the child elements, matching
            // the order Read expects.
            if (rootElementSettings != null && !serializationContext.Result.Failed)
            {
                PatternModelSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
            }

            if (!serializationContext.Result.Failed)
            {
                WriteElements(serializationContext, element, writer);
            }

            // The end tag is written even after a failure, so the output's start and end tags stay
            // balanced.
            writer.WriteEndElement();
        }

        /// <summary>
        /// The name is taken from the nearest embedding element's serializer, which may in turn
        /// consult its own embedder, so the result comes from higher up the embedding chain.
        /// </summary>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");

            ElementHasElementsConnector connector = element as ElementHasElementsConnector;
            Debug.Assert(connector != null, "Expecting an instance of ElementHasElementsConnector!");

            // A connector that is not embedded anywhere has no embedder to ask, and gets an empty
            // qualified name.
            ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(connector);
            if (embeddingElement != null)
            {
                DomainClassXmlSerializer embeddingElementSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
                Debug.Assert(embeddingElementSerializer != null, "Cannot find serializer for " + embeddingElement.GetDomainClass().Name + "!");
                return embeddingElementSerializer.CalculateQualifiedName(directory, embeddingElement);
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// This mirrors CalculateQualifiedName: the qualifier comes from the embedding element's
        /// serializer, or is empty if the connector is not embedded.
        /// </summary>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");

            ElementHasElementsConnector connector = element as ElementHasElementsConnector;
            Debug.Assert(connector != null, "Expecting an instance of ElementHasElementsConnector!");

            ModelElement embeddingElement = DomainClassInfo.FindEmbeddingElement(connector);
            if (embeddingElement != null)
            {
                DomainClassXmlSerializer embeddingElementSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
                Debug.Assert(embeddingElementSerializer != null, "Cannot find serializer for " + embeddingElement.GetDomainClass().Name + "!");
                return embeddingElementSerializer.GetMonikerQualifier(directory, embeddingElement);
            }
            else
            {
                return String.Empty;
            }
        }
    }
}
