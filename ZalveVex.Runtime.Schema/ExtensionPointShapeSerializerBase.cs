using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using System.Xml;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Design;
using System.Globalization;
using System.IO;

namespace ZalveVex.Runtime.Schema
{
    /// <summary>
    /// ExtensionPointShape Serializer SerializerBase class.
    /// </summary>
    internal abstract class ExtensionPointShapeSerializerBase : CustomizableElementShapeSerializer
    {
        private Dictionary<string, DomainClassInfo> derivedClasses;
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;

        #region Constructor, Reset

        /// <summary>
        /// Constructor.
        /// </summary>
        protected ExtensionPointShapeSerializerBase()
        {
        }

        /// <summary>
        /// Resets any cached data held in this object.
        /// Called when this instance of DomainXmlSerializer is reinitialized (e.g. when an
        /// exception has occurred, or when deserialization is finished).
        /// </summary>
        public override void Reset()
        {
            // Clearing both tables forces them to be rebuilt against the directory in use for the
            // next read.
            base.Reset();
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
        }
        #endregion // Constructor, Reset
        #region Properties

        /// <summary>
        /// Gets the qualified name of the element when serialized inside a Pattern Model element tag.
        /// </summary>
        /// <value>Qualified name of the element when serialized inside a Pattern Model element tag.</value>
        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get
            {
                return "extensionPointShape";
            }
        }

