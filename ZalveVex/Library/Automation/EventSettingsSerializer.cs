using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using ZalveVex.Library.Automation;

namespace ZalveVex.Library.Automation
{
    /// <summary>
    /// Serializer for EventSettings.
    /// </summary>
    internal class EventSettingsSerializer : ExtensionElementSerializer
    {
        /// <summary>
        /// Maps XML tag names to the concrete subclasses of EventSettings. It is built on first use
        /// in TryCreateInstance and cleared by Reset.
        /// </summary>
        Dictionary<string, DomainClassInfo> derivedClasses = null;
        /// <summary>
        /// Maps moniker tag names to subclasses. It is built on first use in
        /// TryCreateMonikerInstance and cleared by Reset.
        /// </summary>
        Dictionary<string, DomainClassInfo> derivedClassMonikers = null;

        /// <summary>
        /// Default constructor.  Creates EventSettingsSerializer.
        /// </summary>
        public EventSettingsSerializer()
            : base()
        {
        }

        /// <summary>
        /// Resets any state information in the serializer.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            // Take advantage of reset to throw away cached derived class lookup table where appropriate.
            this.derivedClasses = null;
            // Both tables are rebuilt on next use after Reset, so a change to the loaded domain
            // model or serializer directory between sessions is picked up.
            this.derivedClassMonikers = null;
        }

        #region Custom serialization logic

