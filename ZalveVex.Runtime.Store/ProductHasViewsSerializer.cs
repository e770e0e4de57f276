/*
 * Reads a ProductHasViews relationship element from XML into a link, fills its View role player,
 * and hands creation to a subclass serializer when the tag belongs to a derived relationship
 * class. Read takes the attributes first, then extensions, then exactly one target role player,
 * then any remaining child elements, reporting and skipping anything unexpected. Two tables are
 * built lazily and shared by later calls until Reset clears them: one maps XML tag names, the
 * other moniker tag names, to derived domain classes. Full-form writing and moniker creation are
 * not supported: Write and CreateMonikerInstance throw, and WriteMoniker only reports a message.
 * Qualified names and moniker qualifiers come from the serializer of the link's Product role
 * player.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using Microsoft.VisualStudio.Modeling;


namespace ZalveVex.Runtime.Store
{
	/// <summary>
	/// ProductHasViewsSerializer serializes the ProductHasViews relationship.
	/// </summary>
	internal class ProductHasViewsSerializer : DomainRelationshipXmlSerializer
	{
		#region Fields
		/// <summary>
		/// Maps the XML tag of each non-abstract descendant of ProductHasViews that has a
		/// serializer with a non-empty tag to that descendant's class info; null until
		/// InternalTryCreateInstance first needs it.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Same kind of map keyed by moniker tag name, built by
		/// ConstructDerivedClassMonikersLookupTable; null until TryCreateMonikerInstance first
		/// needs it.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion


		public ProductHasViewsSerializer()
		{
		}

		/// <summary>
		/// Nulling both tables makes the next lookup rebuild them from the directory, so a reused
		/// serializer does not keep mappings from an earlier context.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		#region Xml Constants
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "productHasViews"; }
		}
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion

		#region Read Methods
		/// <summary>
		/// Expects the reader on the relationship's start element. Attributes must be read before
		/// SkipToFirstChild, because XmlReader exposes them only while positioned on that start
		/// element.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// After an attribute failure the children are not read, but the final Skip still moves
			// the reader past the whole element.
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					#region Read Data
					//Read Extensions
					ProductStateStoreSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

                    //Read TargetRolePlayer
					this.ReadTargetRolePlayer(serializationContext, element, reader);
					// Each pass lets ReadElements consume what it recognizes. An element it leaves
					// behind is reported and skipped, so the reader keeps moving instead of seeing
					// the same element on every pass.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// Read Element.
						this.ReadElements(serializationContext, element, reader);

						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// Unrecognized element, or one we expected but did not appear
							// either in the correct location or at all.
							ProductStateStoreSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
					#endregion
				}
				else
				{
					//An empty element has no settings, source or target role players specifications and thus represents a 'dangling' relationship.
					ProductStateStoreSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ProductHasViews");
				}
			}
			//Since this method returns void, force skipping of the element being serialized. 
			SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Scans sibling elements until the View serializer can create an instance from one.
		/// Earlier unrecognized elements are reported and skipped. The first instance created
		/// becomes the link's View role player and has its content read; the loop then stops, so at
		/// most one target is taken.
		/// </summary>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			ModelElement targetRolePlayerInstance = null;
			// The created instance's class may differ from View, so its content is read by the
			// serializer registered for its actual domain class id, not by this one.
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(View.DomainClassId);
			Debug.Assert(serializer != null, "Cannot find serializer for View!");
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				targetRolePlayerInstance = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (targetRolePlayerInstance != null)
				{
					//Set the target role player
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ProductHasViews.ViewDomainRoleId, targetRolePlayerInstance);
					//Serialize the target role player.
					DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetRolePlayerInstance.GetDomainClass().Id);
					Debug.Assert(targetSerializer != null, "Cannot find serializer for " + targetRolePlayerInstance.GetDomainClass().Name + "!");
					targetSerializer.Read(serializationContext, targetRolePlayerInstance, reader);
					// We can read only one targetRolePlayer.
					break;
				}
				// else - Unrecognized element, or one we expected but did not appear either in the correct location or at all.
				ProductStateStoreSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}

			// Also reached when the scan ends on a non-element node, at end of input, or after a
			// failure before anything was created.
			if (targetRolePlayerInstance == null)
			{
				//Target role player is mandatory.
				ProductStateStoreSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ProductHasViews");
			}
		}
        
		/// <summary>
		/// Passes straight to the base; kept as an override point in the read sequence.
		/// </summary>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}
		#endregion

        #region Create Methods
		/// <summary>
		/// Accepts this serializer's own tag or any tag registered by a derived class.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		/// <summary>
		/// Accepts derived tags only, so the plain productHasViews tag yields null here; the result
		/// is cast to ElementLink.
		/// </summary>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				// Example: with tag "productHasViews" and derivedTypesOnly false, a
				// ProductHasViews is created directly. With derivedTypesOnly true, the same tag
				// goes to the derived table and matches only if a descendant's serializer
				// registered it.
				if (!derivedTypesOnly && string.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// ProductHasViews expects only the tag name of the serializer, otherwise it
					// is trying to call the wrong derived class serializer. This ensures we
					// call the derived class serializer.
					if (this.derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClasses != null);

					// Is it a derived class we do not directly serialize and do we have their serializer?
					DomainClassInfo derivedClassInfo = null;
					// An unknown tag leaves instance null, which callers treat as not recognized;
					// nothing here moves the reader.
					if (this.derivedClasses.TryGetValue(tagName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// The cast is needed because the protected CreateInstance can be called
						// only through an expression of this class type or a subclass.
						ProductHasViewsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ProductHasViewsSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						instance = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return instance;
		}
		/// <summary>
		/// Both roles get placeholder assignments, so the link exists before either role player is
		/// known; ReadTargetRolePlayer later sets the View role on it.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new ProductHasViews(partition, new RoleAssignment[]{
                 RoleAssignment.CreatePlaceholderRoleAssignment(ProductHasViews.ProductDomainRoleId),
                 RoleAssignment.CreatePlaceholderRoleAssignment(ProductHasViews.ViewDomainRoleId)});
		}
		/// <summary>
		/// Walks every descendant of ProductHasViews. Abstract classes are left out because they
		/// cannot be instantiated, and so are descendants with no serializer or an empty tag. A
		/// duplicate tag trips the assert in debug builds and makes Dictionary.Add throw
		/// ArgumentException otherwise.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);
			// The current-culture comparer matches the string.Compare in
			// InternalTryCreateInstance, so the direct tag check and the table lookup judge tags
			// the same way.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo relationshipDomainClass = domainDataDirectory.GetDomainClass(ProductHasViews.DomainClassId);
			Debug.Assert(relationshipDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDerivedClasses = relationshipDomainClass.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo current in allDerivedClasses)
				{
					Type implementationType = current.ImplementationClass;
					if (!implementationType.IsAbstract)
					{
						DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(current.Id);
						if (derivedSerializer != null)
						{
							string xmlTagName = derivedSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								Debug.Assert(!this.derivedClasses.ContainsKey(xmlTagName));
								this.derivedClasses.Add(xmlTagName, current);
							}
						}
					}
				}
			}
		}

		#endregion

        #region Moniker Create Methods
		/// <summary>
		/// Uses the same dispatch as InternalTryCreateInstance, but for moniker elements under a
		/// source role player.
		/// </summary>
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

			Moniker instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string monikerTagName = reader.LocalName;
				// A match with this class's own moniker tag goes to CreateMonikerInstance, which
				// throws NotSupportedException for ProductHasViews itself.
				if (string.Compare(monikerTagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Ensure we call the derived class serializer.
					if (this.derivedClassMonikers == null)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClassMonikers != null);

					// Is it a derived class we do not directly serialize and do we have their serializer?
					DomainClassInfo derivedClassInfo = null;
					if (this.derivedClassMonikers.TryGetValue(monikerTagName, out derivedClassInfo) && derivedClassInfo != null)
					{
						ProductHasViewsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ProductHasViewsSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						instance = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return instance;
		}
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new NotSupportedException();
		}
		/// <summary>
		/// Unlike the instance table, this table does not skip abstract descendants; it requires
		/// only a serializer and a non-empty moniker tag.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo relationshipDomainClass = domainDataDirectory.GetDomainClass(ProductHasViews.DomainClassId);
			Debug.Assert(relationshipDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDerivedClasses = relationshipDomainClass.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo current in allDerivedClasses)
				{
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(current.Id);
					if (derivedSerializer != null)
					{
						string derivedMonikerTagName = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedMonikerTagName))
						{
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(derivedMonikerTagName));
							this.derivedClassMonikers.Add(derivedMonikerTagName, current);
						}
					}
				}
			}
		}

		#endregion

		#region Write Methods
		/// <summary>
		/// Writes nothing to the writer and only records a cannot-monikerize message in the
		/// context.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Monikers cannot be created for ProductHasViews relationship.
			ProductStateStoreSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ProductHasViews");
		}
		/// <summary>
		/// Full-form writing of this relationship is not supported, so callers get
		/// NotSupportedException.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new NotSupportedException();
		}
		/// <summary>
		/// Both write overrides pass straight to the base implementations.
		/// </summary>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}
		#endregion

		#region Miscellaneous Methods
		/// <summary>
		/// The link has no name of its own, so its qualified name is the Product role player's, as
		/// computed by that player's serializer. Without a Product, the result is an empty string.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			ProductHasViews link = element as ProductHasViews;
			Debug.Assert(link != null, "Expecting an instance of ProductHasViews!");
			ModelElement sourceRolePlayer = link.Product;
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				Debug.Assert(sourceSerializer != null,
					"Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return sourceSerializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}
			return string.Empty;
		}
		/// <summary>
		/// Resolved the same way as CalculateQualifiedName, through the Product role player's
		/// serializer, and empty when there is no Product.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			ProductHasViews link = element as ProductHasViews;
			Debug.Assert(link != null, "Expecting an instance of ProductHasViews!");
			ModelElement sourceRolePlayer = link.Product;
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer sourceSerializer =
					directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				Debug.Assert(sourceSerializer != null,
					"Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return sourceSerializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}
			return string.Empty;
		}
		/// <summary>
		/// Reports false, so no id attribute is expected for this link.
		/// </summary>
		public override bool SerializesId
		{
			get { return false; }
		}
		/// <summary>
		/// Reports false, so this relationship does not use the full serialization form.
		/// </summary>
		public override bool UsesFullForm
		{
			get { return false; }
		}
		#endregion
	}
}
