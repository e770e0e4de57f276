using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using System.Diagnostics;
namespace ZalveVex.Runtime.Schema
{
	#region Serializer Class
	/// <summary>
	/// Serializer ElementSerializer for DomainRelationship PatternModelHasPattern.
	/// </summary>
	internal class PatternModelHasPatternSerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// Maps XML tag name to a concrete descendant relationship class; null until first needed
		/// and after Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps moniker tag name to a descendant class; null until first needed and after Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// PatternModelHasPatternSerializer Constructor
		/// </summary>
		public PatternModelHasPatternSerializer()
			: base()
		{
		}
		/// <summary>
		/// A helper method that can be invoked by a derived class to release memory the serializer allocates and
		/// that is not used anymore; the serializer can re-allocate the memory if needed later.
		/// </summary>
		public override void Reset()
		{
			// Dropping the lookup tables is safe because both are rebuilt on the next lookup that
			// needs them.
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		/// <summary>
		/// XmlTagName Property: Member of the class that handles this element.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				// Element name matched against the XML when this relationship is read; changing it
				// breaks reading of existing files.
				return "patternModelHasPattern";
			}
		}

		/// <summary>
		/// MonikerTagName Property: Member of Serializer.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				// The link cannot be referenced by moniker, so no moniker tag name exists.
				return string.Empty;
			}
		}

		/// <summary>
		/// MonikerAttributeName Property: Member of Serializer.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// Read element from XML.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="element">Instance we are populating with data from xml.</param>
		/// <param name="reader">Reader positioned at <classname>PatternModelHasPattern</classname> xml element.</param>
		/// <returns>void</returns>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			#region ReadPropertiesFromAttributes
			// Attributes are read while the reader is still on the start tag, before it moves to
			// the first child.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			#endregion

			// After a failure nothing more is read, but the element is still skipped at the end.
			if (!serializationContext.Result.Failed)
			{
				// A self-closed tag cannot hold the target role player, so the link is reported as
				// dangling rather than read.
				if (!reader.IsEmptyElement)
				{
					#region ReadElements
					// Extensions and the target role player are read before the generic
					// child-element loop, so they must appear first among the children.
					SerializationUtilities.SkipToFirstChild(reader);
					PatternModelSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					this.ReadTargetRolePlayer(serializationContext, element, reader);

					//Read until we can't handle any more child Elements.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						this.ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							// Reported then skipped so reading continues with the next sibling.
							PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
					#endregion
				}
				else
				{
					// The relationship name is passed so the message can identify which link has
					// no target.
					PatternModelSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "PatternModelHasPattern");
				}
			}
			// Always runs, including after a failure or an empty tag, so the reader leaves this
			// element and lands on the next sibling for the caller.
			SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Read Child Elements.
		/// </summary>
		/// <param name="serializationContext">serialization context.</param>
		/// <param name="element">Instance we are populating with content from xml.</param>
		/// <param name="reader">Reading at the XmlTagName start tag for this Serializer.</param>
		/// <returns>void</returns>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			// Stays null unless a child element can be created as the target; the check after the
			// loop depends on that.
			ModelElement target = null;
			DomainClassXmlSerializer serializer = null;

			// For a polymorphic role, instantiate the correct type based
			// on the tag encountered in the XML.
			// Get serializer for PatternSchema
			serializer = serializationContext.Directory.GetSerializer(PatternSchema.DomainClassId);
			// Every serializer lookup in this class can return null; the asserts only trap that in
			// debug builds.
			Debug.Assert(serializer != null, "Cannot find serializer for PatternSchema!");
			// Scans children until one can be created as the target; every non-matching element
			// before it is reported and skipped, so at most one target is ever attached.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Try to create an instance of PatternSchema
				target = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
				// Null means the current tag does not name PatternSchema or any concrete
				// descendant of it.
				if (target != null)
				{
					#region SetTargetRolePlayer
					// The link was created with a placeholder for this role, so the target is
					// attached here before its own content is read.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, PatternModelHasPattern.PatternSchemaDomainRoleId, target);
					#endregion
					// Get serializer for PatternSchema
					DomainClassXmlSerializer domainClassSerializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
					Debug.Assert(domainClassSerializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!");
					domainClassSerializer.Read(serializationContext, target, reader);
					// Stops after the first target; later siblings fall through to the
					// child-element loop in Read, which reports them as unexpected.
					break;
				}

				// If I reach this point, then it means that I could not find a match for the XML tag
				// in the set of Concrete Classes that can play the target role.
				PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				// Skipping moves the reader to the next sibling so the loop can try it.
				SerializationUtilities.Skip(reader);
			}
			// Still null when no child matched or the element had no children, so the link is left
			// without a target and reported as dangling.
			if (target == null)
			{
				PatternModelSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "PatternModelHasPattern");
			}
		}
		/// <summary>
		/// Read properties from attributes.
		/// </summary>
		/// <param name="serializationContext">serialization context.</param>
		/// <param name="element">Domain element we are populating with reader attributes.</param>
		/// <param name="reader">Reader positioned on the XmlTagName start tag for this Serializer.</param>
		/// <returns>void</returns>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}
		/// <summary>
		/// Read in child elements.
		/// </summary>
		/// <param name="serializationContext">serialization context.</param>
		/// <param name="element">Domain element we are populating with reader elements.</param>
		/// <param name="reader">Reader positioned on the XmlTagName start tag for this Serializer.</param>
		/// <returns>void</returns>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}
		/// <summary>
		/// Factory method that does a deferred creation of a 
		/// <see cref="Microsoft.VisualStudio.Modeling.ModelElement" />.
		/// </summary>
		/// <param name="serializationContext">Serialization context of the deserialized data.</param>
		/// <param name="reader">Reader (positioned at an element) from the XML input stream.</param>
		/// <param name="partition">Partition in which this element needs to be created.</param>
		/// <returns>Created element or null if this cannot act on this XML element or if an errors occur.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			// Accepts this relationship's own tag as well as those of concrete descendants.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, false /*derivedTypesOnly*/);
		}

		/// <summary>
		/// Factory method that does a deferred creation of a <see cref="Microsoft.VisualStudio.Modeling.ElementLink" />.
		/// This method creates derived instances if 
		/// <see cref="Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer" /> is not abstract.
		/// </summary>
		/// <param name="serializationContext">Serialization context of the deserialized data.</param>
		/// <param name="reader">Reader (positioned at an element) from the XML input stream.</param>
		/// <param name="partition">Partition in which this element needs to be created.</param>
		/// <returns>Created element or null if this cannot act on this XML element or if an errors occur.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			// Only descendant tags are accepted; the cast yields null when the created element is
			// not a link.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, true /*derivedTypesOnly*/) as ElementLink;
		}

		/// <summary>
		/// Factory method that does a deferred creation of a <see cref="Microsoft.VisualStudio.Modeling.ModelElement" />.
		/// </summary>
		/// <param name="serializationContext">Serialization context of the deserialized data.</param>
		/// <param name="reader">Reader (positioned at an element) from the XML input stream.</param>
		/// <param name="partition">Partition in which this element needs to be created.</param>
		/// <param name="derivedTypesOnly">Indicates whether only derived classes should be deserialized.</param>
		/// <returns>Created element or null if this cannot act on this XML element or if an errors occur.</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement retVal = null;
			// Returns null without reading when an earlier failure occurred or the reader is not
			// on an element.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// A tag equal to this serializer's own name creates this relationship directly;
				// derivedTypesOnly forces the lookup through concrete descendants instead.
				if (!derivedTypesOnly &&
					string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// If I'm instantiating myself and not a derived class, then create an instance of myself.
					retVal = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The descendant table is built lazily on first use and cleared by Reset, so
					// it reflects the directory of the store being read.
					if (this.derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					// The build above always leaves a table in place, even an empty one when no
					// descendants exist.
					Debug.Assert(this.derivedClasses != null);
					DomainClassInfo derivedClass = null;
					// An unknown tag leaves retVal null, which callers treat as "not mine" rather
					// than as an error.
					if (this.derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						// The descendant's own serializer creates the instance, so each concrete
						// relationship class controls its own construction.
						PatternModelHasPatternSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as PatternModelHasPatternSerializer;
						Debug.Assert(relationshipSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						retVal = relationshipSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return retVal;
		}
		/// <summary>
		/// Create an instance of a <see cref="PatternModelHasPattern" />.
		/// </summary>
		/// <param name="serializationContext">Serialization context of the deserialized data.</param>
		/// <param name="reader">Reader (positioned at an element) from the XML input stream.</param>
		/// <param name="partition">Partition in which this element needs to be created.</param>
		/// <returns>Created element or null if this cannot act on this XML element or if an errors occur.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			// Both role players start as placeholders; the source is supplied by whoever reads the
			// parent element and the target by ReadTargetRolePlayer.
			return new PatternModelHasPattern(partition,
				  RoleAssignment.CreatePlaceholderRoleAssignment(PatternModelHasPattern.PatternModelSchemaDomainRoleId),
				  RoleAssignment.CreatePlaceholderRoleAssignment(PatternModelHasPattern.PatternSchemaDomainRoleId));
		}
		/// <summary>
		/// Constructs the lookup table that maps between the XmlTagName and DomainClassInfo for
		/// concrete classes that can play the inverse (target) role of this relationship.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory of the current store.</param>
		/// <returns>void</returns>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(this.derivedClasses == null);
			// Tags are matched with current-culture comparison, the same as the direct tag check
			// in InternalTryCreateInstance, so both paths agree on what counts as a match.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			// The assert message says ModelRoot, but the class looked up is this relationship's
			// own.
			DomainClassInfo domainClassInstance = domainDataDirectory.GetDomainClass(PatternModelHasPattern.DomainClassId);
			System.Diagnostics.Debug.Assert(domainClassInstance != null, "Cannot find DomainClassInfo for ModelRoot!");
			// Lists the descendants of this relationship class; a null collection leaves the table
			// empty.
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = domainClassInstance.AllDescendants;
			if (allDescendants != null)
			{
				Type implementationClass;
				DomainClassXmlSerializer domainClassSerializer;
				string inverseXmlTag;
				foreach (DomainClassInfo inverseClassInfo in allDescendants)
				{
					implementationClass = inverseClassInfo.ImplementationClass;
					// Abstract descendants are left out because no instance of them can be created
					// from a tag.
					if (!implementationClass.IsAbstract)
					{
						domainClassSerializer = serializationContext.Directory.GetSerializer(inverseClassInfo.Id);
						if (domainClassSerializer != null)
						{
							inverseXmlTag = domainClassSerializer.XmlTagName;
							// Descendants whose serializer has no tag name cannot be addressed
							// from XML and are left out of the table.
							if (!string.IsNullOrEmpty(inverseXmlTag))
							{
								// Two concrete descendants sharing a tag would make the lookup
								// ambiguous; Add throws on such a duplicate even where the assert
								// is compiled out.
								System.Diagnostics.Debug.Assert(!this.derivedClasses.ContainsKey(inverseXmlTag));
								this.derivedClasses.Add(inverseXmlTag, inverseClassInfo);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Factory method that does a deferred creation of a <see cref="Microsoft.VisualStudio.Modeling.Moniker" />.
		/// </summary>
		/// <param name="serializationContext">Serialization context of the deserialized data.</param>
		/// <param name="reader">Reader (positioned at an element) from the XML input stream.</param>
		/// <param name="sourceRolePlayer">Element playing the source role for this relationship.</param>
		/// <param name="relDomainClassId">Guid of the relationship domain class.</param>
		/// <param name="partition">Partition in which this element needs to be created.</param>
		/// <returns>Created moniker, <see langword="null"/> if this could not create a moniker or 
		/// if it is unable to resolve or create a proxy for the target role player.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			Moniker retVal = null;
			// Same preconditions as InternalTryCreateInstance: a failed context or a non-element
			// position gives null.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// MonikerTagName is empty, so a non-empty element name only matches here if its
				// local name is empty; in practice lookup goes through the descendant table.
				if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// If I'm instantiating myself and not a derived class, then create an instance of myself.
					retVal = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Built lazily and cleared by Reset, like the derivedClasses table.
					if (this.derivedClassMonikers == null)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClassMonikers != null);
					DomainClassInfo derivedClass = null;
					// An unknown moniker tag yields null, not an error.
					if (this.derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						// For a matching descendant, moniker creation is handed to that
						// descendant's serializer.
						PatternModelHasPatternSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as PatternModelHasPatternSerializer;
						Debug.Assert(relationshipSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						retVal = relationshipSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return retVal;
		}
		/// <summary>
		/// Create an instance of a Moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context of the deserialized data.</param>
		/// <param name="reader">Reader (positioned at an element) from the XML input stream.</param>
		/// <param name="sourceRolePlayer">Element playing the source role for this relationship.</param>
		/// <param name="relDomainClassId">Guid of the relationship domain class.</param>
		/// <param name="partition">Partition in which this element needs to be created.</param>
		/// <returns>Created moniker, <see langword="null"/> if this could not create a moniker or 
		/// if it is unable to resolve or create a proxy for the target role player.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// This serializer represents a relationship, therefore it should not create monikers.
			throw new NotSupportedException();
		}
		/// <summary>
		/// Constructs the lookup table that maps between the MonikerTagName and DomainClassInfo for
		/// concrete classes that can play the target role of this relationship.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory of the current store.</param>
		/// <returns>void</returns>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInstance = domainDataDirectory.GetDomainClass(PatternModelHasPattern.DomainClassId);
			System.Diagnostics.Debug.Assert(domainClassInstance != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = domainClassInstance.AllDescendants;
			if (allDescendants != null)
			{
				DomainClassXmlSerializer domainClassSerializer;
				string inverseMonikerName;
				foreach (DomainClassInfo inverseClassInfo in allDescendants)
				{
					// Unlike the element table, abstract descendants are not filtered out here,
					// since only the moniker tag name is needed.
					domainClassSerializer = serializationContext.Directory.GetSerializer(inverseClassInfo.Id);
					if (domainClassSerializer != null)
					{
						inverseMonikerName = domainClassSerializer.MonikerTagName;
						// Only descendants with a non-empty moniker tag can be referenced, so
						// others are skipped; duplicates would make Add throw.
						if (!string.IsNullOrEmpty(inverseMonikerName))
						{
							System.Diagnostics.Debug.Assert(!this.derivedClassMonikers.ContainsKey(inverseMonikerName));
							this.derivedClassMonikers.Add(inverseMonikerName, inverseClassInfo);
						}
					}
				}
			}
		}
		/// <summary>
		/// A relationship serializer does not serialize the ModelElement, instead it monikerizes the element by
		/// calling this method.
		/// Be aware that if you have a relationship that can serialize 
		/// SerializationBehaviorkind.ModelElementWithProxyParent or 
		/// SerializationBehaviorkind.ProxyChildren then the relationship serializer must serialize the role player for the
		/// monikerized role of the relationship.
		/// In the generated serializer only MonikerRole serializes.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">Element Instance to monikerize.</param>
		/// <param name="writer">Output writer positioned inside a parent element.</param>
		/// <param name="sourceRolePlayer">Element playing the source role for this relationship.</param>
		/// <param name="relSerializer">DomainRelationshipXmlSerializer deriving class that is relationship being monikerized.</param>
		/// <returns>void</returns>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// The link cannot be written as a reference, so an attempt is recorded as a
			// serialization message instead of producing output.
			PatternModelSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "PatternModelHasPattern");
		}
		/// <summary>
		/// Writes a ModelElement to an XmlWriter.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">ModelElement to be serialized.</param>
		/// <param name="writer">Output writer.</param>
		/// <param name="rootElementSettings">Settings on a RootElement.
		/// The DomainClassSerializer should use these settings when serializing a RootElement.</param>
		/// <returns>void</returns>
		public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Writing this link is not supported; any save path that reaches this serializer
			// throws here.
			throw new NotSupportedException();
		}
		/// <summary>
		/// Write element properties as attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">ModelElement to be serialized.</param>
		/// <param name="writer">Output writer.</param>
		/// <returns>void</returns>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
		/// <summary>
		/// Write element properties as child elements.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">ModelElement to be serialized.</param>
		/// <param name="writer">Output writer.</param>
		/// <returns>void</returns>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}
		/// <summary>
		/// Calculates the qualified name for an element.
		/// </summary>
		/// <param name="directory">Directory from which to get serializers.</param>
		/// <param name="element">Element to calculate name for.</param>
		/// <returns>Name of the file where the element can be found.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			// The element must be a PatternModelHasPattern; otherwise relInstance is null and the
			// next line throws a NullReferenceException in release builds.
			PatternModelHasPattern relInstance = element as PatternModelHasPattern;
			System.Diagnostics.Debug.Assert(relInstance != null, "Expecting an instance of PatternModelHasPattern!");
			// The link has no file of its own; its location is that of the pattern model playing
			// the source role.
			ModelElement inverseElement = relInstance.PatternModelSchema;
			// A link not yet attached to a pattern model has no known location.
			if (inverseElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(inverseElement.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + inverseElement.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, inverseElement);
			}
			else
			{
				// the qualifier is not known.
				return string.Empty;
			}
		}
		/// <summary>
		/// Returns the qualifier in the TFS file name or URI path format.
		/// </summary>
		/// <param name="directory">Directory from which to get serializers.</param>
		/// <param name="element">Element to calculate moniker path qualifier for.</param>
		/// <returns>Qualifier to the target file where the element can be found.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			PatternModelHasPattern relInstance = element as PatternModelHasPattern;
			System.Diagnostics.Debug.Assert(relInstance != null, "Expecting an instance of PatternModelHasPattern!");
			// Same delegation as CalculateQualifiedName: the moniker qualifier is taken from the
			// owning pattern model.
			ModelElement inverseElement = relInstance.PatternModelSchema;
			if (inverseElement != null)
			{
				// The owning model's own serializer decides the qualifier, keeping the link in the
				// same file as its owner.
				DomainClassXmlSerializer serializer = directory.GetSerializer(inverseElement.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + inverseElement.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, inverseElement);
			}
			else
			{
				// the qualifier is not known.
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns <see langword="false"/>.
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// The link carries no Id attribute of its own in the XML.
				return false;
			}
		}

		/// <summary>
		/// Returns <see langword="false"/> since this serializer represents a relationship and does not serialize the ModelElement.
		/// Relationship Serializer serializes only the traversed roles.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				// Only the traversed role is written, nested inside the link element, instead of
				// the full element form.
				return false;
			}
		}

	}
	#endregion
}
