using System;
using System.Diagnostics;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using System.Security.Permissions;
using System.Collections.Generic;

using ZalveVex.Runtime.Schema;
using System.Collections.ObjectModel;



namespace ZalveVex.Runtime.Schema
{
	/// <summary>
	/// Xml serializer for ViewHasElements
	/// </summary>
	internal class ViewHasElementsSerializer : DomainRelationshipXmlSerializer
	{
		#region Data Members

		/// <summary>
		/// Dictionary from XmlTagNames to DomainClassInfos for classes
		/// derived from the properties bag class
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Dictionary from MonikerTagNames to DomainClassInfos for classes
		/// derived from the properties bag class
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion

		#region Constructor

		/// <summary>
		/// ViewHasElementsSerializer Constructor
		/// </summary>
		public ViewHasElementsSerializer()
		{
		}

		/// <summary>
		/// Class Reset
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Clearing both lookup tables makes them be rebuilt from the directory used by the
			// next serialization, instead of reusing tables from an earlier one.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		#endregion

		#region Read members

		/// <summary>
		/// SerializationLocalName for this element (Relationship)
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "elements"; }
		}

		/// <summary>
		/// SerializationLocalName for this element (Moniker)
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return String.Empty; }
		}

		/// <summary>
		/// SerializationLocalName for the corresponding Moniker Attribute in derived classes
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return String.Empty; }
		}

		/// <summary>
		/// Read this element from xml; called by base
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">element to deserialize into</param>
		/// <param name="reader">xml reader.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Preconditions

			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}

			Debug.Assert(element != null);
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			Debug.Assert(reader != null);
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			#endregion

			// Read attributes (foreign keys) from this element
