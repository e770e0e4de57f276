#pragma warning disable 1591

namespace ZalveVex.Runtime.Schema {
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Xml;
	using System.Xml.Schema;
	using System.Diagnostics;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	
	
	/// <summary>
	/// Serializer ElementHasElementsSerializer for DomainRelationship ElementHasElements.
	/// </summary>
	internal class ElementHasElementsSerializer : DomainRelationshipXmlSerializer {
		
		/// <summary>
		/// Instance of Dictionary<string, DomainClassInfo> to aid in serialization
		/// for derived DomainClasses.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		
		/// <summary>
		/// Instance of Dictionary<string, DomainClassInfo> to aid in
		/// deserialization of Monikers for derived DomainClasses.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public ElementHasElementsSerializer() {
		}

		/// <summary>
		/// Resets the serializer for re-use.
		/// </summary>
		public override void Reset() {
			base.Reset();
			// Clearing the caches forces both lookup tables to be rebuilt from the directory on
			// next use.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		
		/// <summary>
		/// XmlTagName.
		/// </summary>
		public override string XmlTagName {
			[DebuggerStepThrough()]
			get {
				// This is the tag for the link element itself, and Read expects the nested child
				// element inside it.
				return "childElement";
			}
		}

		/// <summary>
		/// XML tag for serializing monikers for domain classes derived from this one (if any).
		/// </summary>
		public override string MonikerTagName {
			[DebuggerStepThrough()]
			get {
				// Empty because links of this type are never referenced by moniker.
				return string.Empty;
			}
		}

		/// <summary>
		/// Attribute which can hold the moniker to resolve into a ModelElement
		/// instance. Defaults to "name" if none.
		/// </summary>
		public override string MonikerAttributeName {
			[DebuggerStepThrough()]
			get {
				return string.Empty;
			}
		}

		/// <summary>
		/// Read the data as XML into the provided ModelElement. Customize this method to
		/// manually specify custom attributes or element information. Since element may be
		/// a root element, text (that is not an XML element or comment) outside of the
		/// closing tag is illegal and e.g. should not be read.
		/// <para>WARNING: do NOT override this method to manipulate the reader position
		/// unless you know exactly what you are doing or you may corrupt the serialization
		/// of the Model. Developers are WARNED that overriding this method is not a recommended
		/// practice.</para>
		/// </summary>
		/// <param name="serializationContext">This object contains important helper information used during deserialization. Ignore at your risk.</param>
		/// <param name="element">The ModelElement to write data into.</param>
		/// <param name="reader">XmlReader to read data from. Position will point after InternalReadChildren has been called with this end element xml tag.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader) {

			Debug.Assert(serializationContext != null);
			if ((serializationContext == null)) {
				throw new ArgumentNullException("serializationContext");
			}
			Debug.Assert(element != null);
			if ((element == null)) {
				throw new ArgumentNullException("element");
			}
			Debug.Assert(reader != null);
			if ((reader == null)) {
				throw new ArgumentNullException("reader");
			}

			// Read common properties, etc.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// A failure while reading attributes stops all further reading of this link, but the
			// closing skip below still runs so the reader position stays consistent.
			if (!serializationContext.Result.Failed) {
				// Skip to first child (e.g. skip moniker:test). Note that there will
				//	not be any children if IsEmptyElement
				if (!reader.IsEmptyElement) {
					// Moves onto the first nested element. Extensions must be read before the
					// target role player, because the child element is expected right after them.
					SerializationUtilities.SkipToFirstChild(reader);
					
					// Read extensions if any				
					PatternModelSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					
					// Read target role
					this.ReadTargetRolePlayer(serializationContext, element, reader);
					// After the child is read, any further elements are treated as owned elements.
					// Whatever ReadElements leaves behind is reported and skipped, so each pass
					// consumes at least one element and the loop cannot spin.
					while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element)) {
						// Now read on the sub tags e.g. containments
						this.ReadElements(serializationContext, element, reader);
						if (!(serializationContext.Result.Failed || reader.EOF || (reader.NodeType != XmlNodeType.Element))) {
							PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else {
					// An empty element cannot contain the child, so the link is reported as
					// dangling instead of being left with only its placeholder role.
					PatternModelSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ElementHasElements");
				}
			}

			// Runs on every path, including failure and the empty-element case, so the reader
			// always ends past this link's end tag and the caller's loop resumes at the next
			// sibling.
			SerializationUtilities.Skip(reader);
		}
	
		/// <summary>
		/// Read target role player.
		/// </summary>
		/// <param name="serializationContext">This object contains important helper information used during deserialization. Ignore at your risk.</param>
		/// <param name="element">The ModelElement to write data into.</param>
		/// <param name="reader">XmlReader to read data from.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader) {

			Debug.Assert(serializationContext != null);
			if ((serializationContext == null)) {
				throw new ArgumentNullException("serializationContext");
			}
			Debug.Assert(element != null);
			if ((element == null)) {
				throw new ArgumentNullException("element");
			}
			Debug.Assert(reader != null);
			if ((reader == null)) {
				throw new ArgumentNullException("reader");
			}

			ModelElement rolePlayer = null;
			// The child is created through the abstract element's serializer, so any concrete
			// element type that derives from it can appear as the child tag.
			DomainClassXmlSerializer modelElementSerializer = serializationContext.Directory.GetSerializer(AbstractElementSchema.DomainClassId);
			Debug.Assert((modelElementSerializer != null), "Cannot find serializer for AbstractElementSchema!");
			// Scans forward past elements that are not a known child type, reporting each one,
			// until one can be created. Only the first match is used, and the break leaves any
			// later elements to the caller.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) {
				
				// Check target xml tag representing the Role DomainClassId element
				rolePlayer = modelElementSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (rolePlayer != null)
				{
					// Replaces the placeholder child role assigned in CreateInstance. This must
					// happen before the child is read, so the link is complete while the child's
					// own contents are deserialized.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ElementHasElements.ChildElementDomainRoleId, rolePlayer);

					// Read the properties and contained elements, if any
					var serializerElement = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
					Debug.Assert((serializerElement != null), "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
					// The child's serializer consumes the child's whole element, leaving the
					// reader on whatever follows it inside the link.
					serializerElement.Read(serializationContext, rolePlayer, reader);
					break;
				}
				else {
					PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);						
				}
			}

