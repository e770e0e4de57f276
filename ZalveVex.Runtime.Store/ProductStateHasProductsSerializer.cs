using System;
using System.IO;
using Microsoft.VisualStudio.Modeling;
using ZalveVex.Modeling;

namespace ZalveVex.Runtime.Store
{
	/// <summary>
	/// Serializer for the <see cref="ProductStateHasProducts" /> class.
	/// </summary>
	internal class ProductStateHasProductsSerializer : DomainRelationshipXmlSerializer
	{
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClasses = null;
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClassMonikers = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ProductStateHasProductsSerializer()
			: base()
		{
		}

		/// <summary>
		/// Common initializations for the various parsers and serializers
		/// </summary>
		public override void Reset()
		{
			// The base state is reset first so this serializer's caches are cleared on the same
			// call.
			base.Reset();
			// Clearing both caches makes the next use rebuild the lookup tables against whatever
			// directory and domain data are current then.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		#region XmlTagName
		/// <summary>
		/// The XML tag that is used for elements of this type.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return @"productStateHasProducts"; }
		}
		#endregion
		#region MonikerTagName
		/// <summary>
		/// The Moniker tag that is specific to this element class.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion
		#region MonikerAttributeName
		/// <summary>
		/// The Moniker attribute that is being used when monikerizing this class.
		/// (i.e. "name", "class", "targetRef")
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion

		#region Read
		/// <summary>
		/// Deserialize an instance of the class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The model element for the type being deserialized. It does exist in the model but isn't fully setup yet.</param>
		/// <param name="reader">Xml reader.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			// The asserts only act in debug builds. These checks keep the null-argument contract
			// in release builds too.
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// When attribute reading already failed, the children are not read at all, but the
			// reader is still skipped to the end of the element below.
			if (!serializationContext.Result.Failed)
			{
				// If we don't have an empty element then this element had better have embedded roleplayers.
				if (!reader.IsEmptyElement)
				{
					// This moves into the children so that extensions and the product element are
					// read at their own level. The final Skip below relies on the reader being
					// inside this element.
					SerializationUtilities.SkipToFirstChild(reader);

					// Read any Extensions
					ProductStateStoreSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

					// Read the TargetRolePlayer class.
					// Give the target as far as we can
					this.ReadTargetRolePlayer(serializationContext, element, reader);

					// IMPORTANT: This code is to be used to ignore any unexpected data in the model.
					// this can happen if the model is out of sync, which will cause corruption
					// within the model.  By ignoring unexcpected data, we'll atleast allow other
					// valid data to be loaded and the model should then correct itself. 
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						// Unknown content is tolerated. Each pass either lets ReadElements consume
						// what it knows or reports and skips one element, so the reader always
						// advances. A failure recorded in the context ends the loop.
						this.ReadElements(serializationContext, element, reader);

						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							// Haven't read all child elements, but do not know the current element
							ProductStateStoreSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// Skip this actual element, attempt next element.
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// Missing element - report an error
					ProductStateStoreSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ProductStateHasProducts");
				}
			}
			// Make sure we skip to the end of this element, even if some
			// child elements were not read.
			SerializationUtilities.Skip(reader);
		}
		#endregion
		#region ReadTargetRolePlayer
		/// <summary>
		/// Deserialize the role player for the target role.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element to read from.</param>
		/// <param name="reader">Xml reader.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			// Starting from null means the dangling check below also fires when the loop body
			// never runs.
			ModelElement target = null;

			// Need to set the RolePlayer first to allow the constructor to do
			// important things, but still be able to generically get at the 
			// RoleAssignment inside
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(Product.DomainClassId);
			System.Diagnostics.Debug.Assert(targetSerializer != null, "Cannot find serializer for Product!");
			// Every pass either reads the product and breaks, or skips one element. This keeps the
			// reader moving forward and ends the loop at the first non-element node, on EOF, or
			// once a failure is recorded.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// This returns null when the current element's tag matches neither Product nor a
				// concrete descendant. That case is reported and skipped below, so an unknown
				// element ahead of the product does not stop it from being found.
				target = targetSerializer.TryCreateInstance(serializationContext, reader, element.Partition);

