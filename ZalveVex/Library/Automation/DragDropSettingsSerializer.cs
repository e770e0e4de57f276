using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace ZalveVex.Library.Automation
{
	/// <summary>
	/// Serializes a DragDropSettings element as a "dragDropSettings" element, with the command id,
	/// wizard id and status text as attributes and the drop conditions as a child element.
	/// References to it are written as a "dragDropSettingsMoniker" element whose "Id" attribute
	/// holds the element's Guid.
	/// </summary>
	internal class DragDropSettingsSerializer : ExtensionElementSerializer
	{
		/// <summary>
		/// Maps the XML tag names of concrete descendant classes to their domain class. It is built
		/// lazily on the first unrecognized tag and cleared by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps the moniker tag names of descendant classes to their domain class. Unlike
		/// derivedClasses, abstract descendants are included here.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		
		public DragDropSettingsSerializer()
			: base()
		{
		}
		
		/// <summary>
		/// Drops both lookup tables so that the next lookup rebuilds them from the current domain
		/// data directory.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		/// <summary>
		/// Get the xml tag name.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough] get { return "dragDropSettings"; }
		}
		
		/// <summary>
		/// Get the moniker tag name.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough] get { return "dragDropSettingsMoniker"; }
		}
		
		/// <summary>
		/// Get the moniker attribute name.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough] get { return "Id"; }
		}
		
		#region Read
		/// <summary>
		/// Read <see cref="DragDropSettings"/> from xmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">The element read by the serialization manager.</param>
		/// <param name="reader">Reader containing the XML stream of the <see cref="ModelRoot"/>.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Each argument is both asserted and checked, so debug builds break at the call site
			// and release builds still throw.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
		
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
		
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			
			// Attributes are read before any child element because the reader is positioned on the
			// start tag. Moving this after SkipToFirstChild would lose them.
			this.ReadPropertiesFromAttributes
				(serializationContext, element, reader);
		
			// Once the context has failed, no child content is read. The element is still skipped
			// below, so the reader stays in step with its caller.
			if (!serializationContext.Result.Failed)
			{
				// An empty element such as <dragDropSettings .../> has no children. Calling
				// SkipToFirstChild on it would move into the parent's following siblings.
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					// Extension data is read first, so it must appear before the property elements
					// in the file.
					LibrarySerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					while
						(!serializationContext.Result.Failed
							&& !reader.EOF
							&& reader.NodeType == XmlNodeType.Element)
					{
						// ReadElements consumes known children and returns at the first unknown
						// one. An element still left here is unexpected, so it is reported and
						// skipped, and the loop goes on with the remaining siblings.
						this.ReadElements(serializationContext, element, reader);
		
						if
							(!serializationContext.Result.Failed
								&& !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							LibrarySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
		
			// Moves past the end tag, or past the whole element if it is empty, so the caller sees
			// the next sibling whether or not reading succeeded.
			SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Read the property names of the <see cref="ModelRoot"/>.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">The element which should get properties from xmlReader.</param>
		/// <param name="reader">Reader containing the XML stream of the <see cref="ModelRoot"/>.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Base attributes are read first. Properties declared on this class are applied
			// afterwards.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		
			DragDropSettings modelElement = element as DragDropSettings;
			Debug.Assert(modelElement != null, "Expecting an instance of DragDropSettings");
		
			// Read attribute commandId
			if (!serializationContext.Result.Failed)
			{
				string attribute
					= LibrarySerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "commandId");
				// A missing attribute leaves the property at its current value. An unparsable
				// value is reported as ignored and does not fail the read.
				if (attribute != null)
				{
					System.Guid valueTyped;
					if (SerializationUtilities.TryGetValue<System.Guid>(serializationContext, attribute, out valueTyped))
					{
						modelElement.CommandId = valueTyped;
					}
					else
					{
						LibrarySerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "commandId", typeof(System.Guid), attribute);
					}
				}
			}
		
			// Read attribute wizardId
			if (!serializationContext.Result.Failed)
			{
				string attribute
					= LibrarySerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "wizardId");
				if (attribute != null)
				{
					System.Guid valueTyped;
					if (SerializationUtilities.TryGetValue<System.Guid>(serializationContext, attribute, out valueTyped))
					{
						modelElement.WizardId = valueTyped;
					}
					else
					{
						LibrarySerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "wizardId", typeof(System.Guid), attribute);
					}
				}
			}
		
			// Read attribute statusText
			if (!serializationContext.Result.Failed)
			{
				string attribute
					= LibrarySerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "statusText");
				if (attribute != null)
				{
					string valueTyped;
					// TryGetValue on a string still goes through the serialization utilities, so
					// the value is reported and ignored on failure instead of being assigned.
					if (SerializationUtilities.TryGetValue<string>(serializationContext, attribute, out valueTyped))
					{
						modelElement.StatusText = valueTyped;
					}
					else
					{
						LibrarySerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "statusText", typeof(string), attribute);
					}
				}
			}
		}
		
		/// <summary>
		/// Read <see cref="DragDropSettings"/> properties from the XmlReader (if any)
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">The element read by the serialization manager.</param>
		/// <param name="reader">Reader containing the XML stream of the <see cref="ModelRoot"/>.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		
			DragDropSettings modelElement = element as DragDropSettings;
			Debug.Assert(modelElement != null, "Expecting an instance of DragDropSettings!");
		
			if (!serializationContext.Result.Failed)
				DragDropSettingsSerializer.ReadPropertiesFromElements
					(serializationContext, modelElement, reader);
		}
		
		private static void ReadPropertiesFromElements(SerializationContext serializationContext, DragDropSettings element, XmlReader reader)
		{
			// Stops at the first element that is not "dropConditions", so the calling Read loop
			// can report it. The order of children therefore matters only with respect to unknown
			// elements.
			while
				(!serializationContext.Result.Failed
					&& !reader.EOF
					&& reader.NodeType == XmlNodeType.Element)
			{
				string primitiveValue;
				switch (reader.LocalName)
				{
					case "dropConditions":
						// An empty <dropConditions/> is skipped and leaves the property unchanged.
						// It is not set to an empty string.
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							primitiveValue
								= LibrarySerializationHelper.Instance.ReadElementContentAsString(serializationContext, element, reader);
							string propertyValueTyped;
							if (SerializationUtilities.TryGetValue(serializationContext, primitiveValue, out propertyValueTyped))
							{
								element.DropConditions = propertyValueTyped;
							}
							else
							{
								LibrarySerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "dropConditions", typeof(string), primitiveValue);
							}
							// Reading the content leaves the reader at the end tag. This step
							// moves it to the next element so the loop condition can test it.
							SerializationUtilities.SkipToNextElement(reader);
						}
						break;
					default:
						return;
				}
			}
		}
		#endregion
		
		#region CreateInstance
		/// <summary>
		/// Try to create instance based on the given xmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Reader containing the XML stream for the <see cref="ModelRoot"/>.</param>
		/// <param name="partition">Partition</param>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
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
			if
				(!serializationContext.Result.Failed
					&& !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Read in the actual localname
				string localName = reader.LocalName;
				// The comparison is culture-sensitive and case-sensitive. A tag that differs only
				// in case falls through to the derived-class lookup and, if not found there,
				// yields null.
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Check to see if this is the XmlTagName of a derived class
					if (this.derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClasses != null);
					DomainClassInfo instanceInfo = null;
					// An unknown tag returns null without reporting anything, so the caller
					// decides how to handle it.
					if (this.derivedClasses.TryGetValue(localName, out instanceInfo) && instanceInfo != null)
					{
						// The serializer registered for the derived class is expected to derive
						// from this one. If it does not, the cast yields null and the next call
						// throws.
						DragDropSettingsSerializer instanceSerializer = serializationContext.Directory.GetSerializer(instanceInfo.Id) as DragDropSettingsSerializer;
						Debug.Assert(instanceSerializer != null, "Cannot find serializer for " + instanceInfo.Name + "!");
						element = instanceSerializer.CreateInstance(serializationContext, reader, partition);
					}
					// Ignore unknown schema types
				}
			}
			return element;
		}
		
		/// <summary>
		/// Create DragDropSettings based on the xmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Reader containing the XML stream of the ModelRoot.</param>
		/// <param name="partition">Target partition for new instance.</param>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// A missing or empty Id gets a fresh Guid and a warning, so each load creates a
			// distinct identity. Any monikers that pointed to the missing Id will not resolve to
			// it.
			string attribRef = reader.GetAttribute("Id");
			Guid id;
			try
			{
				if (string.IsNullOrEmpty(attribRef))
				{
					id = Guid.NewGuid();
					LibrarySerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					// The Guid(string) constructor throws FormatException on malformed text. Each
					// caught exception is reported as an invalid Id value and the method returns
					// null instead of throwing.
					id = new Guid(attribRef);
				}
		
				return new DragDropSettings(partition,
					new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
			}
			catch (ArgumentNullException)
			{
				LibrarySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), attribRef);
			}
			catch (FormatException)
			{
				LibrarySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), attribRef);
			}
			catch (OverflowException)
			{
				LibrarySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), attribRef);
			}
		
			return null;
		}
		
		/// <summary>
		/// Create Dictionary of derived class XmlQualifiedName, for this DomainClass
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="domainDataDirectory">Domain Data Directory</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);
			// The key comparer matches the culture-sensitive comparison used in TryCreateInstance.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo modelElementInfo = domainDataDirectory.GetDomainClass(DragDropSettings.DomainClassId);
			Debug.Assert(modelElementInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = modelElementInfo.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo derivedClass in allDerivedClasses)
				{
					Type derivedClassType = derivedClass.ImplementationClass;
					// Only concrete classes should serialize
					if (!derivedClassType.IsAbstract)
					{
						DomainClassXmlSerializer derivedClassXmlSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (derivedClassXmlSerializer != null)
						{
							string elementName = derivedClassXmlSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(elementName))
							{
								// Two descendants sharing a tag name make Add throw after the
								// assert, so tag names must be unique across the hierarchy.
								Debug.Assert(!this.derivedClasses.ContainsKey(elementName));
								this.derivedClasses.Add(elementName, derivedClass);
							}
						}
					}
					// else ignore abstract classes. They are only used as the domain inheritance base.
				}
			}
		}
		#endregion
		
		#region CreateMonikerInstance
		/// <summary>
		/// Try to create moniker instance based on the given xmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Reader containing the XML stream for the <see cref="ModelRoot"/>.</param>
		/// <param name="sourceRolePlayer">Source role player of the relationship. Used to resolve Persistent aggregation relationship with model/partition boundary crossing</param>
		/// <param name="relDomainClassId">Domain class of the relationship calling into the base <see cref="Serializer"/>.</param>
		/// <param name="partition">Partition for resolving moniker scope.</param>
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
			if
				(!serializationContext.Result.Failed
					&& !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Read in the actual localname
				string localName = reader.LocalName;
				// This matches the moniker tag, not the element tag. The element tag is handled by
				// TryCreateInstance.
				if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Check to see if this is the XmlTagName of a derived class
					if (this.derivedClassMonikers == null)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClassMonikers != null);
					DomainClassInfo instanceInfo = null;
					if (this.derivedClassMonikers.TryGetValue(localName, out instanceInfo) && instanceInfo != null)
					{
						DragDropSettingsSerializer instanceSerializer = serializationContext.Directory.GetSerializer(instanceInfo.Id) as DragDropSettingsSerializer;
						Debug.Assert(instanceSerializer != null, "Cannot find serializer for " + instanceInfo.Name + "!");
						moniker = instanceSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
					// Ignore unknown schema types
				}
			}
			return moniker;
		}
		
		/// <summary>
		/// Create DragDropSettings based on the xmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Reader containing the XML stream of the ModelRoot.</param>
		/// <param name="sourceRolePlayer">Source role player of the relationship. Used to resolve Persistent aggregation relationship with model/partition boundary crossing</param>
		/// <param name="relDomainClassId">Domain class of the relationship calling into the base <see cref="Serializer"/>.</param>
		/// <param name="partition">Partition for resolving moniker scope.</param>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// CalculateQualifiedName
			string qualifiedName
				= LibrarySerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// An empty or missing Id attribute is reported as a missing moniker. No placeholder
			// Guid is made here, unlike CreateInstance.
			if (string.IsNullOrEmpty(qualifiedName))
			{
				LibrarySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			try
			{
				Guid monikerId = new Guid(qualifiedName);
				// The text is normalized to the "D" form so it matches the key written by
				// CalculateQualifiedName. For example, "{0a1b...}" in braces becomes lowercase
				// with hyphens and no braces.
				qualifiedName = monikerId.ToString("D", CultureInfo.CurrentCulture);
				Moniker moniker
					= new Moniker(new MonikerKey(qualifiedName, relDomainClassId, DragDropSettings.DomainClassId, partition.Store), partition.Store);
				// Initialize document location and line/column information. This
				// is used to implement IElementLocation in generated model elements.
				moniker.Location = serializationContext.Location;
				// Line and column are recorded only when the reader tracks positions. Otherwise
				// they keep their default values.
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
				LibrarySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(System.Guid), qualifiedName);
			}
			catch (OverflowException)
			{
				LibrarySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(System.Guid), qualifiedName);
			}
			return null;
		}
		
		/// <summary>
		/// Create Dictionary of derived class XmlQualifiedName, for this DomainClass
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="domainDataDirectory">Domain Data Directory</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo modelElementInfo = domainDataDirectory.GetDomainClass(DragDropSettings.DomainClassId);
			Debug.Assert(modelElementInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = modelElementInfo.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo derivedClass in allDerivedClasses)
				{
					DomainClassXmlSerializer derivedClassXmlSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (derivedClassXmlSerializer != null)
					{
						string monikerName = derivedClassXmlSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerName))
						{
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(monikerName));
							this.derivedClassMonikers.Add(monikerName, derivedClass);
						}
					}
				}
			}
		}
		#endregion

		#region Write
		/// <summary>
		/// Write a moniker for this element. If this element doesn't have a moniker, this reference should be written
		/// inline.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> serialization context</param>
		/// <param name="element">Element being written</param>
		/// <param name="writer">Xml writer</param>
		/// <param name="sourceRolePlayer">Source role player of the relationship. Used to resolve Persistent aggregation relationship with model/partition boundary crossing</param>
		/// <param name="relSerializer">Serializer handling the relationship. Used to resolve Persistent aggregation relationship with model/partition boundary crossing</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
		
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
		
			Debug.Assert(writer != null);
			if (writer == null)
				throw new ArgumentNullException("writer");
		
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
		
			Debug.Assert(relSerializer != null);
			if (relSerializer == null)
				throw new ArgumentNullException("relSerializer");
		
			// Calculate the qualified name, which is always unique within the current
			// domain model.
			string qualifiedName
				= this.CalculateQualifiedName(serializationContext.Directory, element);
			// CalculateQualifiedName returns the element's Guid, so it is never empty for a
			// created element.
			Debug.Assert(!string.IsNullOrEmpty(qualifiedName));
		
			writer.WriteStartElement(this.MonikerTagName);
			LibrarySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Serialize <see cref="DragDropSettings"/> to the writer as Xml subtree.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">DragDropSettings which needs to serialized.</param>
		/// <param name="writer">XmlWriter for the subtree construction.</param>
		/// <param name="rootElementSettings">Used to determine if an xmlns should be written for root elements and whether domain model version information should be emitted.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
		
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
		
			Debug.Assert(writer != null);
			if (writer == null)
				throw new ArgumentNullException("writer");
			
			// A namespace is written only for root elements that have a target namespace. Nested
			// elements inherit it from their parent.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
				writer.WriteStartElement(this.XmlTagName);
		
			// ToString(4) writes all four version parts, for example 1.2.0.0.
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			// Id is always written before the other attributes. CreateInstance depends on it to
			// keep the element's identity across a save and reload.
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
		
			// Extensions are written only when root settings are given, while Read always attempts
			// them. They must come before the property elements to match the reading order.
			if (rootElementSettings != null)
			{
				if (!serializationContext.Result.Failed)
				{
					LibrarySerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
				}
			}
		
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
		
			// The end tag is written even after a failure, so the document stays well formed.
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Write the properties of <see cref="DragDropSettings"/> as attributes for the element.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element to be serialized.</param>
		/// <param name="writer">XmlWriter for the subtree construction.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		
			DragDropSettings modelElement = element as DragDropSettings;
			Debug.Assert(modelElement != null, "Expecting an instance of DragDropSettings");
		
			if (!serializationContext.Result.Failed)
			{
				// CommandId
				System.Guid propertyValue = modelElement.CommandId;
				// Guid properties are always written, including an all-zero value. Status text
				// below is left out when null or empty.
				string primitiveValue = SerializationUtilities.GetString(serializationContext, propertyValue);
				if (!serializationContext.Result.Failed)
				{
					LibrarySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "commandId", primitiveValue);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				// WizardId
				System.Guid propertyValue = modelElement.WizardId;
				string primitiveValue = SerializationUtilities.GetString(serializationContext, propertyValue);
				if (!serializationContext.Result.Failed)
				{
					LibrarySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "wizardId", primitiveValue);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				// StatusText
				string propertyValue = modelElement.StatusText;
				if (!serializationContext.Result.Failed)
				{
					// Omitting an empty value means it reads back as the property's default, not
					// as an empty string.
					if (!string.IsNullOrEmpty(propertyValue))
						LibrarySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "statusText", propertyValue);
				}
			}
		
		}
		
		/// <summary>
		/// Write properties of <see cref="DragDropSettings"/> as elements to the xmlWriter.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element to be serialized.</param>
		/// <param name="writer">XmlWriter for the subtree construction.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			DragDropSettings modelElement = element as DragDropSettings;
			Debug.Assert(modelElement != null, "Expecting an instance of DragDropSettings!");
			if (!serializationContext.Result.Failed)
				DragDropSettingsSerializer.WritePropertiesAsElements(
					serializationContext, modelElement, writer);
		}
		
		private static void WritePropertiesAsElements(SerializationContext serializationContext, DragDropSettings element, XmlWriter writer)
		{
		
			if (!serializationContext.Result.Failed)
			{
				string primitiveValue = element.DropConditions;
				if (!serializationContext.Result.Failed)
				{
					// Drop conditions are written only when non-empty, which matches the read side
					// skipping an empty element.
					if (!string.IsNullOrEmpty(primitiveValue))
						LibrarySerializationHelper.Instance.WriteElementString(serializationContext, element, writer, "dropConditions", primitiveValue);
				}
			}
		}
		#endregion
		
		#region Find
		/// <summary>
		/// Calculate the qualified name used to construct moniker for this element.
		/// </summary>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">Element to be serialized.</param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
		
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
		
			DragDropSettings modelElement = element as DragDropSettings;
			Debug.Assert(modelElement != null, "Expecting an instance of DragDropSettings!");
		
			// The "D" format gives 32 hex digits in 8-4-4-4-12 groups. CreateMonikerInstance
			// normalizes to the same form, so written and read keys match.
			return modelElement.Id.ToString("D", CultureInfo.CurrentCulture);
		}
		
		/// <summary>
		/// Get prefix for moniker name within domain model.
		/// </summary>
		/// <param name="directory">XmlSerializer directory</param>
		/// <param name="element">Element to be serialized.</param>
		/// <returns>Name prefix.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
		
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			
			// Monikers are bare Guids with no qualifier prefix.
			return string.Empty;
		}
		#endregion
	}
}