			// Reached when no element could be created, including when the scan ran out of
			// elements or the context had already failed. The link is then reported as dangling
			// and keeps its placeholder child.
			if (rolePlayer == null) {
				PatternModelSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ElementHasElements");
			}
		}

		/// <summary>
		/// Read all custom properties from Attributes.
		/// </summary>
		/// <param name="serializationContext">This object contains important helper information used during deserialization. Ignore at your risk.</param>
		/// <param name="element">The ModelElement to write data into.</param>
		/// <param name="reader">XmlReader to read data from.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader) {
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			
			ElementHasElements instance = element as ElementHasElements;
			Debug.Assert(instance != null, "Expecting an instance of ElementHasElements");
			
			// Read cardinality
			if (!serializationContext.Result.Failed) {
				// A missing attribute returns null and leaves the property unchanged. The same
				// rule holds for each attribute below.
				string attributeValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "cardinality");				
				if ((attributeValue != null)) {
					Cardinality readValue;
					// A value that cannot be parsed as the enum is reported and ignored rather
					// than failing the load, so the property keeps its prior value.
					if (SerializationUtilities.TryGetValue<Cardinality>(serializationContext, attributeValue, out readValue)) {
						instance.Cardinality = readValue;
					}
					else {
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "cardinality", typeof(Cardinality), attributeValue);
					}
				}
			}
			
			// Read autoCreate
			if (!serializationContext.Result.Failed) {
				string attributeValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "autoCreate");				
				if ((attributeValue != null)) {
					bool readValue;
					if (SerializationUtilities.TryGetValue<bool>(serializationContext, attributeValue, out readValue)) {
						instance.AutoCreate = readValue;
					}
					else {
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "autoCreate", typeof(bool), attributeValue);
					}
				}
			}
			
			// Read allowAddNew
			if (!serializationContext.Result.Failed) {
				string attributeValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "allowAddNew");				
				if ((attributeValue != null)) {
					bool readValue;
					if (SerializationUtilities.TryGetValue<bool>(serializationContext, attributeValue, out readValue)) {
						instance.AllowAddNew = readValue;
					}
					else {
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "allowAddNew", typeof(bool), attributeValue);
					}
				}
			}
			
			// Read orderGroup
			if (!serializationContext.Result.Failed) {
				string attributeValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "orderGroup");				
				if ((attributeValue != null)) {
					int readValue;
					// orderGroup must parse as an int. A malformed or out-of-range number is
					// reported and ignored in the same way.
					if (SerializationUtilities.TryGetValue<int>(serializationContext, attributeValue, out readValue)) {
						instance.OrderGroup = readValue;
					}
					else {
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "orderGroup", typeof(int), attributeValue);
					}
				}
			}
			
			// Read orderGroupComparerTypeName
			if (!serializationContext.Result.Failed) {
				string attributeValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "orderGroupComparerTypeName");				
				if ((attributeValue != null)) {
					string readValue;
					if (SerializationUtilities.TryGetValue<string>(serializationContext, attributeValue, out readValue)) {
						instance.OrderGroupComparerTypeName = readValue;
					}
					else {
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "orderGroupComparerTypeName", typeof(string), attributeValue);
					}
				}
			}
		}

		/// <summary>
		/// Read all owned elements.
		/// </summary>
		/// <param name="serializationContext">This object contains important helper information used during deserialization. Ignore at your risk.</param>
		/// <param name="element">The ModelElement to write data into.</param>
		/// <param name="reader">XmlReader to read data from.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader) {
			base.ReadElements(serializationContext, element, reader);
		}


		/// <summary>
		/// Creates a new ModelElement based on the specified caller-provided serialization context and reader, and
		/// places the new element in the specified partition. This method dispatches to the
		/// correct serializer based on element name.
		/// </summary>
		/// <param name="serializationContext">This object contains important helper information used during deserialization. Ignore at your risk.</param>
		/// <param name="reader">XmlReader to read data from. The reader must be located at the opening tag for the specified element.</param>
		/// <param name="partition">Partition to create the ModelElement in.</param>
		/// <returns>ModelElement created.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) {
			Debug.Assert(serializationContext != null);
			if ((serializationContext == null)) {
				throw new ArgumentNullException("serializationContext");
			}
			Debug.Assert(reader != null);
			if ((reader == null)) {
				throw new ArgumentNullException("reader");
			}
			Debug.Assert(partition != null);
			if ((partition == null)) {
				throw new ArgumentNullException("partition");
			}
			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Creates a new ElementLink based on the specified caller-provided serialization context and reader, and
		/// places the new element in the specified partition. This method dispatches to the
		/// correct serializer based on element name.
		/// </summary>
		/// <param name="serializationContext">This object contains important helper information used during deserialization. Ignore at your risk.</param>
		/// <param name="reader">XmlReader to read data from. The reader must be located at the opening tag for the specified element.</param>
		/// <param name="partition">Partition to create the ModelElement in.</param>
		/// <returns>ElementLink created.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) {
			Debug.Assert(serializationContext != null);
			if ((serializationContext == null)) {
				throw new ArgumentNullException("serializationContext");
			}
			Debug.Assert(reader != null);
			if ((reader == null)) {
				throw new ArgumentNullException("reader");
			}
			Debug.Assert(partition != null);
			if ((partition == null)) {
				throw new ArgumentNullException("partition");
			}
			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}
		
		/// <summary>
		/// Internal version of TryCreateInstance that only instantiates domain
		/// classes that derive from it (if derivedTypesOnly is true).
		/// </summary>
		/// <param name="serializationContext">This object contains important helper information used during deserialization. Ignore at your risk.</param>
		/// <param name="reader">XmlReader to read data from. The reader must be located at the opening tag for the specified element.</param>
		/// <param name="partition">Partition to create the ModelElement in.</param>
		/// <param name="derivedTypesOnly">Deriving types only.</param>
		/// <returns>ModelElement instance.</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly) {
			ModelElement createdElement = null;
			if (!(serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element)) {
				string readerTag = reader.LocalName;
				// The link's own tag is only accepted when derived types are allowed. Any other
				// tag, or any tag when derivedTypesOnly is true, is looked up among the concrete
				// descendants.
				if (!derivedTypesOnly && string.Compare(readerTag, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					createdElement = this.CreateInstance(serializationContext, reader, partition);
				}
				else {
					// Create an instance for a derived class
					if (derivedClasses == null) this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo derivedClass = null;
					// An unknown tag yields null rather than an error, so callers can try other
					// serializers.
					if (this.derivedClasses.TryGetValue(readerTag, out derivedClass) && (derivedClass != null)) {
						ElementHasElementsSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ElementHasElementsSerializer;
						Debug.Assert((serializer != null), "Cannot find serializer for " + derivedClass.Name + "!");
						createdElement = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return createdElement;
		}	

		/// <summary>
		/// Creates a new ModelElement based on the specified caller-provided serialization context and reader, and
		/// places the new element in the specified partition. This method does no dispatch
		/// and should be implemented for each serializer to new up the right ModelElement.
		/// </summary>
		/// <param name="serializationContext">This object contains important helper information used during deserialization. Ignore at your risk.</param>
		/// <param name="reader">XmlReader to read data from. The reader must be located at the opening tag for the specified element.</param>
		/// <param name="partition">Partition to create the ModelElement in.</param>
		/// <returns>ModelElement created.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) {
			// Both ends start as placeholders. The child end is filled in by ReadTargetRolePlayer,
			// and the parent end is left to the surrounding deserialization.
			return new ElementHasElements(partition, new RoleAssignment[] { RoleAssignment.CreatePlaceholderRoleAssignment(ElementHasElements.ParentElementDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(ElementHasElements.ChildElementDomainRoleId) });
		}
		
		/// <summary>
		/// Creates an instance of 'derivedClasses'.
		/// </summary>
		/// <param name="serializationContext">This object contains important helper information used during deserialization. Ignore at your risk.</param>
		/// <param name="domainDataDirectory">Domain Data Directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory) {
			Debug.Assert(derivedClasses == null);
			// The comparer is culture-sensitive, matching the CurrentCulture compare in
			// InternalTryCreateInstance, so lookups and the direct tag check agree.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo currentDomainClass = domainDataDirectory.GetDomainClass(ElementHasElements.DomainClassId);
			Debug.Assert(((object)(currentDomainClass) != null), "Cannot find DomainClassInfo for ModelRoot!");
			
			// Derived class names have to be unique as they are
			// identified by Xml Element tag.
			ReadOnlyCollection<DomainClassInfo> allChildren = currentDomainClass.AllDescendants;
			if ((allChildren != null)) {
				foreach (DomainClassInfo childDomainClass in allChildren) {
					Type childType = childDomainClass.ImplementationClass;
					// Abstract descendants are left out because they can never be instantiated
					// from a tag.
					if (!childType.IsAbstract) {
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(childDomainClass.Id);
						if ((serializer != null)) {
							string name = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(name)) {
								// Two descendants with the same tag would make Add throw. The tag
								// is the only key used for dispatch, so tags must be unique.
								Debug.Assert(!derivedClasses.ContainsKey(name));
								derivedClasses.Add(name, childDomainClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Create an instance of Moniker based on the specified caller-provided serialization context and reader,
		/// assigning it to sourceRolePlayer in the specified partition.
		/// </summary>
		/// <param name="serializationContext">This object contains important helper information used during deserialization. Ignore at your risk.</param>
		/// <param name="reader">XmlReader to read data from. The reader must be located at the opening tag for the specified element.</param>
		/// <param name="sourceRolePlayer">Role player to use for Moniker resolution.</param>
		/// <param name="relDomainClassId">Relationship domain class id.</param>
		/// <param name="partition">Partition to create the ModelElement in.</param>
		/// <returns>Moniker</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) {
			Debug.Assert(serializationContext != null);
			if ((serializationContext == null)) {
				throw new ArgumentNullException("serializationContext");
			}
			Debug.Assert(reader != null);
			if ((reader == null)) {
				throw new ArgumentNullException("reader");
			}
			Debug.Assert(sourceRolePlayer != null);
			if ((sourceRolePlayer == null)) {
				throw new ArgumentNullException("sourceRolePlayer");
			}
			Debug.Assert(partition != null);
			if ((partition == null)) {
				throw new ArgumentNullException("partition");
			}
			Moniker moniker = null;
			if (!(serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element)) {
				string readerTag = reader.LocalName;
				// MonikerTagName is empty here, so this branch only matches an empty local name.
				// In practice dispatch goes through the derived-moniker table.
				if (string.Compare(readerTag, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else {
					// Create an instance for a derived class
					if (derivedClassMonikers == null) this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo derivedClass = null;
					if (this.derivedClassMonikers.TryGetValue(readerTag, out derivedClass) && (derivedClass != null)) {
						ElementHasElementsSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ElementHasElementsSerializer;
						Debug.Assert((serializer != null), "Cannot find serializer for " + derivedClass.Name + "!");
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}	
		
		/// <summary>
		/// Create a moniker based on the caller-provided serialization context and reader,
		/// assigning it to sourceRolePlayer in the specified partition.
		/// </summary>
		/// <param name="serializationContext">This object contains important helper information used during deserialization. Ignore at your risk.</param>
		/// <param name="reader">XmlReader to read data from. The reader must be located at the opening tag for the specified element.</param>
		/// <param name="sourceRolePlayer">Role player to use for Moniker resolution.</param>
		/// <param name="relDomainClassId">Relationship domain class id.</param>
		/// <param name="partition">Partition to create the ModelElement in.</param>
		/// <returns>Moniker created.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) {
			// This link is never written as a moniker (see WriteMoniker), so there is no moniker
			// form to create for this class itself.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Creates an instance of 'derivedClassMonikers'.
		/// </summary>
		/// <param name="serializationContext">This object contains important helper information used during deserialization. Ignore at your risk.</param>
		/// <param name="domainDataDirectory">Domain Data Directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory) {
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo currentDomainClass = domainDataDirectory.GetDomainClass(ElementHasElements.DomainClassId);
			Debug.Assert(((object)(currentDomainClass) != null), "Cannot find DomainClassInfo for ModelRoot!");
			
			// Derived class names have to be unique as they are
			// identified by Xml Element tag.
			ReadOnlyCollection<DomainClassInfo> allChildren = currentDomainClass.AllDescendants;
			if ((allChildren != null)) {
				foreach (DomainClassInfo childDomainClass in allChildren) {
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(childDomainClass.Id);
					if ((serializer != null)) {
						string name = serializer.MonikerTagName;
						// Descendants with no moniker tag are skipped, so for this hierarchy the
						// table can end up empty, and every lookup then returns null.
						if (!string.IsNullOrEmpty(name)) {
							Debug.Assert(!derivedClassMonikers.ContainsKey(name));
							derivedClassMonikers.Add(name, childDomainClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Write a moniker for the specified ModelElement instance.
		/// note: If a serializer returns the same moniker for multiple ModelElement instances,
		/// then they will all resolve to the same instance.  A side-effect of this can be that
		/// after saving and reloading, the number of ModelElements can change (be reduced).
		/// For example, if two different names resolve to the same moniker (for error tolerance)
		/// then saving a model before and after reloading it could result in changes in
		/// the number of elements in the model.
		/// </summary>
		/// <param name="serializationContext">This object contains important helper information used during serialization. Ignore at your risk.</param>
		/// <param name="element">ModelElement instance.</param>
		/// <param name="writer">XmlWriter to write data to.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer) {
			// The link is always saved inline with its child nested inside, so a moniker request
			// only records an error message and writes nothing.
			PatternModelSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ElementHasElements");
		}
	
		/// <summary>
		/// Serialize the provided ModelElement as XML using the caller-provided XmlWriter. Customize 
		/// this method to explicitly specify custom attributes or element information.
		/// </summary>
		/// <param name="serializationContext">This object contains important helper information used during serialization. Ignore at your risk.</param>
		/// <param name="element">Model element to serialize.</param>
		/// <param name="writer">XmlWriter to write data to.</param>
		/// <param name="rootElementSettings">Root element serialization settings. If this is non-null, this element should be written as a root element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings) {
			Debug.Assert(serializationContext != null);
			if ((serializationContext == null)) {
				throw new ArgumentNullException("serializationContext");
			}
			Debug.Assert(element != null);
			if ((element == null)) {
				throw new ArgumentNullException("element");
			}
			Debug.Assert(writer != null);
			if ((writer == null)) {
				throw new ArgumentNullException("writer");
			}

			// A root-level write with a target namespace also declares the model namespaces on
			// this element. Otherwise the element is written in the writer's current namespace.
			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			
			// Write Xml if in designer format
			if(rootElementSettings != null ) 
				if ((rootElementSettings.Version != null))
					writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			
			// Write custom properties
			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Extensions are written only for root-level output, yet Read always tries to read
			// them. Nested links therefore rely on ReadExtensions tolerating their absence.
			if (rootElementSettings != null && !serializationContext.Result.Failed) {
				PatternModelSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			// We gotta have a child to serialize for this relationship
			ElementHasElements instance = element as ElementHasElements;
			Debug.Assert(instance != null, "Expecting an instance of ElementHasElements!");
			// The child must be non-null here; a link whose child role is unset would fail at
			// GetDomainClass. The child is written before owned elements so Read finds it first.
			ModelElement child = instance.ChildElement;
			var serializerChildElement = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
			Debug.Assert((serializerChildElement != null), "Cannot find serializer for " + child.GetDomainClass().Name + "!");
			serializerChildElement.Write(serializationContext, child, writer);

			// A failure while writing the child suppresses the owned elements, but the end element
			// is still written so the XML stays well formed.
			if (!serializationContext.Result.Failed) {
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Write all custom properties.
		/// </summary>
		/// <param name="serializationContext">This object contains important helper information used during serialization. Ignore at your risk.</param>
		/// <param name="element">ModelElement instance.</param>
		/// <param name="writer">XmlWriter to write data to.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer) {
			// Write inherited properties
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			
			ElementHasElements instance = element as ElementHasElements;
			Debug.Assert(instance != null, "Expecting an instance of ElementHasElements");
			
			// Write cardinality
			if (!serializationContext.Result.Failed) {
				Cardinality aValue = instance.Cardinality;
				string result = SerializationUtilities.GetString(serializationContext, aValue);
				if (!serializationContext.Result.Failed) {
					if ((serializationContext.WriteOptionalPropertiesWithDefaultValue
								|| (string.CompareOrdinal(result, "OneToOne") != 0))) {
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "cardinality", result);
					}
				}
			}
			
			// Write autoCreate
			if (!serializationContext.Result.Failed) {
				bool aValue = instance.AutoCreate;
				string result = SerializationUtilities.GetString(serializationContext, aValue);
				if (!serializationContext.Result.Failed) {
					if ((serializationContext.WriteOptionalPropertiesWithDefaultValue
								|| (string.CompareOrdinal(result, "true") != 0))) {
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "autoCreate", result);
					}
				}
			}
			
			// Write allowAddNew
			if (!serializationContext.Result.Failed) {
				bool aValue = instance.AllowAddNew;
				string result = SerializationUtilities.GetString(serializationContext, aValue);
				if (!serializationContext.Result.Failed) {
					if ((serializationContext.WriteOptionalPropertiesWithDefaultValue
								|| (string.CompareOrdinal(result, "true") != 0))) {
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "allowAddNew", result);
					}
				}
			}
			
			// Write orderGroup
			if (!serializationContext.Result.Failed) {
				int aValue = instance.OrderGroup;
				string result = SerializationUtilities.GetString(serializationContext, aValue);
				if (!serializationContext.Result.Failed) {
					if ((serializationContext.WriteOptionalPropertiesWithDefaultValue
								|| (string.CompareOrdinal(result, "1") != 0))) {
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "orderGroup", result);
					}
				}
			}
			
			// Write orderGroupComparerTypeName
			if (!serializationContext.Result.Failed) {
				string aValue = instance.OrderGroupComparerTypeName;
				if (!serializationContext.Result.Failed) {
					// A null or empty comparer type name writes no attribute, so on reload it
					// stays at whatever the property initially holds.
					if (!string.IsNullOrEmpty(aValue))
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "orderGroupComparerTypeName", aValue);
				}
			}
		}
		
		/// <summary>
		/// Write all child elements.
		/// </summary>
		/// <param name="serializationContext">This object contains important helper information used during serialization. Ignore at your risk.</param>
		/// <param name="element">ModelElement instance.</param>
		/// <param name="writer">XmlWriter to write data to.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer) {
			base.WriteElements(serializationContext, element, writer);
		}
		
		/// <summary>
		/// Specialized serialization for ModelElements of this type that return fully qualified serialization names.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory.</param>
		/// <param name="element">ModelElement instance.</param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element) {
			Debug.Assert(directory != null);
			if ((directory == null)) {
				throw new ArgumentNullException("directory");
			}
			Debug.Assert(element != null);
			if ((element == null)) {
				throw new ArgumentNullException("element");
			}
			ElementHasElements instance = element as ElementHasElements;
			Debug.Assert(instance != null, "Expecting an instance of ElementHasElements!");

			// Get the qualified name from the parent role player.
			ModelElement parent = instance.ParentElement;
			if ((parent != null)) {
				var serializerElement = directory.GetSerializer(parent.GetDomainClass().Id);
				Debug.Assert((serializerElement != null), "Cannot find serializer for " + parent.GetDomainClass().Name + "!");
				// The link has no name of its own and borrows its parent's qualified name. With no
				// parent it returns an empty string.
				return serializerElement.CalculateQualifiedName(directory, parent);
			}
			return string.Empty;
		}

		/// <summary>
		/// Specialized serialization for ModelElements of this type that return partial qualifiers to use when serializing monikers.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory.</param>
		/// <param name="element">ModelElement instance.</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element) {
			Debug.Assert(directory != null);
			if ((directory == null)) {
				throw new ArgumentNullException("directory");
			}
			Debug.Assert(element != null);
			if ((element == null)) {
				throw new ArgumentNullException("element");
			}
			ElementHasElements instance = element as ElementHasElements;
			Debug.Assert(instance != null, "Expecting an instance of ElementHasElements!");

			// Get the moniker qualifier from the parent role player.
			ModelElement parent = instance.ParentElement;
			if ((parent != null)) {
				var serializerElement = directory.GetSerializer(parent.GetDomainClass().Id);
				Debug.Assert((serializerElement != null), "Cannot find serializer for " + parent.GetDomainClass().Name + "!");
				// Same delegation as the qualified name: the qualifier comes from the parent, or
				// is empty when there is no parent.
				return serializerElement.GetMonikerQualifier(directory, parent);
			}
			return string.Empty;
		}

		/// <summary>
		/// Does this serializer serialize an Id for this element.
		/// </summary>
		public override bool SerializesId {
			get {
				// No id is written, so links of this type are matched up again on load only by
				// their position inside the parent.
				return false;
			}
		}		
		
		/// <summary>
		/// Does this element serialize its ModelElement as part of the moniker.
		/// </summary>
		public override bool UsesFullForm {
			get {
				// Full form here means the link is written as an element that encloses its child,
				// which is the layout Read parses.
				return true;
			}
		}	
	}
}
#pragma warning restore 1591