        /// <summary>
        /// Gets the qualified name of the moniker element when serialized inside a Pattern Model element tag.
        /// </summary>
        /// <value>Qualified name of the moniker element when serialized inside a Pattern Model element tag.</value>
        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get
            {
                return "extensionPointShapeMoniker";
            }
        }

        /// <summary>
        /// Gets the name of the Moniker attribute on the moniker element when serialized inside a Pattern Model element tag.
        /// </summary>
        /// <value>Name of the Moniker attribute on the moniker element when serialized inside a Pattern Model element tag.</value>
        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get
            {
                return "Id";
            }
        }

        #endregion // Properties

        #region Read Methods

        /// <summary>
        /// Populate the attributes and elements of the element being read.
        /// </summary>
        /// <param name="serializationContext">Serialized context information.</param>
        /// <param name="element">Element to be populated. Must not be null.</param>
        /// <param name="reader">XMLReader which has been positioned at the root element for the element to be populated. Must not be null.</param>
        /// <remarks>The Read method can ignore elements and attributes not defined by the implementation of the DomainXmlSerializer for the element.
        /// It should leave the XmlReader positioned at the end element of the element.</remarks>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null)
            {
                throw new System.ArgumentNullException("serializationContext");
            }
            Debug.Assert(element != null);
            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }
            Debug.Assert(reader != null);
            if (reader == null)
            {
                throw new System.ArgumentNullException("reader");
            }

            // Attributes are read before any child element, while the reader still sits on the
            // start tag.
            ReadPropertiesFromAttributes(serializationContext, element, reader);

            // After a failure the children are not read, but the final Skip still moves past the
            // whole element so the caller's position stays consistent.
            if (!serializationContext.Result.Failed)
            {
                if (!reader.IsEmptyElement)
                {
                    // The first child is checked for extension data before the regular child
                    // elements are read.
                    SerializationUtilities.SkipToFirstChild(reader);
                    PatternModelSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
                    while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        ReadElements(serializationContext, element, reader);
                        // An element still current after ReadElements was not consumed by any
                        // handler; it is reported and skipped so the loop always advances.
                        if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                        {
                            PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                            SerializationUtilities.Skip(reader);
                        }
                    }
                }
            }

            // Leaves the reader past this element's end tag, as the caller expects.
            SerializationUtilities.Skip(reader);
        }

        /// <summary>
        /// Read the properties from the attributes of the element.
        /// </summary>
        /// <param name="serializationContext">Serialized context information.</param>
        /// <param name="element">Element to be populated. Must not be null.</param>
        /// <param name="reader">XMLReader which has been positioned at the root element for the element to be populated. Must not be null.</param>
        protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);
            ExtensionPointShape instanceOfExtensionPointShape = element as ExtensionPointShape;
            Debug.Assert(instanceOfExtensionPointShape != null, "Expecting an instance of ExtensionPointShape");
            string value;
            Color colorValue;
            DomainPropertyInfo domainPropertyInfo;
            // Each colour is read only while no earlier step has failed; an absent attribute
            // leaves the property at its default.
            if (!serializationContext.Result.Failed)
            {
                value = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "tailoringFillColor");
                if (value != null)
                {
                    // A colour text that will not convert is reported as ignored and the property
                    // keeps its current value; reading goes on.
                    if (SerializationUtilities.TryGetValue<Color>(serializationContext, value, out colorValue))
                    {
                        // The value is set through the domain property info rather than the typed
                        // property, going straight to the stored value.
                        domainPropertyInfo = instanceOfExtensionPointShape.Partition.DomainDataDirectory.GetDomainProperty(ExtensionPointShapeBase.TailoringFillColorDomainPropertyId);
                        Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for ExtensionPointShape.TailoringFillColor!");
                        domainPropertyInfo.SetValue(instanceOfExtensionPointShape, colorValue);
                    }
                    else
                    {
                        PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "tailoringFillColor", typeof(Color), value);
                    }
                }
            }
            if (!serializationContext.Result.Failed)
            {
                value = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "tailoringTextColor");
                if (value != null)
                {
                    if (SerializationUtilities.TryGetValue<Color>(serializationContext, value, out colorValue))
                    {
                        domainPropertyInfo = instanceOfExtensionPointShape.Partition.DomainDataDirectory.GetDomainProperty(ExtensionPointShapeBase.TailoringTextColorDomainPropertyId);
                        Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for ExtensionPointShape.TailoringTextColor!");
                        domainPropertyInfo.SetValue(instanceOfExtensionPointShape, colorValue);
                    }
                    else
                    {
                        PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "tailoringTextColor", typeof(Color), value);
                    }
                }
            }
            if (!serializationContext.Result.Failed)
            {
                value = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "tailoringOutlineColor");
                if (value != null)
                {
                    if (SerializationUtilities.TryGetValue<Color>(serializationContext, value, out colorValue))
                    {
                        domainPropertyInfo = instanceOfExtensionPointShape.Partition.DomainDataDirectory.GetDomainProperty(ExtensionPointShapeBase.TailoringOutlineColorDomainPropertyId);
                        Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for ExtensionPointShape.TailoringOutlineColor!");
                        domainPropertyInfo.SetValue(instanceOfExtensionPointShape, colorValue);
                    }
                    else
                    {
                        PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "tailoringOutlineColor", typeof(Color), value);
                    }
                }
            }
        }

        /// <summary>
        /// Read the elements of the element.
        /// </summary>
        /// <param name="serializationContext">Serialized context information.</param>
        /// <param name="element">Element to be populated. Must not be null.</param>
        /// <param name="reader">XMLReader which has been positioned at the root element for the element to be populated. Must not be null.</param>
        protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadElements(serializationContext, element, reader);
        }

        /// <summary>
        /// Instantiate an instance of the Model Element type using an element tag and add it to the partition, if the current XML element is present in
        /// the element lookup table and serializes the entire custom attribute, related and embedded elements of a model element.
        /// </summary>
        /// <param name="serializationContext">Serialization Context.</param>
        /// <param name="reader">Xml reader providing the xml data.</param>
        /// <param name="partition">The partition to create the element. Must not be null.</param>
        /// <returns>
        /// New Model Element, Or null if not created.
        /// </returns>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null)
            {
                throw new System.ArgumentNullException("serializationContext");
            }
            Debug.Assert(reader != null);
            if (reader == null)
            {
                throw new System.ArgumentNullException("reader");
            }
            Debug.Assert(partition != null);
            if (partition == null)
            {
                throw new System.ArgumentNullException("partition");
            }

            ModelElement modelElement = null;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string localName = reader.LocalName;
                // Tag names are compared with current-culture rules, and the derived tables use
                // the same comparer.
                if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    modelElement = CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // The derived-tag table is built lazily on first unknown tag and kept until
                    // Reset, so it assumes the serializer directory does not change between reads.
                    if (this.derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    Debug.Assert(this.derivedClasses != null);
                    DomainClassInfo domainClassInfo = null;
                    // Tags that are neither this class's tag nor a derived one return null,
                    // letting the caller try other serializers.
                    if (this.derivedClasses.TryGetValue(localName, out domainClassInfo) && domainClassInfo != null)
                    {
                        // Creation is delegated to the derived class's own serializer so the
                        // concrete derived type is instantiated; that serializer must derive from
                        // this base.
                        ExtensionPointShapeSerializerBase serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as ExtensionPointShapeSerializerBase;
                        Debug.Assert(serializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
                        modelElement = serializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }
            return modelElement;
        }

        /// <summary>
        /// Create an instance of the ExtensionPointShape class.
        /// </summary>
        /// <param name="serializationContext">Serializer context information.</param>
        /// <param name="reader">XMLReader which has been positioned at the root element for the element to be deserialized. Must not be null.</param>
        /// <param name="partition">The partition to create the element in. Must not be null.</param>
        /// <returns>Element.</returns>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // The Id is read straight from the reader, not through the helper used for other
            // attributes.
            string valueAttrStr = reader.GetAttribute("Id");
            Guid idValue;
            try
            {
                // A missing or empty Id is not an error: a fresh GUID is generated and a warning
                // recorded, so the shape still loads but gets a new identity on each load.
                if (string.IsNullOrEmpty(valueAttrStr))
                {
                    idValue = Guid.NewGuid();
                    PatternModelSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, idValue);
                }
                else
                {
                    idValue = new Guid(valueAttrStr);
                }
                return new ExtensionPointShape(partition,
                        new PropertyAssignment(ElementFactory.IdPropertyAssignment, idValue));
            }
            catch (ArgumentNullException)
            {
                PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), valueAttrStr);
            }
            catch (FormatException)
            {
                PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), valueAttrStr);
            }
            catch (OverflowException)
            {
                PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), valueAttrStr);
            }
            return null;
        }

        /// <summary>
        /// Construct a lookup table that maps a tag name for an element tag to its corresponding domain class, for derived classes
        /// used by TryCreateInstance method.
        /// </summary>
        /// <param name="serializationContext">Serialization Context.</param>
        /// <param name="domainDataDirectory">The directory.</param>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClasses == null);
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ExtensionPointShape.DomainClassId);
            Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
            ReadOnlyCollection<DomainClassInfo> descendants = domainClassInfo.AllDescendants;
            if (descendants != null)
            {
                foreach (DomainClassInfo domainClassInfo2 in descendants)
                {
                    Type implementationClass = domainClassInfo2.ImplementationClass;
                    // Abstract descendants are left out because no element of theirs can be
                    // instantiated from a tag.
                    if (!implementationClass.IsAbstract)
                    {
                        DomainClassXmlSerializer domainClassXmlSerializer = serializationContext.Directory.GetSerializer(domainClassInfo2.Id);
                        if (domainClassXmlSerializer != null)
                        {
                            string tagName = domainClassXmlSerializer.XmlTagName;
                            if (!string.IsNullOrEmpty(tagName))
                            {
                                // Two descendants sharing a tag name would make Add throw; the
                                // assertion flags it first in debug builds.
                                Debug.Assert(!this.derivedClasses.ContainsKey(tagName));
                                this.derivedClasses.Add(tagName, domainClassInfo2);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Instantiate an instance of the Model Element type using a Moniker tag and add it to the partition, if the current XML element is present in
        /// the element lookup table and serializes a related element (e.g. the target of a one-to-one custom attribute).
        /// </summary>
        /// <param name="serializationContext">Serialization Context.</param>
        /// <param name="reader">Xml reader providing the xml data.</param>
        /// <param name="sourceRolePlayer">Parent element.</param>
        /// <param name="relDomainClassId">Identifier of the relationship domain class.</param>
        /// <param name="partition">The partition to create the moniker.</param>
        /// <returns>New Model Moniker, Or null if not created.</returns>
        public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null)
            {
                throw new System.ArgumentNullException("serializationContext");
            }
            Debug.Assert(reader != null);
            if (reader == null)
            {
                throw new System.ArgumentNullException("reader");
            }
            Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null)
            {
                throw new System.ArgumentNullException("sourceRolePlayer");
            }
            Debug.Assert(partition != null);
            if (partition == null)
            {
                throw new System.ArgumentNullException("partition");
            }

            Moniker moniker = null;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string localName = reader.LocalName;
                if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
                {
                    moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                    if (this.derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                    Debug.Assert(this.derivedClassMonikers != null);
                    DomainClassInfo domainClassInfo = null;
                    if (this.derivedClassMonikers.TryGetValue(localName, out domainClassInfo) && domainClassInfo != null)
                    {
                        ExtensionPointShapeSerializerBase serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as ExtensionPointShapeSerializerBase;
                        Debug.Assert(serializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
                        moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }
            return moniker;
        }

        /// <summary>
        /// Create a moniker instance for the element.
        /// </summary>
        /// <param name="serializationContext">Serialization Context.</param>
        /// <param name="reader">Xml reader providing the xml data.</param>
        /// <param name="sourceRolePlayer">Parent element.</param>
        /// <param name="relDomainClassId">Identifier of the relationship domain class.</param>
        /// <param name="partition">The partition to create the moniker.</param>
        /// <returns>Moniker.</returns>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            string value;
            value = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
            // A missing or empty moniker Id is reported and yields null, so the reference is
            // dropped rather than pointing at a random element.
            if (string.IsNullOrEmpty(value))
            {
                PatternModelSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
                return null;
            }

            try
            {
                // Parsing and reformatting normalises the moniker text to the "D" form, for
                // example braces or upper case become lower-case hyphenated, so it matches the key
                // built from element Ids.
                Guid guid = new Guid(value);
                value = guid.ToString("D", CultureInfo.CurrentCulture);
                // The moniker is keyed by text, relationship and this shape's domain class, and is
                // resolved against the store later; it does not hold the target element.
                Moniker moniker = new Moniker(new MonikerKey(value, relDomainClassId, ExtensionPointShape.DomainClassId, partition.Store), partition.Store);
                // Location, line and column are kept only so unresolved monikers can be reported
                // at their place in the file; readers without line info leave them unset.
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
                PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), value);
            }
            catch (OverflowException)
            {
                PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), value);
            }
            return null;
        }

        /// <summary>
        /// Construct a lookup table that maps a tag name for a moniker element tag to its corresponding domain class, for derived classes
        /// used by TryCreateMonikerInstance method.
        /// </summary>
        /// <param name="serializationContext">Serialization Context.</param>
        /// <param name="domainDataDirectory">The directory.</param>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClassMonikers == null);
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ExtensionPointShape.DomainClassId);
            Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
            ReadOnlyCollection<DomainClassInfo> descendants = domainClassInfo.AllDescendants;
            if (descendants != null)
            {
                foreach (DomainClassInfo domainClassInfo2 in descendants)
                {
                    // Unlike the element table, abstract descendants are kept here, since a
                    // moniker only names a class and creates no instance.
                    DomainClassXmlSerializer domainClassXmlSerializer = serializationContext.Directory.GetSerializer(domainClassInfo2.Id);
                    if (domainClassXmlSerializer != null)
                    {
                        string monikerTagName = domainClassXmlSerializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(monikerTagName))
                        {
                            Debug.Assert(!this.derivedClassMonikers.ContainsKey(monikerTagName));
                            this.derivedClassMonikers.Add(monikerTagName, domainClassInfo2);
                        }
                    }
                }
            }
        }
        #endregion // Read Methods

        #region Write Methods

        /// <summary>
        /// Write the moniker representing the specified element.
        /// </summary>
        /// <param name="serializationContext">Serialization Context.</param>
        /// <param name="element">The specified element. Must not be null.</param>
        /// <param name="writer">XmlWriter that is currently positioned at the parent element. Must not be null.</param>
        /// <param name="sourceRolePlayer">Parent element.</param>
        /// <param name="relSerializer">Serializer for the relationship. Must not be null.</param>
        /// <remarks>The caller is responsible for writing the start element for the moniker. The method is responsible for writing the end element
        /// and all contents of the moniker.</remarks>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null)
            {
                throw new System.ArgumentNullException("serializationContext");
            }
            Debug.Assert(element != null);
            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }
            Debug.Assert(writer != null);
            if (writer == null)
            {
                throw new System.ArgumentNullException("writer");
            }
            Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null)
            {
                throw new System.ArgumentNullException("sourceRolePlayer");
            }
            Debug.Assert(relSerializer != null);
            if (relSerializer == null)
            {
                throw new System.ArgumentNullException("relSerializer");
            }

            // The moniker text is the element's Id in "D" form, matching what
            // CreateMonikerInstance normalises to on read.
            string value = this.CalculateQualifiedName(serializationContext.Directory, element);
            Debug.Assert(!string.IsNullOrEmpty(value));
            // This method writes the whole moniker element itself, start tag included.
            writer.WriteStartElement(this.MonikerTagName);
            PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Write the properties in the element and serializes the custom attribute, embedded elements and related elements of a model element.
        /// </summary>
        /// <param name="serializationContext">Serialization Context.</param>
        /// <param name="element">The element where the attributes belong to.</param>
        /// <param name="writer">Xml writing to use.</param>
        /// <param name="rootElementSettings">Optional settings to use when writing this element as a root element in a Pattern Model.</param>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null)
            {
                throw new System.ArgumentNullException("serializationContext");
            }
            Debug.Assert(element != null);
            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }
            Debug.Assert(writer != null);
            if (writer == null)
            {
                throw new System.ArgumentNullException("writer");
            }

            // A namespace is written only when root settings supply a non-empty target namespace;
            // the domain model namespace declarations go on the same start tag, so nested shapes
            // written with null settings carry a bare tag name.
            if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
                writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
                SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {
                writer.WriteStartElement(this.XmlTagName);
            }
            if (rootElementSettings != null && rootElementSettings.Version != null) writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
            {
                // The Id is written as a hyphenated "D" GUID, the same form CreateInstance parses
                // back and CalculateQualifiedName uses for monikers.
                writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
            }
            // Properties are written as attributes before any child element, as XmlWriter requires
            // attributes ahead of content.
            WritePropertiesAsAttributes(serializationContext, element, writer);
            // Extensions are written only for root elements, while Read always calls
            // ReadExtensions when the element has children.
            if (rootElementSettings != null && !serializationContext.Result.Failed)
            {
                PatternModelSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
            }
            if (!serializationContext.Result.Failed)
            {
                WriteElements(serializationContext, element, writer);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Write the properties as attributes.
        /// </summary>
        /// <param name="serializationContext">Serialization Context.</param>
        /// <param name="element">The element where the attributes belong to.</param>
        /// <param name="writer">XmlWriter to use.</param>
        protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            // Base properties are written first, so their attributes precede the colour
            // attributes.
            base.WritePropertiesAsAttributes(serializationContext, element, writer);
            ExtensionPointShape instanceOfExtensionPointShape = element as ExtensionPointShape;
            Debug.Assert(instanceOfExtensionPointShape != null, "Expecting an instance of ExtensionPointShape");
            DomainPropertyInfo domainPropertyInfo;
            Color color;
            string value;
            if (!serializationContext.Result.Failed)
            {
                domainPropertyInfo = instanceOfExtensionPointShape.Partition.DomainDataDirectory.GetDomainProperty(ExtensionPointShapeBase.TailoringFillColorDomainPropertyId);
                Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for ExtensionPointShape.TailoringFillColor!");
                // The stored value is cast straight to Color; each property here holds a Color.
                color = (Color)domainPropertyInfo.GetValue(instanceOfExtensionPointShape);
                value = SerializationUtilities.GetString<Color>(serializationContext, color);
                if (!serializationContext.Result.Failed)
                {
                    // An attribute is omitted when its text equals the default string, so a read
                    // of a file without it leaves the property at its default. The comparison is
                    // ordinal on the converted text, so a colour that converts to a different
                    // spelling of the same value is still written.
                    if (serializationContext.WriteOptionalPropertiesWithDefaultValue || 0 != string.CompareOrdinal(value, "168, 186, 186"))
                    {
                        PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "tailoringFillColor", value);
                    }
                }
            }
            if (!serializationContext.Result.Failed)
            {
                domainPropertyInfo = instanceOfExtensionPointShape.Partition.DomainDataDirectory.GetDomainProperty(ExtensionPointShapeBase.TailoringTextColorDomainPropertyId);
                Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for ExtensionPointShape.TailoringTextColor!");
                color = (Color)domainPropertyInfo.GetValue(instanceOfExtensionPointShape);
                value = SerializationUtilities.GetString<Color>(serializationContext, color);
                if (!serializationContext.Result.Failed)
                {
                    // The default here is a named colour, so the match holds only when the
                    // converter emits the name "DimGray" rather than RGB components.
                    if (serializationContext.WriteOptionalPropertiesWithDefaultValue || 0 != string.CompareOrdinal(value, "DimGray"))
                    {
                        PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "tailoringTextColor", value);
                    }
                }
            }
            if (!serializationContext.Result.Failed)
            {
                domainPropertyInfo = instanceOfExtensionPointShape.Partition.DomainDataDirectory.GetDomainProperty(ExtensionPointShapeBase.TailoringOutlineColorDomainPropertyId);
                Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for ExtensionPointShape.TailoringOutlineColor!");
                color = (Color)domainPropertyInfo.GetValue(instanceOfExtensionPointShape);
                value = SerializationUtilities.GetString<Color>(serializationContext, color);
                if (!serializationContext.Result.Failed)
                {
                    // Same default rule as the fill colour: the outline attribute is skipped only
                    // when its converted text is exactly "226, 226, 226".
                    if (serializationContext.WriteOptionalPropertiesWithDefaultValue || 0 != string.CompareOrdinal(value, "226, 226, 226"))
                    {
                        PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "tailoringOutlineColor", value);
                    }
                }
            }
        }

        /// <summary>
        /// Write the elements.
        /// </summary>
        /// <param name="serializationContext">Serialization Context.</param>
        /// <param name="element">The element where the elements belong to.</param>
        /// <param name="writer">XmlWriter to use.</param>
        protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WriteElements(serializationContext, element, writer);
        }

        /// <summary>
        /// Calculate a unique key for the specified element which is at the given position in an owner element and role. This is used as the qualifier
        /// in the moniker generated for the specified element.
        /// </summary>
        /// <param name="directory">The directory.</param>
        /// <param name="element">The specified element. Must not be null.</param>
        /// <returns>Returns a string.</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null)
            {
                throw new System.ArgumentNullException("directory");
            }
            Debug.Assert(element != null);
            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }
            ExtensionPointShape instanceOfExtensionPointShape = element as ExtensionPointShape;
            Debug.Assert(instanceOfExtensionPointShape != null, "Expecting an instance of ExtensionPointShape!");
            // The key depends only on the element Id, not on its owner or position, so it stays
            // the same when the shape moves.
            return instanceOfExtensionPointShape.Id.ToString("D", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Gets the string to use for the qualifier attribute when the monikers are being serialized for
        /// this DomainXmlSerializer.
        /// </summary>
        /// <param name="directory">The directory.</param>
        /// <param name="element">The specified element. Must not be null.</param>
        /// <returns>Returns a string.</returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null)
            {
                throw new System.ArgumentNullException("directory");
            }
            Debug.Assert(element != null);
            if (element == null)
            {
                throw new System.ArgumentNullException("element");
            }
            // An empty qualifier means monikers for this shape carry no extra qualifier, the Id
            // alone identifies the shape.
            return string.Empty;
        }
        #endregion // Write Methods
    }
}
