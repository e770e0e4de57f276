namespace ZalveVex.Runtime.Schema
{
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Diagrams;
    using System;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// Serializer for CollectionShape elements; it also hands off creation of derived shape classes
    /// by mapping XML tag names to their own serializers. The two lookup tables are built lazily on
    /// first use and cleared by Reset.
    /// </summary>
    internal abstract class CollectionShapeSerializerBase : CustomizableElementShapeSerializer
    {
        /// <summary>
        /// Maps each non-abstract descendant's XmlTagName to its DomainClassInfo; stays null until
        /// TryCreateInstance first meets a tag that is not its own.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClasses;
        /// <summary>
        /// Maps each descendant's MonikerTagName to its DomainClassInfo. Unlike derivedClasses,
        /// abstract descendants are included.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClassMonikers;

        protected CollectionShapeSerializerBase()
        {
        }

        /// <summary>
        /// Resets the serializer to its default state. Override this in derived serializers that maintain any state to reset data. 
        /// </summary>
        public override void Reset()
        {
            // Both tables are dropped so that the next read rebuilds them against whatever domain
            // data directory is in use then.
            base.Reset();
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
        }

        #region Xml Tags and Attribute Names

        /// <summary>
        /// The tag name of the XDD element that serializes instances of <see cref=" CollectionShape "/>.
        /// </summary>
        public override string XmlTagName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return "collectionShape";
            }
        }//end:XmlTagName

        /// <summary>
        /// The tag name of the XDD element that serializes monikers to instances of <see cref=" CollectionShape "/>.
        /// </summary>
        public override string MonikerTagName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return "collectionShapeMoniker";
            }
        }//end:MonikerTagName

        /// <summary>
        /// The name of the XDD attribute that serializes the id of
        /// type <see cref=" CollectionShape "/>.
        /// </summary>
        public override string MonikerAttributeName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return "Id";
            }
        }

        #endregion //Xml Tags and Attribute Names

        #region Deserialization Methods

        /// <summary>
        /// Reads an XML representation of a model element.
        /// </summary>
        /// <param name="serializationContext">The serialization context containing information about store, directory, URI, tool, warnings and errors list.<see cref="SerializationContext"/></param>
        /// <param name="element">The model element to deserialize into.</param>
        /// <param name="reader">The reader to read the serialized data from.</param>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
            System.Diagnostics.Debug.Assert(element != null);
            if (element == null) throw new System.ArgumentNullException("element");
            System.Diagnostics.Debug.Assert(reader != null);
            if (reader == null) throw new System.ArgumentNullException("reader");

            // Attributes are read first, because the reader must still sit on the start tag for
            // them to be readable.
            this.ReadPropertiesFromAttributes(serializationContext, element, reader);

            // keep reading if we don't have any error
            if (!serializationContext.Result.Failed)
            {
                // An empty element such as <collectionShape ... /> has no children, so the child
                // loop is skipped and only the final Skip runs.
                if (!reader.IsEmptyElement)
                {
                    SerializationUtilities.SkipToFirstChild(reader);

                    // Extensions are read before the regular child elements, so extension XML is
                    // expected ahead of them inside the element.
                    PatternModelSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
                    while (!serializationContext.Result.Failed &&
                        !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        // NOTE: Need this wacky loop here (as opposed to just 
                        // calling ConsumeElements once), because the base classes
                        // might call ConsumeElements themselves in the middle of 
                        // their own processing - so we need to ensure that there's
                        // always at least 1 call of ConsumeElements after their
                        // own processing is done.
                        this.ReadElements(serializationContext, element, reader);
                        if (!serializationContext.Result.Failed &&
                            !reader.EOF && reader.NodeType == XmlNodeType.Element)
                        {
                            // An element that is left over after ReadElements is reported as
                            // unexpected and then skipped, so the loop always moves forward and
                            // cannot spin on the same node.
                            PatternModelSerializationBehaviorSerializationMessages.
                                UnexpectedXmlElement(serializationContext,
                                                     reader);
                            SerializationUtilities.Skip(reader);
                        }
                    }
                }
            }

            // This runs on every path, including failure, and moves the reader past this element's
            // end so the caller continues from the next sibling.
            SerializationUtilities.Skip(reader);
        }//end:Read()


        /// <summary>
        /// Reads the properties of the class from its XML attributes.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="element">The model element to deserialize into.</param>
        /// <param name="reader">The reader to read the serialized data from.</param>
        protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            // Make sure we are called at the right state
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);

            // A non-CollectionShape element only trips the assertion in debug builds; in release
            // builds shape is null and the first property access below throws.
            CollectionShape shape = element as CollectionShape;
            System.Diagnostics.Debug.Assert(shape != null, "Expecting an instance of CollectionShape");

            string stringValue;

            // Each colour attribute is guarded separately, so an error raised by one attribute
            // stops the ones after it from being read.
            if (!serializationContext.Result.Failed) // Do Not do any further work if we already have an error
            {
                stringValue =
                    PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "tailoringFillColor");
                // A missing attribute leaves the property at its current value, which is normally
                // the domain default.
                if (stringValue != null)
                {
                    System.Drawing.Color local;
                    // A value that cannot be parsed does not fail the load; it is reported as
                    // ignored and the property keeps its value.
                    if (SerializationUtilities.TryGetValue<System.Drawing.Color>(serializationContext, stringValue, out local))
                    {
                        DomainPropertyInfo domainPropertyInfo =
                            shape.Partition.DomainDataDirectory.GetDomainProperty(CollectionShapeBase.TailoringFillColorDomainPropertyId);
                        System.Diagnostics.Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for CollectionShape.TailoringFillColor!");
                        domainPropertyInfo.SetValue(shape, local);
                    }
                    else
                    {
                        PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext,
                                                  reader,
                                                  "tailoringFillColor",
                                                  typeof(System.Drawing.Color),
                                                  stringValue);
                    }
                }
            }
            if (!serializationContext.Result.Failed) // Do Not do any further work if we already have an error
            {
                stringValue =
                    PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "tailoringTextColor");
                if (stringValue != null)
                {
                    System.Drawing.Color local;
                    if (SerializationUtilities.TryGetValue<System.Drawing.Color>(serializationContext, stringValue, out local))
                    {
                        DomainPropertyInfo domainPropertyInfo =
                            shape.Partition.DomainDataDirectory.GetDomainProperty(CollectionShapeBase.TailoringTextColorDomainPropertyId);
                        System.Diagnostics.Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for CollectionShape.TailoringTextColor!");
                        domainPropertyInfo.SetValue(shape, local);
                    }
                    else
                    {
                        PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext,
                                                  reader,
                                                  "tailoringTextColor",
                                                  typeof(System.Drawing.Color),
                                                  stringValue);
                    }
                }
            }
            if (!serializationContext.Result.Failed) // Do Not do any further work if we already have an error
            {
                stringValue =
                    PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "tailoringOutlineColor");
                if (stringValue != null)
                {
                    System.Drawing.Color local;
                    if (SerializationUtilities.TryGetValue<System.Drawing.Color>(serializationContext, stringValue, out local))
                    {
                        DomainPropertyInfo domainPropertyInfo =
                            shape.Partition.DomainDataDirectory.GetDomainProperty(CollectionShapeBase.TailoringOutlineColorDomainPropertyId);
                        System.Diagnostics.Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for CollectionShape.TailoringOutlineColor!");
                        domainPropertyInfo.SetValue(shape, local);
                    }
                    else
                    {
                        PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext,
                                                  reader,
                                                  "tailoringOutlineColor",
                                                  typeof(System.Drawing.Color),
                                                  stringValue);
                    }
                }
            }

        }//end:ReadPropertiesFromAttributes()

        /// <summary>
        /// Reads the child elements of the class.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="element">The model element to deserialize into.</param>
        /// <param name="reader">The reader to read the serialized data from.</param>
        protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            // Nothing is added here beyond the base; it stays as an override point for derived
            // serializers.
            base.ReadElements(serializationContext, element, reader);
        }//end:ReadElements()

        /// <summary>
        /// Reads an XML fragment and creates an instance of the corresponding <see cref=" CollectionShape "/> that this serializer serializes..
        /// </summary>
        /// <param name="serializationContext">The serialization context containing information about store, directory, URI, tool, warnings and errors list.<see cref="SerializationContext"/></param>
        /// <param name="reader">The reader to read the serialized data from.</param>
        /// <param name="partition">The <see cref ="Partition"/> to create the element in.</param>
        /// <returns> A created element instance</returns>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
            System.Diagnostics.Debug.Assert(reader != null);
            if (reader == null) throw new System.ArgumentNullException("reader");
            System.Diagnostics.Debug.Assert(partition != null);
            if (partition == null) throw new System.ArgumentNullException("partition");

            ModelElement returnValue = null;

            // Do Not do any further work if we already have an error
            if (!serializationContext.Result.Failed && !reader.EOF)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    string localName = reader.LocalName;
                    // The tag name is compared with the current culture rather than ordinally; the
                    // lookup tables below use the same comparer, so both checks agree.
                    if (String.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                    {
                        returnValue = this.CreateInstance(serializationContext, reader, partition);
                    }
                    else
                    {
                        // Get the mapping from the XmlTagName of derived classes to DomainClassInfo.
                        if (this.derivedClasses == null) this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                        System.Diagnostics.Debug.Assert(this.derivedClasses != null);

                        // Get the DomainClassInfo whose XmlTagName is the XmlTagName of the XmlReader.
                        DomainClassInfo derivedClass = null;
                        // An unknown tag gives null rather than an error, which lets the caller
                        // try other serializers.
                        if (this.derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
                        {
                            // Get the XML serializer for the DomainClassInfo.
                            CollectionShapeSerializerBase serializer =
                                serializationContext.Directory.GetSerializer(derivedClass.Id) as CollectionShapeSerializerBase;
                            System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");

                            // Delegate the call to the serializer for the DomainClassInfo.
                            returnValue = serializer.CreateInstance(serializationContext, reader, partition);
                        }
                    }
                }
            }

            return returnValue;
        }//end:TryCreateInstance()

        /// <summary>
        /// Reads an XML fragment and extracts enough information to create an instance of the class this serializer serializes.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="reader">The reader to read the serialized data from.</param>
        /// <param name="partition">The store parition.</param>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            string stringValue = reader.GetAttribute("Id");

            Guid idValue;
            try
            {
                // A missing or empty Id does not fail the load: a fresh Guid is generated and a
                // warning records it. References that pointed at the old id will then not resolve.
                if (string.IsNullOrEmpty(stringValue))
                {
                    idValue = System.Guid.NewGuid();
                    PatternModelSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, idValue);
                }
                else
                {
                    // An Id that is not a valid Guid throws FormatException; it is caught below,
                    // reported, and null is returned.
                    idValue = new Guid(stringValue);
                }

                return
                    new CollectionShape(partition,
                                                 new PropertyAssignment(
                                                     ElementFactory.IdPropertyAssignment,
                                                     idValue));

            }
            catch (ArgumentNullException)
            {
                PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), stringValue);
            }
            catch (FormatException)
            {
                PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), stringValue);
            }
            catch (OverflowException)
            {
                PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), stringValue);
            }

            // Only reached when the Guid parse failed; the caller gets no element.
            return null;
        }//end:CreateInstance()

        /// <summary>
        /// Constructs the lookup table that maps XmlTagName of derived DomainClassInfo to the DomainClassInfo.
        /// </summary>
        /// <param name="serializationContext">The serialization context containing information about store, directory, URI, tool, warnings and errors list.<see cref="SerializationContext"/></param>
        /// <param name="domainDataDirectory">The store's DomainDataDirectory.</param>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            System.Diagnostics.Debug.Assert(this.derivedClasses == null);
            // Uses the same culture-sensitive comparer as the tag comparison in TryCreateInstance.
            this.derivedClasses = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);

            // Get the root DomainClassInfo
            DomainClassInfo rootDomainClass = domainDataDirectory.GetDomainClass(CollectionShapeBase.DomainClassId);
            System.Diagnostics.Debug.Assert(rootDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> domainClasses = rootDomainClass.AllDescendants;
            if (domainClasses != null)
            {
                foreach (DomainClassInfo domainClass in domainClasses)
                {
                    // Do no include the XmlTagName of abstract classes
                    System.Type implClass = domainClass.ImplementationClass;
                    // Abstract classes are left out because CreateInstance cannot instantiate
                    // them.
                    if (!implClass.IsAbstract)
                    {
                        // Get the XmlSerializer for the domain class
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id);
                        if (serializer != null)
                        {
                            // Get the XmlTagName of the domain class
                            string xmlTagName = serializer.XmlTagName;
                            if (!string.IsNullOrEmpty(xmlTagName))
                            {
                                // Two descendants with the same tag would make Add throw; the
                                // assertion only catches this in debug builds.
                                System.Diagnostics.Debug.Assert(!this.derivedClasses.ContainsKey(xmlTagName));

                                // Add the mapping from XmlTagName to DomainClassInfo to dictionary
                                this.derivedClasses.Add(xmlTagName, domainClass);
                            }
                        }
                    }
                    else
                    {
                        // Ignore the abstract class, so we cannot create an instance of them
                    }
                }
            }
        }//end:ConstructDerivedClassesLookupTable()


        /// <summary>
        /// Reads an xml fragment and creates an instance of the <see cref=" CollectionShape "/>
        /// corresponding to the moniker.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="reader">The reader to read the serialized data from.</param>
        /// <param name="sourceRolePlayer">The depended element (the element on the source role of the relationship linking the two elements).</param>
        /// <param name="relDomainClassId">The id of the relationship linking the depending element to the depended one.</param>
        /// <param name="partition">Indicates the partition we create the monikers.</param>
        /// <returns>The moniker created.</returns>
        public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext,
            XmlReader reader,
            ModelElement sourceRolePlayer,
            Guid relDomainClassId,
            Partition partition)
        {
            System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
            System.Diagnostics.Debug.Assert(reader != null);
            if (reader == null) throw new System.ArgumentNullException("reader");
            System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null) throw new System.ArgumentNullException("sourceRolePlayer");
            System.Diagnostics.Debug.Assert(partition != null);
            if (partition == null) throw new System.ArgumentNullException("partition");

            Moniker returnValue = null;

            // Do Not do any further work if we already have an error
            if (!serializationContext.Result.Failed && !reader.EOF)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    string localName = reader.LocalName;
                    // The moniker tag is matched in the same culture-sensitive way as the element
                    // tag.
                    if (String.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
                    {
                        returnValue = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                    else
                    {
                        // Get the mapping from the XmlTagName of derived classes to DomainClassInfo.
                        if (this.derivedClassMonikers == null) this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                        System.Diagnostics.Debug.Assert(this.derivedClassMonikers != null);

                        // Get the DomainClassInfo whose XmlTagName is the XmlTagName of the XmlReader.
                        DomainClassInfo derivedClass = null;
                        if (this.derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
                        {
                            // Get the XML serializer for the DomainClassInfo.
                            CollectionShapeSerializerBase serializer =
                                serializationContext.Directory.GetSerializer(derivedClass.Id) as CollectionShapeSerializerBase;
                            System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");

                            // Delegate the call to the serializer for the DomainClassInfo.
                            returnValue = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                        }
                    }
                }
            }

            return returnValue;
        }//end:TryCreateMonikerInstance()

        /// <summary>
        /// Reads an xml fragment and creates an instance of the <see cref=" CollectionShape "/>
        /// corresponding to the moniker.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="reader">The reader to read the serialized data from.</param>
        /// <param name="sourceRolePlayer">The depended element (the element on the source role of the relationship linking the two elements).</param>
        /// <param name="relDomainClassId">The id of the relationship linking the depending element to the depended one.</param>
        /// <param name="partition">Indicates the partition we create the monikers.</param>
        /// <returns>The moniker created.</returns>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext,
                                                          XmlReader reader,
                                                          ModelElement sourceRolePlayer,
                                                          Guid relDomainClassId,
                                                          Partition partition)
        {
            // The attribute is read with the source role player as context, because the moniker is
            // being read on behalf of that element.
            string stringValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
            // A missing Id cannot be resolved later, so it is reported and no moniker is created;
            // nothing is made up here, unlike in CreateInstance.
            if (string.IsNullOrEmpty(stringValue))
            {
                // Missing a moniker value
                PatternModelSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
                return null;
            }

            try
            {
                Guid valueId = new Guid(stringValue);
                // The Id is normalised to "D" form (hyphenated, 36 characters) so that it matches
                // the key CalculateQualifiedName writes; for example "{AB...}" and "ab..." resolve
                // alike.
                stringValue = valueId.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
                // The key joins the id, the relationship and this root shape class, so monikers
                // from derived tags also resolve against the CollectionShape class.
                Moniker moniker = new Moniker(new MonikerKey(stringValue,
                               relDomainClassId,
                               CollectionShapeBase.DomainClassId,
                               partition.Store), partition.Store);
                // The file location and line/column are stored so that an unresolved moniker can
                // be reported at its place in the source.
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
                PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext,
                reader,
                this.MonikerAttributeName,
                typeof(Guid),
                stringValue);
            }
            catch (OverflowException)
            {
                PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext,
                reader,
                this.MonikerAttributeName,
                typeof(Guid),
                stringValue);
            }

            return null;
        }

        /// <summary>
        /// Constructs the lookup table that maps XmlTagName of derived DomainClassInfo to the DomainClassInfo.
        /// </summary>
        /// <param name="serializationContext">The serialization context containing information about store, directory, URI, tool, warnings and errors list.<see cref="SerializationContext"/></param>
        /// <param name="domainDataDirectory">The store's DomainDataDirectory.</param>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);
            // Same culture comparer as the element table, so tag matching stays consistent.
            this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);

            // Get the root DomainClassInfo
            DomainClassInfo rootDomainClass = domainDataDirectory.GetDomainClass(CollectionShapeBase.DomainClassId);
            System.Diagnostics.Debug.Assert(rootDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> domainClasses = rootDomainClass.AllDescendants;
            if (domainClasses != null)
            {
                foreach (DomainClassInfo domainClass in domainClasses)
                {
                    // Get the XmlSerializer for the domain class
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id);
                    if (serializer != null)
                    {
                        // Get the MonikerTagName of the domain class
                        string monikerTagName = serializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(monikerTagName))
                        {
                            // A duplicate moniker tag would make Add throw; the assertion only
                            // checks this in debug builds.
                            System.Diagnostics.Debug.Assert(!this.derivedClassMonikers.ContainsKey(monikerTagName));

                            // Add the mapping from MonikerTagName to DomainClassInfo to dictionary
                            this.derivedClassMonikers.Add(monikerTagName, domainClass);
                        }
                    }
                }
            }
        }//end:ConstructDerivedClassMonikersLookupTable()

        #endregion //Deserialization Methods

        #region Serialization Methods

        /// <summary>
        /// Writes an XML representation of a model element moniker.
        /// The instance of this class must be able to write out the moniker
        /// for any instance of any subclass of the class it can handle.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="element">The model element whose moniker is written out as an XML representation.</param>
        /// <param name="writer">The writer to write the serialized data out to.</param>
        /// <param name="sourceRolePlayer">The depended element (the element on the source role of the relationship linking the two elements).</param>
        /// <param name="relSerializer">The serializer which serializing the relationship between the two elements.</param>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
        {
            System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
            System.Diagnostics.Debug.Assert(element != null);
            if (element == null) throw new System.ArgumentNullException("element");
            System.Diagnostics.Debug.Assert(writer != null);
            if (writer == null) throw new System.ArgumentNullException("writer");
            System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null) throw new System.ArgumentNullException("sourceRolePlayer");
            System.Diagnostics.Debug.Assert(relSerializer != null);
            if (relSerializer == null) throw new System.ArgumentNullException("relSerializer");

            // The qualified name is the element's Guid in "D" form, which CreateMonikerInstance
            // reads back and normalises the same way.
            string qualifiedName = this.CalculateQualifiedName(serializationContext.Directory, element);
            System.Diagnostics.Debug.Assert(!String.IsNullOrEmpty(qualifiedName));
            writer.WriteStartElement(this.MonikerTagName);
            PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, qualifiedName);
            writer.WriteEndElement();

        }//end:WriteMoniker()

        /// <summary>
        /// Writes an XML representation of a model element.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="element">The model element to write out as an XML representation.</param>
        /// <param name="writer">The writer to write the serialized data out to.</param>
        /// <param name="rootElementSettings">The root element settings, if the element is the root of the document.</param>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            System.Diagnostics.Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            System.Diagnostics.Debug.Assert(writer != null);
            if (writer == null) throw new ArgumentNullException("writer");

            if (rootElementSettings != null &&
            !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
                // The namespace and domain model namespaces are written only when this shape is
                // the document root.
                writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
                SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {
                writer.WriteStartElement(this.XmlTagName);
            }

            // Version.ToString(4) requires all four components; a version with fewer defined
            // components throws ArgumentException.
            if (rootElementSettings != null && rootElementSettings.Version != null)
                writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

            // Id is written before the other attributes and always in "D" form, which is the form
            // CreateInstance parses.
            writer.WriteAttributeString("Id", element.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture));
            this.WritePropertiesAsAttributes(serializationContext, element, writer);

            // Extensions are written only for a root element, which fits Read calling
            // ReadExtensions before the children.
            if (rootElementSettings != null && !serializationContext.Result.Failed)
            {
                PatternModelSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
            }

            if (!serializationContext.Result.Failed)
            {
                this.WriteElements(serializationContext, element, writer);
            }

            writer.WriteEndElement();
        }//end:Write()

        /// <summary>
        /// Writes the properties of the class as XML attributes.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="element">The model element to write out as an XML representation.</param>
        /// <param name="writer">The writer to write the serialized data out to.</param>
        protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            // Make sure we are called at the right state
            base.WritePropertiesAsAttributes(serializationContext, element, writer);

            CollectionShape shape = element as CollectionShape;
            System.Diagnostics.Debug.Assert(shape != null, "Expecting an instance of CollectionShape");

            DomainPropertyInfo domainPropertyInfo;
            System.Drawing.Color propertyValue;

            string propertyStringValue;

            // Only write the property value if the value is not default.
            // We assume the domain xml schema will provide a default value for an optional property.
            // So we do not need to write all the properties with default value since they occupy the document size.
            if (!serializationContext.Result.Failed)
            {
                domainPropertyInfo = shape.Partition.DomainDataDirectory.GetDomainProperty(
                CollectionShapeBase.TailoringFillColorDomainPropertyId);
                System.Diagnostics.Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for CollectionShape.TailoringFillColor!");
                propertyValue = (System.Drawing.Color)domainPropertyInfo.GetValue(shape);
                propertyStringValue = SerializationUtilities.GetString<System.Drawing.Color>(serializationContext, propertyValue);
                if (!serializationContext.Result.Failed) // Do Not do any further work if we already have an error
                {
                    // The default strings here must match what GetString produces for each default
                    // colour; if they differ, defaults get written every time, and nothing is lost
                    // but file size.
                    if (serializationContext.WriteOptionalPropertiesWithDefaultValue ||
                        string.CompareOrdinal(propertyStringValue, "255, 233, 164") != 0)
                    {
                        PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer,
                        "tailoringFillColor", propertyStringValue);
                    }
                }
            }
            if (!serializationContext.Result.Failed) // Do Not do any further work if we already have an error
            {
                domainPropertyInfo = shape.Partition.DomainDataDirectory.GetDomainProperty(
                CollectionShapeBase.TailoringTextColorDomainPropertyId);
                System.Diagnostics.Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for CollectionShape.TailoringTextColor!");
                propertyValue = (System.Drawing.Color)domainPropertyInfo.GetValue(shape);
                propertyStringValue = SerializationUtilities.GetString<System.Drawing.Color>(serializationContext, propertyValue);
                if (!serializationContext.Result.Failed) // Do Not do any further work if we already have an error
                {
                    if (serializationContext.WriteOptionalPropertiesWithDefaultValue ||
                        string.CompareOrdinal(propertyStringValue, "DimGray") != 0)
                    {
                        PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer,
                        "tailoringTextColor", propertyStringValue);
                    }
                }
            }
            if (!serializationContext.Result.Failed) // Do Not do any further work if we already have an error
            {
                domainPropertyInfo = shape.Partition.DomainDataDirectory.GetDomainProperty(
                CollectionShapeBase.TailoringOutlineColorDomainPropertyId);
                System.Diagnostics.Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for CollectionShape.TailoringOutlineColor!");
                propertyValue = (System.Drawing.Color)domainPropertyInfo.GetValue(shape);
                propertyStringValue = SerializationUtilities.GetString<System.Drawing.Color>(serializationContext, propertyValue);
                if (!serializationContext.Result.Failed) // Do Not do any further work if we already have an error
                {
                    if (serializationContext.WriteOptionalPropertiesWithDefaultValue ||
                        string.CompareOrdinal(propertyStringValue, "234, 234, 234") != 0)
                    {
                        PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer,
                        "tailoringOutlineColor", propertyStringValue);
                    }
                }
            }

        }//end:WritePropertiesAsAttributes()

        /// <summary>
        /// Writes the child elements of the class.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="element">The model element to write out as an XML representation.</param>
        /// <param name="writer">The writer to write the serialized data out to.</param>
        protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            // Nothing is added here beyond the base; it stays as an override point for derived
            // serializers.
            base.WriteElements(serializationContext, element, writer);
        }//end:WriteElements()

        /// <summary>
        /// Calculates the element qualified name for serialization.
        /// </summary>
        /// <param name="directory">The DomainXmlSerializerDirectory.</param>
        /// <param name="element">The ModelElement instance.</param>
        /// <returns>The qualified name.</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            System.Diagnostics.Debug.Assert(directory != null);
            if (directory == null) throw new System.ArgumentNullException("directory");
            System.Diagnostics.Debug.Assert(element != null);
            if (element == null) throw new System.ArgumentNullException("element");

            CollectionShape archetype = element as CollectionShape;
            System.Diagnostics.Debug.Assert(archetype != null, "Expecting an instance of CollectionShape!");

            // This must stay in the same format as the Id attribute written in Write, or
            // references will not resolve on load.
            return archetype.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
        }//end:CalculateQualifiedName()

        /// <summary>
        /// Generates a unique identifier.
        /// </summary>
        /// <param name="directory">The directory for this serializer.</param>
        /// <param name="element">An element.</param>
        /// <returns>A unique identifier.</returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            System.Diagnostics.Debug.Assert(directory != null);
            if (directory == null) throw new System.ArgumentNullException("directory");
            System.Diagnostics.Debug.Assert(element != null);
            if (element == null) throw new System.ArgumentNullException("element");

            // Empty, so monikers are qualified only by the Guid and need no extra scope.
            return string.Empty;
        }//end:GetMonikerQualifier()

        #endregion //Serialization Methods
    }
}