        /// <summary>
        /// Gets the tag name used to represent instances of this class in serialized format.
        /// </summary>
        public override string XmlTagName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return "eventSettings";
            }
        }

        /// <summary>
        /// Gets the tag name used to represent monikers to instances of this class in serialized format.
        /// </summary>
        public override string MonikerTagName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return "eventSettingsMoniker";
            }
        }

        /// <summary>
        /// Gets the attribute name used to represent the monikers to instances of this class in serialized format.
        /// </summary>
        public override string MonikerAttributeName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return "Id";
            }
        }

        /// <summary>
        /// Reads an element of this type.
        /// </summary>
        /// <param name="serializationContext">An object representing the current serialization context.</param>
        /// <param name="element">The root element being read (eventSettings).</param>
        /// <param name="reader">An object representing the read stream.</param>
        /// <remarks>The reader will be positioned on the current element.  Read should not change the position of the reader.</remarks>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null)
                throw new ArgumentNullException("serializationContext");

            System.Diagnostics.Debug.Assert(element != null);
            if (element == null)
                throw new ArgumentNullException("element");

            System.Diagnostics.Debug.Assert(reader != null);
            if (reader == null)
                throw new ArgumentNullException("reader");

            // Deserialize all the properties of the given element instance that are specified as XML attributes
            ReadPropertiesFromAttributes(serializationContext, element, reader);
            if (!serializationContext.Result.Failed)
            {
                // A self-closing element has no children to read. Calling SkipToFirstChild on it
                // would move the reader into the next sibling.
                if (!reader.IsEmptyElement)
                {
                    // Skip forward to first child element.
                    SerializationUtilities.SkipToFirstChild(reader);
                    // Extension data comes before the known child elements, so it is read first.
                    // Reading it after ReadElements would leave those nodes to be reported as
                    // unexpected.
                    LibrarySerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
                    // The loop keeps going after an unexpected element is skipped, so known
                    // elements that follow it are still read.
                    while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        ReadElements(serializationContext, element, reader);
                        // Make sure we got through all the child elements of the 
                        // element we are deserializing, to prevent attempts to read unexpected or unreachable XML nodes
                        if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                        {
                            // ReadElements stops at the first element it does not recognise. That
                            // element is reported and skipped, and the loop then tries the
                            // remaining siblings.
                            LibrarySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                            SerializationUtilities.Skip(reader);
                        }
                    }
                }
            }

            // Skip to the next element/end of stream.
            SerializationUtilities.Skip(reader);
        }

        /// <summary>
        /// Deserializes all the properties of the given element instance that are specified as XML attributes.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">Deserialized element.</param>
        /// <param name="reader">XmlReader to read from.</param>
        protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);

            EventSettings instance = element as EventSettings;
            System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of EventSettings");
            // Each property is guarded by Result.Failed. Once one step fails, the later attributes
            // are left at their defaults rather than read from a stream in an unknown state.
            if (!serializationContext.Result.Failed)
            {

                // Read property format="Attribute" tagName="commandId" whose type is "System.Guid"
                string commandIdValue = LibrarySerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "commandId");
                // A missing attribute leaves the property at its current value. An unparsable one
                // is reported and ignored without failing the load.
                if (commandIdValue != null)
                {
                    // Attempt to convert the captured string to a value and assign it to the property.                        
                    // Read property format="Attribute" tagName="commandId" whose type is "System.Guid"
                    Guid commandIdConvertedValue;
                    if (SerializationUtilities.TryGetValue<Guid>(serializationContext, commandIdValue, out commandIdConvertedValue))
                    {
                        instance.CommandId = commandIdConvertedValue;
                    }
                    else
                        //  Report that the property has an error and cannot be deserialized
                        LibrarySerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "commandId", typeof(Guid), commandIdValue);
                }
            }
            if (!serializationContext.Result.Failed)
            {

                // Read property format="Attribute" tagName="eventId" whose type is "System.String"
                string eventIdValue = LibrarySerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "eventId");
                if (eventIdValue != null)
                {
                    // Attempt to convert the captured string to a value and assign it to the property.                        
                    // Read property format="Attribute" tagName="eventId" whose type is "System.String"
                    string eventIdConvertedValue;
                    if (SerializationUtilities.TryGetValue<string>(serializationContext, eventIdValue, out eventIdConvertedValue))
                    {
                        instance.EventId = eventIdConvertedValue;
                    }
                    else
                        //  Report that the property has an error and cannot be deserialized
                        LibrarySerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "eventId", typeof(string), eventIdValue);
                }
            }
            if (!serializationContext.Result.Failed)
            {

                // Read property format="Attribute" tagName="wizardId" whose type is "System.Guid"
                string wizardIdValue = LibrarySerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "wizardId");
                // wizardId is optional in the XML. An absent attribute leaves WizardId unchanged.
                if (wizardIdValue != null)
                {
                    // Attempt to convert the captured string to a value and assign it to the property.                        
                    // Read property format="Attribute" tagName="wizardId" whose type is "System.Guid"
                    Guid wizardIdConvertedValue;
                    if (SerializationUtilities.TryGetValue<Guid>(serializationContext, wizardIdValue, out wizardIdConvertedValue))
                    {
                        instance.WizardId = wizardIdConvertedValue;
                    }
                    else
                        //  Report that the property has an error and cannot be deserialized
                        LibrarySerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "wizardId", typeof(Guid), wizardIdValue);
                }
            }
        }

        /// <summary>
        /// Deserializes all child classes.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">Deserialized element.</param>
        /// <param name="reader">XmlReader to read from.</param>
        protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadElements(serializationContext, element, reader);

            EventSettings instance = element as EventSettings;
            System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of EventSettings!");
            if (!serializationContext.Result.Failed)
                ReadPropertiesFromElements(serializationContext, instance, reader);
        }

        /// <summary>
        /// Deserializes all the properties of the given element instance that are specified as child XML elements.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">Deserialized element.</param>
        /// <param name="reader">XmlReader to read from.</param>
        static void ReadPropertiesFromElements(SerializationContext serializationContext, EventSettings element, XmlReader reader)
        {
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                switch (reader.LocalName)
                {

                    case "conditions":
                        // An empty conditions element leaves Conditions unchanged. Nothing is
                        // assigned, not even an empty string.
                        if (reader.IsEmptyElement)
                        {
                            SerializationUtilities.Skip(reader);
                        }
                        else
                        {
                            // Has to be read in two steps because the value is wrapped in an extra layer of XML tags.  
                            // Read raw string from the stream
                            // Indirect read property format="CustomElement" tagName="conditions" whose type is "System.String"
                            string capturedValue0 = LibrarySerializationHelper.Instance.ReadElementContentAsString(serializationContext, element, reader);

                            // Attempt to convert the captured string to a value and assign it to the property.
                            string result0;
                            if (SerializationUtilities.TryGetValue<string>(serializationContext, capturedValue0, out result0))
                            {
                                element.Conditions = result0;
                            }
                            else
                                // Report that property value has an error
                                LibrarySerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "conditions", typeof(String), capturedValue0);

                            // This moves past the conditions element's end tag so the while loop
                            // sees the next sibling element.
                            SerializationUtilities.SkipToNextElement(reader);
                        }
                        break;
                    default:
                        // Unexpected element - return. 
                        return;
                }
            }
        }

        /// <summary>
        /// Tries to create a new model element using this serializer given the specified XML tag name.
        /// </summary>
        /// <param name="serializationContext">An object representing the current serialization context.</param>
        /// <param name="reader">An object representing the reader for
        /// the read stream.</param>
        /// <param name="partition">The model element partition where the
        ///  element should be created.</param>
        /// <returns>The model element.</returns>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null)
                throw new ArgumentNullException("serializationContext");

            System.Diagnostics.Debug.Assert(reader != null);
            if (reader == null)
                throw new ArgumentNullException("reader");

            System.Diagnostics.Debug.Assert(partition != null);
            if (partition == null)
                throw new ArgumentNullException("partition");

            ModelElement retVal = null;
            if (!serializationContext.Result.Failed
                && !reader.EOF
                && reader.NodeType == XmlNodeType.Element)
            {
                string localName = reader.LocalName;
                // Tag names are matched with a current-culture comparison, and the derived-class
                // table uses StringComparer.CurrentCulture too, so both lookups follow the same
                // rule. If one of them changes to ordinal, the other must change with it, or a tag
                // accepted by one check could be missed by the other.
                if (string.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    retVal = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // Lazy initialize mapping for derived classes if required.
                    if (derivedClasses == null)
                        ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

                    System.Diagnostics.Debug.Assert(derivedClasses != null);

                    // Look-up class for tag name.  Try construct an element using the derived class.
                    DomainClassInfo derivedDomainClass = null;
                    // An unknown tag leaves retVal null. That tells the caller this serializer
                    // does not claim the element, and it is not treated as an error here.
                    if (derivedClasses.TryGetValue(localName, out derivedDomainClass) && derivedDomainClass != null)
                    {
                        // The subclass serializer is expected to derive from
                        // EventSettingsSerializer. If it does not, the cast gives null and
                        // CreateInstance below throws.
                        EventSettingsSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id) as EventSettingsSerializer;
                        System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + derivedDomainClass.Name + "!");
                        retVal = serializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Creates a new EventSettings with the specified XmlReader and partition.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">Used to read the Id.</param>
        /// <param name="partition">Partition to create element in.</param>
        /// <returns>Newly created element in specified parition.</returns>
        /// <remarks>If the id is not specified in the xml, a new id will be generated via Guid.NewGuid().</remarks>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // Read the id
            string idValue = reader.GetAttribute("Id");
            System.Guid id;

            ModelElement retVal;
            try
            {
                // A missing Id does not reject the element. A fresh Guid is made so the element
                // can still be created, and a message records that the Id was invented. References
                // written against the old Id will then not resolve.
                if (String.IsNullOrEmpty(idValue))
                {
                    id = Guid.NewGuid();
                    LibrarySerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
                }
                else
                    id = new Guid(idValue);

                retVal = new EventSettings(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
            }
            catch (ArgumentNullException)
            {
                LibrarySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idValue);
                retVal = null;
            }
            catch (FormatException)
            {
                LibrarySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idValue);
                retVal = null;
            }
            catch (OverflowException)
            {
                LibrarySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idValue);
                retVal = null;
            }

            return retVal;
        }

        /// <summary>
        /// Lazy initialization of method used to construct derived classes from an XML tag name.
        /// </summary>
        /// <param name="serializationContext">An object representing the current serialization context.</param>
        /// <param name="domainDataDirectory">Domain data directory.</param>
        void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            System.Diagnostics.Debug.Assert(this.derivedClasses == null);
            // The table is built once per serializer and reused until Reset clears it. It reflects
            // the domain classes known when it is first needed.
            derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            // AllDescendants of EventSettings covers subclasses at every depth. The base class
            // itself is handled by the direct tag check before this table is used.
            DomainClassInfo derivedModelRoot = domainDataDirectory.GetDomainClass(EventSettings.DomainClassId);
            System.Diagnostics.Debug.Assert(derivedModelRoot != null, "Cannot find DomainClassInfo for ModelRoot!");
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = derivedModelRoot.AllDescendants;
            if (descendants != null)
            {
                foreach (DomainClassInfo current in descendants)
                {
                    Type implClass = current.ImplementationClass;
                    // Abstract classes are skipped because no element can be created for them.
                    // Only concrete descendants can be produced from a tag.
                    if (!implClass.IsAbstract)
                    {
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(current.Id);
                        if (serializer != null)
                        {
                            string tagName = serializer.XmlTagName;
                            if (!String.IsNullOrEmpty(tagName))
                            {
                                // Two descendants with the same tag name would make the lookup
                                // ambiguous. Dictionary.Add throws on the duplicate even in builds
                                // where this assert is compiled out.
                                System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(tagName));
                                derivedClasses.Add(tagName, current);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tries to create a new moniker instance using this serializer given the specified XML tag name.
        /// </summary>
        /// <param name="serializationContext">An object representing the current serialization context.</param>
        /// <param name="reader">An object representing the reader for the read stream.</param>
        /// <param name="sourceRolePlayer">The source element for the relationship with which the element being serialized is participating.</param>
        /// <param name="relDomainClassId">The identifier of the relationship with which the element being deserialized is participating.</param>
        /// <param name="partition">The model element partition where the element should be created.</param>
        /// <returns>The moniker instance for the given model element.</returns>
        /// <remarks>
        /// This version of instance creation allows attribute type monikers to get access to the
        /// sourceRolePlayer in its CreateMonikerInstance method.
        /// </remarks>
        public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null)
                throw new ArgumentNullException("serializationContext");

            System.Diagnostics.Debug.Assert(reader != null);
            if (reader == null)
                throw new ArgumentNullException("reader");

            System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null)
                throw new ArgumentNullException("sourceRolePlayer");

            System.Diagnostics.Debug.Assert(partition != null);
            if (partition == null)
                throw new ArgumentNullException("partition");

            Moniker retVal = null;
            if (!serializationContext.Result.Failed
                && !reader.EOF
                && reader.NodeType == XmlNodeType.Element)
            {
                string localName = reader.LocalName;
                // The moniker tag check uses the same current-culture comparison as the
                // derived-moniker table it falls back to. Keep the two in step.
                if (string.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
                {
                    retVal = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                    // Lazy initialize mapping for derived classes if required.
                    if (derivedClassMonikers == null)
                        ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

                    System.Diagnostics.Debug.Assert(derivedClassMonikers != null);

                    // Look-up class for tag name.  Try construct an element using the derived class.
                    DomainClassInfo derivedDomainClass = null;
                    // An unknown moniker tag returns null without reporting a message. The caller
                    // may then offer the tag to another serializer.
                    if (derivedClassMonikers.TryGetValue(localName, out derivedDomainClass) && derivedDomainClass != null)
                    {
                        EventSettingsSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id) as EventSettingsSerializer;
                        System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + derivedDomainClass.Name + "!");
                        retVal = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Creates moniker to an instance of this type.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">XmlReader.</param>
        /// <param name="sourceRolePlayer">Role player element as qualifier for moniker lookup.</param>
        /// <param name="relDomainClassId">Relationship class to traverse from source.</param>
        /// <param name="partition">Partition.</param>
        /// <returns>Moniker.</returns>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            string monikerAttributeValue = LibrarySerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);

            // A missing or empty Id attribute gives no moniker at all. A reference with no target
            // cannot be resolved later, so it is reported and dropped.
            if (String.IsNullOrEmpty(monikerAttributeValue))
            {
                LibrarySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
                return null;
            }

            try
            {
                // A malformed Id throws FormatException, and an out-of-range one throws
                // OverflowException. Both are reported below and give a null moniker rather than
                // stopping the load.
                Guid monikerId = new Guid(monikerAttributeValue);
                // The Id is parsed and then written back in "D" form. Any spelling Guid accepts,
                // braced or upper case for example, becomes the same hyphenated lower-case key. An
                // Id written as "{ABC...}" must resolve to the same element as one written as
                // "abc...-...".
                monikerAttributeValue = monikerId.ToString("D", CultureInfo.CurrentCulture);

                // Construct the moniker
                Moniker moniker = new Moniker(new MonikerKey(monikerAttributeValue, relDomainClassId, EventSettings.DomainClassId, partition.Store), partition.Store);
                // Location, line and column let a reference that fails to resolve later be
                // reported at its place in the file.
                moniker.Location = serializationContext.Location;

                IXmlLineInfo lineInfo = reader as IXmlLineInfo;
                if (lineInfo != null)
                {
                    moniker.Line = lineInfo.LineNumber;
                    moniker.Column = lineInfo.LinePosition;
                }

                return moniker;
            }
            catch (FormatException)
            {
                LibrarySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerAttributeValue);
                return null;
            }
            catch (OverflowException)
            {
                LibrarySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerAttributeValue);
                return null;
            }
        }

        /// <summary>
        /// Lazy initialization of method used to construct derived classes from an XML tag name in a moniker.
        /// </summary>
        /// <param name="serializationContext">An object representing the current serialization context.</param>
        /// <param name="domainDataDirectory">Domain data directory.</param>
        void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);
            derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo derivedModelRoot = domainDataDirectory.GetDomainClass(EventSettings.DomainClassId);
            System.Diagnostics.Debug.Assert(derivedModelRoot != null, "Cannot find DomainClassInfo for ModelRoot!");
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> descendants = derivedModelRoot.AllDescendants;
            if (descendants != null)
            {
                foreach (DomainClassInfo current in descendants)
                {
                    // Unlike the element table, abstract classes are not filtered out here. A
                    // reference can name an abstract type, since it does not create an element.
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(current.Id);
                    if (serializer != null)
                    {
                        string tagName = serializer.MonikerTagName;
                        if (!String.IsNullOrEmpty(tagName))
                        {
                            // Add throws on a duplicate moniker tag, so every concrete descendant
                            // serializer must have a tag of its own.
                            System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(tagName));
                            derivedClassMonikers.Add(tagName, current);
                        }
                    }
                }
            }
        }

        #endregion // Custom serialization logic

        #region Write methods

        /// <summary>
        /// Writes a moniker for an instance of this type.
        /// </summary>
        /// <param name="serializationContext">An object representing the current serialization context.</param>
        /// <param name="element">Element to write moniker for.</param>
        /// <param name="writer">An object representing the write stream.</param>
        /// <param name="sourceRolePlayer">The source element for the relationship with which the element being serialized is participating.</param>
        /// <param name="relSerializer">XmlRelationshipSerializer defining relationship containing element being serialized.</param>
        /// <remarks>
        /// This version of serialization allows attribute type monikers to get access to the sourceRolePlayer in its CreateMonikerInstance method.
        /// </remarks>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null)
                throw new ArgumentNullException("serializationContext");

            System.Diagnostics.Debug.Assert(element != null);
            if (element == null)
                throw new ArgumentNullException("element");

            System.Diagnostics.Debug.Assert(writer != null);
            if (writer == null)
                throw new ArgumentNullException("writer");

            System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null)
                throw new ArgumentNullException("sourceRolePlayer");

            System.Diagnostics.Debug.Assert(relSerializer != null);
            if (relSerializer == null)
                throw new ArgumentNullException("relSerializer");

            string qualifiedName = this.CalculateQualifiedName(serializationContext.Directory, element);
            System.Diagnostics.Debug.Assert(!String.IsNullOrEmpty(qualifiedName));

            writer.WriteStartElement(MonikerTagName);
            // The moniker carries only the Id attribute, written with the same "D"-form value that
            // CreateMonikerInstance parses.
            LibrarySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, qualifiedName);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an element of this type.
        /// </summary>
        /// <param name="serializationContext">An object representing the current serialization context.</param>
        /// <param name="element">The eventSettings element being written.</param>
        /// <param name="writer">An object representing the write stream.</param>
        /// <param name="rootElementSettings">The rootElementSettings for this serialization set.</param>
        /// <remarks>If the rootElementSettings is null, this will write out the element as extends of a parent type.</remarks>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null)
                throw new ArgumentNullException("serializationContext");

            System.Diagnostics.Debug.Assert(element != null);
            if (element == null)
                throw new ArgumentNullException("element");

            System.Diagnostics.Debug.Assert(writer != null);
            if (writer == null)
                throw new ArgumentNullException("writer");
 
            // A schema namespace is used only when the element is written as a document root.
            // Nested writes inherit the parent's namespace.
            if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
                writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
                SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {
                writer.WriteStartElement(this.XmlTagName);
            }
            // dslVersion is written only for a root element. Version.ToString(4) needs all four
            // parts set, and throws otherwise.
            if (rootElementSettings != null && rootElementSettings.Version != null)
                writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
            // The Id is always written, in "D" form, so CreateInstance reads the same Guid back on
            // load. It matches the form CalculateQualifiedName writes into monikers, so references
            // and targets line up.
            writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
            this.WritePropertiesAsAttributes(serializationContext, element, writer);
            // Extensions are written only at root level, that is, when rootElementSettings is
            // given.
            if (rootElementSettings != null && !(serializationContext.Result.Failed))
            {
                LibrarySerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
            }
            if (!(serializationContext.Result.Failed))
            {
                this.WriteElements(serializationContext, element, writer);
            }
            // The end element is always written, even after a failure, so the XML stays
            // well-formed for the caller's writer.
            writer.WriteEndElement();
        }

        /// <summary>
        /// Serializes the property values that are represented as XML attributes for a particular element.
        /// </summary>
        /// <param name="serializationContext">An object representing the current serialization context.</param>
        /// <param name="element">The element being serialized.</param>
        /// <param name="writer">An object representing the write stream.</param>
        protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WritePropertiesAsAttributes(serializationContext, element, writer);

            EventSettings instance = element as EventSettings;
            System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of EventSettings");

            if (!serializationContext.Result.Failed)
            {
                // Get property value to serialize
                Guid propertyValue = instance.CommandId;
                // Try convert type to a serializable value.
                // Serialize property format="Attribute" tagName="commandId" whose type is "System.Guid"
                string stringValue0 = SerializationUtilities.GetString<Guid>(serializationContext, propertyValue);
                if (!serializationContext.Result.Failed)
                {
                    // commandId and wizardId are always written, even when empty. EventId and
                    // Conditions, by contrast, are left out when null or empty.
                    LibrarySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "commandId", stringValue0);
                }
            }
            if (!serializationContext.Result.Failed)
            {
                // Get property value to serialize
                string propertyValue1 = instance.EventId;
                if (!serializationContext.Result.Failed)
                {
                    // Only persist non default property value
                    if (!String.IsNullOrEmpty(propertyValue1))
                        LibrarySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "eventId", propertyValue1);
                }
            }
            if (!serializationContext.Result.Failed)
            {
                // Get property value to serialize
                Guid propertyValue2 = instance.WizardId;
                // Try convert type to a serializable value.
                // Serialize property format="Attribute" tagName="wizardId" whose type is "System.Guid"
                string stringValue2 = SerializationUtilities.GetString<Guid>(serializationContext, propertyValue2);
                if (!serializationContext.Result.Failed)
                {
                    LibrarySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "wizardId", stringValue2);
                }
            }
        }

        /// <summary>
        /// Serializes all child elements as XML elements.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">The element being serialized.</param>
        /// <param name="writer">An object representing the write stream.</param>
        protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WriteElements(serializationContext, element, writer);

            EventSettings instance = element as EventSettings;
            System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of EventSettings!");

            if (!serializationContext.Result.Failed)
                WritePropertiesAsElements(serializationContext, instance, writer);
        }

        /// <summary>
        /// Serializes the property values that are represented as child XML elements for a particular element.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">The element being serialized.</param>
        /// <param name="writer">An object representing the write stream.</param>
        static void WritePropertiesAsElements(SerializationContext serializationContext, EventSettings element, XmlWriter writer)
        {
            if (!serializationContext.Result.Failed)
            {
                // Get property value to serialize
                string propertyValue0 = element.Conditions;
 
                if (!serializationContext.Result.Failed)
                {
                    // Only persist non default property value
                    if (!String.IsNullOrEmpty(propertyValue0))
                        LibrarySerializationHelper.Instance.WriteElementString(serializationContext, element, writer, "conditions", propertyValue0);
                }
            }
        }

        /// <summary>
        /// Creates a qualified name (used for calculating Ids in a document) for a given element.
        /// </summary>
        /// <param name="directory">The DomainXmlSerializerDirectory used for fetching schema namespace information.</param>
        /// <param name="element">The element for which to calculate the qualified name.</param>
        /// <returns>The qualified name of the element.</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            System.Diagnostics.Debug.Assert(directory != null);
            if (directory == null)
                throw new ArgumentNullException("directory");

            System.Diagnostics.Debug.Assert(element != null);
            if (element == null)
                throw new ArgumentNullException("element");

            EventSettings displayElement = element as EventSettings;
            System.Diagnostics.Debug.Assert(displayElement != null, "Expecting an instance of EventSettings!");
            // The qualified name is just the element Id in "D" form. Monikers are written with it
            // and resolved by it, so it has to stay in the same form that CreateMonikerInstance
            // normalizes to.
            return displayElement.Id.ToString("D", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Gets the qualifier that needs to be applied to this element type as an
        /// attribute type moniker.
        /// </summary>
        /// <param name="directory">
        /// The DomainXmlSerializerDirectory used for fetching schema namespace information.
        /// </param>
        /// <param name="element">The element for which to retrieve the qualifier.</param>
        /// <returns>
        /// The qualifier or String.Empty if this element type does not need a qualifier.
        /// </returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            System.Diagnostics.Debug.Assert(directory != null);
            if (directory == null)
                throw new ArgumentNullException("directory");

            System.Diagnostics.Debug.Assert(element != null);
            if (element == null)
                throw new ArgumentNullException("element");

            // An empty qualifier means monikers to this type are resolved by Id alone, with no
            // prefix from a parent or namespace.
            return String.Empty;
        }

        #endregion // Write methods
    }
}