				// If the roleplayer for the opposite class is found,
				// then stop
				if (target != null)
				{
					// The link must hold its real product before the product's own data is read,
					// so that reading code run for the product already sees it attached to this
					// relationship. The ElementLink cast assumes the element passed to Read is
					// this relationship instance.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ProductStateHasProducts.ProductDomainRoleId, target);

					// Read the data for this element
					DomainClassXmlSerializer actualTargetSerializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
					System.Diagnostics.Debug.Assert(actualTargetSerializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!");
					// The product's serializer consumes the whole product element. Breaking out
					// afterwards means only the first recognised child becomes the target role
					// player; any later children are left for the ReadElements loop in Read.
					actualTargetSerializer.Read(serializationContext, target, reader);
					break;
				}
				else
				{
					// Haven't read all child elements, but do not know the current element
					ProductStateStoreSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					// Skip this actual element, attempt next element.
					SerializationUtilities.Skip(reader);
				}
			}

			// Verify that we did find one
			if (target == null)
			{
				// Missing element - report an error
				ProductStateStoreSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ProductStateHasProducts");
			}

			// Can not skip remainder of this element now, since further processing needs to be done.
		}
		#endregion
		#region ReadPropertiesFromAttributes
		/// <summary>
		/// Deserialize any properties of the class that are serialized as xml attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element to read from.</param>
		/// <param name="reader">Xml reader.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}
		#endregion

		#region ReadElements
		/// <summary>
		/// Deserialize any child elements of the class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element to read from.</param>
		/// <param name="reader">Xml reader.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}
		#endregion

		#region TryCreateInstance
		/// <summary>
		/// Create an instance of this type, based on the current node in the XmlReader.
		/// Should return null if the current node is not what this serializer was meant to parse.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="partition">If the domain is partitioned, the given partition is where the instances should be stored.</param>
		/// <returns>ModelElement instance.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			// TryCreateInstance has already checked its arguments, so the internal method does not
			// repeat the checks.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		#endregion
		#region TryCreateDerivedInstance
		/// <summary>
		/// Create an instance of this type, based on the current node in the XmlReader.
		/// This <see cref="ModelElement" /> is only derived from a <see cref="ElementLink" />.
		/// This should only be used for derived classes only, not the specific class, or null will be returned..
		/// Should return null if the current node is not what this serializer was meant to parse.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="partition">If the domain is partitioned, the given partition is where the instances should be stored.</param>
		/// <returns>ElementLink instance.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			// The result is always created by a CreateInstance that builds an element link, or is
			// null, so the cast does not drop a non-null value.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}
		#endregion
		#region InternalTryCreateInstance
		/// <summary>
		/// Internal method for creating an instance, or just for derived instances.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="partition">If the domain is partitioned, the given partition is where the instances should be stored.</param>
		/// <param name="derivedTypesOnly">Create derived types only.</param>
		/// <returns>ElementLink instance.</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement obj = null;

			// Do not need the checks for serializationContext or reader being null, since TryCreateInstance and TryCreateDerivedInstance will call with good values.
			// Need to check partition, since a great many methods do not have a partition, and assume the instance being created in the default partition.
			if (serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string elementName = reader.LocalName;

				// With derivedTypesOnly set, even an exact match on this class's own tag goes to
				// the derived lookup. TryCreateDerivedInstance therefore returns null for the base
				// tag, and only concrete descendants are created.
				if (derivedTypesOnly == false &&
					string.Compare(elementName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// We can create this class
					obj = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Try to see if any derived classes can create this class
					if (this.derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					System.Diagnostics.Debug.Assert(this.derivedClasses != null);

					DomainClassInfo implInfo;
					// An unknown tag gives null here, which tells ReadTargetRolePlayer and other
					// callers to treat the element as unexpected.
					if (this.derivedClasses.TryGetValue(elementName, out implInfo) && implInfo != null)
					{
						// Derived serializers must themselves derive from this serializer. If the
						// cast yields null, the assert fires in debug builds only.
						ProductStateHasProductsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(implInfo.Id) as ProductStateHasProductsSerializer;
						System.Diagnostics.Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + implInfo.Name + "!");

						obj = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return obj;
		}
		#endregion
		#region CreateInstance
		/// <summary>
		/// Create an instance of this type.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="partition">If the domain is partitioned, the given partition is where the instances should be stored.</param>
		/// <returns>ModelElement instance.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			// This is where we actually create the parent and child instances.
			// This really should only be overriden (via the THCCR) when the object being created has more than one constructor (not including the one for the partition)
			// We do not need to call the RoleAssignment.CreatePlaceholderRoleAssignment for the embedding class, and we do not need to do it for embedded values.
			return new ProductStateHasProducts(partition, 
				RoleAssignment.CreatePlaceholderRoleAssignment(ProductStateHasProducts.ProductStateDomainRoleId), 
				RoleAssignment.CreatePlaceholderRoleAssignment(ProductStateHasProducts.ProductDomainRoleId));
		}
		#endregion
		#region ConstructDerivedClassesLookupTable
		/// <summary>
		/// Construct a lookup table for names of derived classes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory of the current partition.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(this.derivedClasses == null);
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);

			DomainClassInfo thisClassInfo = domainDataDirectory.GetDomainClass(ProductStateHasProducts.DomainClassId);
			System.Diagnostics.Debug.Assert(thisClassInfo != null, "Cannot find DomainClassInfo for " + "ModelRoot" + "!");

			// AllDescendants covers every level of derivation, so grand-children of this
			// relationship are found by their tags as well.
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassesInformation = thisClassInfo.AllDescendants;
			if (derivedClassesInformation != null)
			{
				foreach(DomainClassInfo derivedClassInfo in derivedClassesInformation)
				{
					// Make sure we can construct this instance
					System.Type implementationClass = derivedClassInfo.ImplementationClass;
					// Abstract descendants cannot be instantiated, so they get no tag entry and
					// their elements are treated as unknown.
					if (implementationClass.IsAbstract == false)
					{
						DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (derivedClassSerializer != null)
						{
							string derivedTagName = derivedClassSerializer.XmlTagName;
							// A descendant with no tag name cannot be matched against an element
							// name, so it is left out of the table.
							if (string.IsNullOrEmpty(derivedTagName) == false)
							{
								// Two descendants sharing a tag would be ambiguous. In release
								// builds the Add below throws ArgumentException on a duplicate key
								// instead of only asserting.
								System.Diagnostics.Debug.Assert(derivedClasses.ContainsKey(derivedTagName) == false);
								// Tag lookup uses current-culture string comparison, matching the
								// comparison used against XmlTagName.
								this.derivedClasses.Add(derivedTagName, derivedClassInfo);
							}
						}
					}
				}
			}
		}
		#endregion

		#region TryCreateMonikerInstance
		/// <summary>
		/// This method is used when a Moniker is encountered (an IDREF) and the object needs to be
		/// returned based on that key instead of read.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="sourceRolePlayer">The RolePlayer for the source role.</param>
		/// <param name="relDomainClassId">The relationship's DomainClassId being serialized.</param>
		/// <param name="partition">If the domain is partitioned, the given partition is where the instances should be stored.</param>
		/// <returns>ModelElement instance.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			Moniker moniker = null;

			if (serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string elementName = reader.LocalName;

				if (string.Compare(elementName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// We can use the one in this class
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Built lazily and kept until Reset, like the class tag table.
					if (this.derivedClassMonikers == null)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

					System.Diagnostics.Debug.Assert(this.derivedClassMonikers != null);

					DomainClassInfo implInfo;
					// Any moniker tag not registered by a descendant yields a null moniker. The
					// caller then treats the element as not a reference to this relationship.
					if (this.derivedClassMonikers.TryGetValue(elementName, out implInfo) && implInfo != null)
					{
						// Try to find the serializer
						ProductStateHasProductsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(implInfo.Id) as ProductStateHasProductsSerializer;
						System.Diagnostics.Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + implInfo.Name + "!");

						// A moniker is only produced if the derived serializer overrides
						// CreateMonikerInstance. This class's own version throws
						// NotSupportedException.
						moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}
		#endregion
		#region CreateMonikerInstance
		/// <summary>
		/// This method is used when a Moniker is encountered and returns a Moniker which can be used
		/// to add to the list of identifiable objects to post process.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="sourceRolePlayer">The RolePlayer for the source role.</param>
		/// <param name="relDomainClassId">The relationship's DomainClassId being serialized.</param>
		/// <param name="partition">If the domain is partitioned, the given partition is where the instances should be stored.</param>
		/// <returns>Moniker instance.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Reference forms of this relationship are not supported. Reaching this point aborts
			// loading with an exception rather than recording an error in the context.
			throw new NotSupportedException();
		}
		#endregion
		#region ConstructDerivedClassMonikersLookupTable
		/// <summary>
		/// Construct a lookup table for names of monikers for derived classes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory of the current partition.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);

			DomainClassInfo thisClassInfo = domainDataDirectory.GetDomainClass(ProductStateHasProducts.DomainClassId);
			System.Diagnostics.Debug.Assert(thisClassInfo != null, "Cannot find DomainClassInfo for " + "ModelRoot" + "!");

			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassesInformation = thisClassInfo.AllDescendants;
			if (derivedClassesInformation != null)
			{
				foreach (DomainClassInfo derivedClassInfo in derivedClassesInformation)
				{
					// Unlike the class table, abstract descendants are not excluded here, because
					// a moniker refers to an existing instance and creates no new one.
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (derivedClassSerializer != null)
					{
						string derivedTagName = derivedClassSerializer.MonikerTagName;
						if (string.IsNullOrEmpty(derivedTagName) == false)
						{
							// In release builds a duplicate moniker tag makes the Add below throw
							// ArgumentException.
							System.Diagnostics.Debug.Assert(derivedClassMonikers.ContainsKey(derivedTagName) == false);
							this.derivedClassMonikers.Add(derivedTagName, derivedClassInfo);
						}
					}
				}
			}
		}
		#endregion

		#region Write
		/// <summary>
		/// Serialize a moniker of this type.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element being serialized as a moniker.</param>
		/// <param name="writer">Xml writer.</param>
		/// <param name="sourceRolePlayer">The RolePlayer for the source role.</param>
		/// <param name="relSerializer">XML serializer for the parent relationship.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// This records an error in the serialization context and writes nothing, so saving can
			// continue and report the problem.
			ProductStateStoreSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ProductStateHasProducts");
		}

		/// <summary>
		/// Serialize an instance of the class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element being serialized.</param>
		/// <param name="writer">Xml writer.</param>
		/// <param name="rootElementSettings">Root element settings for this serialization.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Saving this relationship in full form is not supported, and any attempt to save one
			// throws.
			throw new NotSupportedException();
		}
		#endregion
		#region WritePropertiesAsAttributes
		/// <summary>
		/// Serialize any properties of the class that are serialized as xml attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element being serialized.</param>
		/// <param name="writer">Xml writer.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
		#endregion

		#region WriteElements
		/// <summary>
		/// Serialize any child elements into the xml stream.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element being serialized.</param>
		/// <param name="writer">Xml writer.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}
		#endregion

		#region CalculateQualifiedName
		/// <summary>
		/// Calculate the qualified name for elements that need one.
		/// </summary>
		/// <param name="directory">Directory for finding serializers.</param>
		/// <param name="element">The element being serialized.</param>
		/// <returns>Qualified name for this element.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			ProductStateHasProducts relElement = element as ProductStateHasProducts;
			System.Diagnostics.Debug.Assert(relElement != null, "Expecting an instance of " + "ProductStateHasProducts" + "!");

			// Need to return the qualified name of the source class
			ModelElement rolePlayer = relElement.ProductState;
			// A link whose product state is not set yet has no source to qualify it, so the empty
			// string is returned.
			if (rolePlayer != null)
			{
				// To find the serializer we need to be careful looking for the derived types first
				// so call CalculateQualifiedName on the element version
				DomainClassXmlSerializer baseSerializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(baseSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				// The qualified name of this link is the qualified name of its product state.
				return baseSerializer.CalculateQualifiedName(directory, rolePlayer);
			}
			return string.Empty;
		}
		#endregion
		#region GetMonikerQualifier
		/// <summary>
		/// Get the Moniker qualifier for elements that need one.
		/// </summary>
		/// <param name="directory">Directory for finding serializers.</param>
		/// <param name="element">The element being serialized.</param>
		/// <returns>Qualifier for the given moniker.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			ProductStateHasProducts relElement = element as ProductStateHasProducts;
			System.Diagnostics.Debug.Assert(relElement != null, "Expecting an instance of " + "ProductStateHasProducts" + "!");

			// Need to return the moniker qualifier of the source class
			ModelElement rolePlayer = relElement.ProductState;
			// When no product state is set, this falls back to the empty string, matching
			// CalculateQualifiedName.
			if (rolePlayer != null)
			{
				// To find the serializer we need to be careful looking for the derived types first
				// so call GetMonikerQualifier on the element version
				DomainClassXmlSerializer baseSerializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(baseSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				// As with the qualified name, the qualifier comes from the product state's
				// serializer for its actual class.
				return baseSerializer.GetMonikerQualifier(directory, rolePlayer);
			}
			return string.Empty;
		}
		#endregion

		#region SerializesId
		/// <summary>
		/// Flag to determine if this class serializes its own Id (guid) value.
		/// Only return true if this class can have a moniker, and both the parent and
		/// child instances have a IDREF reference to this instance.
		/// </summary>
		public override bool SerializesId
		{
			// No id attribute is read or written for this link, which fits its having no moniker
			// form.
			get { return false; }
		}
		#endregion

		#region UsesFullForm
		/// <summary>
		/// Flag to determine if this element should always use its full
		/// form instead of a possible moniker form.
		/// </summary>
		public override bool UsesFullForm
		{
			// Returning false leaves the choice between full and moniker form to the caller. The
			// moniker form is reported as an error when written.
			get { return false; }
		}
		#endregion
	}
}