#pragma warning suppress 56506 // 'serializationContext' cannot be null here
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Children are only read if attribute parsing succeeded; the final Skip below still
			// runs either way, so the reader always leaves this element.
			if (!serializationContext.Result.Failed)
			{
				// Navigate to the first child element
				if (!reader.IsEmptyElement)
				{
					// The target role player must be the first child. Extensions come before it
					// and any remaining children follow it, so this order has to match the order
					// Write produces.
					SerializationUtilities.SkipToFirstChild(reader);

					PatternModelSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

					this.ReadTargetRolePlayer(serializationContext, element, reader);
					// Each pass lets ReadElements consume what it recognises; anything still left
					// on an element node is reported and skipped so the loop always moves forward
					// and cannot spin.
					while (!serializationContext.Result.Failed
						&& !reader.EOF
						&& reader.NodeType == XmlNodeType.Element)
					{
						this.ReadElements(serializationContext, element, reader);

						if (!serializationContext.Result.Failed
							&& !reader.EOF
							&& reader.NodeType == XmlNodeType.Element)
						{
							PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
                    // This relationship is required, but there were no children to represent it.
					PatternModelSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ViewHasElements");
				}
			}
			// Catch for any missed skips
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read in the target role player for this relationship
		/// </summary>
		/// <param name="serializationContext">serialization context</param>
		/// <param name="element">current element</param>
		/// <param name="reader">xml reader</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Preconditions

			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}

			Debug.Assert(element != null);
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			Debug.Assert(reader != null);
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			#endregion

			ModelElement rolePlayer = null;
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(AbstractElementSchema.DomainClassId);
			Debug.Assert(serializer != null, "Cannot find serializer for AbstractElementSchema!");
			// Checks whether concrete descendant instances are in the lookup table.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				rolePlayer = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (rolePlayer != null)
				{
					// The target role is set before the role player's own content is read, so the
					// link is complete while that content is being parsed.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ViewHasElements.AbstractElementSchemaDomainRoleId, rolePlayer);

					DomainClassXmlSerializer typeSerializer = serializationContext.Directory.GetSerializer(
#pragma warning suppress 56506 // rolePlayer cannot be null here
						rolePlayer.GetDomainClass().Id);
					Debug.Assert(typeSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
					typeSerializer.Read(serializationContext, rolePlayer, reader);
					// Only the first recognised child becomes the target; later children are left
					// for the caller's loop.
					break;
				}
				// It's not recognised
				PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}
			// A null here means no child matched a known element type, including the case of no
			// children at all.
			if (rolePlayer == null)
			{
				PatternModelSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ViewHasElements");
			}
		}

		/// <summary>
		/// Reads properties from attributes for this element.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">element to deserialize into</param>
		/// <param name="reader">xml reader.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			ViewHasElements instance = element as ViewHasElements;
			Debug.Assert(instance != null, "Expecting an instance of ViewHasElements");


			// Cardinality
			if (!serializationContext.Result.Failed)
			{
				// Each attribute is optional; when it is absent the property keeps the value it
				// was created with. An unparsable value is reported as ignored rather than failing
				// the whole read.
				string serializedValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "cardinality");
				if (serializedValue != null)
				{
					Cardinality cardinalityValue;
					if (SerializationUtilities.TryGetValue<Cardinality>(serializationContext, serializedValue, out cardinalityValue))
					{
						instance.Cardinality = cardinalityValue;
					}
					else
					{
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "cardinality", typeof(Cardinality), serializedValue);
					}
				}
			}
			// AutoCreate
			if (!serializationContext.Result.Failed)
			{
				string serializedValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "autoCreate");
				if (serializedValue != null)
				{
					Boolean autoCreateValue;
					if (SerializationUtilities.TryGetValue<Boolean>(serializationContext, serializedValue, out autoCreateValue))
					{
						instance.AutoCreate = autoCreateValue;
					}
					else
					{
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "autoCreate", typeof(Boolean), serializedValue);
					}
				}
			}
			// AllowAddNew
			if (!serializationContext.Result.Failed)
			{
				string serializedValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "allowAddNew");
				if (serializedValue != null)
				{
					Boolean allowAddNewValue;
					if (SerializationUtilities.TryGetValue<Boolean>(serializationContext, serializedValue, out allowAddNewValue))
					{
						instance.AllowAddNew = allowAddNewValue;
					}
					else
					{
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "allowAddNew", typeof(Boolean), serializedValue);
					}
				}
			}
			// OrderGroup
			if (!serializationContext.Result.Failed)
			{
				string serializedValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "orderGroup");
				if (serializedValue != null)
				{
					Int32 orderGroupValue;
					// orderGroup must parse as an Int32; a value out of range or non-numeric, such
					// as "1.5", is ignored with a message.
					if (SerializationUtilities.TryGetValue<Int32>(serializationContext, serializedValue, out orderGroupValue))
					{
						instance.OrderGroup = orderGroupValue;
					}
					else
					{
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "orderGroup", typeof(Int32), serializedValue);
					}
				}
			}
			// OrderGroupComparerTypeName
			if (!serializationContext.Result.Failed)
			{
				string serializedValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "orderGroupComparerTypeName");
				if (serializedValue != null)
				{
					string orderGroupComparerTypeNameValue;
					if (SerializationUtilities.TryGetValue<string>(serializationContext, serializedValue, out orderGroupComparerTypeNameValue))
					{
						instance.OrderGroupComparerTypeName = orderGroupComparerTypeNameValue;
					}
					else
					{
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "orderGroupComparerTypeName", typeof(string), serializedValue);
					}
				}
			}
		}

				/// <summary>
		/// Read any child elements for this element.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">element to deserialize into</param>
		/// <param name="reader">xml reader.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}

		/// <summary>
		/// Returns an element instance for this element or null
		/// if not a valid element.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">xml reader.</param>
		/// <param name="partition">Partition to deserialize into</param>
		/// <returns>new ModelElement instance or null</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Preconditions

			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}

			Debug.Assert(reader != null);
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			Debug.Assert(partition != null);
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}

			#endregion

			// This call will create a relationship instance.
			return InternalTryCreateInstance(serializationContext, reader, partition, false /* create only */);
	    }

		/// <summary>
		/// Returns a valid ElementLink instance for this object
		/// that is derived from the current serializer or
		/// total failure if not instance of this class can be created.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">xml reader.</param>
		/// <param name="partition">Partition to deserialize into</param>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Preconditions

			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}

			Debug.Assert(reader != null);
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			Debug.Assert(partition != null);
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}

			#endregion

			// Passing true skips the match on this class's own "elements" tag, so only a
			// descendant relationship's tag can produce an instance; a plain "elements" node
			// yields null here.
			return InternalTryCreateInstance(serializationContext, reader, partition, true /* pure only */) as ElementLink;
		}

		/// <summary>
		/// Returns an element instance for this element or null if not a valid element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">XML reader.</param>
		/// <param name="partition">Partition to deserialize into.</param>
		/// <param name="derivedTypesOnly">Determines if we only take the local name match on derived classes.</param>
		/// <returns>The model element instance, or null if not valid instance.</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement retVal = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string nodeLocalName = reader.LocalName;

				// Compare to the XmlTagName for this class before consulting
				// the derived classes Dictionary
				if (!derivedTypesOnly && string.Compare(nodeLocalName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					retVal = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// local name does not match, look in derivations list
					if (derivedClasses == null)
					{
						// The table is built lazily on the first unmatched tag and then reused
						// until Reset clears it.
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					Debug.Assert(this.derivedClasses != null);
					DomainClassInfo domainClassInfo = null;
					// An unknown tag leaves retVal null, which callers treat as "not recognised"
					// rather than as an error.
					if (this.derivedClasses.TryGetValue(nodeLocalName, out domainClassInfo) && domainClassInfo != null)
					{
						ViewHasElementsSerializer instanceSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as ViewHasElementsSerializer;
						Debug.Assert(instanceSerializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
#pragma warning suppress 56506 // serializationContext cannot be null here
						retVal = instanceSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Creates an instance given the classid
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">xml reader.</param>
		/// <param name="partition">Partition to deserialize into</param>
		/// <returns>The model element instance.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both role players start as placeholders; the source role is filled by the enclosing
			// parser and the target role by ReadTargetRolePlayer after this returns, so the link
			// is incomplete until both steps have run.
			RoleAssignment[] propertyAssignments = new RoleAssignment[]
            {
                  RoleAssignment.CreatePlaceholderRoleAssignment(ViewHasElements.ViewSchemaDomainRoleId),
                          RoleAssignment.CreatePlaceholderRoleAssignment(ViewHasElements.AbstractElementSchemaDomainRoleId),
            };
			return new ViewHasElements(partition, propertyAssignments);
		}

		/// <summary>
		/// Constructs a lookup Dictionary for properties derived from
		/// the properties bag class.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="domainDataDirectory">DomainDataDirectory for this serialization</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(
				ViewHasElements.DomainClassId);

			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = domainClass.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo derivedClass in allDerivedClasses)
				{
					Type implClass = derivedClass.ImplementationClass;
					// Abstract descendants are skipped because no instance of them can be created
					// from XML.
					if (!implClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (serializer != null)
						{
							string qualifiedXmlTagName = serializer.XmlTagName;
							// Descendants with an empty tag name cannot be matched by name, so
							// they are left out of the table.
							if (!String.IsNullOrEmpty(qualifiedXmlTagName))
							{
								// Two descendants with the same tag name would make Add throw; the
								// assert flags this earlier in debug builds.
								Debug.Assert(!this.derivedClasses.ContainsKey(qualifiedXmlTagName));
								this.derivedClasses.Add(qualifiedXmlTagName, derivedClass);
							}
						}
					}
				}
			}
		}

		

		/// <summary>
		/// Returns an Moniker instance for this element or null
		/// if not a valid element.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">xml reader.</param>
		/// <param name="sourceRolePlayer">Source Role Player</param>
		/// <param name="relDomainClassId">Relationship DomainClassId</param>
		/// <param name="partition">Partition to deserialize into</param>
		/// <returns>new Moniker instance or null</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Preconditions

			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}

			Debug.Assert(reader != null);
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}

			Debug.Assert(partition != null);
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}

			#endregion

			Moniker retVal = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				String thisLocalName = reader.LocalName;
				// MonikerTagName is empty here, and an XML element always has a non-empty local
				// name, so this branch is never taken for this class; matches can only come from
				// descendants listed in the moniker table.
				if (String.Compare(thisLocalName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					retVal = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (this.derivedClassMonikers == null)
					{
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Debug.Assert(this.derivedClassMonikers != null);
					DomainClassInfo monikerDomainClass = null;
					if (this.derivedClassMonikers.TryGetValue(thisLocalName, out monikerDomainClass) && monikerDomainClass != null)
					{
						ViewHasElementsSerializer monikerSerializer = serializationContext.Directory.GetSerializer(monikerDomainClass.Id) as ViewHasElementsSerializer;
						Debug.Assert(monikerSerializer != null, "Cannot find serializer for " + monikerDomainClass.Name + "!");
						retVal = monikerSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Create an instance of Moniker for this serializer using reader to initialize
		/// the values found in a Moniker element defining an instance.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">xml reader.</param>
		/// <param name="sourceRolePlayer">Source Role Player</param>
		/// <param name="relDomainClassId">Relationship DomainClassId</param>
		/// <param name="partition">Partition to deserialize into</param>
		/// <returns>the newly created Moniker instance</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// This relationship is always written inline and never as a moniker, so creating one
			// from XML is not supported.
			throw new System.NotSupportedException();
		}
		
	/// <summary>
	/// Constructs a lookup Dictionary for monikers derived from
	/// the properties bag class.
	/// </summary>
	/// <param name="serializationContext">SerializationContext</param>
	/// <param name="domainDataDirectory">DomainDataDirectory for this serialization</param>
	private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
	{
		Debug.Assert(this.derivedClassMonikers == null);
		this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

		DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(
			ViewHasElements.DomainClassId);
		Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
		ReadOnlyCollection<DomainClassInfo> allDerivedClasses = domainClass.AllDescendants;
		if (allDerivedClasses != null)
		{
			foreach (DomainClassInfo derivedClass in allDerivedClasses)
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
				if (serializer != null)
				{
					String qualifiedMonikerTagName = serializer.MonikerTagName;
					// Descendants without a moniker tag, including this class itself, are
					// excluded, so the table may be empty.
					if (!String.IsNullOrEmpty(qualifiedMonikerTagName))
					{
						// A repeated moniker tag name would make Add throw; the assert reports it
						// first in debug builds.
						Debug.Assert(!this.derivedClassMonikers.ContainsKey(qualifiedMonikerTagName));
						this.derivedClassMonikers.Add(qualifiedMonikerTagName, derivedClass);
					}
				}
			}
		}
	}

		#endregion

		#region Write Members

		/// <summary>
		/// Write this element to xml if it IsMonikered
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">element to serialize</param>
		/// <param name="writer">xml text writer</param>
		/// <param name="sourceRolePlayer">ModelElement acting
		/// as the source role player for this element</param>
		/// <param name="relSerializer">DomainRelationshipSerializer writing the current relationship</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element,
			XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Cannot write moniker for this element
			PatternModelSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ViewHasElements");
		}

		/// <summary>
		/// Write this element to xml
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">element to serialize</param>
		/// <param name="writer">xml writer</param>
		/// <param name="rootElementSettings">Optional settings for serializing this as the root element of an xml tree.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Preconditions

			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}

			Debug.Assert(element != null);
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			Debug.Assert(writer != null);
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}

			#endregion

			// Write this element as a root serializer if it has root settings
			// specified.
			if (rootElementSettings != null
				&& !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// The namespace declarations are written only when this link is serialized as the
				// document root with a target namespace.
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
#pragma warning suppress 56506 // serializationContext.Directory cannot be null
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			if (rootElementSettings != null
				&& rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}

			// define the dsl namespace and write its attributes for this element.
			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			if (rootElementSettings != null
				&& !serializationContext.Result.Failed)
			{
				// Extensions are written only for root serialization, yet Read always tries to
				// read them, so both sides expect extensions to come before the target role
				// player.
				PatternModelSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			// Write the target role player
			ViewHasElements instance = element as ViewHasElements;
			Debug.Assert(instance != null, "Expecting an instance of ViewHasElements!");
			// The target role player is written unconditionally; if AbstractElementSchema were
			// null, GetDomainClass would throw.
			ModelElement targetElement = instance.AbstractElementSchema;
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			Debug.Assert(targetSerializer != null, "Cannot find serializer for " + targetElement.GetDomainClass().Name + "!");
			targetSerializer.Write(serializationContext, targetElement, writer);

			if (!serializationContext.Result.Failed)
			{
				// Child elements are written after the target, which is the order Read expects.
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Write this element's properties out as attributes.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">source element</param>
		/// <param name="writer">xml writer.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			ViewHasElements instance = element as ViewHasElements;
			Debug.Assert(instance != null, "Expecting an instance of ViewHasElements");
			// Cardinality
			if (!serializationContext.Result.Failed)
			{
				Cardinality valueToWrite = instance.Cardinality;
				string serializedValue = SerializationUtilities.GetString<Cardinality>(serializationContext, instance.Cardinality);
				if (!serializationContext.Result.Failed)
				{
					// The default, which serializes as "OneToOne", is omitted unless the context
					// asks for defaults, so this default must stay the same as the one the
					// property gets on creation or round-trips will change the value.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(serializedValue, "OneToOne") != 0)
					{
						PatternModelSerializationHelper.Instance.WriteAttributeString(
							serializationContext, element, writer, "cardinality", serializedValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				Boolean valueToWrite = instance.AutoCreate;
				string serializedValue = SerializationUtilities.GetString<Boolean>(serializationContext, instance.AutoCreate);
				if (!serializationContext.Result.Failed)
				{
					// A value serializing as "true" is omitted by default, so an absent autoCreate
					// attribute has to be read back as true.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(serializedValue, "true") != 0)
					{
						PatternModelSerializationHelper.Instance.WriteAttributeString(
							serializationContext, element, writer, "autoCreate", serializedValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				Boolean valueToWrite = instance.AllowAddNew;
				string serializedValue = SerializationUtilities.GetString<Boolean>(serializationContext, instance.AllowAddNew);
				if (!serializationContext.Result.Failed)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(serializedValue, "true") != 0)
					{
						PatternModelSerializationHelper.Instance.WriteAttributeString(
							serializationContext, element, writer, "allowAddNew", serializedValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				Int32 valueToWrite = instance.OrderGroup;
				string serializedValue = SerializationUtilities.GetString<Int32>(serializationContext, instance.OrderGroup);
				if (!serializationContext.Result.Failed)
				{
					// An orderGroup of 1 is treated as the default and omitted; 0 or 2 are written
					// out.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(serializedValue, "1") != 0)
					{
						PatternModelSerializationHelper.Instance.WriteAttributeString(
							serializationContext, element, writer, "orderGroup", serializedValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string valueToWrite = instance.OrderGroupComparerTypeName;
				if (!serializationContext.Result.Failed)
				{
					// Null and empty are both omitted, so reading the file back cannot tell them
					// apart.
					if (!String.IsNullOrEmpty(valueToWrite))
						PatternModelSerializationHelper.Instance.WriteAttributeString(
							serializationContext, element, writer, "orderGroupComparerTypeName", valueToWrite);
				}
			}
		}

				/// <summary>
		/// Write this element's children
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">source element</param>
		/// <param name="writer">xml writer.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}

		/// <summary>
		/// Calculate a qualified 'name' for this DomainXmlSerializer
		/// </summary>
		/// <param name="directory">A directory containing all serializers currently serializing</param>
		/// <param name="element">Element for which to calculate qualified name</param>
		/// <returns>string qualified name</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Preconditions

			Debug.Assert(directory != null);
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			Debug.Assert(element != null);
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			#endregion

			ViewHasElements instance = element as ViewHasElements;
			Debug.Assert(instance != null, "Expecting an instance of ViewHasElements!");
			// The qualified name and the moniker qualifier are taken from the view at the source
			// role; with no view the result is an empty string.
			ModelElement rolePlayer = instance.ViewSchema;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(
					rolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
#pragma warning suppress 56506 // directory cannot be null here
				return serializer.CalculateQualifiedName(directory, rolePlayer);
			}
			else
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Calculates a qualifier to disambiguate a Moniker
		/// </summary>
		/// <param name="directory">A directory containing all serializers currently serializing</param>
		/// <param name="element">Element for which to calculate the qualifier</param>
		/// <returns>Qualifier</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Preconditions

			Debug.Assert(directory != null);
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			Debug.Assert(element != null);
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			#endregion

			ViewHasElements instance = element as ViewHasElements;
			Debug.Assert(instance != null, "Expecting an instance of ViewHasElements!");
			ModelElement rolePlayer = instance.ViewSchema;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(
					rolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
#pragma warning suppress 56506 // directory cannot be null here
				return serializer.GetMonikerQualifier(directory, rolePlayer);
			}
			else
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Indicates whether the serializer writes and reads ordinals
		/// for foreign role players.
		/// </summary>
		public override bool SerializesId
		{
			// No ordinals are written for role players; the target is nested inline and the source
			// is implied by its parent element.
			get { return false; }
		}

		/// <summary>
		/// Some domain serializers, such as cascaded, or externalized,
		/// write and read moniker-based references. This method indicates
		/// whether the serializer writes and reads the full reference values.
		/// </summary>
		public override bool UsesFullForm
		{
			get { return true; }
		}

		#endregion
	}
}
