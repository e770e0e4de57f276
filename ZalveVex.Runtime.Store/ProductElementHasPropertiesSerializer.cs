using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace ZalveVex.Runtime.Store
{

	/// <summary>
	/// Instance deserializer for ProductElementHasProperties
	/// </summary>
	internal class ProductElementHasPropertiesSerializer : global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor, Reset
		/// <summary>
		/// ProductElementHasPropertiesSerializer Constructor
		/// </summary>
		public ProductElementHasPropertiesSerializer()
		{
		}

		/// <summary>
		/// Resets the state of this serializer for reuse.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Cleared so the tables are rebuilt on the next lookup, in case the next use runs
			// against a different serializer directory.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		#endregion Constructor, Reset

		#region Simple properties

		/// <summary>
		/// Xml Tag Name for serialization of root element(s).
		/// </summary>
		public override string XmlTagName
		{
			
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "productElementHasProperties";
			}		
		}

		/// <summary>
		/// Xml Tag Name for serialization of monikerized forms of the relationship.
		/// </summary>
		public override string MonikerTagName
		{
			
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Always empty, so no moniker tag can ever match an element: XmlReader.LocalName
				// of an element is never empty, and empty names are never added to the derived
				// moniker table.
				return String.Empty;
			}		
		}

		/// <summary>
		/// Xml Attribute Name for serialization of a moniker within an xml element.
		/// </summary>
		public override string MonikerAttributeName
		{
			
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Empty because monikers are not supported for this relationship; WriteMoniker
				// only reports an error and CreateMonikerInstance throws.
				return String.Empty;
			}		
		}		
		#endregion Simple properties

		#region Read Methods

		/// <summary>
		/// Reads an instance of a element from the provided <paramref name="reader" />.
		/// </summary>
		/// <param name="serializationContext">The current serialization context.</param>
		/// <param name="element">The current element.</param>
		/// <param name="reader">The Xml data reader.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Arguments are checked in release builds as well. The asserts only stop a debugger
			// earlier at the same point.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if(element == null) throw new ArgumentNullException( "element");
			Debug.Assert(reader != null);
			if(reader == null) throw new ArgumentNullException( "reader");

			// Read any provided attributes.
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Read all the children that contain this type's properties and/or type's requested extensions.
			if (!serializationContext.Result.Failed)
			{
				// A self-closing element has no children and therefore no Property role player, so
				// the link can only be reported as dangling.
				if ((!reader.IsEmptyElement))
				{
					// Advance the reader to the first contained element.
					SerializationUtilities.SkipToFirstChild(reader);
	
					// Check for extensions
					ProductStateStoreSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
	
					// Read the next child containing rolePlayer data.
					ReadTargetRolePlayer(serializationContext, element, reader);

					// Read all inner elements for this element and verify that they are supported.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// The base reads whatever inner elements it recognises. Anything still
						// positioned on an element afterwards is unknown to this relationship.
						ReadElements(serializationContext, element, reader);
			
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// Unexpected element is skipped and processing continues.
							ProductStateStoreSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// Moves past the unexpected element so the outer loop can continue;
							// without it the loop would keep seeing the same node.
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// Dangling links are not handled by default!
					// There is nothing the core domain extension policy can do to here other than report an error.
					ProductStateStoreSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ProductElementHasProperties");
				}
			}
			// Skip to the next elemnet.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the contained rolePlayer (if required) for this instance.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">A instance to associate the role player with.</param>
		/// <param name="reader"> The reader from which to read the data.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if(element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if(reader == null) throw new ArgumentNullException("reader");

			ModelElement rolePlayer = null;


			Guid rolePlayerType = Property.DomainClassId;
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(rolePlayerType);
			Debug.Assert(serializer != null, "Cannot find serializer for Property!");

			// Elements ahead of the first one the Property serializer accepts are reported and
			// skipped, so whatever sits before the role player is discarded. The loop ends when
			// the reader leaves element nodes, for example at this link's end tag, or when reading
			// has failed.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Returns null when the current tag is not one the Property serializer recognises.
				// That is the signal to report and skip it, not an error.
				rolePlayer = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (rolePlayer != null)
				{
					// Associate rolePlayer instance with this element
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ProductElementHasProperties.PropertyDomainRoleId, rolePlayer);

					// Deserialize the rolePlayer
					DomainClassXmlSerializer rolePlayerSerializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
					Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
					// The role player's serializer consumes its own element, leaving the reader on
					// the next sibling for the ReadElements loop in Read.
					rolePlayerSerializer.Read(serializationContext, rolePlayer, reader);

					// We'll assume the first rolePlayer in the xml is the subsetted role by default.
					// Note: If a model in the store contains an Xml which has a different rolePlayer order
					// than expected, then the link will be hooked up to the wrong roleplayer here!
					break;
				}
				ProductStateStoreSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				// Skipping is required for progress: without it the same unexpected element would
				// be offered again forever.
				SerializationUtilities.Skip(reader);
			}

			// Reached when no child was accepted or the reader ran out of elements. The link is
			// kept with its Property role still a placeholder and is reported as dangling rather
			// than thrown.
			if (rolePlayer == null)
			{
				ProductStateStoreSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ProductElementHasProperties");
				return;
			}
		}

		/// <summary>
		/// Reads the any provided serialized Attributes for this instance.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">A instance to associate the read attribute values with.</param>
		/// <param name="reader"> The reader from which to read the data.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}

		/// <summary>
		/// Reads an serialized inner element for this instance.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">A instance to associate the inner elements with.</param>
		/// <param name="reader"> The reader from which to read the data.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}

		/// <summary>
		/// Creates a <see cref="T:ProductElementHasProperties"/> instance from the provided serialized values.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The Xml data reader.</param>
		/// <param name="partition">The partition in which the instance will reside.</param>
		/// <returns>An instance of <see cref="T:ProductElementHasProperties"/> if one was able to be created, otherwise <see langword="null"/>.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if(reader == null) throw new ArgumentNullException( "reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			// Allows creating either this type or a derived type, depending on the tag name.
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Creates a derived type instance of <see cref="T:ProductElementHasProperties"/> from the provided serialized values.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The Xml data reader.</param>
		/// <param name="partition">The partition in which the instance will reside.</param>
		/// <returns>An instance of <see cref="T:ProductElementHasProperties"/> if one was able to be created, otherwise <see langword="null"/>.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if(reader == null) throw new ArgumentNullException( "reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement retVal = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Create a new instance of ProductElementHasProperties
				string xmlElementName = reader.LocalName;
				// With derivedTypesOnly set, an exact match on this type's own tag is ignored, so
				// TryCreateDerivedInstance only ever returns instances of subclasses.
				if (!derivedTypesOnly && String.Compare(xmlElementName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// If the xml tag name matches the root serializer, then we should
					// only ever create instances of that type, otherwise an exception will
					// bubble up later.
					retVal = this.CreateInstance( serializationContext, reader, partition);
				}
				else
				{
					// Do we support creating a derived type based on the current element tag name?
					if (this.derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(this.derivedClasses != null);
	
					DomainClassInfo domainClass = null;
					// A missing key, or a key mapped to null, leaves the result null, which tells
					// the caller this serializer does not handle the tag.
					if (this.derivedClasses.TryGetValue(xmlElementName, out domainClass) && domainClass != null)
					{
						// Yes, so create by using the serializer for the matching type.
						ProductElementHasPropertiesSerializer deserializer = serializationContext.Directory.GetSerializer(domainClass.Id) as ProductElementHasPropertiesSerializer;
						Debug.Assert(deserializer != null, "Cannot find serializer for " + domainClass.Name + "!");
						// CreateInstance runs on the derived type's serializer, so the link is
						// built with that subclass's constructor and not this one.
						retVal = deserializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// Create a new instance of ProductElementHasProperties and return it.
		/// </summary>
		/// <param name="serializationContext">The serialization context for this instance.</param>
		/// <param name="reader">The XmlReader from which to read the element.</param>
		/// <param name="partition">The partition in which the instance will reside.</param>
		/// <returns>A new instance of ProductElementHasProperties.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both roles start as placeholders. ReadTargetRolePlayer fills the Property role from
			// the child element; the ProductElement role is not set by this serializer.
			return new ProductElementHasProperties
			(
			partition,
			new RoleAssignment[]
			{
			RoleAssignment.CreatePlaceholderRoleAssignment(ProductElementHasProperties.ProductElementDomainRoleId),
			RoleAssignment.CreatePlaceholderRoleAssignment(ProductElementHasProperties.PropertyDomainRoleId) 
			}
			);
		}

		/// <summary>
		/// Constructs a Dictionary caching DomainClassInfo for all known DomainClasses 
		/// which are derived from this type. The key is the serializer element name for the 
		/// derived type.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);

			// When caching DomainClassInfos test the key is the serializer element name for the derived type.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture); 

			DomainClassInfo sourceClassInfo = domainDataDirectory.GetDomainClass(ProductElementHasProperties.DomainClassId);
			Debug.Assert(sourceClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDerivedClassInfos = sourceClassInfo.AllDescendants;
			if (allDerivedClassInfos != null)
			{
				foreach (DomainClassInfo domainClassInfo in allDerivedClassInfos)
				{
					// Skip abstract classes.
					Type type = domainClassInfo.ImplementationClass; 
					// A serializer cannot create an abstract class, so such a class is left out of
					// the table and its tag is treated as unknown.
					if (type.IsAbstract)
						continue; // Explicitly hide abstract classes - specialized DomainClassXmlSerializers cannot be created for abstract domain classes

					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id);
					if (derivedSerializer != null)
					{
						// Key is the serializer element name for the derived type.
						string serializerElementName = derivedSerializer.XmlTagName;
						// A derived serializer with no tag name could never match an element, so
						// it is not added.
						if (!string.IsNullOrEmpty(serializerElementName))
						{
							// Dictionary.Add throws on a duplicate key, so two derived classes
							// with the same tag name would stop the table from being built.
							Debug.Assert(!this.derivedClasses.ContainsKey(serializerElementName));
							this.derivedClasses.Add(serializerElementName, domainClassInfo);
						}
					}
				}
			}
		}
		#endregion Read Methods

		#region TryCreateMonikerInstance and ConstructDerivedClassMonikersLookupTable
		/// <summary>
		/// Creates a <see cref="T:Moniker"/> instance from the provided serialized values.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The Xml data reader.</param>
		/// <param name="sourceRolePlayer">The element serving as the LinkElement's source RolePlayer.</param>
		/// <param name="relDomainClassId">The Id of the domain class that best matches the created element. This is typically the same class as its serializer.</param>
		/// <param name="partition">The partition in which the instance will reside.</param>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if(reader == null) throw new ArgumentNullException( "reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			Moniker retVal = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Create a new moniker for ProductElementHasProperties
				string xmlElementName = reader.LocalName;
				// Unreachable while MonikerTagName is empty, since an element's local name always
				// has at least one character; matching falls through to the derived moniker table.
				if (String.Compare(xmlElementName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// If the xml tag name matches the root serializer, then we should
					// only ever create instances of that type, otherwise an exception will
					// bubble up later.
					retVal = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Do we support creating a derived type moniker based on the current element tag name?
					if (this.derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(this.derivedClassMonikers != null);
	
					DomainClassInfo domainClass = null;
					if (this.derivedClassMonikers.TryGetValue(xmlElementName, out domainClass) && domainClass != null)
					{
						// Yes, so create by using the serializer for the matching type.
						ProductElementHasPropertiesSerializer deserializer = serializationContext.Directory.GetSerializer(domainClass.Id) as ProductElementHasPropertiesSerializer;
						Debug.Assert(deserializer != null, "Cannot find serializer for " + domainClass.Name + "!");
						// The derived serializer's own CreateMonikerInstance is used; unless it is
						// overridden, this is the one that throws NotSupportedException.
						retVal = deserializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// Create a new instance of ProductElementHasPropertiesMoniker and return it, or null.
		/// If null is returned the caller looks for successful callers within the directory.
		/// </summary>
		/// <param name="serializationContext">The serialization context for this instance.</param>
		/// <param name="reader">The XmlReader from which to read the element.</param>
		/// <param name="sourceRolePlayer">The element serving as the LinkElement's source RolePlayer.</param>
		/// <param name="relDomainClassId">The Id of the domain class that best matches the created element. This is typically the same class as its serializer.</param>
		/// <param name="partition">The partition in which the instance will reside.</param>
		/// <returns>A new instance of ProductElementHasPropertiesMoniker.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Reading by reference is not supported. The throw is only reached when the tag
			// matches, which the empty MonikerTagName prevents, or through a derived serializer
			// that inherits this method.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Constructs a Dictionary caching DomainClassInfo for all known DomainClasses 
		/// which are derived from this type. The key is the moniker serializer element name for the 
		/// derived type.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);
			
			// When caching DomainClassInfos test the key is the moniker serializer element name for the derived type.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture); 

			DomainClassInfo sourceClassInfo = domainDataDirectory.GetDomainClass(ProductElementHasProperties.DomainClassId);
			Debug.Assert(sourceClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDerivedClassInfos = sourceClassInfo.AllDescendants;
			if (allDerivedClassInfos != null)
			{
				foreach (DomainClassInfo domainClassInfo in allDerivedClassInfos)
				{
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id);
					if (derivedSerializer != null)
					{
						// Key is the moniker serializer element name for the derived type.
						string serializerElementName = derivedSerializer.MonikerTagName;
						// A derived serializer with an empty moniker tag cannot be reached by
						// name, so it is left out rather than added under the empty key.
						if (!string.IsNullOrEmpty(serializerElementName))
						{
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(serializerElementName));
							this.derivedClassMonikers.Add(serializerElementName, domainClassInfo);
						}
					}
				}
			}
		}
		#endregion TryCreateMonikerInstance and ConstructDerivedClassMonikersLookupTable

		#region Write Methods


		/// <summary>
		/// Writes out references to this element so that it can be referenced during the deserialize phase.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The Xml data writer.</param>
		/// <param name="sourceRolePlayer">Source role player for the element link. If 
		/// this parameter is null, complete link information will be written, including
		/// the source role player. If the parameter is provided, no information about the
		/// source role player will be output as part of the link.</param>
		/// <param name="relSerializer">The relSerializer used to serialize this element</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Reports a serialization message instead of throwing, so a save attempt records an
			// error in the context and no XML is written for the reference.
			ProductStateStoreSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ProductElementHasProperties");
		}

		/// <summary>
		/// Writes an instance of a ProductElementHasProperties to the given Xml stream.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The Xml data writer.</param>
		/// <param name="rootElementSettings">The Xml namespace and prefix used for this ProductElementHasProperties element, or <see langword="null"/>.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Only reading is supported, so any attempt to write the link throws.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Writes out this element representing any provided attributes.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The Xml data writer.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}

		/// <summary>
		/// Overridable write method for elements. This method provides support for writing out
		/// the requested <paramref name="element" />'s properties as Xml child elements within the containing element.
		/// All Xml data must be written only to writer.
		/// Note that any exceptions raised by this method will be wrapped in a <see cref="T:DomainSerializationException"/>.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The Xml data writer.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}
		#endregion Write Methods


		#region Qualified Name

		/// <summary>
		/// Determines the qualified name to use for a given element
		/// </summary>
		/// <param name="directory">The serializer directory for the given roof element</param>
		/// <param name="element">Element to locate a serializer for</param>
		/// <returns>Qualified name</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			ProductElementHasProperties selfElement = element as ProductElementHasProperties;
			Debug.Assert(selfElement != null, "Expecting an instance of ProductElementHasProperties!");
			// The link has no qualified name of its own; it borrows the name of its ProductElement
			// role player. For example, a link whose product element is named "A" by its
			// serializer gets "A".
			ModelElement domainRolePlayer = selfElement.ProductElement;
			if (domainRolePlayer != null)
			{
				DomainClassXmlSerializer domainRolePlayerSerializer = directory.GetSerializer(domainRolePlayer.GetDomainClass().Id);
				Debug.Assert(domainRolePlayerSerializer != null, "Cannot find serializer for " + domainRolePlayer.GetDomainClass().Name + "!");
				return domainRolePlayerSerializer.CalculateQualifiedName(directory, domainRolePlayer);
			}
			// Returns an empty name when the ProductElement role is unset, for example on a link
			// that is still dangling after a read.
			return String.Empty;
		}

		/// <summary>
		/// Overridable callback. Determines the qualified name to use for a <see cref="Moniker"/>
		/// instance of a given element.
		/// </summary>
		/// <param name="directory">The serializer directory for the given roof element</param>
		/// <param name="element">Element to locate a serializer for</param>
		/// <returns>Qualified name</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			ProductElementHasProperties selfElement = element as ProductElementHasProperties;
			Debug.Assert(selfElement != null, "Expecting an instance of ProductElementHasProperties!");
			// Uses the same delegation as CalculateQualifiedName, so a link's moniker qualifier
			// always equals its product element's.
			ModelElement domainRolePlayer = selfElement.ProductElement;
			if (domainRolePlayer != null)
			{
				DomainClassXmlSerializer domainRolePlayerSerializer = directory.GetSerializer(domainRolePlayer.GetDomainClass().Id);
				Debug.Assert(domainRolePlayerSerializer != null, "Cannot find serializer for " + domainRolePlayer.GetDomainClass().Name + "!");
				return domainRolePlayerSerializer.GetMonikerQualifier(directory, domainRolePlayer);
			}
			return String.Empty;
		}
		
		/// <summary>
		/// Indicates whether this serializer serializes the ID of the relationship
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// No Id attribute is written or expected for this relationship, so links are
				// identified only by their position in the XML.
				return false;
			}
		}

		/// <summary>
		/// Indicates whether this serializer handles all versioning of the created elements itself
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				// Returning false leaves versioning of the created links to the base serialization
				// behaviour.
				return false;
			}
		}
		#endregion Qualified Name
	}
}
