#pragma warning disable 1591

namespace ZalveVex.Runtime.Store
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Xml;
	using System.Xml.Schema;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Validation;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	
	
	/// <summary>
	/// Reads one View-to-AbstractElement link from XML. Writing throws NotSupportedException and
	/// both monikerizing paths fail, so this serializer only reads links in their full nested form.
	/// The two lookup tables are built lazily on first use and stay cached until Reset.
	/// </summary>
	internal class ViewHasElementsSerializer : DomainRelationshipXmlSerializer
	{
		
		/// <summary>
		/// Hashtable for mapping DomainClass xml tag names to DomainClassInfo for derived classes.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Hashtable for mapping DomainClass moniker xml tag names to DomainClassInfo for derived classes.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
				
		/// <summary>
		/// Clears cached references.
		/// </summary>
		public override void Reset()
		{
			// Both tables must be dropped here so that the next read rebuilds them from whatever
			// serializers and domain classes the directory then holds.
			base.Reset();
			derivedClasses = null;
			derivedClassMonikers = null;
		}
		
		#region Instance reading overrides
		/// <summary>
		/// Returns the XML tag name for the serialized XML element.
		/// </summary>
		public override string XmlTagName
		{
			// This tag is matched against reader.LocalName with a culture-sensitive comparison, so
			// only the local part counts and any namespace prefix is ignored.
			[DebuggerStepThrough]
			get { return @"viewHasElements"; }
		}
		
		/// <summary>
		/// Returns the XML tag name for the moniker of the serialized XML element.
		/// </summary>
		public override string MonikerTagName
		{
			// Empty, so TryCreateMonikerInstance never finds an own-class match for a real tag and
			// derived classes with an empty moniker tag are left out of the moniker table.
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		
		/// <summary>
		/// Returns the name of the XML attribute reference to use for indicating moniker values for the serialized element.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Reads an XML element from the specified XmlReader, optionally creating or locating an instance of the corresponding model element.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext.</param>
		/// <param name="element">The ModelElement to deserialize; may be null.</param>
		/// <param name="reader">The reader from which element node is to be read.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region initial validations

			// Each argument is both asserted and checked, so debug builds stop at the call site
			// while release builds still throw ArgumentNullException.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			#endregion
					
			// Attributes are read while the reader still sits on the link's start tag. Once the
			// reader moves to the children, those attributes can no longer be reached.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			
			// A failure set while reading attributes skips all child parsing. The closing Skip
			// below still runs, so the reader always leaves this element.
			if (serializationContext.Result.Failed == false)
			{
				// An empty link tag has no child to act as target role player, so it is reported
				// as dangling instead of being read.
				if (reader.IsEmptyElement == false)
				{
					// Reader now sits on the first child element. Extensions are read before the
					// role player, so any extension data must come first in the XML.
					SerializationUtilities.SkipToFirstChild(reader);

					((ProductStateStoreSerializationHelper)ProductStateStoreSerializationHelper.Instance).ReadExtensions(serializationContext, element, reader);

					// Needs to run before the loop, because ReadElements and the
					// unexpected-element check both expect the reader to be past the role-player
					// element.
					ReadTargetRolePlayer(serializationContext, element, reader);
					
					// Every element still left after ReadElements returns is reported and skipped,
					// one per pass. This keeps the loop moving forward until the end tag, EOF or a
					// failure.
					while (serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);

						// ReadElements left the reader on an element it did not consume, so that
						// element is unknown in this position.
						if (serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
						{
							// This only records a message. Reading goes on, so one stray element
							// does not stop the rest of the file from loading.
							ProductStateStoreSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// Without this skip the loop would find the same element again on the
							// next pass and never finish.
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// The link is still created, but with only placeholder role players, and this
					// message records it.
					ProductStateStoreSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, @"ViewHasElements");
				}
			}
			
			// The last task for the [non-fragment] root element (ViewHasElements) is to skip the end tag. Note that this places the reader on the inner-next node.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the target role player from the reader.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext.</param>
		/// <param name="element">The ModelElement to deserialize; may be null.</param>
		/// <param name="reader">The reader from which element node is to be read.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region initial validations

			// Same assert-then-throw guard as Read. Debug builds stop early, release builds still
			// throw.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			#endregion

			// Stays null unless some child element produced a role player. The dangling check at
			// the end relies on that.
			ModelElement player = null;
			// Uses the base element's serializer, so any tag of a concrete class derived from
			// AbstractElement is accepted as the target.
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(AbstractElement.DomainClassId);
			Debug.Assert(serializer != null, "Cannot find serializer for AbstractElement!");
			
			// Elements that are not AbstractElement tags are reported and skipped, one at a time,
			// until the first match. Only that first match becomes the role player, and anything
			// after it is left for Read's loop.
			while (serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
			{
				player = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (player != null)
				{
					// Replaces the placeholder role assignment made in CreateInstance. The cast
					// uses 'as', so a non-link element would pass null here.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ViewHasElements.AbstractElementDomainRoleId, player);
					
					// The serializer is chosen by the runtime class of the created player, not by
					// AbstractElement, so properties defined on derived classes are read too.
					DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(player.GetDomainClass().Id);
					Debug.Assert(childSerializer != null, "Cannot find serializer for " + player.GetDomainClass().Name + "!");
					// The child serializer consumes the player's whole subtree, so on return the
					// reader sits after it, on the next sibling.
					childSerializer.Read(serializationContext, player, reader);
					// Stops after the first player. A second matching element is not read as a
					// role player here.
					break;
				}

				ProductStateStoreSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}

			// Also true when the loop ended on failure or EOF without a match. In that case the
			// link keeps its placeholder target.
			if (player == null)
			{
				ProductStateStoreSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, @"ViewHasElements");
			}		
		}
		
		/// <summary>
		/// Handles a non-mixed attribute XML node. This implementation handles element properties, enums, and attributes.
		/// </summary>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Passes straight to the base class. This relationship declares no attributes of its
			// own.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}

		/// <summary>
		/// Handles the reading of Elements from an XML Reader.
		/// </summary>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Passes straight to the base class, which does not consume the elements Read's loop
			// reports as unexpected.
			base.ReadElements(serializationContext, element, reader);
		}
		
		/// <summary>
		/// Attempts to create an instance of a model element (or derived type) that is represented by the XML node stored in the XmlReader.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext.</param>
		/// <param name="reader">The reader from which the element type is to be identified and instantiated.</param>
		/// <param name="partition">Use this Store partition into which to place the model element.</param>
		/// <returns>An instance or null.</returns>	
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region initial validations

			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");

			#endregion

			// false lets this class's own tag match as well as the tags of derived classes.
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		
		/// <summary>
		/// Attempts to create an instance of the derived model element type that is represented by the XML node stored in the XmlReader.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext.</param>
		/// <param name="reader">The reader from which the element type is to be identified and instantiated.</param>
		/// <param name="partition">Use this Store partition into which to place the model element.</param>
		/// <returns>An instance or null.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region initial validations

			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");

			#endregion

			// true skips this class's own tag. The 'as' cast returns null when the created element
			// is not an ElementLink.
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Returns null when the context has failed, at EOF, when the reader is not on an element,
		/// or when the tag matches no known class.
		/// </summary>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, 
			XmlReader reader, 
			Partition partition, 
			bool derivedTypesOnly)
		{
			ModelElement instance = null;

			if (serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
			{
				// Only the local name is compared, so two tags that differ only by namespace would
				// resolve to the same class.
				string localName = reader.LocalName;

				// Create instance for this particular class
				if (derivedTypesOnly == false && string.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// An own-tag match always goes through this serializer's CreateInstance and
					// never through the derived-class table.
					instance = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Check to see if we can create an instance for a derived class
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					// Also reached when derivedTypesOnly is true and the tag matches this class.
					// Such a tag is looked up only in the derived table.
					Debug.Assert(derivedClasses != null);

					DomainClassInfo info = null;
					// The null check guards against a table entry with no class info, even though
					// Add never stores one here.
					if (derivedClasses.TryGetValue(localName, out info) && info != null)
					{
						// The 'as' cast gives null for a derived serializer that does not extend
						// this class, and the call on the next lines would then throw
						// NullReferenceException in release builds.
						ViewHasElementsSerializer serializer = serializationContext.Directory.GetSerializer(info.Id) as ViewHasElementsSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + info.Name + "!");
						// Calls the derived serializer's own CreateInstance so the link is created
						// with the concrete derived class.
						instance = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			// Stays null when no class matches the tag. Callers take null to mean "not this type",
			// not an error.
			return instance;
		}
		
		/// <summary>
		/// Creates an instance of this class using default constructor or a constructor that takes
		/// the Partition as the only parameter.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext.</param>
		/// <param name="reader">The reader from which the XML tag name for the element to instantiate should be retrieved.</param>
		/// <param name="partition">Use this Store partition into which to place the model element.</param>
		/// <returns>An instance.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both roles start as placeholders so the link can exist before its players are read.
			// The View end is never set in this file, so it must be supplied by whoever reads the
			// parent element.
			return new ViewHasElements(partition, new RoleAssignment[] { 
				RoleAssignment.CreatePlaceholderRoleAssignment(ViewHasElements.ViewDomainRoleId), 
				RoleAssignment.CreatePlaceholderRoleAssignment(ViewHasElements.AbstractElementDomainRoleId)});
		}
		
		/// <summary>
		/// Construct a hashtable that maps XML tag names to their corresponding DomainClassInfo for derived DomainClasses.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext.</param>
		/// <param name="domainDataDirectory">Use this domain data directory for obtaining derived classes info.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Built only once per cache lifetime. Calling it twice would trip this assert.
			Debug.Assert(derivedClasses == null);

			// Culture-sensitive comparer, the same as the StringComparison used for the own-tag
			// check, so both lookups treat tags the same way.
			derivedClasses = new Dictionary< string, DomainClassInfo >(StringComparer.CurrentCulture);

			// The assert message names ModelRoot, but the lookup is for the ViewHasElements class.
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ViewHasElements.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> descendants = domainClassInfo.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo info in descendants)
				{
					Type classType = info.ImplementationClass;
					
					// Abstract classes cannot be created, so their tags are left out. Such a tag
					// then fails lookup and returns null.
					if (!classType.IsAbstract)  // Do not add abstract classes to the lookup table
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
						// A descendant with no registered serializer, or with an empty tag, is
						// left out quietly and its tag will not resolve.
						if (serializer != null)
						{
							string derivedXmlTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(derivedXmlTagName))
							{
								#region Debug asserts
		
								// Duplicate tags are caught only by this assert. In release builds
								// Add would throw ArgumentException.
								Debug.Assert(derivedClasses.ContainsKey(derivedXmlTagName) == false);
								#endregion

								derivedClasses.Add(derivedXmlTagName, info);
							}
						}
					}
				}
			}
		}
		#endregion
		
		#region Instance monikerization overrides

		/// <summary>
		/// Attempts to create an instance of a moniker (or derived type) that is represented by the XML node stored in the XmlReader.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext.</param>
		/// <param name="reader">The reader from which the XML moniker piece is to be read.</param>
		/// <param name="sourceRolePlayer">A model element that will be used as the source role player in the formed link..</param>
		/// <param name="relDomainClassId">The model element which is to be target role player for the element link.</param>
		/// <param name="partition">Use this Store partition into which to place the model element.</param>
		/// <returns>An instance or null.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region initial validations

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

			#endregion

			Moniker instance = null;
			if (serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;

				// Create instance for this particular class
				if (string.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Check to see if we can create an instance for a derived class
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);

					DomainClassInfo info = null;
					// Any derived match still ends in CreateMonikerInstance, which throws
					// NotSupportedException for this class and for any subclass that does not
					// override it.
					if (derivedClassMonikers.TryGetValue(localName, out info) && info != null)
					{
						ViewHasElementsSerializer serializer = serializationContext.Directory.GetSerializer(info.Id) as ViewHasElementsSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + info.Name + "!");
						instance = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return instance;
		}
		
		/// <summary>
		/// Creates an instance of this class using default constructor or a constructor that takes
		/// the Partition as the only parameter.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext.</param>
		/// <param name="reader">The reader from which the XML moniker piece is to be read.</param>
		/// <param name="sourceRolePlayer">A model element that will be used as the source role player in the formed link.</param>
		/// <param name="relDomainClassId">The model element which is to be target role player for the element link.</param>
		/// <param name="partition">Use this Store partition into which to place the model element.</param>
		/// <returns>An instance.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Monikers for this relationship are not supported. Reaching this point with a
			// matching tag throws.
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// Construct a hashtable that maps XML moniker tag names to their corresponding DomainClassInfo for derived DomainClasses.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext.</param>
		/// <param name="domainDataDirectory">Use this domain data directory for obtaining derived classes info.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Unlike the instance table, abstract descendants are kept here, because no instance
			// is created from this table.
			Debug.Assert(derivedClassMonikers == null);

			derivedClassMonikers = new Dictionary< string, DomainClassInfo >(StringComparer.CurrentCulture);

			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ViewHasElements.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> descendants = domainClassInfo.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo info in descendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
					if (serializer != null)
					{
						string derivedXmlTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedXmlTagName))
						{
							#region Debug asserts
	
							Debug.Assert(derivedClassMonikers.ContainsKey(derivedXmlTagName) == false);
							#endregion

							derivedClassMonikers.Add(derivedXmlTagName, info);
						}
					}
				}
			}
		}
		#endregion
		
		#region Instance writing overrides

		/// <summary>
		/// Writes the relationship's moniker into XML.  Called by the serializers for the relationship's
		/// RolePlayerProperties when the role is performed by an element whose identity is moniker-based.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext.</param>
		/// <param name="element">The model element to be serialized to XML or written as an XML moniker reference. May be null.</param>
		/// <param name="writer">An XmlWriter for writing the XML.</param>
		/// <param name="sourceRolePlayer">A model element that will be used as the source role player in the formed link.</param>
		/// <param name="relSerializer">An instance of a base DomainRelationshipXmlSerializer used to source qualifier information.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Only logs a message and writes nothing, so the output gets no moniker reference for
			// this link.
			ProductStateStoreSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ViewHasElements");
		}

		/// <summary>
		/// Serializes a model element instance and its subordinate elements to a specified XmlWriter, optionally using a containing element.
		/// </summary>
		/// <param name="serializationContext">A SerializationContext.</param>
		/// <param name="element">The model element to be serialized to XML or written as an XML moniker reference. May be null.</param>
		/// <param name="writer">An XmlWriter for writing the XML.</param>
		/// <param name="rootElementSettings">An optional, record-style structure containing settings for writing this element as part of a larger document.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Writing is not supported, so a save that reaches this serializer throws.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Called by Write to handle the serialization of mixed attributes.
		/// </summary>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}

		/// <summary>
		/// Handle the writing of element values.
		/// </summary>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}
		
		/// <summary>
		/// Returns a string which uniquely identifies this element. By default, this is a convention call into a DomainNamespaceInfo's.
		/// CalculateQualifiedName method, which will return LocalName unless it has been customized.
		/// </summary>
		/// <param name="directory">The serializer directory.</param>
		/// <param name="element">The model element.</param>
		/// <returns>Partition qualified name.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region initial validations

			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");

			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			#endregion

			// A non-ViewHasElements element would make instance null and throw on the next
			// property access in release builds.
			ViewHasElements instance = element as ViewHasElements;
			Debug.Assert(instance != null, "Expecting an instance of ViewHasElements!");

			// The qualified name is borrowed from the owning View. For example, two links under
			// the same View get the same string.
			ModelElement rolePlayer = instance.View;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, rolePlayer);
			}
			else
			{
				// Returns an empty string, not null, when the link has no View yet, such as while
				// it still holds placeholder roles.
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Returns the qualified name for a possbile source monikerized role player element which may be required to define a moniker (based on the model elements serialization behavior). 
		/// Note that this method may return null if no source moniker exists for the element.
		/// </summary>
		/// <param name="directory">The serializer directory.</param>
		/// <param name="element">The model element.</param>
		/// <returns>The source model element to use for a moniker.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region initial validations

			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");

			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			#endregion

			ViewHasElements instance = element as ViewHasElements;
			Debug.Assert(instance != null, "Expecting an instance of ViewHasElements!");

			// The qualifier also comes from the View, not the target element, which matches
			// CalculateQualifiedName.
			ModelElement rolePlayer = instance.View;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, rolePlayer);
			}
			else
			{
				// Returns an empty string where the summary above says null.
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns whether the attributes that identify this element are also serialized as
		/// part of this element. By default, this is true.
		/// </summary>
		/// <value>Returns false.</value>
		public override bool SerializesId
		{
			// False means the link's own id is not written as an attribute of its element.
			get { return false; }
		}
		
		/// <summary>
		/// Returns a true if the element has child elements or false if not.
		/// </summary>
		/// <value>Returns false.</value>
		public override bool UsesFullForm
		{
			// False marks the link as not using the full form with child elements, even though
			// Read expects a nested role player.
			get { return false; }
		}
		#endregion // Instance writing overrides
		
	}
}
#pragma warning restore 1591
