namespace ZalveVex.Runtime.Schema
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Globalization;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// Deserializes an instance of ElementHasExtensionPoints class.
	/// </summary>
	internal class ElementHasExtensionPointsSerializer : DomainRelationshipXmlSerializer
	{
		#region Fields

		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion

		#region ElementHasExtensionPointsSerializer

		/// <summary>
		/// Creates a custom deserializer for ElementHasExtensionPoints.
		/// </summary>
		public ElementHasExtensionPointsSerializer()
		{

		}

		#endregion
		/// <summary>
		/// Resets serializer cache.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		#region Constants
		/// <summary>
		/// XML element tag name for the ElementHasExtensionPoints.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "childExtensionPoint"; }
		}

		/// <summary>
		/// Moniker tag name for the ElementHasExtensionPoints.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "elementHasExtensionPointsMoniker"; }
		}

		/// <summary>
		/// Element ID  attribute name for ElementHasExtensionPoints.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "Id"; }
		}

		#endregion

		#region Read
		/// <summary>
		/// Read an xml element into a new ElementHasExtensionPoints instance.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ElementHasExtensionPoints instance to read state into.</param>
		/// <param name="reader">XmlReader</param>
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
            // Attributes are read first; a failure here leaves the context failed, so no child
            // element is read and the reader only skips to the end of this element.
            ReadPropertiesFromAttributes(serializationContext, element, reader);
            if (!serializationContext.Result.Failed)
            {
                // An empty childExtensionPoint element has no room for the child extension point,
                // so the link is reported as dangling instead of being read.
                if (!reader.IsEmptyElement)
                {
                    SerializationUtilities.SkipToFirstChild(reader);
                    // Extensions are read before the target role player, so any extension elements
                    // must come first inside the link element in the file.
                    PatternModelSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					// The child extension point must be the first element after the extensions;
					// the loop below only sees what follows it.
					this.ReadTargetRolePlayer(serializationContext, element, reader);
                    // Each pass either consumes known elements or skips one unknown element, so
                    // the loop always moves forward and ends at the end tag, at end of file, or on
                    // failure.
                    while (
                        (!serializationContext.Result.Failed) &&
                        (!reader.EOF) &&
                        (reader.NodeType == XmlNodeType.Element))
                    {
                        this.ReadElements(serializationContext, element, reader);
                        if ((!serializationContext.Result.Failed) &&
                            (!reader.EOF) &&
                            (reader.NodeType == XmlNodeType.Element))
                        {
                            // Unknown elements are reported and skipped rather than failing the
                            // read, so extra content in the file does not stop the rest of the
                            // model from loading.
                            PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                            SerializationUtilities.Skip(reader);  // Forward progress!
                        }
                    } // end of while
                }
                else
                {
                    PatternModelSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ElementHasExtensionPoints");
                }
            }
            // This runs whether or not reading failed, so the reader is always left past this link
            // element and the caller can go on with its siblings.
            SerializationUtilities.Skip(reader);  // Skip past the "end element"

		}  // end of Read
		/// <summary>
		/// Try to read the target role of the relationship from Xml.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ElementHasExtensionPoints instance to read state into.</param>
		/// <param name="reader">XmlReader</param>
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

			ModelElement childElement = null;
			// Every child is created through the ExtensionPointSchema serializer, so its
			// TryCreateInstance decides which tags are accepted as a child, including derived
			// tags.
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(ExtensionPointSchema.DomainClassId);
			Debug.Assert(serializer != null, "Cannot find serializer for ExtensionPointSchema!");
			while (
				(!serializationContext.Result.Failed) &&
				(!reader.EOF) &&
				(reader.NodeType == XmlNodeType.Element))
			{
				// A null result means this tag is not an extension point; the element is skipped
				// and the next sibling is tried.
				childElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition);  // Not found -> null
				if (childElement != null)
				{
					// The child role is set before the child is read, so the child's own read
					// already sees it attached to this link.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ElementHasExtensionPoints.ChildElementDomainRoleId, childElement);  // Set the role player

					// Read new element
					DomainClassXmlSerializer roleSerializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
					Debug.Assert(roleSerializer != null, "Cannot find serializer for " + childElement.GetDomainClass().Name + "!");
					roleSerializer.Read(serializationContext, childElement, reader);
					// Only the first matching child is taken; any later elements are left for the
					// caller's loop.
					break;
				}
				PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);  // Forward progress!
			}
			// Reached when no element matched before the loop ended, such as when only unknown
			// elements were present or the context failed.
			if (childElement == null)
			{
				PatternModelSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ElementHasExtensionPoints");
			}
		}
		/// <summary>
		/// Read all properties serialized as XmlAttributes.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ElementHasExtensionPoints instance to read state into.</param>
		/// <param name="reader">XmlReader</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			ElementHasExtensionPoints link = element as ElementHasExtensionPoints;
			Debug.Assert(link != null, "Expecting an instance of ElementHasExtensionPoints");
			if (!serializationContext.Result.Failed)
			{
				// A missing attribute gives null and leaves the link's current value in place; a
				// value that cannot be parsed is reported and ignored, not treated as an error.
				string attribValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "cardinality");
				if (attribValue != null)
				{
					Cardinality val;
					if (SerializationUtilities.TryGetValue<Cardinality>(serializationContext, attribValue, out val))
					{
						link.Cardinality = val;
					}
					else
					{
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "cardinality", typeof(Cardinality), attribValue);
					}
				}
			}
			// Each attribute is read only while the context has not failed, so the first failure
			// stops the rest from being read.
			if (!serializationContext.Result.Failed)
			{
				string attribValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "orderGroup");
				if (attribValue != null)
				{
					int val;
					if (SerializationUtilities.TryGetValue<int>(serializationContext, attribValue, out val))
					{
						link.OrderGroup = val;
					}
					else
					{
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "orderGroup", typeof(int), attribValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string attribValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "orderGroupComparerTypeName");
				if (attribValue != null)
				{
					string val;
					if (SerializationUtilities.TryGetValue<string>(serializationContext, attribValue, out val))
					{
						link.OrderGroupComparerTypeName = val;
					}
					else
					{
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "orderGroupComparerTypeName", typeof(string), attribValue);
					}
				}
			}
		} // end of ReadPropertiesFromAttributes
		/// <summary>
		/// Read all child xml elements
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ElementHasExtensionPoints instance to read state into.</param>
		/// <param name="reader">XmlReader</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		} // end of ReadElements
		#endregion
		#region TryCreateInstance
		/// <summary>
		/// Try to create a new instance according to the contents of an xml element.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader</param>
		/// <param name="partition">Target partition</param>
		/// <returns>A new model element instance, or null</returns>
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

			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);

		}  // end of TryCreateInstance
		/// <summary>
		/// Try to create a new derived instance according to the contents of an xml element.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader</param>
		/// <param name="partition">Target partition</param>
		/// <returns>A new link instance, or null</returns>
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
			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;

		}  // end of TryCreateDerivedInstance
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement retVal = null;
			if ((!serializationContext.Result.Failed) &&
				(!reader.EOF) &&
				(reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				// The plain tag is matched only when non-derived instances are allowed;
				// TryCreateDerivedInstance always goes to the derived table.
				if (!derivedTypesOnly &&
					(0 == string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture)))
				{
					retVal = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The lookup table is built lazily on first use and cached until Reset clears
					// it.
					if (this.derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClasses != null);
					DomainClassInfo derivedClass = null;
					if (this.derivedClasses.TryGetValue(localName, out derivedClass) &&
						derivedClass != (DomainClassInfo)null)
					{
						// The derived class's serializer creates the instance, so a derived
						// relationship gets its own class and not the base link class.
						ElementHasExtensionPointsSerializer domainClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ElementHasExtensionPointsSerializer;
						Debug.Assert(domainClassSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						retVal = domainClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return retVal;
		}  // end of InternalTryCreateInstance
		/// <summary>
		/// Create a new instance of ElementHasExtensionPoints class.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader</param>
		/// <param name="partition">Target partition</param>
		/// <returns>ElementHasExtensionPoints instance on successful creation, null on failure.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			string id = reader.GetAttribute("Id");
			Guid guid;
			ModelElement retVal;
			try
			{
				// A missing or empty Id is not an error; a new Guid is made and a MissingId
				// message records it, so each load of such a file gives the link a different Id.
				if (string.IsNullOrEmpty(id))
				{
					guid = Guid.NewGuid();
					PatternModelSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, guid);
				}
				else
				{
					// A malformed Id throws FormatException or OverflowException here; it is
					// reported as an invalid value and null is returned instead of a link.
					guid = new Guid(id);
				}
				// Both role players start as placeholders; the child is set later by
				// ReadTargetRolePlayer, and the parent is left to the framework.
				retVal = new ElementHasExtensionPoints(partition, new RoleAssignment[] { RoleAssignment.CreatePlaceholderRoleAssignment(ElementHasExtensionPoints.ParentElementDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(ElementHasExtensionPoints.ChildElementDomainRoleId) }, new PropertyAssignment(ElementFactory.IdPropertyAssignment, guid));
			}
			catch (ArgumentNullException)
			{
				PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
				retVal = null;
			}
			catch (FormatException)
			{
				PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
				retVal = null;
			}
			catch (OverflowException)
			{
				PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
				retVal = null;
			}
			return retVal;
		}  // end of ElementHasExtensionPoints CreateInstance

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);
			// Keys are XML tag names, and each maps to the domain class that the tag creates.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo topDomainClass = domainDataDirectory.GetDomainClass(ElementHasExtensionPoints.DomainClassId);
			Debug.Assert(topDomainClass != (DomainClassInfo)null, "Cannot find DomainClassInfo for ModelRoot!");
			// Walk down the descendants of this class and find those that are non-abstract
			ReadOnlyCollection<DomainClassInfo> descendants = topDomainClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo descendant in descendants)
				{
					Type descendantType = descendant.ImplementationClass;
					// Abstract classes are left out because no instance can be made from their
					// tag.
					if (!descendantType.IsAbstract)
					{
						DomainClassXmlSerializer domainClassSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (domainClassSerializer != null)
						{
							string descendantXmlTag = domainClassSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(descendantXmlTag))
							{
								// Two concrete descendants with the same tag name would make Add
								// throw, so tag names must be unique in this hierarchy.
								Debug.Assert(!this.derivedClasses.ContainsKey(descendantXmlTag));
								this.derivedClasses.Add(descendantXmlTag, descendant);
							}
						}
					}
					else
					{
						// Can't directly create instances of the abstract class
					}
				}
			}
		}  // end of ConstructDerivedClassesLookupTable
		#endregion
		#region TryCreateMonikerInstance
		/// <summary>
		/// Try to create a new moniker instance according to the contents of an xml element.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader</param>
		/// <param name="sourceRolePlayer">The element that is related to the element being deserialized by the role that the
		///  moniker being deserialized plays in the relationship.</param>
		/// <param name="relDomainClassId">The identifier of the relationship being deserialized.</param>
		/// <param name="partition">Target partition.</param>
		/// <returns>A new moniker instance, or null</returns>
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
			if ((!serializationContext.Result.Failed) &&
				(!reader.EOF) &&
				(reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				if (0 == string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture))
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Like the class table, built on first use and dropped by Reset.
					if (this.derivedClassMonikers == null)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClassMonikers != null);
					DomainClassInfo derivedClass = null;
					if (this.derivedClassMonikers.TryGetValue(localName, out derivedClass) &&
						derivedClass != (DomainClassInfo)null)
					{
						ElementHasExtensionPointsSerializer domainClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ElementHasExtensionPointsSerializer;
						Debug.Assert(domainClassSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						moniker = domainClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}  // end of TryCreateMonikerInstance
		/// <summary>
		/// Create a new moniker instance of ElementHasExtensionPoints class.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader</param>
		/// <param name="sourceRolePlayer">The element that is related to the element being deserialized by the role that the
		///  moniker being deserialized plays in the relationship.</param>
		/// <param name="relDomainClassId">The identifier of the relationship being deserialized.</param>
		/// <param name="partition">Target partition.</param>
		/// <returns>ElementHasExtensionPoints moniker instance on successful creation, null on failure.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// An empty Id is treated the same as a missing one: it is reported, and no moniker is
			// created.
			string attrValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			if (string.IsNullOrEmpty(attrValue))
			{
				PatternModelSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			Moniker moniker;
			try
			{
				// Parsing and rewriting in the "D" format normalizes the key, so differently
				// written forms of one Guid resolve to the same element.
				Guid guid = new Guid(attrValue);
				attrValue = guid.ToString("D", CultureInfo.CurrentCulture);
				moniker = new Moniker(
					new MonikerKey(
						attrValue,   // foreign element moniker
						relDomainClassId,   // relationship domain class Id
						ElementHasExtensionPoints.DomainClassId,   // target element domain class id
						partition.Store), partition.Store);  // moniker immediately resolved during deserialization
				// Location, line and column are stored so that an unresolved moniker can be
				// reported at its place in the file.
				moniker.Location = serializationContext.Location;
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
			}
			catch (FormatException)
			{
				PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), attrValue);
				moniker = null;
			}
			catch (OverflowException)
			{
				PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), attrValue);
				moniker = null;
			}
			return moniker;
		}  // end of CreateMonikerInstance

		/// <summary>
		/// Unlike the class table, abstract classes are kept here, because a moniker only refers to
		/// an element and does not create one.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo topDomainClass = domainDataDirectory.GetDomainClass(ElementHasExtensionPoints.DomainClassId);
			Debug.Assert(topDomainClass != (DomainClassInfo)null, "Cannot find DomainClassInfo for ModelRoot!");
			// Walk down the descendants of this class - including this class
			ReadOnlyCollection<DomainClassInfo> descendants = topDomainClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo descendant in descendants)
				{
					DomainClassXmlSerializer domainClassSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (domainClassSerializer != null)
					{
						string descendantXmlMonikerTag = domainClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(descendantXmlMonikerTag))
						{
							// Moniker tag names must be unique across the hierarchy, or Add
							// throws.
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(descendantXmlMonikerTag));
							this.derivedClassMonikers.Add(descendantXmlMonikerTag, descendant);
						}
					}
				}
			}
		}  // end of ConstructDerivedClassMonikersLookupTable
		#endregion

		#region WriteMoniker
		/// <summary>
		/// Writes a moniker to XML.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ElementHasExtensionPoints instance to write out as an MSL moniker (a type of reference).</param>
		/// <param name="writer">XmlWriter</param>
		/// <param name="sourceRolePlayer">The element that is related to the element being serialized by the role that the
		///  moniker being serialized plays in the relationship.</param>
		/// <param name="relSerializer">A relationship serializer for writing the moniker. The serializer is created
		///  by calling <see cref="DomainXmlSerializerDirectory.GetSerializer"/> on the directory using the moniker domain class
		///  identifier. The serialization framework calls this method after  determining the correct moniker to use to
		///  serialize the target element. The reason for this indirection is to provide derived relationships a chance
		///  make further changes to the written moniker, such as changing the name of the moniker tag.</param>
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

			// The moniker holds only the link's Id, so it must match what CalculateQualifiedName
			// gives and what CreateMonikerInstance parses.
			string qualifiedName = this.CalculateQualifiedName(serializationContext.Directory, element);
			Debug.Assert(!string.IsNullOrEmpty(qualifiedName));

			writer.WriteStartElement(this.MonikerTagName);
			PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();  // moniker element
		}  // end of WriteMoniker
		#endregion

		#region Write

		/// <summary>
		/// Write a ElementHasExtensionPoints instance to Xml.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ElementHasExtensionPoints instance to be serialized.</param>
		/// <param name="writer">XmlWriter</param>
		/// <param name="rootElementSettings">Additional root element output (and information that cannot be calculated from the root element)</param>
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
			// The namespace and the domain model namespaces are written only when this link is
			// written as a root element with a target namespace.
			if ((rootElementSettings != null) && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			// The dslVersion attribute is written only when root settings with a version are
			// given, using all four version fields.
			if ((rootElementSettings != null) && rootElementSettings.Version != (Version)null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are written only at root level, yet Read always reads them, so a non-root
			// write leaves them out.
			if ((rootElementSettings != null) && !serializationContext.Result.Failed)
			{
				PatternModelSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			ElementHasExtensionPoints link = element as ElementHasExtensionPoints;
			Debug.Assert(link != null, "Expecting an instance of ElementHasExtensionPoints!");
			// The child is written inline, right after the attributes and extensions, which is the
			// order Read expects it in.
			ModelElement childElement = link.ChildElement;
			DomainClassXmlSerializer roleSerializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
			Debug.Assert(roleSerializer != null, "Cannot find serializer for " + childElement.GetDomainClass().Name + "!");
			roleSerializer.Write(serializationContext, childElement, writer);
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}  // end of Write
		/// <summary>
		/// Write all properties serialized as XmlAttributes.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ElementHasExtensionPoints instance to be serialized.</param>
		/// <param name="writer">XmlWriter</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			ElementHasExtensionPoints link = element as ElementHasExtensionPoints;
			Debug.Assert(link != null, "Expecting an instance of ElementHasExtensionPoints");
			if (!serializationContext.Result.Failed)
			{
				Cardinality propValue = link.Cardinality;
				string stringValue = SerializationUtilities.GetString(serializationContext, propValue);
				if (!serializationContext.Result.Failed)
				{
					// OneToOne is the default and is left out unless writing defaults is
					// requested; a missing attribute on read keeps the link's own value.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(stringValue, "OneToOne") != 0)
					{
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "cardinality", stringValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				int propValue = link.OrderGroup;
				string stringValue = SerializationUtilities.GetString(serializationContext, propValue);
				if (!serializationContext.Result.Failed)
				{
					// An order group of 1 is left out the same way, unless default values are
					// requested.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(stringValue, "1") != 0)
					{
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "orderGroup", stringValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string propValue = link.OrderGroupComparerTypeName;
				if (!serializationContext.Result.Failed)
				{
					// Null and empty comparer names are never written, so on read they come back
					// as the link's default.
					if (!string.IsNullOrEmpty(propValue))
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "orderGroupComparerTypeName", propValue);
				}
			}
		}  // end of WritePropertiesAsAttributes
		/// <summary>
		///  Called to write all XML child elements.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ElementHasExtensionPoints instance to be serialized.</param>
		/// <param name="writer">XmlWriter</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}  // end of WriteElements
		#endregion
		#region Calculate names
		/// <summary>
		/// Calculate the qualified name of ElementHasExtensionPoints.
		/// </summary>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">ElementHasExtensionPoints instance to be serialized.</param>
		/// <returns>A non-empty string.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			ElementHasExtensionPoints link = element as ElementHasExtensionPoints;
			Debug.Assert(link != null, "Expecting an instance of ElementHasExtensionPoints!");
			// The qualified name is the link's Id in "D" format, so monikers for this link are
			// never empty.
			return link.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
		}  // end of CalculateQualifiedName
		/// <summary>
		/// Calculate the reference qualifier of ElementHasExtensionPoints. It is the qualifier that will be added when this type of element is referred to.
		///  It is the same as the ModelingDslPackage name by default. The user may change it in the moniker/packagemetadata files and regenerate code.
		/// </summary>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">ElementHasExtensionPoints instance to be serialized.</param>
		/// <returns>A non-empty string.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			// The empty qualifier means references to this link carry no prefix.
			return string.Empty;
		}
		#endregion
		#region Serialization policy
		/// <summary>
		/// Should this element serialize it's id.
		/// </summary>
		/// <value>true</value>
		public override bool SerializesId
		{
			// The Id is always written, because monikers refer to this link by its Id.
			get { return true; }
		}
		/// <summary>
		/// Ignore the full form attribute and define a new behavior.
		/// </summary>
		/// <value>true</value>
		public override bool UsesFullForm
		{
			get { return true; }
		}
		#endregion
	}  // end of ElementHasExtensionPointsSerializer
}  // end of ZalveVex.Runtime.Schema
