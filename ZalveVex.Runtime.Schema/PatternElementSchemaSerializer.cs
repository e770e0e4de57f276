/*
 * Reads and writes pattern element schema objects as XML for a Visual Studio modeling store. On
 * read, the base class flow calls the overridden hooks: the "icon" attribute is read first, then a
 * "validationRules" element, then "properties" and "automationSettings" wrapper elements whose
 * children become embedded property and automation settings schemas. The write side emits the same
 * pieces in the same order, which the readers depend on because each read loop stops at the first
 * element name it does not know. TryCreateInstance and TryCreateMonikerInstance map an XML tag to
 * a descendant domain class through lazily built lookup tables and hand creation to that class's
 * serializer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace ZalveVex.Runtime.Schema
{
    /// <summary>
    /// Serializer for PatternElementSchema; it has no XML tag, moniker tag or moniker attribute of
    /// its own and adds reading and writing of the icon, validation rules, properties and
    /// automation settings on top of CustomizableElementSchemaSerializer.
    /// </summary>
    internal class PatternElementSchemaSerializer : CustomizableElementSchemaSerializer
    {
        /// <summary>
        /// Maps an XML element tag to a non-abstract descendant of PatternElementSchema whose
        /// serializer declares that tag; null until the first TryCreateInstance call builds it, and
        /// set back to null by Reset.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClasses;
        /// <summary>
        /// Maps a moniker tag to a descendant of PatternElementSchema whose serializer declares
        /// that tag; null until the first TryCreateMonikerInstance call builds it, and set back to
        /// null by Reset.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;

        public PatternElementSchemaSerializer()
        {
        }

        /// <summary>
        /// Clears both cached lookup tables after the base reset, so the next TryCreateInstance or
        /// TryCreateMonikerInstance call rebuilds them from the domain data directory it is given.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            this.derivedClasses = null;
            this.derivedClassMonikers = null;
        }

        /// <summary>
        /// Empty, so this serializer never appears as a key in the derived class tables:
        /// ConstructDerivedClassesLookupTable skips any serializer whose tag is null or empty.
        /// </summary>
        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get { return string.Empty; }
        }

        /// <summary>
        /// Empty for the same reason as XmlTagName; ConstructDerivedClassMonikersLookupTable skips
        /// serializers that return an empty moniker tag.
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

        #region De-serialize the ElementSchema

        /// <summary>
        /// Calling Read on this serializer itself always throws; the element content is handled
        /// only through the protected hooks below.
        /// </summary>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads the optional "icon" attribute after the base attributes; if earlier reading has
        /// already failed, nothing more is read.
        /// </summary>
        protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);

            PatternElementSchema patternelementSchema = element as PatternElementSchema;
            Debug.Assert(patternelementSchema != null, "Expecting an instance of PatternElementSchema");

            if (!serializationContext.Result.Failed)
            {
                string strPropValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "icon");
                // A null value means the attribute is absent, and Icon keeps whatever value it
                // had.
                if (strPropValue != null)
                {
                    string propValue;
                    // When the raw text cannot be turned into a string value, Icon is left
                    // unchanged and an ignored-value message is added to the serialization result
                    // instead of throwing.
                    if (SerializationUtilities.TryGetValue(serializationContext, strPropValue, out propValue))
                    {
                        patternelementSchema.Icon = propValue;
                    }
                    else
                    {
                        PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "icon", typeof(string), strPropValue);
                    }
                }
            }
        }

        /// <summary>
        /// The reader is expected to sit on the first child element of the pattern element;
        /// property elements must come before the child collections, because
        /// ReadPropertiesFromElements returns at the first name it does not know.
        /// </summary>
        protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadElements(serializationContext, element, reader);

            PatternElementSchema patternelementSchema = element as PatternElementSchema;
            Debug.Assert(patternelementSchema != null, "Expecting an instance of PatternElementSchema!");

            if (!serializationContext.Result.Failed)
                ReadPropertiesFromElements(serializationContext, patternelementSchema, reader);

            // Re-checks EOF and node type because ReadPropertiesFromElements may have consumed
            // every child, leaving nothing for the collections.
            if (!serializationContext.Result.Failed
                && !reader.EOF
                && reader.NodeType == XmlNodeType.Element)
                ReadChildElements(serializationContext, patternelementSchema, reader);
        }

        /// <summary>
        /// Consumes a run of property elements, of which only "validationRules" is known; the loop
        /// ends at the first other element name without consuming it, leaving the reader there for
        /// ReadChildElements.
        /// </summary>
        private static void ReadPropertiesFromElements(SerializationContext serializationContext, PatternElementSchema element, XmlReader reader)
        {
            while (!serializationContext.Result.Failed
                && !reader.EOF
                && reader.NodeType == XmlNodeType.Element)
            {
                switch (reader.LocalName)
                {
                    case "validationRules":
                        // An empty element such as <validationRules/> is skipped and leaves
                        // ValidationRules unchanged rather than setting it to an empty string.
                        if (reader.IsEmptyElement)
                        {
                            // Skip over it since there are no children to parse
                            SerializationUtilities.Skip(reader);
                        }
                        else
                        {
                            // If "validationRules" appears more than once, each occurrence
                            // overwrites the previous one, so the last value read wins.
                            string strValue = PatternModelSerializationHelper.Instance.ReadElementContentAsString(serializationContext, element, reader);
                            string propValue;
                            if (SerializationUtilities.TryGetValue<string>(serializationContext, strValue, out propValue))
                            {
                                element.ValidationRules = (string)propValue;
                            }
                            else
                            {
                                // A value that cannot be converted is reported and ignored; the
                                // reader still moves on so the loop can continue with the next
                                // element.
                                PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "validationRules", typeof(string), strValue);
                            }

                            // Move to next Element
                            SerializationUtilities.SkipToNextElement(reader);
                        }
                        break;
                    default:
                        // Return when the first element is not a known XxxxxProperty
                        return;
                }
            }
        }

        /// <summary>
        /// Consumes the "properties" and "automationSettings" wrappers in any order and any number
        /// of times; the first other element name ends the loop unconsumed for the caller.
        /// </summary>
        private static void ReadChildElements(SerializationContext serializationContext, PatternElementSchema element, XmlReader reader)
        {
            while (!serializationContext.Result.Failed
                && !reader.EOF
                && reader.NodeType == XmlNodeType.Element)
            {
                switch (reader.LocalName)
                {
                    case "properties":
                        // An empty wrapper holds no children, so it is skipped without creating
                        // anything.
                        if (reader.IsEmptyElement)
                        {
                            // Skip over it since there are no children to parse
                            SerializationUtilities.Skip(reader);
                        }
                        else
                        {
                            // Move to first child
                            SerializationUtilities.SkipToFirstChild(reader);
                            // Reads every child of the wrapper; after it returns, the following
                            // Skip moves the reader on from the wrapper to the next sibling.
                            ReadPatternElementHasPropertiesInstances(serializationContext, element, reader);
                            // Move to next Element
                            SerializationUtilities.Skip(reader);
                        }
                        break;
                    case "automationSettings":
                        if (reader.IsEmptyElement)
                        {
                            // Skip over it since there are no children to parse
                            SerializationUtilities.Skip(reader);
                        }
                        else
                        {
                            // Move to first child
                            SerializationUtilities.SkipToFirstChild(reader);
                            // Same wrapper handling as "properties", but the children become
                            // automation settings schemas.
                            ReadPatternElementHasAutomationSettingsInstances(serializationContext, element, reader);
                            // Move to next Element
                            SerializationUtilities.Skip(reader);
                        }
                        break;
                    default:
                        // Return when encounter the first unknown child element
                        return;
                }
            }
        }

        /// <summary>
        /// Turns each child of a "properties" wrapper into a PropertySchema or into a link of
        /// PatternElementHasProperties. A child is tried first as a PropertySchema, then as a
        /// relationship element, and is skipped if neither matches.
        /// </summary>
        private static void ReadPatternElementHasPropertiesInstances(SerializationContext serializationContext, PatternElementSchema element, XmlReader reader)
        {
            while (!serializationContext.Result.Failed
                && !reader.EOF
                && reader.NodeType == XmlNodeType.Element)
            {
                // PropertySchema derived class. Try to create instance
                DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(PropertySchema.DomainClassId);
                Debug.Assert(childSerializer != null, "Cannot find serializer for PropertySchema!");
                // The PropertySchema serializer resolves the tag to a concrete class; a null
                // result means the tag names no known property schema class.
                PropertySchema propertyElement = childSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as PropertySchema;
                if (propertyElement != null)
                {
                    // Add the new child to the parent
                    element.Properties.Add(propertyElement);

                    // Read properties into the new child
                    childSerializer = serializationContext.Directory.GetSerializer(propertyElement.GetDomainClass().Id);
                    Debug.Assert(childSerializer != null, "Cannot find serializer for " + propertyElement.GetDomainClass().Name + "!");
                    childSerializer.Read(serializationContext, propertyElement, reader);
                    // The child serializer has advanced the reader past the child, so the loop
                    // goes straight to the next sibling.
                    continue;
                }

                // It is not one of the known child types, see if this is a short form relationship.
                Type propagateRelationshipType = typeof(PatternElementHasProperties);
                DomainRelationshipXmlSerializer propagateRelationshipSerializer = serializationContext.Directory.GetSerializer(PatternElementHasProperties.DomainClassId) as DomainRelationshipXmlSerializer;
                Debug.Assert(propagateRelationshipSerializer != null, "Cannot find serializer for PatternElementHasProperties!");
                // Handles the full form, where the XML names the relationship itself rather than
                // the target schema.
                PatternElementHasProperties childPatternElementHasPropertiesRelationship = propagateRelationshipSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as PatternElementHasProperties;

                if (childPatternElementHasPropertiesRelationship != null)
                {
                    // A link of exactly PatternElementHasProperties is written in short form by
                    // WriteChildElements, as its target element. Meeting it in full form adds a
                    // message, but the link is still read.
                    if (childPatternElementHasPropertiesRelationship.GetType() == propagateRelationshipType)
                    {
                        PatternModelSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(PatternElementHasProperties));
                    }

                    // Set the relationship's role players.
                    DomainRoleInfo.SetRolePlayer(childPatternElementHasPropertiesRelationship, PatternElementHasProperties.PatternElementSchemaDomainRoleId, element);

                    // Read any properties in the new relationship.
                    childSerializer = serializationContext.Directory.GetSerializer(childPatternElementHasPropertiesRelationship.GetDomainClass().Id);
                    Debug.Assert(childSerializer != null, "Cannot find serializer for " + childPatternElementHasPropertiesRelationship.GetDomainClass().Name + "!");
                    childSerializer.Read(serializationContext, childPatternElementHasPropertiesRelationship, reader);
                }
                else
                {
                    // The child element is not a known one
                    SerializationUtilities.Skip(reader);
                }
            }
        }

        /// <summary>
        /// Mirrors ReadPatternElementHasPropertiesInstances for the automationSettings collection:
        /// each child is tried first as an AutomationSettingsSchema, then as a link of
        /// PatternElementHasAutomationSettings, and is otherwise skipped.
        /// </summary>
        private static void ReadPatternElementHasAutomationSettingsInstances(SerializationContext serializationContext, PatternElementSchema element, XmlReader reader)
        {
            while (!serializationContext.Result.Failed
                && !reader.EOF
                && reader.NodeType == XmlNodeType.Element)
            {
                // AutomationSettingsSchema derived class. Try to create instance
                DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(AutomationSettingsSchema.DomainClassId);
                Debug.Assert(childSerializer != null, "Cannot find serializer for AutomationSettingsSchema!");
                // A null result means the tag names no known automation settings class, and the
                // relationship form is tried next.
                AutomationSettingsSchema automationElement = childSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as AutomationSettingsSchema;
                if (automationElement != null)
                {
                    // Add the new child to the parent
                    element.AutomationSettings.Add(automationElement);

                    // Read properties into the new child
                    childSerializer = serializationContext.Directory.GetSerializer(automationElement.GetDomainClass().Id);
                    Debug.Assert(childSerializer != null, "Cannot find serializer for " + automationElement.GetDomainClass().Name + "!");
                    childSerializer.Read(serializationContext, automationElement, reader);
                    continue;
                }

                // It is not one of the known child types, see if this is a short form relationship.
                Type propagateRelationshipType = typeof(PatternElementHasAutomationSettings);
                DomainRelationshipXmlSerializer propagateRelationshipSerializer = serializationContext.Directory.GetSerializer(PatternElementHasAutomationSettings.DomainClassId) as DomainRelationshipXmlSerializer;
                Debug.Assert(propagateRelationshipSerializer != null, "Cannot find serializer for PatternElementHasAutomationSettings!");
                PatternElementHasAutomationSettings childPatternElementHasAutomationSettingsRelationship = propagateRelationshipSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as PatternElementHasAutomationSettings;

                if (childPatternElementHasAutomationSettingsRelationship != null)
                {
                    // A link of exactly PatternElementHasAutomationSettings is expected in short
                    // form; finding it in full form adds a message but reading continues.
                    if (childPatternElementHasAutomationSettingsRelationship.GetType() == propagateRelationshipType)
                    {
                        PatternModelSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(PatternElementHasAutomationSettings));
                    }

                    // Set the relationship's role players.
                    DomainRoleInfo.SetRolePlayer(childPatternElementHasAutomationSettingsRelationship, PatternElementHasAutomationSettings.PatternElementSchemaDomainRoleId, element);

                    // Read any properties in the new relationship.
                    childSerializer = serializationContext.Directory.GetSerializer(childPatternElementHasAutomationSettingsRelationship.GetDomainClass().Id);
                    Debug.Assert(childSerializer != null, "Cannot find serializer for " + childPatternElementHasAutomationSettingsRelationship.GetDomainClass().Name + "!");
                    childSerializer.Read(serializationContext, childPatternElementHasAutomationSettingsRelationship, reader);
                }
                else
                {
                    // The child element is not a known one
                    SerializationUtilities.Skip(reader);
                }
            }
        }

        // Type dispatching support for embeddings which can have derived types
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // A null argument throws ArgumentNullException in release builds; the Debug.Assert
            // only stops earlier in debug builds.
            Debug.Assert(serializationContext != null);
            if (serializationContext == null)
                throw new ArgumentNullException("serializationContext");

            Debug.Assert(reader != null);
            if (reader == null)
                throw new ArgumentNullException("reader");

            Debug.Assert(partition != null);
            if (partition == null)
                throw new ArgumentNullException("partition");

            ModelElement element = null;

            // Returns null without reading when reading has already failed, at end of input, or
            // when the reader is not on an element, so callers can fall back to other candidate
            // types.
            if (!serializationContext.Result.Failed
                && !reader.EOF
                && reader.NodeType == XmlNodeType.Element)
            {
                string xmlElementName = reader.LocalName;

                // The table is built once, from the domain data directory of the first partition
                // seen, and is reused for later calls until Reset clears it.
                if (this.derivedClasses == null)
                    this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

                Debug.Assert(this.derivedClasses != null);

                DomainClassInfo candidateDomainClass = null;
                // A tag that is not in the table gives a null result. For example, a tag whose
                // serializer returns an empty XmlTagName, such as this base serializer, can never
                // match.
                if (this.derivedClasses.TryGetValue(xmlElementName, out candidateDomainClass)
                    && candidateDomainClass != null)
                {
                    PatternElementSchemaSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(candidateDomainClass.Id) as PatternElementSchemaSerializer;
                    Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + candidateDomainClass.Name + "!");
                    // Creation is handed to the serializer of the matched derived class, because
                    // CreateInstance on this serializer throws.
                    element = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
                }
            }

            return element;
        }

        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds derivedClasses from every non-abstract descendant of PatternElementSchema whose
        /// serializer declares a non-empty XML tag.
        /// </summary>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClasses == null);

            // Keys are compared case-sensitively using the current culture, so a tag differing
            // only in case does not match.
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo baseDomainClass = domainDataDirectory.GetDomainClass(PatternElementSchema.DomainClassId);
            Debug.Assert(baseDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

            ReadOnlyCollection<DomainClassInfo> allDerivedClasses = baseDomainClass.AllDescendants;
            if (allDerivedClasses != null)
            {
                foreach (DomainClassInfo derivedDomainClass in allDerivedClasses)
                {
                    Type implType = derivedDomainClass.ImplementationClass;
                    // Abstract classes are left out because no instance of them can be created.
                    if (!implType.IsAbstract)
                    {
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
                        if (serializer != null)
                        {
                            string xmlElementTag = serializer.XmlTagName;
                            if (!string.IsNullOrEmpty(xmlElementTag))
                            {
                                // Two descendants declaring the same tag make Dictionary.Add throw
                                // ArgumentException in release builds; debug builds stop at the
                                // assert first.
                                Debug.Assert(!this.derivedClasses.ContainsKey(xmlElementTag));
                                this.derivedClasses.Add(xmlElementTag, derivedDomainClass);
                            }
                        }
                    }
                }
            }
        }

        #region Moniker support

        /// <summary>
        /// Works like TryCreateInstance but for moniker references: the moniker tag is looked up in
        /// derivedClassMonikers and the moniker is created by the matched class's serializer. The
        /// result is null on failure, at end of input, off an element, or on an unknown tag.
        /// </summary>
        public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null)
                throw new ArgumentNullException("serializationContext");

            Debug.Assert(reader != null);
            if (reader == null)
                throw new ArgumentNullException("reader");

            Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null)
                throw new ArgumentNullException("sourceRolePlayer");

            Debug.Assert(partition != null);
            if (partition == null)
                throw new ArgumentNullException("partition");

            Moniker moniker = null;

            if (!serializationContext.Result.Failed
                && !reader.EOF
                && reader.NodeType == XmlNodeType.Element)
            {
                string xmlElementName = reader.LocalName;

                // The moniker table is also built lazily on first use, and later calls reuse it
                // until Reset clears it.
                if (this.derivedClassMonikers == null)
                    this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

                Debug.Assert(this.derivedClassMonikers != null);

                DomainClassInfo candidateDomainClass = null;
                if (this.derivedClassMonikers.TryGetValue(xmlElementName, out candidateDomainClass)
                    && candidateDomainClass != null)
                {
                    PatternElementSchemaSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(candidateDomainClass.Id) as PatternElementSchemaSerializer;
                    Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + candidateDomainClass.Name + "!");
                    // Handed to the derived serializer because CreateMonikerInstance on this
                    // serializer throws.
                    moniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
            }

            return moniker;
        }

        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds derivedClassMonikers from descendants whose serializers declare a non-empty
        /// moniker tag. Unlike the element table, abstract classes are not filtered out, since a
        /// moniker only refers to an element and creates none.
        /// </summary>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClassMonikers == null);

            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo baseDomainClass = domainDataDirectory.GetDomainClass(PatternElementSchema.DomainClassId);
            Debug.Assert(baseDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

            ReadOnlyCollection<DomainClassInfo> allDerivedClasses = baseDomainClass.AllDescendants;
            if (allDerivedClasses != null)
            {
                foreach (DomainClassInfo derivedDomainClass in allDerivedClasses)
                {
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
                    if (serializer != null)
                    {
                        string xmlElementTag = serializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(xmlElementTag))
                        {
                            // A repeated moniker tag makes Dictionary.Add throw in release builds.
                            Debug.Assert(!this.derivedClassMonikers.ContainsKey(xmlElementTag));
                            this.derivedClassMonikers.Add(xmlElementTag, derivedDomainClass);
                        }
                    }
                }
            }
        }

        #endregion Moniker support

        #endregion De-serialize the ElementSchema

        #region Get qualified name info.

        /// <summary>
        /// A pattern element has no qualified name of its own: the call is passed to the serializer
        /// of its embedding parent, which may in turn climb further up the embedding chain.
        /// </summary>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null)
                throw new ArgumentNullException("directory");

            Debug.Assert(element != null);
            if (element == null)
                throw new ArgumentNullException("element");

            PatternElementSchema patternelementSchema = element as PatternElementSchema;
            Debug.Assert(patternelementSchema != null, "Expecting an instance of PatternElementSchema!");

            ModelElement parent = DomainClassInfo.FindEmbeddingElement(patternelementSchema);
            // An element that is not embedded anywhere gets an empty qualified name.
            if (parent != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(parent.GetDomainClass().Id);
                Debug.Assert(serializer != null, "Cannot find serializer for " + parent.GetDomainClass().Name + "!");

                return serializer.CalculateQualifiedName(directory, parent);
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the same delegation to the embedding parent as CalculateQualifiedName, giving an
        /// empty qualifier when there is no parent.
        /// </summary>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null)
                throw new ArgumentNullException("directory");

            Debug.Assert(element != null);
            if (element == null)
                throw new ArgumentNullException("element");

            PatternElementSchema patternelementSchema = element as PatternElementSchema;
            Debug.Assert(patternelementSchema != null, "Expecting an instance of PatternElementSchema!");

            ModelElement parent = DomainClassInfo.FindEmbeddingElement(patternelementSchema);
            if (parent != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(parent.GetDomainClass().Id);
                Debug.Assert(serializer != null, "Cannot find serializer for " + parent.GetDomainClass().Name + "!");

                return serializer.GetMonikerQualifier(directory, parent);
            }
            else
            {
                return string.Empty;
            }
        }

        #endregion Get qualified name info.

        #region Serialize the ElementSchema

        #region Monikers

        /// <summary>
        /// Writes nothing to the XML writer; it only adds a cannot-monikerize message to the
        /// serialization result, so no moniker reference to a pattern element is written through
        /// this serializer.
        /// </summary>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            PatternModelSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "PatternElementSchema");
        }

        #endregion Monikers

        /// <summary>
        /// Always throws; output is produced only through the protected write hooks below.
        /// </summary>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes "icon" after the base attributes. A null or empty Icon writes no attribute, and
        /// reading then leaves Icon unchanged, so null and "" are not told apart on a round trip.
        /// </summary>
        protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WritePropertiesAsAttributes(serializationContext, element, writer);

            PatternElementSchema patternelementSchema = element as PatternElementSchema;
            Debug.Assert(patternelementSchema != null, "Expecting an instance of PatternElementSchema");

            if (!serializationContext.Result.Failed)
            {
                string propValue = (string)patternelementSchema.Icon;
                // Checked again because the property read above runs between the two checks.
                if (!serializationContext.Result.Failed)
                {
                    if (!string.IsNullOrEmpty(propValue))
                        PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "icon", propValue);
                }
            }
        }

        /// <summary>
        /// Writes property elements before child collections, the order ReadElements expects. If
        /// "properties" came first, ReadPropertiesFromElements would stop at once and
        /// ReadChildElements would stop at "validationRules", leaving it unread.
        /// </summary>
        protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WriteElements(serializationContext, element, writer);

            PatternElementSchema patternelementSchema = element as PatternElementSchema;
            Debug.Assert(patternelementSchema != null, "Expecting an instance of PatternElementSchema!");

            if (!serializationContext.Result.Failed)
                WritePropertiesAsElements(serializationContext, patternelementSchema, writer);

            if (!serializationContext.Result.Failed)
                WriteChildElements(serializationContext, patternelementSchema, writer);
        }

        /// <summary>
        /// Writes "validationRules" as an element only when it is non-empty; an empty value writes
        /// no element, which matches the reader leaving an empty element unread.
        /// </summary>
        private static void WritePropertiesAsElements(SerializationContext serializationContext, PatternElementSchema element, XmlWriter writer)
        {
            if (!serializationContext.Result.Failed)
            {
                string propValue = (string)element.ValidationRules;
                if (!serializationContext.Result.Failed)
                {
                    if (!string.IsNullOrEmpty(propValue))
                        PatternModelSerializationHelper.Instance.WriteElementString(serializationContext, element, writer, "validationRules", propValue);
                }
            }
        }

        /// <summary>
        /// Writes each collection inside its wrapper, but only when it has links. For example, zero
        /// properties and two automation settings produce just an "automationSettings" wrapper with
        /// two children. This matches the readers, which accept a missing wrapper.
        /// </summary>
        private static void WriteChildElements(SerializationContext serializationContext, PatternElementSchema element, XmlWriter writer)
        {
            ReadOnlyCollection<PatternElementHasProperties> propagateLinks = PatternElementHasProperties.GetLinksToProperties(element);
            // The links are enumerated in the order returned by GetLinksToProperties, and that
            // becomes the document order of the children.
            if (!serializationContext.Result.Failed && propagateLinks.Count > 0)
            {
                writer.WriteStartElement("properties");
                Type propagateRelationshipType = typeof(PatternElementHasProperties);
                foreach (PatternElementHasProperties link in propagateLinks)
                {
                    // On failure the loop stops early, but the wrapper is still closed by
                    // WriteEndElement below.
                    if (serializationContext.Result.Failed)
                    {
                        break;
                    }

                    // A link of a derived relationship type is written in full form by its own
                    // serializer; on reading back, it is recognised by the relationship branch of
                    // ReadPatternElementHasPropertiesInstances.
                    if (link.GetType() != propagateRelationshipType)
                    {
                        DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
                        Debug.Assert(linkSerializer != null, "Cannot find serializer for " + link.GetDomainClass().Name + "!");
                        linkSerializer.Write(serializationContext, link, writer);
                    }
                    else
                    {
                        // We should only end up here if relationship has no properties, should be safe to write out as inline.
                        ModelElement target = link.PropertySchema;
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                        Debug.Assert(serializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!");
                        serializer.Write(serializationContext, target, writer);
                    }
                }
                writer.WriteEndElement();
            }

            // The automation settings collection follows the same rules as the properties
            // collection: no wrapper when empty, full form for derived links, and the target
            // element alone for plain links.
            ReadOnlyCollection<PatternElementHasAutomationSettings> automationLinks = PatternElementHasAutomationSettings.GetLinksToAutomationSettings(element);
            if (!serializationContext.Result.Failed && automationLinks.Count > 0)
            {
                writer.WriteStartElement("automationSettings");
                Type propagateRelationshipType = typeof(PatternElementHasAutomationSettings);
                foreach (PatternElementHasAutomationSettings link in automationLinks)
                {
                    if (serializationContext.Result.Failed)
                    {
                        break;
                    }

                    // Derived link types are written in full form so that their extra content can
                    // be read back through the relationship branch of
                    // ReadPatternElementHasAutomationSettingsInstances.
                    if (link.GetType() != propagateRelationshipType)
                    {
                        DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
                        Debug.Assert(linkSerializer != null, "Cannot find serializer for " + link.GetDomainClass().Name + "!");
                        linkSerializer.Write(serializationContext, link, writer);
                    }
                    else
                    {
                        // We should only end up here if relationship has no properties, should be safe to write out as inline.
                        ModelElement target = link.AutomationSettingsSchema;
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                        Debug.Assert(serializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!");
                        serializer.Write(serializationContext, target, writer);
                    }
                }
                writer.WriteEndElement();
            }
        }
        #endregion Serialize the ElementSchema
    }
}
