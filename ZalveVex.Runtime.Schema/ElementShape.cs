using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;


namespace ZalveVex.Runtime.Schema
{
    internal abstract class ElementShapeSerializerBase : CustomizableElementShapeSerializer
    {
        private Dictionary<string, DomainClassInfo> derivedClasses = null;
        private Dictionary<string, DomainClassInfo> derivedClassMonikers = null;

        protected ElementShapeSerializerBase()
            : base()
        {
        }

        /// <summary>
        /// Clearing both tables forces them to be rebuilt from the domain directory on next use.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
        }

        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get
            {
                return "elementShape";
            }
        }

        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get
            {
                return "elementShapeMoniker";
            }
        }

        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get
            {
                return "Id";
            }
        }

        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");

            // Set properties of ModelElement (or what is derived from it to keep extensible) from attributes of XML element.
            this.ReadPropertiesFromAttributes(serializationContext, element, reader);

            if (!serializationContext.Result.Failed)
            {
                // Read the ModelElement (or what is derived from it to keep extensible) from XML.
                if (!reader.IsEmptyElement)
                {
                    // Skip to and read our contained elements and relationships.
                    SerializationUtilities.SkipToFirstChild(reader);

                    // Extensions are read first, before the contained elements, mirroring the
                    // order Write uses.
                    PatternModelSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

                    // Each pass lets ReadElements consume what it knows; anything it leaves on an
                    // element node is reported as unexpected and skipped so the loop keeps moving
                    // instead of stopping on it.
                    while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        this.ReadElements(serializationContext, element, reader);

                        if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                        {
                            PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                            SerializationUtilities.Skip(reader);
                        }
                    }
                }
            }

            // Skip past the end tag of the invocation.
            SerializationUtilities.Skip(reader);
        }

        /// <summary>
        /// Each colour attribute is optional; a missing one leaves the property at its current
        /// value, and an unparsable one is reported and ignored instead of failing the load.
        /// </summary>
        protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);

            ElementShape modelElement = element as ElementShape;
            Debug.Assert(modelElement != null, "Expecting an instance of ElementShape");

            // Set the value of TailoringFillColor property, if its XmlAttribute exists.
            if (!serializationContext.Result.Failed)
            {
                // Read the attribute from XmlReader.
                string stringValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "tailoringFillColor");

                // If the XmlAttribute exists, the stringValue should not be null.
                if (stringValue != null)
                {
                    Color newValue;
                    if (SerializationUtilities.TryGetValue<Color>(serializationContext, stringValue, out newValue))
                    {
                        // Set the property value.
                        DomainPropertyInfo domainProperty = modelElement.Partition.DomainDataDirectory.GetDomainProperty(ElementShapeBase.TailoringFillColorDomainPropertyId);
                        Debug.Assert(domainProperty != null, "Cannot get DomainPropertyInfo for ElementShape.TailoringFillColor!");
                        domainProperty.SetValue(modelElement, newValue);
                    }
                    else
                    {
                        PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "tailoringFillColor", typeof(Color), stringValue);
                    }
                }
            }

            // Set the value of TailoringTextColor property, if its XmlAttribute exists.
            if (!serializationContext.Result.Failed)
            {
                // Read the attribute from XmlReader.
                string stringValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "tailoringTextColor");

                // If the XmlAttribute exists, the stringValue should not be null.
                if (stringValue != null)
                {
                    Color newValue;
                    if (SerializationUtilities.TryGetValue<Color>(serializationContext, stringValue, out newValue))
                    {
                        // Set the property value.
                        DomainPropertyInfo domainProperty = modelElement.Partition.DomainDataDirectory.GetDomainProperty(ElementShapeBase.TailoringTextColorDomainPropertyId);
                        Debug.Assert(domainProperty != null, "Cannot get DomainPropertyInfo for ElementShape.TailoringTextColor!");
                        domainProperty.SetValue(modelElement, newValue);
                    }
                    else
                    {
                        PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "tailoringTextColor", typeof(Color), stringValue);
                    }
                }
            }

            // Set the value of TailoringOutlineColor property, if its XmlAttribute exists.
            if (!serializationContext.Result.Failed)
            {
                // Read the attribute from XmlReader.
                string stringValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "tailoringOutlineColor");

                // If the XmlAttribute exists, the stringValue should not be null.
                if (stringValue != null)
                {
                    Color newValue;
                    if (SerializationUtilities.TryGetValue<Color>(serializationContext, stringValue, out newValue))
                    {
                        // Set the property value.
                        DomainPropertyInfo domainProperty = modelElement.Partition.DomainDataDirectory.GetDomainProperty(ElementShapeBase.TailoringOutlineColorDomainPropertyId);
                        Debug.Assert(domainProperty != null, "Cannot get DomainPropertyInfo for ElementShape.TailoringOutlineColor!");
                        domainProperty.SetValue(modelElement, newValue);
                    }
                    else
                    {
                        PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "tailoringOutlineColor", typeof(Color), stringValue);
                    }
                }
            }
        }

        protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadElements(serializationContext, element, reader);
        }

        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");
            Debug.Assert(partition != null);
            if (partition == null) throw new ArgumentNullException("partition");

            ModelElement newModelElement = null;

            // Is this reader positioned at an element?
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                // Is this XML element our element type?
                string localName = reader.LocalName;
                // Tag names are compared with the current culture here and in the lookup tables,
                // so a derived tag only resolves when the same comparison would match it against
                // this serializer's tag.
                if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    // Ah heck, we can create a new instance ourselves with a method overload.
                    newModelElement = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // For serializing multiple derived classes that are not defining
                    // their own serializers, recursively loop through the entire
                    // class hierarchy to find the right serializer to use.
                    if (this.derivedClasses == null)
                    {
                        // The table is built once per serializer instance and kept until Reset
                        // clears it, so derived classes registered after the first lookup are not
                        // seen until then.
                        this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }

                    Debug.Assert(this.derivedClasses != null);
                    DomainClassInfo derivedClass = null;
                    // An unknown tag leaves the result null, which tells the caller this
                    // serializer does not handle the element; it is not reported as an error here.
                    if (this.derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
                    {
                        // We've found a serializer whose XmlTagName matches this XML element.
                        ElementShapeSerializerBase classSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ElementShapeSerializerBase;
                        Debug.Assert(classSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");

                        // Ask that serializer to create an instance of this XML element.
                        newModelElement = classSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }

            return newModelElement;
        }

        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // Read the ID property attribute and create its associated property value.
            string stringId = reader.GetAttribute("Id");
            Guid guidId;
            try
            {
                if (string.IsNullOrEmpty(stringId))
                {
                    // A missing or empty Id does not stop loading: a fresh GUID is generated and a
                    // warning is logged, so each load of such a file yields a different identity.
                    guidId = Guid.NewGuid();
                    PatternModelSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, guidId);
                }
                else
                {
                    // A malformed Id is caught below and reported, and the method returns null, so
                    // no element is created for that XML element.
                    guidId = new Guid(stringId);
                }

                // Create a new instance of ElementShape.
                return new ElementShape(
                    partition,
                    new PropertyAssignment(ElementFactory.IdPropertyAssignment, guidId)
                    );
            }
            catch (ArgumentNullException)
            {
                PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), stringId);
            }
            catch (FormatException)
            {
                PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), stringId);
            }
            catch (OverflowException)
            {
                PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), stringId);
            }
            // Reached only after one of the handled exceptions; callers must treat null as
            // "nothing created".
            return null;
        }

        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClasses == null);
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            // Iterate through all of serializers to look for those who derives
            // from the same base serializer class.
            DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ElementShapeBase.DomainClassId);
            Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
            ReadOnlyCollection<DomainClassInfo> allDerivedClasses = domainClass.AllDescendants;
            if (allDerivedClasses != null)
            {
                foreach (DomainClassInfo derivedClass in allDerivedClasses)
                {
                    Type classType = derivedClass.ImplementationClass;

                    // We need to process only non-abstract classes.
                    if (classType.IsAbstract == false)
                    {
                        DomainClassXmlSerializer classSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                        if (classSerializer != null)
                        {
                            string xmlTagName = classSerializer.XmlTagName;
                            if (!string.IsNullOrEmpty(xmlTagName))
                            {
                                // Two concrete descendants sharing a tag name make Add throw; the
                                // assert only flags this in debug builds.
                                Debug.Assert(!this.derivedClasses.ContainsKey(xmlTagName));
                                this.derivedClasses.Add(xmlTagName, derivedClass);
                            }
                        }
                    }
                    else
                    {
                        // We do not need to add serializers for abstract classes.. These classes cannot be instantiated.
                    }
                }
            }
        }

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
            Moniker newMoniker = null;

            // Is this reader positioned at an element?
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                // Is this XML element our moniker type?
                string localName = reader.LocalName;
                if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
                {
                    // Ah heck, we can create a new moniker instance ourselves with a method overload.
                    newMoniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                    // For serializing multiple derived classes that are not defining
                    // their own serializers, recursively loop through the entire
                    // class hierarchy to find the right serializer to use.
                    if (this.derivedClassMonikers == null)
                    {
                        this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                    }

                    Debug.Assert(this.derivedClassMonikers != null);
                    DomainClassInfo derivedClass = null;
                    if (this.derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
                    {
                        // Moniker tags of every descendant are collected, abstract ones included,
                        // because a reference may name any shape type.
                        ElementShapeSerializerBase classSerializer
                            = (serializationContext.Directory.GetSerializer(derivedClass.Id) as ElementShapeSerializerBase);
                        Debug.Assert(classSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");

                        // Ask that serializer to create an instance of this XML element.
                        newMoniker = classSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }

            return newMoniker;
        }

        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            // Get the string value and convert it to the target GUID.
            string stringId = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
            // An absent or empty moniker Id is reported and yields null, so the reference is
            // dropped instead of pointing at an empty key.
            if (string.IsNullOrEmpty(stringId))
            {
                PatternModelSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
                return null;
            }

            // Try parsing it directly as a GUID, which works with any format.
            try
            {
                // Any GUID format is accepted on read and then rewritten in the dashed "D" form,
                // so a braced or plain value in the file still matches the key written by
                // CalculateQualifiedName.
                Guid guidId = new Guid(stringId);

                // Normalize the string value to ensure the format used for the moniker key matches everywhere else.
                stringId = guidId.ToString("D", CultureInfo.CurrentCulture); // normalize to dash format

                // Create Moniker instance.
                Moniker newMoniker = new Moniker(new MonikerKey(stringId, relDomainClassId, ElementShapeBase.DomainClassId, partition.Store), partition.Store);

                // Set the currently loading file path to the declaring assembly when reading embedded dsl files. The declaring assembly can be
                // null, that's ok, and the info is only used for debugging.
                newMoniker.Location = serializationContext.Location;

                // If line number information is available, populate the new element so that errors relating to it can display the source location
                // in the error list.
                IXmlLineInfo xmlLineInfo = reader as IXmlLineInfo;
                // Line and column are copied only when the reader tracks positions, so errors
                // about an unresolved reference can point into the file.
                if (xmlLineInfo != null)
                {
                    newMoniker.Line = xmlLineInfo.LineNumber;
                    newMoniker.Column = xmlLineInfo.LinePosition;
                }

                return newMoniker;
            }
            catch (FormatException)
            {
                PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), stringId);
            }
            catch (OverflowException)
            {
                PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), stringId);
            }
            return null;
        }

        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClassMonikers == null);
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            // Iterate through all of serializers to look for those who derives
            // from the same base serializer class.
            DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ElementShapeBase.DomainClassId);
            Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
            ReadOnlyCollection<DomainClassInfo> allDerivedClasses = domainClass.AllDescendants;
            if (allDerivedClasses != null)
            {
                foreach (DomainClassInfo derivedClass in allDerivedClasses)
                {
                    DomainClassXmlSerializer classSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                    if (classSerializer != null)
                    {
                        string monikerTagName = classSerializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(monikerTagName))
                        {
                            Debug.Assert(!this.derivedClassMonikers.ContainsKey(monikerTagName));
                            this.derivedClassMonikers.Add(monikerTagName, derivedClass);
                        }
                    }
                }
            }
        }

        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            Debug.Assert(writer != null);
            if (writer == null) throw new ArgumentNullException("writer");
            Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
            Debug.Assert(relSerializer != null);
            if (relSerializer == null) throw new ArgumentNullException("relSerializer");

            // References are written as the target's Id in "D" form, read back by
            // CreateMonikerInstance.
            string qualifiedName = this.CalculateQualifiedName(serializationContext.Directory, element);
            Debug.Assert(!string.IsNullOrEmpty(qualifiedName));

            // Write our XML opening tag.
            writer.WriteStartElement(this.MonikerTagName);

            // Write our moniker.
            PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, qualifiedName);

            // Write XML closing tag.
            writer.WriteEndElement();
        }

        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            Debug.Assert(writer != null);
            if (writer == null) throw new ArgumentNullException("writer");

            // Write our XML opening tag.
            if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
                // If we are writing a root element, we must be the first serializer, so write out all
                // necessary domain namespaces based on all known domain models.
                writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
                SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {
                writer.WriteStartElement(this.XmlTagName);
            }

            // The version is written with four parts, and only when root settings supply one.
            if (rootElementSettings != null && rootElementSettings.Version != null)
                writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

            // Write ID as an attribute.
            writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));

            // Save the properties that are serialized as attributes.
            this.WritePropertiesAsAttributes(serializationContext, element, writer);

            // Extensions are written only for the root element and before the contained elements,
            // matching the read order.
            if (rootElementSettings != null && !serializationContext.Result.Failed)
            {
                // Serialize any additional content passed into this method. This is expected to be used only by the root element serializer.
                // We'll serialize extensions before we serialize our own elements and relationships.
                PatternModelSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
            }

            if (!serializationContext.Result.Failed)
            {
                // Save any contained elements.
                this.WriteElements(serializationContext, element, writer);
            }

            // Write XML closing tag.
            writer.WriteEndElement();
        }

        protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WritePropertiesAsAttributes(serializationContext, element, writer);

            ElementShape modelElement = element as ElementShape;
            Debug.Assert(modelElement != null, "Expecting an instance of ElementShape");

            // Write out the TailoringFillColor property if it does not have its default value.
            if (!serializationContext.Result.Failed)
            {
                // Get property value (read the current value of TailoringFillColor property using late-bound APIs).
                DomainPropertyInfo domainProperty = modelElement.Partition.DomainDataDirectory.GetDomainProperty(ElementShapeBase.TailoringFillColorDomainPropertyId);
                Debug.Assert(domainProperty != null, "Cannot get DomainPropertyInfo for ElementShape.TailoringFillColor!");
                Color value = (Color)domainProperty.GetValue(modelElement);

                // Convert to string (using its TypeConverter).
                string stringValue = SerializationUtilities.GetString(serializationContext, value);
                if (!serializationContext.Result.Failed)
                {
                    // Write out the value if either the serializationContext instructs to always write optional properties regardless of whether it has the default value,
                    // or the string value do not match the default.
                    if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(stringValue, "211, 221, 210") != 0)
                    {
                        // Fill colour is written only when its converted string differs from "211,
                        // 221, 210" or the context asks for defaults, so a shape left at that
                        // value produces no attribute and the reader leaves the property
                        // untouched.
                        PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "tailoringFillColor", stringValue);
                    }
                }
            }

            // Write out the TailoringTextColor property if it does not have its default value.
            if (!serializationContext.Result.Failed)
            {
                // Get property value (read the current value of TailoringTextColor property using late-bound APIs).
                DomainPropertyInfo domainProperty = modelElement.Partition.DomainDataDirectory.GetDomainProperty(ElementShapeBase.TailoringTextColorDomainPropertyId);
                Debug.Assert(domainProperty != null, "Cannot get DomainPropertyInfo for ElementShape.TailoringTextColor!");
                Color value = (Color)domainProperty.GetValue(modelElement);

                // Convert to string (using its TypeConverter).
                string stringValue = SerializationUtilities.GetString(serializationContext, value);
                if (!serializationContext.Result.Failed)
                {
                    // Write out the value if either the serializationContext instructs to always write optional properties regardless of whether it has the default value,
                    // or the string value do not match the default.
                    if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(stringValue, "DimGray") != 0)
                    {
                        PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "tailoringTextColor", stringValue);
                    }
                }
            }

            // Write out the TailoringOutlineColor property if it does not have its default value.
            if (!serializationContext.Result.Failed)
            {
                // Get property value (read the current value of TailoringOutlineColor property using late-bound APIs).
                DomainPropertyInfo domainProperty = modelElement.Partition.DomainDataDirectory.GetDomainProperty(ElementShapeBase.TailoringOutlineColorDomainPropertyId);
                Debug.Assert(domainProperty != null, "Cannot get DomainPropertyInfo for ElementShape.TailoringOutlineColor!");
                Color value = (Color)domainProperty.GetValue(modelElement);

                // Convert to string (using its TypeConverter).
                string stringValue = SerializationUtilities.GetString(serializationContext, value);
                if (!serializationContext.Result.Failed)
                {
                    // Write out the value if either the serializationContext instructs to always write optional properties regardless of whether it has the default value,
                    // or the string value do not match the default.
                    if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(stringValue, "226, 226, 226") != 0)
                    {
                        PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "tailoringOutlineColor", stringValue);
                    }
                }
            }
        }

        protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WriteElements(serializationContext, element, writer);
        }

        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            ElementShape modelElement = element as ElementShape;
            Debug.Assert(modelElement != null, "Expecting an instance of ElementShape!");

            // The element is referenced by its Id.
            return modelElement.Id.ToString("D", CultureInfo.CurrentCulture);
        }

        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            return string.Empty;
        }
    }

    internal class ElementShapeSerializer : ElementShapeSerializerBase
    {
    }
}
