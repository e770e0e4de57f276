namespace ZalveVex.Runtime.Schema
{
        using System;
            using System.Collections.Generic;
            using System.Collections.ObjectModel;
            using System.Diagnostics;
            using Microsoft.VisualStudio.Modeling;
            using Microsoft.VisualStudio.Modeling.Diagrams;
            using Microsoft.Win32;
            using Microsoft.VisualStudio;
            using System.Collections.Generic;
            using System.Xml;


    /// <summary>
    /// Provides XML Serialization for PatternElementConnector instances.
    /// </summary>
    abstract class PatternElementConnectorSerializerBase : BinaryLinkShapeSerializer
    {
        /// <summary>
        /// Dictionary for finding semantic class serializers by their element tag name.
        /// Note: this is the element tag for the semantic class, not the shape class.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClasses;
        /// <summary>
        /// Dictionary for finding semantic class serializers by their moniker tag name.
        /// Note: this is the element tag for the semantic class, not the shape class.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;
        /// <summary>
        /// PatternElementConnectorSerializerBase constructor.
        /// </summary>
        protected PatternElementConnectorSerializerBase()
            : base()
        {

        }

        /// <summary>
        /// IXmlSerializer Reset method override.
        /// Called when the serializer object is about to be re-used after having previously been used.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            // Clearing both cached tables forces them to be rebuilt from the directory the next
            // time they are used.
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
        }

        /// <summary>
        /// Gets the Xml Tag name of the class being serialized.
        /// </summary>
        public override string XmlTagName
        {
            // An empty tag keeps this abstract base out of the derived-class lookup tables,
            // because empty names are skipped when those tables are built.
            [DebuggerStepThrough]
            get { return string.Empty; }
        }
        /// <summary>
        /// Gets the Moniker tag name of the class being serialized.
        /// </summary>
        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get { return string.Empty; }
        }
        /// <summary>
        /// Gets the Moniker FragmentName attribute name of the class being serialized.
        /// </summary>
        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get { return string.Empty; }
        }

        /// <summary>
        /// Read this instance from the Xml reader.
        /// </summary>
        /// <param name="serializationContext"><see cref="SerializationContext"/> within which this operation is occurring.</param>
        /// <param name="element">ModelElement instance to populate from the reader.</param>
        /// <param name="reader">XmlReader instance to read serialized content from.</param>
        public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
        {
            // As a PatternElementConnectorSerializer, this should never be called (should call derived serializer instead)
            throw new NotSupportedException();
        }

        /// <summary>
        /// Read property values from Xml attributes.
        /// </summary>
        /// <param name="serializationContext"><see cref="SerializationContext"/> within which this operation is occurring.</param>
        /// <param name="element">ModelElement instance to populate from the reader.</param>
        /// <param name="reader">XmlReader instance to read serialized content from.</param>
        protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
        {
            // The base attributes are read first. If they fail, Result.Failed is set and the
            // colour attributes below are skipped.
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);
            PatternElementConnector instance = element as PatternElementConnector;
            Debug.Assert(instance != null, "Expecting an instance of PatternElementConnector");
            // TailoringOutlineColor
            if (!serializationContext.Result.Failed)
            {
                // A null value means the attribute is absent. In that case the property keeps its
                // current value, which is normally the default that the writer left out on save.
                string tailoringOutlineColorValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "tailoringOutlineColor");
                if (tailoringOutlineColorValue != null)
                {
                    System.Drawing.Color restoredValue;
                    // A value that cannot be parsed is reported as ignored and the property is
                    // left unchanged. This does not fail the whole load.
                    if (SerializationUtilities.TryGetValue(serializationContext, tailoringOutlineColorValue, out restoredValue))
                    {
                        DomainPropertyInfo tailoringOutlineColorPropertyInfo = instance.Partition.DomainDataDirectory.GetDomainProperty(PatternElementConnector.TailoringOutlineColorDomainPropertyId);
                        Debug.Assert(tailoringOutlineColorPropertyInfo != null, "Cannot get DomainPropertyInfo for PatternElementConnector.TailoringOutlineColor!");
                        tailoringOutlineColorPropertyInfo.SetValue(instance, restoredValue);
                    }
                    else
                    {
                        // This records a message and carries on. The next block's check on
                        // Result.Failed therefore still passes unless something else has failed.
                        PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "tailoringOutlineColor", typeof(System.Drawing.Color), tailoringOutlineColorValue);
                    }
                }
            }
            // TailoringTextColor
            if (!serializationContext.Result.Failed)
            {
                // This follows the same rules as the outline colour: an absent attribute leaves
                // the current value, and an unparsable one is reported and skipped.
                string tailoringTextColorValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "tailoringTextColor");
                if (tailoringTextColorValue != null)
                {
                    System.Drawing.Color restoredValue;
                    if (SerializationUtilities.TryGetValue(serializationContext, tailoringTextColorValue, out restoredValue))
                    {
                        DomainPropertyInfo tailoringTextColorPropertyInfo = instance.Partition.DomainDataDirectory.GetDomainProperty(PatternElementConnector.TailoringTextColorDomainPropertyId);
                        Debug.Assert(tailoringTextColorPropertyInfo != null, "Cannot get DomainPropertyInfo for PatternElementConnector.TailoringTextColor!");
                        tailoringTextColorPropertyInfo.SetValue(instance, restoredValue);
                    }
                    else
                    {
                        PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "tailoringTextColor", typeof(System.Drawing.Color), tailoringTextColorValue);
                    }
                }
            }
        }

        /// <summary>
        /// Determines, based on the node at which the XmlReader is currently positioned,
        /// which semantic class to use to create a model element instance and returns a
        /// new instance of an appropriate semantic class or null if no matching class is found.
        /// </summary>
        /// <param name="serializationContext">SerializationContext within which this operation is occurring.</param>
        /// <param name="reader">XmlReader providing access to the content to be deserialized.</param>
        /// <param name="partition">Partition to create the new instance within.</param>
        /// <returns>A new ModelElement instance of an appropriate semantic class or null if no matching class is found.</returns>
        /// <remarks>This method does not modify the position of the XmlReader.</remarks>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null)
            {
                throw new ArgumentNullException("serializationContext");
            }
            Debug.Assert(reader != null);
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            Debug.Assert(partition != null);
            if (partition == null)
            {
                throw new ArgumentNullException("partition");
            }
            ModelElement element = null;
            if (!serializationContext.Result.Failed
                && !reader.EOF
                && reader.NodeType == XmlNodeType.Element)
            {
                string tagName = reader.LocalName;
                // The table is built lazily on first use and cached until Reset. Reset clears it
                // so that a reused serializer rebuilds it against the current domain data
                // directory.
                if (this.derivedClasses == null)
                {
                    // First time, pre-calculate the derived classes for faster lookup based on tagName.
                    this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                }
                Debug.Assert(this.derivedClasses != null);
                DomainClassInfo classInfo = null;
                // A tag with no entry yields null, so a caller can try other serializers. Because
                // the tag of this class is empty, it never maps to itself, and creation always
                // goes to a concrete derived serializer.
                if (this.derivedClasses.TryGetValue(tagName, out classInfo)
                    && classInfo != null)
                {
                    // Create an instance by calling the serializer for the semantic class of the most derived class with this tagName.
                    PatternElementConnectorSerializerBase serializer = serializationContext.Directory.GetSerializer(classInfo.Id) as PatternElementConnectorSerializerBase;
                    Debug.Assert(serializer != null, "Cannot find serializer for " + classInfo.Name + "!");
                    // The derived serializer's CreateInstance must override this class's version.
                    // Otherwise it reaches the base method, which throws NotSupportedException.
                    element = serializer.CreateInstance(serializationContext, reader, partition);
                }
            }
            return element;
        }

        /// <summary>
        /// Abstract method which actually creates a model element instance.
        /// Called after <see cref="TryCreateInstance"/> determines which class to create an
        /// instance of based on the class/type-name used in the Xml serialization.
        /// </summary>
        /// <param name="serializationContext">SerializationContext within which this operation is occurring.</param>
        /// <param name="reader">XmlReader providing access to the content to be deserialized.</param>
        /// <param name="partition">Partition to create the new instance within.</param>
        /// <returns>A new ModelElement instance.</returns>
        /// <remarks>This method does not modify the position of the XmlReader.</remarks>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // As a PatternElementConnectorSerializer, this should never be called (should call derived serializer instead)
            throw new NotSupportedException();
        }

        /// <summary>
        /// Constructs a dictionary of name/domain-class pairs such that elements corresponding to
        /// semantic domain classes can be constructed based on Xml element start tags.
        /// </summary>
        /// <param name="serializationContext"><see cref="SerializationContext"/> within which this operation is occurring.</param>
        /// <param name="domainDataDirectory"><see cref="DomainDataDirectory"/> for accessing meta-model information.</param>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClasses == null);
            // Keys are compared with the current culture, which is case-sensitive. A tag that
            // differs only in case from a registered tag name will not match.
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo startingClass = domainDataDirectory.GetDomainClass(PatternElementConnector.DomainClassId);
            Debug.Assert(startingClass != null, "Cannot find DomainClassInfo for ModelRoot!");
            ReadOnlyCollection<DomainClassInfo> allDerivedClasses = startingClass.AllDescendants;
            if (allDerivedClasses != null)
            {
                foreach (DomainClassInfo descendantClass in allDerivedClasses)
                {
                    Type descendantType = descendantClass.ImplementationClass;
                    // Abstract descendants are skipped before their serializer is looked up, so
                    // they can never be created from a tag.
                    if (!descendantType.IsAbstract)
                    {
                        DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendantClass.Id);
                        if (descendantSerializer != null)
                        {
                            string tagName = descendantSerializer.XmlTagName;
                            // An empty tag, such as the one this abstract base returns, is not
                            // registered. This keeps such classes out of the lookup.
                            if (!string.IsNullOrEmpty(tagName))
                            {
                                // Two concrete descendants must not share a tag name. In a debug
                                // build the assert fires; in a release build Add throws
                                // ArgumentException on the duplicate.
                                Debug.Assert(!this.derivedClasses.ContainsKey(tagName));
                                this.derivedClasses.Add(tagName, descendantClass);
                            }
                        }
                    }
                    else
                    {
                        // We ignore abstract classes.  Accessing the serializer may cause an exception.
                    }
                }
            }
        }

        /// <summary>
        /// Determines, based on the node at which the XmlReader is currently positioned,
        /// which semantic class to use to create a model element instance and returns a
        /// new instance of an appropriate semantic class or null if no matching class is found.
        /// </summary>
        /// <param name="serializationContext">SerializationContext within which this operation is occurring.</param>
        /// <param name="reader">XmlReader providing access to the content to be deserialized.</param>
        /// <param name="sourceRolePlayer">ModelElement playing the Source role.</param>
        /// <param name="relDomainClassId">DomainClassId for the RelationshipWithImplicitEmbedding containing this link.</param>
        /// <param name="partition">Partition to create the new instance within.</param>
        /// <returns>A new ModelElement instance of an appropriate semantic class or null if no matching class is found.</returns>
        /// <remarks>This method does not modify the position of the XmlReader.</remarks>
        public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null)
            {
                throw new ArgumentNullException("serializationContext");
            }
            Debug.Assert(reader != null);
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null)
            {
                throw new ArgumentNullException("sourceRolePlayer");
            }
            Debug.Assert(partition != null);
            if (partition == null)
            {
                throw new ArgumentNullException("partition");
            }
            Moniker moniker = null;
            if (!serializationContext.Result.Failed
                && !reader.EOF
                && reader.NodeType == XmlNodeType.Element)
            {
                string tagName = reader.LocalName;
                // The moniker table is built and cached separately from the element table, and it
                // is also cleared by Reset.
                if (this.derivedClassMonikers == null)
                {
                    // First time, pre-calculate the derived classes for faster lookup based on tagName.
                    this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                }
                Debug.Assert(this.derivedClassMonikers != null);
                DomainClassInfo classInfo = null;
                if (this.derivedClassMonikers.TryGetValue(tagName, out classInfo)
                    && classInfo != null)
                {
                    // Create an instance by calling the serializer for the semantic class of the most derived class with this tagName.
                    PatternElementConnectorSerializerBase serializer = serializationContext.Directory.GetSerializer(classInfo.Id) as PatternElementConnectorSerializerBase;
                    Debug.Assert(serializer != null, "Cannot find serializer for " + classInfo.Name + "!");
                    // The derived serializer has to override CreateMonikerInstance, because the
                    // version in this class throws.
                    moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
            }
            return moniker;
        }

        /// <summary>
        /// Abstract method which actually creates a model element instance.
        /// It is called after TryCreateInstance determines based on the class/type-name used in
        /// the Xml serialization which class to actually create an instance of.
        /// </summary>
        /// <param name="serializationContext">SerializationContext within which this operation is occurring.</param>
        /// <param name="reader">XmlReader providing access to the content to be deserialized.</param>
        /// <param name="sourceRolePlayer">ModelElement playing the Source role.</param>
        /// <param name="relDomainClassId">DomainClassId for the RelationshipWithImplicitEmbedding containing this link.</param>
        /// <param name="partition">Partition to create the new instance within.</param>
        /// <returns>A new ModelElement instance.</returns>
        /// <remarks>This method does not modify the position of the XmlReader.</remarks>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            // As a PatternElementConnectorSerializer, this should never be called (should call derived serializer instead)
            throw new NotSupportedException();
        }

        /// <summary>
        /// Constructs a dictionary of name/domain-class pairs such that monikers corresponding to
        /// semantic domain classes can be constructed based on Xml element start tags.
        /// </summary>
        /// <param name="serializationContext"><see cref="SerializationContext"/> within which this operation is occurring.</param>
        /// <param name="domainDataDirectory"><see cref="DomainDataDirectory"/> for accessing meta-model information.</param>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClassMonikers == null);
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo startingClass = domainDataDirectory.GetDomainClass(PatternElementConnector.DomainClassId);
            Debug.Assert(startingClass != null, "Cannot find DomainClassInfo for ModelRoot!");
            ReadOnlyCollection<DomainClassInfo> allDerivedClasses = startingClass.AllDescendants;
            if (allDerivedClasses != null)
            {
                foreach (DomainClassInfo descendantClass in allDerivedClasses)
                {
                    // Unlike the element table, abstract descendants are not filtered out here.
                    // Only a serializer being present and a non-empty moniker tag decide whether
                    // an entry is made.
                    DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendantClass.Id);
                    if (descendantSerializer != null)
                    {
                        string monikerTagName = descendantSerializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(monikerTagName))
                        {
                            // Duplicate moniker tags break the same way as duplicate element tags:
                            // Add throws on the second one.
                            Debug.Assert(!this.derivedClassMonikers.ContainsKey(monikerTagName));
                            this.derivedClassMonikers.Add(monikerTagName, descendantClass);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If a class can be monikerized then this should invoke the instance method
        /// DomainXmlSerializer.WriteMoniker on this instance's serializer. If not then
        /// it should write an error message to the SerializationContext.Result.
        /// </summary>
        /// <param name="serializationContext">SerializationContext within which this operation is occurring.</param>
        /// <param name="element">ModelElement whose Moniker is to be written.</param>
        /// <param name="writer">XmlWriter to write serialized content to.</param>
        /// <param name="sourceRolePlayer">ModelElement playing the Source role.</param>
        /// <param name="relSerializer">DomainRelationshipXmlSerializer for the RelationshipWithImplicitEmbedding containing this link.</param>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            // These connectors cannot be referenced by moniker. Any attempt only records an error
            // in the serialization result and writes nothing.
            PatternModelSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "PatternElementConnector");
        }

        /// <summary>
        /// Write this instance to the Xml writer.
        /// </summary>
        /// <param name="serializationContext"><see cref="SerializationContext"/> within which this operation is occurring.</param>
        /// <param name="element">ModelElement instance to serialize.</param>
        /// <param name="writer">XmlWriter to write serialized content to.</param>
        /// <param name="rootElementSettings"><see cref="RootElementSettings"/> for the file being saved.
        ///	If this element is the root model element this will not be null otherwise it will be null.</param>
        public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
        {
            // As a PatternElementConnectorSerializer, this should never be called (should call derived serializer instead)
            throw new NotSupportedException();
        }

        /// <summary>
        /// Write an element's property values to Xml as attributes.
        /// </summary>
        /// <param name="serializationContext"><see cref="SerializationContext"/> within which this operation is occurring.</param>
        /// <param name="element">ModelElement instance from which to write.</param>
        /// <param name="writer">XmlWriter instance to write serialized content to.</param>
        protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            // The base attributes are written first. A failure there stops both colour attributes
            // from being written.
            base.WritePropertiesAsAttributes(serializationContext, element, writer);
            PatternElementConnector instance = element as PatternElementConnector;
            Debug.Assert(instance != null, "Expecting an instance of PatternElementConnector");
            // TailoringOutlineColor
            if (!serializationContext.Result.Failed)
            {
                DomainPropertyInfo tailoringOutlineColorPropertyInfo = instance.Partition.DomainDataDirectory.GetDomainProperty(PatternElementConnector.TailoringOutlineColorDomainPropertyId);
                Debug.Assert(tailoringOutlineColorPropertyInfo != null, "Cannot get DomainPropertyInfo for PatternElementConnector.TailoringOutlineColor!");
                // The cast assumes the property's value is a Color. If the domain property type
                // were changed, this would throw InvalidCastException.
                System.Drawing.Color tailoringOutlineColorPropertyValue = (System.Drawing.Color)tailoringOutlineColorPropertyInfo.GetValue(instance);
                string tailoringOutlineColorPropertyStringValue = SerializationUtilities.GetString<System.Drawing.Color>(serializationContext, tailoringOutlineColorPropertyValue);
                // Converting the value can fail and set Result.Failed. In that case no attribute
                // is written.
                if (!serializationContext.Result.Failed)
                {
                    // Writing the attribute only when the colour differs from its default keeps
                    // files small. The comparison is ordinal against the exact string that
                    // GetString produces, so this literal must match that format character for
                    // character, or the value would be written every time.
                    if (serializationContext.WriteOptionalPropertiesWithDefaultValue
                        || string.CompareOrdinal(tailoringOutlineColorPropertyStringValue, "178,178,178") != 0)
                    {
                        PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "tailoringOutlineColor", tailoringOutlineColorPropertyStringValue);
                    }
                }
            }
            // TailoringTextColor
            if (!serializationContext.Result.Failed)
            {
                DomainPropertyInfo tailoringTextColorPropertyInfo = instance.Partition.DomainDataDirectory.GetDomainProperty(PatternElementConnector.TailoringTextColorDomainPropertyId);
                Debug.Assert(tailoringTextColorPropertyInfo != null, "Cannot get DomainPropertyInfo for PatternElementConnector.TailoringTextColor!");
                System.Drawing.Color tailoringTextColorPropertyValue = (System.Drawing.Color)tailoringTextColorPropertyInfo.GetValue(instance);
                string tailoringTextColorPropertyStringValue = SerializationUtilities.GetString<System.Drawing.Color>(serializationContext, tailoringTextColorPropertyValue);
                if (!serializationContext.Result.Failed)
                {
                    // This uses the same rule as the outline colour, with its own default literal.
                    // If the property's default is changed, this literal has to change with it,
                    // because an omitted attribute is read back as whatever default the property
                    // holds.
                    if (serializationContext.WriteOptionalPropertiesWithDefaultValue
                        || string.CompareOrdinal(tailoringTextColorPropertyStringValue, "137,137,137") != 0)
                    {
                        PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "tailoringTextColor", tailoringTextColorPropertyStringValue);
                    }
                }
            }
        }

        /// <summary>
        /// Calculates the fully qualified name of a model element corresponding to its current
        /// location in the model element tree.  For example, ClassName.SubClassName or ElementName[1].
        /// </summary>
        /// <param name="directory"><see cref="DomainXmlSerializerDirectory"/> for accessing the Xml serializers.</param>
        /// <param name="element">ModelElement instance to caluclate the qualified name for.</param>
        /// <returns>A string containing the fully qualified name or an empty string if none.
        /// Leading, trailing and internal spaces, tabs, carriage-returns and line-feeds are allowed.
        /// They are removed by SerializationUtilities.IsValidTreePath before placing the name into the model tree.</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null)
            {
                throw new ArgumentNullException("directory");
            }
            Debug.Assert(element != null);
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            PatternElementConnector instance = element as PatternElementConnector;
            Debug.Assert(instance != null, "Expecting an instance of PatternElementConnector!");
            // A connector has no name of its own. It takes the qualified name from the element
            // that embeds it, or an empty string if it is not embedded.
            ModelElement embedding = DomainClassInfo.FindEmbeddingElement(instance);
            if (embedding != null)
            {
                DomainClassXmlSerializer embeddingSerializer = directory.GetSerializer(embedding.GetDomainClass().Id);
                Debug.Assert(embeddingSerializer != null, "Cannot find serializer for " + embedding.GetDomainClass().Name + "!");
                return embeddingSerializer.CalculateQualifiedName(directory, embedding);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// If a class can be monikerized then this should invoke the instance method
        /// DomainXmlSerializer.GetMonikerQualifier on this instance's serializer, otherwise
        /// it should return an empty string.
        /// </summary>
        /// <param name="directory">DomainXmlSerializerDirectory for looking up serializers.</param>
        /// <param name="element">ModelElement for this moniker.</param>
        /// <returns>For an element M to be monikerized this should return a domain-specific way of
        /// inheriting MARS' scoping (View or EVR) such that this element would be resolveable
        /// if it were used as the designated root model element rather than only being
        /// resolveable from within a specific model element's specific property.  May return an empty string.</returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null)
            {
                throw new ArgumentNullException("directory");
            }
            Debug.Assert(element != null);
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            PatternElementConnector instance = element as PatternElementConnector;
            Debug.Assert(instance != null, "Expecting an instance of PatternElementConnector!");
            // The moniker qualifier is likewise taken from the embedding element. If there is no
            // embedding element, it is an empty string.
            ModelElement embedding = DomainClassInfo.FindEmbeddingElement(instance);
            if (embedding != null)
            {
                DomainClassXmlSerializer embeddingSerializer = directory.GetSerializer(embedding.GetDomainClass().Id);
                Debug.Assert(embeddingSerializer != null, "Cannot find serializer for " + embedding.GetDomainClass().Name + "!");
                return embeddingSerializer.GetMonikerQualifier(directory, embedding);
            }
            else
            {
                return string.Empty;
            }
        }

    }
}
