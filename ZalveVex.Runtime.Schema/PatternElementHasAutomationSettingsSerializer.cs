namespace ZalveVex.Runtime.Schema
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.CodeDom.Compiler;
	using System.Globalization;
	using System.Xml;
	using System.Drawing.Design;
	using System.Windows.Forms.Design;
	using Microsoft.VisualStudio;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Relationship  PatternElementHasAutomationSettings
	/// </summary>
	internal class PatternElementHasAutomationSettingsSerializer : DomainRelationshipXmlSerializer
	{
		private Dictionary<string,DomainClassInfo> derivedClasses;
		private Dictionary<string,DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// PatternElementHasAutomationSettingsSerializer
		/// </summary>
		public PatternElementHasAutomationSettingsSerializer()
			: base()
		{
		}

		/// <summary>
		/// Reset any state maintained by the serializer, such as any element Ids.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Clearing the cached tag tables forces them to be rebuilt from the directory used by
			// the next load.
			derivedClasses = null;
			derivedClassMonikers = null;
		}

		/// <summary>
		/// Return the XML tag to use to serialize relationships of this class.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get 
			{
				return "patternElementHasAutomationSettings";
			}
		}

		/// <summary>
		/// Return the XML tag for a moniker to use to serialize relationships of this class.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough] get { return "patternElementHasAutomationSettingsMoniker"; }
		}

		/// <summary>
		/// Return the XML attribute name for a moniker of this class.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough] get { return "Id"; }
		}

		/// <summary>
		/// Read serialized data.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelElement being deserialized.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Children are only read when the attributes were read without failure; the final skip
			// below still runs either way.
			if (!serializationContext.Result.Failed)
			{
				// An element with no children cannot carry the target role player, so it is
				// reported as a dangling relationship instead of being read.
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);

					// Read the content of this element
					PatternModelSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					// The target role player must be the first child after any extensions; only
					// elements after it are treated as further content, so reordering these calls
					// would make the target look like an unexpected element.
					ReadTargetRolePlayer(serializationContext, element, reader);
					while ((!serializationContext.Result.Failed) && (!reader.EOF) && (reader.NodeType == XmlNodeType.Element))
					{
						ReadElements(serializationContext, element, reader);
						if ((!serializationContext.Result.Failed) && (!reader.EOF) && (reader.NodeType == XmlNodeType.Element))
						{
							PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					PatternModelSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "PatternElementHasAutomationSettings");
				}
			}
			// Runs on every path, including after a failure or an empty element, so the reader
			// always ends past this relationship's element and the caller's loop can continue with
			// the next sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// ReadTargetRolePlayer
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">PatternElementHasAutomationSettings being deserialized.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			ModelElement rolePlayer = null;
			// The serializer for the base target type is used for creation; the role player's own
			// serializer, possibly for a derived type, does the actual read.
			DomainClassXmlSerializer rolePlayerSerializer = serializationContext.Directory.GetSerializer(AutomationSettingsSchema.DomainClassId);
			Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for AutomationSettingsSchema!");

			while ((!serializationContext.Result.Failed) && (!reader.EOF) && (reader.NodeType == XmlNodeType.Element))
			{
				rolePlayer = rolePlayerSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (rolePlayer != null)
				{
					// The target role player is set before its content is read, so anything read
					// later already sees the link connected.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, PatternElementHasAutomationSettings.AutomationSettingsSchemaDomainRoleId, rolePlayer);
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
					Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
					serializer.Read(serializationContext, rolePlayer, reader);
					// Only the first element that yields a role player is taken; any later
					// elements are left for the caller's loop, which reports them as unexpected.
					break;
				}
				else
				{
					PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					// Elements before the target that this serializer cannot create are reported
					// and skipped one at a time, so a stray element does not stop the search for
					// the role player.
					SerializationUtilities.Skip(reader);
				}
			}
			// Reached when the loop ends without a role player, either because no child element
			// could be created or because reading stopped on a failure or end of input.
			if (rolePlayer == null)
			{
				PatternModelSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "PatternElementHasAutomationSettings");
			}
		}

		/// <summary>
		/// Read any attributes whose values need to be made into properties of the element.
		/// Note: In the default generated serializer, this method is called before any
		/// elements are created. Normally element Ids should be read in here and used when
		/// creating the new element.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">PatternElementHasAutomationSettings being deserialized.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}
		
		/// <summary>
		/// Read any elements contained by the element.
		/// Note: Target roles are deserialized separately in ReadTargetRolePlayer().
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">PatternElementHasAutomationSettings being deserialized.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}
		
		/// <summary>
		/// Create an element from serialized data.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		/// <param name="partition">Partition to create element in.</param>
		/// <returns>ModelElement created from serialized data.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Create an element from serialized data.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to read serialization stream from.</param>
		/// <param name="partition">Partition to create element in.</param>
		/// <returns>ModelElement created from serialized data.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Create an element from serialized data, possibly from derived class.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		/// <param name="partition">Partition to create element in.</param>
		/// <param name="derivedTypesOnly">If true, then only derived types (not this type) will be created.</param>
		/// <returns>ModelElement created from serialized data.</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null; // Element being instantiated.
			if ((!serializationContext.Result.Failed) && (!reader.EOF) && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				bool isXmlTagName = string.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0;
				// With derivedTypesOnly set, an element carrying this type's own tag is never
				// created here; only tags registered for descendant types are honored.
				if (!derivedTypesOnly && isXmlTagName)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The lookup table is built lazily on first need and cleared again by Reset,
					// so each load sees the serializers registered in its directory.
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Debug.Assert(derivedClasses != null);
					DomainClassInfo derivedElementClass = null;
					// A tag that matches neither this type nor any derived type returns null,
					// which callers treat as an unexpected element.
					if (derivedClasses.TryGetValue(localName, out derivedElementClass) && (derivedElementClass != null))
					{
						PatternElementHasAutomationSettingsSerializer serializer = serializationContext.Directory.GetSerializer(derivedElementClass.Id) as PatternElementHasAutomationSettingsSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for "+derivedElementClass.Name+"!");
						// The derived type's own serializer creates the instance, so its tag name
						// and Id handling apply instead of this class's.
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		
		/// <summary>
		/// Create an element from serialized data.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		/// <param name="partition">Partition to create element in.</param>
		/// <returns>ModelElement created from serialized data.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			string id = reader.GetAttribute("Id");
			Guid newId;
			try
			{
				if (string.IsNullOrEmpty(id))
				{
					// A missing Id does not stop loading; a fresh Guid is used and the generated
					// value is reported so the file can be corrected.
					newId = Guid.NewGuid();
					PatternModelSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, newId);
				}
				else
				{
					newId = new Guid(id);
				}

				// Both role players are placeholders here and are filled in later, the target from
				// the nested element in ReadTargetRolePlayer, so the link exists before its ends
				// are known.
				return new PatternElementHasAutomationSettings(partition, new RoleAssignment[]
					{
						RoleAssignment.CreatePlaceholderRoleAssignment(PatternElementHasAutomationSettings.PatternElementSchemaDomainRoleId),
					RoleAssignment.CreatePlaceholderRoleAssignment(PatternElementHasAutomationSettings.AutomationSettingsSchemaDomainRoleId)
					}, new PropertyAssignment[]
					{
						new PropertyAssignment(ElementFactory.IdPropertyAssignment, newId)
					});
			}
			catch (ArgumentNullException)
			{
				// Each invalid Id is reported and null is returned, leaving the caller to carry on
				// without this link rather than aborting the whole load.
				PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
			}
			catch (FormatException)
			{
				PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
			}
			catch (OverflowException)
			{
				PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), id);
			}
			return null;
		}
		
		/// <summary>
		/// Create the derived class XmlTagName lookup table.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			// Tag lookups compare with the current culture, matching the comparison used when
			// checking this type's own tag name.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo baseDomainClassInfo = domainDataDirectory.GetDomainClass(PatternElementHasAutomationSettings.DomainClassId);
			Debug.Assert(baseDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = baseDomainClassInfo.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo domainClass in allDerivedClasses)
				{
					Type elementType = domainClass.ImplementationClass;
					// Abstract descendants cannot be instantiated, so their tags are left out; the
					// moniker table below keeps them because a moniker only names an Id.
					if(!elementType.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id);
						if (serializer != null)
						{
							string localName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(localName))
							{
								// Two derived types sharing a tag would make Add throw; the assert
								// surfaces this earlier in debug builds.
								Debug.Assert(!derivedClasses.ContainsKey(localName));
								derivedClasses.Add(localName, domainClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Create a moniker from serialized data.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to read moniker data from.</param>
		/// <param name="sourceRolePlayer">Source role player for the moniker.</param>
		/// <param name="relDomainClassId">DomainClassId for the relationship to be created with the moniker.</param>
		/// <param name="partition">New partition for the moniker.</param>
		/// <returns>Moniker for an element of this type.</returns>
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

			Moniker moniker = null; // Moniker for element being instantiated.
			if ((!serializationContext.Result.Failed) && (!reader.EOF) && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				bool isXmlTagName = string.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0;
				if (isXmlTagName)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo derivedElementClass = null;
					// A moniker tag that matches no known type is ignored and null is returned.
					if (derivedClassMonikers.TryGetValue(localName, out derivedElementClass) && (derivedElementClass != null))
					{
						PatternElementHasAutomationSettingsSerializer serializer = serializationContext.Directory.GetSerializer(derivedElementClass.Id) as PatternElementHasAutomationSettingsSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for "+derivedElementClass.Name+"!");
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Create a moniker from serialized data.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to read moniker data from.</param>
		/// <param name="sourceRolePlayer">Source role player for the moniker.</param>
		/// <param name="relDomainClassId">DomainClassId for the relationship to be created with the moniker.</param>
		/// <param name="partition">New partition for the moniker.</param>
		/// <returns>Moniker for an element of this type.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The Id is read through the helper rather than directly from the reader, so any
			// attribute handling it applies is kept for references as well.
			string id = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			if (string.IsNullOrEmpty(id))
			{
				// An empty or missing Id yields no moniker rather than a reference to an unknown
				// element.
				PatternModelSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			else
			{
				try
				{
					Guid guid = new Guid(id);
					// The reference is normalized to the "D" Guid form so it matches the key
					// written by CalculateQualifiedName, for example upper-case or braced input
					// still resolves to the same link.
					id = guid.ToString("D", CultureInfo.CurrentCulture);
					Moniker result = new Moniker(new MonikerKey(id, relDomainClassId, PatternElementHasAutomationSettings.DomainClassId, partition.Store), partition.Store);
					// Location, line and column are kept so an unresolved reference can later be
					// reported at its place in the file; line details exist only when the reader
					// supplies IXmlLineInfo.
					result.Location = serializationContext.Location;

					IXmlLineInfo lineInfo = reader as IXmlLineInfo;
					if (lineInfo != null)
					{
						result.Line = lineInfo.LineNumber;
						result.Column = lineInfo.LinePosition;
					}
					return result;
				}
				catch (FormatException)
				{
					// Only format and overflow errors are caught here, because id was checked for
					// null and empty above.
					PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), id);
					return null;
				}
				catch (OverflowException)
				{
					PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), id);
					return null;
				}
			}
		}
		
		/// <summary>
		/// Create the derived class Moniker lookup table.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo baseDomainClassInfo = domainDataDirectory.GetDomainClass(PatternElementHasAutomationSettings.DomainClassId);
			Debug.Assert(baseDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = baseDomainClassInfo.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo domainClass in allDerivedClasses)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id);
					if (serializer != null)
					{
						string localName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(localName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(localName));
							derivedClassMonikers.Add(localName, domainClass);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Write moniker for element.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelElement being serialized.</param>
		/// <param name="writer">XmlWriter to write moniker to.</param>
		/// <param name="sourceRolePlayer">Source role player for this element.</param>
		/// <param name="relSerializer">Relationship serializer providing access to any additional root serializers.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(relSerializer != null);
			if (relSerializer == null) throw new ArgumentNullException("relSerializer");

			// The written Id is the link's own Guid in "D" form, the same form
			// CreateMonikerInstance builds when reading, so a saved reference resolves back to
			// this link.
			string qualifiedName = CalculateQualifiedName(serializationContext.Directory, element);
			Debug.Assert(!string.IsNullOrEmpty(qualifiedName));
			writer.WriteStartElement(MonikerTagName);
			PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, qualifiedName);

			writer.WriteEndElement();
			return;
		}
		
		/// <summary>
		/// Write content for a ModelElement.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelElement being serialized.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		/// <param name="rootElementSettings">Settings for writing this relationship as a root element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Relationships can not be serialized as root level elements
			throw new NotSupportedException();
		}

		/// <summary>
		/// Write meta data associated with this relationship to serialized data.
		/// </summary>
		/// <remarks>
		///   Unlike WriteAttributes, this method handles the complete existence
		///   of the indicated element. It is responsible for starting and ending
		///   the element if necessary.
		/// </remarks>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelElement being serialized.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
		
		/// <summary>
		/// Write all embedded elements associated with this element to serialized data.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelElement being serialized.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}
		
		/// <summary>
		/// Calculate a lookup string for the element, its start is used during deserialization to find a moniker
		/// to an element that has already been deserialized.
		/// </summary>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">ModelElement being serialized.</param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			PatternElementHasAutomationSettings typedElement = element as PatternElementHasAutomationSettings;
			Debug.Assert(typedElement != null, "Expecting an instance of PatternElementHasAutomationSettings!");
			// The whole qualified name is the link's Guid; with an empty qualifier all links share
			// one moniker namespace, so Ids must be unique across them.
			return typedElement.Id.ToString("D", CultureInfo.CurrentCulture);
		}
		
		/// <summary>
		/// Return the qualifier for a moniker that refers to the specified element.
		/// The qualifier defines possible moniker namespaces. Monikers in the same
		/// namespace must be unique. Monikers in different namespaces can have the
		/// same value.
		/// </summary>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">ModelElement to qualify.</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			// An empty qualifier places every reference to this relationship in a single
			// namespace.
			return string.Empty;
		}

		/// <summary>
		/// Flag the relationship serializer to determine if PatternElementHasAutomationSettings will be serialized as an element with an Id attribute.
		/// </summary>
		public override bool SerializesId
		{
			// Links are written with an Id attribute, which is what allows references to them
			// through monikers.
			get { return true; }
		}

		/// <summary>
		/// Flag the relationship serializer to determine if the PatternElementHasAutomationSettings Xml serialization uses the the full XmlTagName/Write method.
		/// </summary>
		public override bool UsesFullForm
		{
			// The short form is used, so the link is written inside its source element rather than
			// through the full Write method, which throws.
			get { return false; }
		}
	}
}
