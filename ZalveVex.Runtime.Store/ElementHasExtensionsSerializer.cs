namespace ZalveVex.Runtime.Store
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Validation;
	using ZalveVex.Runtime.Store;


	#region Serializer for ElementHasExtensions

	internal class ElementHasExtensionsSerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// This is null until the first derived-class lookup and is set back to null by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses; //derivedClass XmlTagName --> derivedClass info
		/// <summary>
		/// This is null until the first derived-moniker lookup and is set back to null by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers; //derivedClass MonikerXmlTagName --> derivedClass info

		/// <summary>
		/// ElementHasExtensions Serializer
		/// </summary>
		public ElementHasExtensionsSerializer() : base()
		{
		}

  		/// <summary>
		/// Forget about any state that may have been cached since the last reset.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Clearing both tables makes the next lookup rebuild them from the directory of the
			// new serialization context.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		/// <summary>
		/// Gets the expected Xml tag name for the relationship.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "elementHasExtensions"; }
		}

		/// <summary>
		/// Gets the expected Xml tag name for the monikers of the relationship.
		/// </summary>
		public override string MonikerTagName
		{
			// An empty moniker tag means this relationship defines no moniker element of its own.
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Get the attribute name used to identify the moniker.
		/// This value will be used to precalculate the qualified name used to
		/// to identify the moniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Read an instance of the relationship from <paramref name="reader" />, restoring
		/// <paramref name="element" />.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">Element needing to be restored</param>
		/// <param name="reader">XmlReader positioned on an element known to be for relationships.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// If the attributes failed to read, the body is not read, but the final skip below
			// still moves the reader past the element.
			if (!serializationContext.Result.Failed)
			{
				// Deal with the model element only if the element
				// is not an empty element - ie. <ElementHasExtensions ... />
				if (!reader.IsEmptyElement)
				{
					// The reader must move inside the relationship before any child is read. The
					// order that follows matters: extensions first, then the target Product, then
					// any remaining child elements.
					SerializationUtilities.SkipToFirstChild(reader);

					// Read the extensions
					ProductStateStoreSerializationHelper.Instance.ReadExtensions(
						serializationContext, element, reader);

					// Read the rolePlayer
					this.ReadTargetRolePlayer(serializationContext, element, reader);

					// Each pass either consumes an element or reports and skips it, so the loop
					// always advances. It ends on failure, at end of input, or when the reader
					// leaves element content such as the closing tag.
					while (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
					{
						this.ReadElements(serializationContext, element, reader);

						// If the read failed to deal with the element then report that it is unexpected
						if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
						{
							// Elements that neither ReadElements nor the earlier steps consumed
							// are reported but not fatal, and reading continues with the next
							// sibling.
							ProductStateStoreSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// A self-closing relationship element has no child Product, so the link has no
					// extension role player and is reported as dangling.
					ProductStateStoreSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ElementHasExtensions");
				}
			}

			// This skip runs on every path, including after a failure, so the reader always ends
			// past this relationship element and the caller resumes at its next sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		///Helper method for reading the target role player of a relationship.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">Element needing to be restored</param>
		/// <param name="reader">XmlReader positioned on an element known to be for relationships.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			ModelElement targetRolePlayer = null;
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Product.DomainClassId);

			Debug.Assert(serializer != null, "Cannot find serializer for Product!");

			// Elements that no Product serializer recognises are reported and skipped until one
			// creates an instance. Only the first match is taken, and any later siblings are left
			// to the loop in Read.
			while (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
			{
				// This returns null for tags that are neither Product nor one of its known derived
				// classes.
				targetRolePlayer = serializer.TryCreateInstance(serializationContext, reader, element.Partition);

				if (targetRolePlayer != null)
				{
					// This replaces the placeholder extension role set in CreateInstance. The
					// element must be an ElementLink, because the cast yields null otherwise.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ElementHasExtensions.ExtensionDomainRoleId, targetRolePlayer);
					// The content is read with the serializer of the created element's actual
					// class, which may be derived from Product, so that its own properties and
					// children are restored.
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");
					derivedClassSerializer.Read(serializationContext, targetRolePlayer, reader);

					// Only one target role player is allowed per link.
					break;
				}

				ProductStateStoreSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}

			// This is also reported when the children ran out, or a failure stopped the loop,
			// before any Product was found.
			if (targetRolePlayer == null)
			{
				ProductStateStoreSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ElementHasExtensions");
			}
		}

		/// <summary>
		/// Read the Properties of the Relationship from attributes.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">Element needing to be restored</param>
		/// <param name="reader">XmlReader positioned on the Element</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}

		/// <summary>
		/// Override this method to deal with child elements of a relationship element.
		/// This method is called after notes have been read. See comments there about custom code implications.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">Relationship</param>
		/// <param name="reader">at entry, positioned on an element with name <see cref="P:XmlTagName"/> and uri <see cref="P:XmlNamespace"/> - i.e., this element is own</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}

		/// <summary>
		/// Attempt to create an instance of this type from <paramref name="reader"/>.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader positioned on a valid instance of this type.</param>
		/// <param name="partition">Partition into which the new model element will be placed.</param>
		/// <returns>ModelElement, or null if this type does not handle <paramref name="reader"/>.</returns>
		/// <remarks>See also <see cref="DomainClassXmlSerializer.CreateInstance(SerializationContext, XmlReader, Partition)"/></remarks>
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

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Attempt to create a derived instance of this type from <paramref name="reader"/>.
		/// </summary>
		/// <param name="serializationContext">The serialization context this happens in.</param>
		/// <param name="reader">An XmlReader.</param>
		/// <param name="partition">Partition into which the new model element will be placed.</param>
		/// <returns>An ElementLink, or null if this type does not handle this XML sub-tree.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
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

			// The cast yields null when no instance was created.
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Get a serializer for the XML stream in this reader and call <see cref="DomainClassXmlSerializer.CreateInstance"/>.
		/// </summary>
		/// <param name="serializationContext">The serialization context this happens in.</param>
		/// <param name="reader">An XmlReader.</param>
		/// <param name="partition">Partition into which the new model element will be placed.</param>
		/// <param name="derivedTypesOnly">Only attempt to create an instance of a derived type.</param>
		/// <returns>ModelElement, or null if this type does not handle <paramref name="reader"/>.</returns>
		/// See also <see cref="DomainClassXmlSerializer.CreateInstance(SerializationContext, XmlReader, Partition)"/>.
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null;

			if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
			{
				string readerLocalName = reader.LocalName;

				// An exact tag match creates this relationship type itself. When derivedTypesOnly
				// is true this branch is bypassed, so only derived types can be returned.
				if (!derivedTypesOnly && string.Compare(readerLocalName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built lazily on first use and kept until Reset clears it.
					if (this.derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(this.derivedClasses != null);

					DomainClassInfo derivedClassInfo = null;

					// An unknown tag leaves element null. That is the "not handled" result the
					// caller expects, and no error is reported here.
					if (this.derivedClasses.TryGetValue(readerLocalName, out derivedClassInfo))
					{
						if (derivedClassInfo != null)
						{
							ElementHasExtensionsSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ElementHasExtensionsSerializer;
							Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
							// The derived serializer creates the instance so that its own
							// CreateInstance override decides the concrete link type.
							element = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
						}
					}
				}
			}

			return element;
		}

		/// <summary>
		/// Abstract out the instance creation so that derived serializers can handle this separately.
		/// </summary>
		/// <param name="serializationContext">The serialization context this happens in.</param>
		/// <param name="reader">An XmlReader.</param>
		/// <param name="partition">Partition into which the new model element will be placed.</param>
		/// <returns>ModelElement, or null if this type does not handle <paramref name="reader"/>.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both roles start as placeholders. The extension role is filled in by
			// ReadTargetRolePlayer, and the other role is filled in by whoever reads the owning
			// element.
			return new ElementHasExtensions(partition,
				RoleAssignment.CreatePlaceholderRoleAssignment(ElementHasExtensions.AbstractElementDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(ElementHasExtensions.ExtensionDomainRoleId));
		}

		/// <summary>
		/// Constructs derivedClasses lookup-table for all ducktypes.
		/// </summary>
		/// <param name="serializationContext">The serialization context this happens in.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);

			// Keys are compared with the same current-culture comparison used when matching the
			// reader's local name.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo storeSinkDomainClassInfo = domainDataDirectory.GetDomainClass(ElementHasExtensions.DomainClassId);
			// The root of this lookup is the ElementHasExtensions class itself, so only its
			// descendants are mapped.
			Debug.Assert(storeSinkDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			var allDerivedClasses = storeSinkDomainClassInfo.AllDescendants;

			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo dci in allDerivedClasses)
				{
					var implClass = dci.ImplementationClass;

					// Abstract classes cannot be instantiated from XML, so they get no tag entry.
					if (!implClass.IsAbstract)
					{
						var serializer = serializationContext.Directory.GetSerializer(dci.Id);

						if (serializer != null)
						{
							var tag = serializer.XmlTagName;

							// A derived class whose serializer has no tag name cannot be matched
							// against a reader element, so it is left out.
							if (!string.IsNullOrEmpty(tag))
							{
								// Two derived classes sharing one tag would make Add throw. The
								// assert flags this earlier in debug builds.
								Debug.Assert(!this.derivedClasses.ContainsKey(tag));
								this.derivedClasses.Add(tag, dci);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Attempt to create a Moniker instance from the reader.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader positioned on a valid instance of the associated MonikerTagName</param>
		/// <param name="sourceRolePlayer">Source RolePlayer of the Relationship.</param>
		/// <param name="relDomainClassId">DomainClass ID of the Relationship.</param>
		/// <param name="partition">Partition into which the new model element will be placed.</param>
		/// <returns>Moniker</returns>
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

			if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
			{
				string readerLocalName = reader.LocalName;

				if (string.Compare(readerLocalName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// This table is built lazily and kept until Reset, in the same way as the
					// derivedClasses table.
					if (this.derivedClassMonikers == null)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(this.derivedClassMonikers != null);

					DomainClassInfo derivedClassInfo = null;

					// An unmatched tag leaves moniker null, so the caller treats the element as
					// not handled by this serializer.
					if (this.derivedClassMonikers.TryGetValue(readerLocalName, out derivedClassInfo))
					{
						if (derivedClassInfo != null)
						{
							ElementHasExtensionsSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ElementHasExtensionsSerializer;
							Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
							moniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
						}
					}
				}
			}

			return moniker;
		}

		/// <summary>
		/// Helper method to abstract out the instance creation so that derived serializers can handle this separately.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader positioned on a valid instance of the associated MonikerTagName</param>
		/// <param name="sourceRolePlayer">Source RolePlayer of the Relationship.</param>
		/// <param name="relDomainClassId">DomainClass ID of the Relationship.</param>
		/// <param name="partition">Partition into which the new model element will be placed.</param>
		/// <returns>Moniker</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Not supported since there is no Moniker tag name.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Constructs derivedClassMonikers lookup-table for all ducktypes.
		/// </summary>
		/// <param name="serializationContext">The serialization context this happens in.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);

			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo storeSinkRootDomainClassInfo = domainDataDirectory.GetDomainClass(ElementHasExtensions.DomainClassId);
			Debug.Assert(storeSinkRootDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			var allDerivedClasses = storeSinkRootDomainClassInfo.AllDescendants;

			if (allDerivedClasses != null)
			{
				// Unlike the instance table, abstract classes are not filtered out here. Only a
				// non-empty moniker tag decides inclusion.
				foreach (var derivedClassInfo in allDerivedClasses)
				{
					var derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);

					if (derivedClassSerializer != null)
					{
						var monikerTag = derivedClassSerializer.MonikerTagName;

						if (!string.IsNullOrEmpty(monikerTag))
						{
							// A duplicate moniker tag would make Add throw. The assert flags it in
							// debug builds.
							Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTag));
							this.derivedClassMonikers.Add(monikerTag, derivedClassInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Write a Moniker for <paramref name="element"/> to <paramref name="writer"/>. The writer will be in the appropriate state for
		/// writing a value to it. <see cref="P:XmlTagName"/> contains the name of the Moniker that should be written, typically followed by suitable attributes.
		/// </summary>
		/// <remarks>
		/// Also be prepared to write a Moniker for a derived type and act accordingly - the difference is that the calling code will provide the
		/// relationship (and the model) that this is a Moniker within. See WriteAttributeMoniker.
		/// </remarks>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">element to write Moniker for</param>
		/// <param name="writer">XmlWriter</param>
		/// <param name="sourceRolePlayer">Element at the source role (used for embedding relationships).</param>
		/// <param name="relSerializer">Relationship Serializer (used to determine if preferred identifiers should be used).</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// No moniker is written. Instead a serialization message is recorded, so references to
			// this link cannot be persisted.
			ProductStateStoreSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ElementHasExtensions");
		}

		/// <summary>
		/// Write the relationship instance to <paramref name="writer"/>
		/// This includes <paramref name="element"/> and any custom child elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">element to write</param>
		/// <param name="writer">XmlWriter</param>
		/// <param name="rootElementSettings">RootElementSettings</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Writing this relationship is not supported. Links of this type are only ever read
			// back.
			throw new NotSupportedException(); 

        }


		/// <summary>
		/// Write properties of this relationship into <paramref name="writer"/>. The writer will be in the appropriate
		/// state to write element attributes to it.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">element to write</param>
		/// <param name="writer">XmlWriter</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}

		/// <summary>
		/// Write nested elements from this relationship instance to <paramref name="writer"/>.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">element to write</param>
		/// <param name="writer">XmlWriter</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}

		/// <summary>
		/// Calculate the fully qualified name for the element of this DomainObject in the context of <paramref name="element"/>.
		/// </summary>
		/// <param name="directory">The serializer directory serialization is happening within.</param>
		/// <param name="element">element to write</param>
		/// <returns>empty string if the relationship is not a mixin (i.e. all relationships except for embedding ones)</returns>
		/// <remarks>
		/// Called only if this instance has some sort of QualifiedName role. That is, the concept of a fully qualified name doesn't
		/// apply to an embedding relationship or a mixin relationship where we are adding a derived type - it does apply
		/// if deserializing a pre-existing bit of model and we are adding a mixin (where the qualified name will have been used to make the
		/// link between the two files).
		/// This is implemented to return the qualified name of the element player in the mixin relationship which is
		/// the only allowed behavior.
		/// </remarks>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");

			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			ElementHasExtensions erst = element as ElementHasExtensions;
			Debug.Assert(erst != null, "Expecting an instance of ElementHasExtensions!");

			// The qualified name comes from the AbstractElement role player, with its own
			// serializer doing the calculation.
			ModelElement elementPlayer = erst.AbstractElement;
			
			if (elementPlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(elementPlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + elementPlayer.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, elementPlayer);
			}

			// A link without an AbstractElement player yields an empty name rather than an error.
			return string.Empty;
		}

		/// <summary>
		/// Get the qualifier for the moniker for <paramref name="element"/> from an element in this model whose QualifiedNameRole exactly matches that of <paramref name="element"/>.
		/// </summary>
		/// <param name="directory">The serializer directory serialization is happening within.</param>
		/// <param name="element">element to write</param>
		/// <returns>empty string if there is no qualfier</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");

			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			ElementHasExtensions erst = element as ElementHasExtensions;
			Debug.Assert(erst != null, "Expecting an instance of ElementHasExtensions!");

			// The moniker qualifier is taken from the AbstractElement role player, in the same way
			// as the qualified name.
			ModelElement elementPlayer = erst.AbstractElement;

			if (elementPlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(elementPlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + elementPlayer.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, elementPlayer);
			}

			// An empty qualifier is returned when there is no AbstractElement player.
			return string.Empty;
		}

		/// <summary>
		/// Whether this serializer serializes ids.
		/// <remarks>Not applicable to a relationship.</remarks>
		/// </summary>
		public override bool SerializesId
		{
			// Relationship elements are written and read without an id attribute.
			get { return false; }
		}

		/// <summary>
		/// Whether this serializer uses the actual type name in serialized XML or an alias that may not necessarily match it.
		/// <remarks>Not applicable to a relationship.</remarks>
		/// </summary>
		public override bool UsesFullForm
		{
			get { return false; }
		}

	}

	#endregion // Serializer for ElementHasExtensions

}
