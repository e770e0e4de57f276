using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace ZalveVex.Runtime.Schema
{
	/// <summary>
	/// DomainRelationship XmlSerializer.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated Code.")]
	[SuppressMessage("Microsoft.StyleCop.CSharp.OrderingRules", "SA1204:StaticElementsMustAppearBeforeInstanceElements", Justification = "Generated Code.")]
	internal class PatternElementHasPropertiesSerializer : DomainRelationshipXmlSerializer
	{
		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		public PatternElementHasPropertiesSerializer()
			: base()
		{
		}
		#endregion

		#region Overiddes
		/// <summary>
		/// Resets the serializer.
		/// </summary>
		public override void Reset()
		{
			// Both lookup tables are cleared with the base state so they are rebuilt against the
			// next partition's domain data directory rather than reused from an earlier load.
			base.Reset();
			derivedClasses = null;
			derivedClassMonikers = null;
		}

		/// <summary>
		/// Gets the XmlTagname.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough] get { return "patternElementHasProperties"; }
		}

		/// <summary>
		/// Gets the MonikerTagname.
		/// </summary>
		public override string MonikerTagName
		{
			// An empty moniker tag means this relationship has no moniker form;
			// TryCreateMonikerInstance only matches its own tag when the reader's local name is
			// also empty.
			[DebuggerStepThrough] get { return string.Empty; }
		}

		/// <summary>
		/// Gets the MonikerAttributeName.
		/// </summary>
		public override string MonikerAttributeName
		{
			// Empty for the same reason as the moniker tag: links of this relationship are never
			// written by reference.
			[DebuggerStepThrough] get { return string.Empty; }
		}
		/// <summary>
		/// Reads the element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to read into.</param>
		/// <param name="reader">XmlReader to read from.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code.")]
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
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


			//Read attributes first.
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			//Proceed only if we have no errors.
			if (!serializationContext.Result.Failed)
			{
				//Read the first child, if any.
				if (!reader.IsEmptyElement)
				{
					//Skip to the first child element.
					SerializationUtilities.SkipToFirstChild(reader);
					// Extension data is read before the target role player, so it must appear as
					// the leading child content in the file; reordering these calls would change
					// which child elements are expected first.
					PatternModelSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					//Read target roleplayers first.
					ReadTargetRolePlayer(serializationContext, element, reader);
					// After the target is read, remaining child elements are offered to
					// ReadElements; anything ReadElements leaves on an element node is reported
					// and skipped, so the loop always advances and cannot spin on the same node.
					while (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed
							&& !reader.EOF
							&& XmlNodeType.Element == reader.NodeType)
						{
							//Unexpected reader state.
							PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// Skipping here guarantees progress for each unexpected element even
							// when ReadElements consumes nothing.
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					//Just report an error. No need to mark the relationship as dangling
					//because opposite dangling is not allowed.
					PatternModelSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "PatternElementHasProperties");
				}
			}

			//Make sure that the reader is advanced to the next element.
			SerializationUtilities.Skip(reader);
		}

		/// <summary> 
		/// Reads target role player of the relationship.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">Link element.</param>
		/// <param name="reader">Xml Reader.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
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

			ModelElement rolePlayer = null;

			DomainClassXmlSerializer targetClassSerializer = serializationContext.Directory.GetSerializer(PropertySchema.DomainClassId);
			Debug.Assert(null != targetClassSerializer, "Cannot find serializer for PropertySchema!");

			// Children are tried in document order until one creates a PropertySchema instance;
			// each rejected child is reported as unexpected and skipped, so a file with stray
			// elements still loads its first valid property.
			while (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
			{
				rolePlayer = targetClassSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (null != rolePlayer)
				{
					// The role player is attached before its own content is read, so while
					// PropertySchema's serializer reads its body, the property is already linked
					// to this relationship.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, PatternElementHasProperties.PropertySchemaDomainRoleId, rolePlayer);
					DomainClassXmlSerializer rolePlayerSerializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
					Debug.Assert(null != rolePlayerSerializer, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");

					rolePlayerSerializer.Read(serializationContext, rolePlayer, reader);
					// Only one target is taken per link; any later sibling elements are left for
					// the loop in Read.
					break;
				}
				else
				{
					//Report bad XML error.
					PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}

			// If no child produced a role player the link keeps a placeholder end and only an
			// error is recorded; the relationship is not marked dangling because the opposite end
			// is not allowed to dangle.
			if (null == rolePlayer)
			{
				//Just report an error. No need to mark the relationship as dangling
				//because opposite dangling is not allowed.
				PatternModelSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "PatternElementHasProperties");
			}
		}

		/// <summary>
		/// Reads the emementlink's properties, which are serialized as attributes.
		/// </summary>
		/// <param name="serializationContext">Serializationcontext.</param>
		/// <param name="element">Element to read into.</param>
		/// <param name="reader">XmlReader to read from.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}

		/// <summary>
		/// Reads the emementlink's nested elements.
		/// </summary>
		/// <param name="serializationContext">Serializationcontext.</param>
		/// <param name="element">Element to read into.</param>
		/// <param name="reader">XmlReader to read from.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}

		/// <summary>
		/// Tries to create an element from the reader.
		/// </summary>
		/// <param name="serializationContext">Serializationcontext.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="partition">Partition to create element in.</param>
		/// <returns>Element if successful, else null.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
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
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Tries to create a derived elementlink instance.
		/// </summary>
		/// <param name="serializationContext">Serializationcontext.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="partition">Partition to create element in.</param>
		/// <returns>Element if successful, else null.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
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
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Tries to create an element from the reader.
		/// </summary>
		/// <param name="serializationContext">Serializationcontext.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="partition">Partition to create element in.</param>
		/// <param name="derivedTypesOnly">Whether to create derived type instances only.</param>
		/// <returns>Element if successful, else null.</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext,
			XmlReader reader, Partition partition,
			bool derivedTypesOnly)
		{
			ModelElement ret = null;
			if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
			{
				string name = reader.LocalName;
				if (!derivedTypesOnly
					&& string.Compare(name, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					ret = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Construct a lookup table just in time.
					if (null == this.derivedClasses)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Debug.Assert(null != this.derivedClasses);

					DomainClassInfo derivedClass = null;
					// An unknown tag leaves ret null, which callers such as ReadTargetRolePlayer
					// treat as bad XML and skip; nothing is reported here.
					if (this.derivedClasses.TryGetValue(name, out derivedClass) && null != derivedClass)
					{
						PatternElementHasPropertiesSerializer derivedClassSerializer
							= serializationContext.Directory.GetSerializer(derivedClass.Id)
								as PatternElementHasPropertiesSerializer;
						Debug.Assert(null != derivedClassSerializer, "Cannot find serializer for " + derivedClass.Name + "!");

						// The derived serializer's own CreateInstance is used so that the derived
						// link class is constructed, not this base relationship.
						ret = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Creates an element from the reader.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="partition">Partition to create element in.</param>
		/// <returns>The element that was created.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code.")]
		protected override ModelElement CreateInstance(SerializationContext serializationContext,
			XmlReader reader, Partition partition)
		{
			// Both role players start as placeholders because the link is created before its ends
			// are known; Read later fills the property end from the first child element that
			// PropertySchema's serializer accepts.
			return new PatternElementHasProperties(partition, new RoleAssignment[] {
					RoleAssignment.CreatePlaceholderRoleAssignment(PatternElementHasProperties.PatternElementSchemaDomainRoleId),
					RoleAssignment.CreatePlaceholderRoleAssignment(PatternElementHasProperties.PropertySchemaDomainRoleId) });
		}

		/// <summary>
		/// Construct a lookup table that associates derived class tagname with their corresponding 
		/// serializer instances. This callif for perf where too many repeated lookups are needed.
		/// </summary>
		/// <param name="serializationContext">Serializationcontext.</param>
		/// <param name="domainDataDirectory">Domaindatadirectory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(null == this.derivedClasses);
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(PatternElementHasProperties.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");


			ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = domainClass.AllDescendants;
			if (null != derivedDomainClasses)
			{
				foreach (DomainClassInfo derivedDomainClass in derivedDomainClasses)
				{
					Type derivedClassType = derivedDomainClass.ImplementationClass;
					// Abstract descendants get no entry because they cannot be instantiated from
					// XML.
					if (!derivedClassType.IsAbstract)
					{
						//Get the serializer and use it's xml tag name.
						DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
						if (null != derivedClassSerializer)
						{
							string derivedTagName = derivedClassSerializer.XmlTagName;
							// Serializers with an empty tag name are left out so that an empty
							// local name can never map to a derived class.
							if (!string.IsNullOrEmpty(derivedTagName))
							{
								// Two descendants sharing one tag name would make the Add below
								// throw; the assert flags this earlier in debug builds.
								Debug.Assert(!this.derivedClasses.ContainsKey(derivedTagName));
								this.derivedClasses.Add(derivedTagName, derivedDomainClass);
							}
						}
					}
					else
					{
						//No serializer for abstract classes.
					}
				}
			}
		}

		/// <summary>
		/// Tries to create a moniker from the Xml reader 
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="sourceRolePlayer">Link element.</param>
		/// <param name="relDomainClassId">Id of the relationship.</param>
		/// <param name="partition">Partition in which the moniker has to be created.</param>
		/// <returns>New matching relationship or null if not possible.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext,
			XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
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

			Moniker ret = null;

			if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
			{
				string name = reader.LocalName;
				if (string.Compare(name, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// Reaching this call ends in CreateMonikerInstance, which always throws
					// NotSupportedException.
					ret = this.CreateMonikerInstance(serializationContext, reader,
						sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Construct a lookup table just in time.
					if (null == this.derivedClassMonikers)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Debug.Assert(null != this.derivedClassMonikers);

					DomainClassInfo derivedClass = null;
					if (this.derivedClassMonikers.TryGetValue(name, out derivedClass) && null != derivedClass)
					{
						PatternElementHasPropertiesSerializer derivedClassSerializer
							= serializationContext.Directory.GetSerializer(derivedClass.Id)
								as PatternElementHasPropertiesSerializer;
						Debug.Assert(null != derivedClassSerializer, "Cannot find serializer for " + derivedClass.Name + "!");

						ret = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader,
							sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Creates a moniker instance from the Xml reader 
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="sourceRolePlayer">Link element.</param>
		/// <param name="relDomainClassId">Id of the relationship.</param>
		/// <param name="partition">Partition in which the moniker has to be created.</param>
		/// <returns>New matching relationship or null if not possible.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext,
			XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Links of this relationship are always embedded in full, so a reference to one cannot
			// be resolved.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Construct a lookup table that associates derived moniker tagname with their corresponding 
		/// serializer instances. This callif for perf where too many repeated lookups are needed.
		/// </summary>
		/// <param name="serializationContext">Serializationcontext.</param>
		/// <param name="domainDataDirectory">Domaindatadirectory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(null == this.derivedClassMonikers);
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(PatternElementHasProperties.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");


			ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = domainClass.AllDescendants;
			if (null != derivedDomainClasses)
			{
				foreach (DomainClassInfo derivedDomainClass in derivedDomainClasses)
				{
					//Get the serializer and use it's moniker tag name.
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
					if (null != derivedClassSerializer)
					{
						string derivedTagName = derivedClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedTagName))
						{
							// As with element tags, duplicate moniker tag names across descendants
							// make the Add throw.
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(derivedTagName));
							this.derivedClassMonikers.Add(derivedTagName, derivedDomainClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes moniker information for an element.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		/// <param name="sourceRolePlayer">Link element.</param>
		/// <param name="relSerializer">DomainRelationshipXmlSerializer instance asking for this.</param>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "element")]
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element,
			XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Only an error is recorded in the context; nothing is written to the writer, so
			// callers must check the result.
			PatternModelSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "PatternElementHasProperties");
		}

		/// <summary>
		/// Writes a Element to Xml.
		/// </summary>
		/// <param name="serializationContext">Serializationcontext.</param>
		/// <param name="element">Element to write.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		/// <param name="rootElementSettings">RootElementSettings.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// The link is never written standalone; its content is produced through the owning
			// element's serialization.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Writes the emementlink's properties, which are serialized as attributes.
		/// </summary>
		/// <param name="serializationContext">Serializationcontext.</param>
		/// <param name="element">Element to write.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "element")]
		[SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters")]
		protected override void WritePropertiesAsAttributes(
			SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}

		/// <summary>
		/// Writes the emementlink's nested elements.
		/// </summary>
		/// <param name="serializationContext">Serializationcontext.</param>
		/// <param name="element">Element to write.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code.")]
		protected override void WriteElements(
			SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}

		/// <summary>
		/// Calculates the qualified name for the element.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory instance.</param>
		/// <param name="element">ModelElement instance.</param>
		/// <returns>Qualified name.</returns>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "directory")]
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "element")]
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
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

			PatternElementHasProperties rel = element as PatternElementHasProperties;
			Debug.Assert(null != rel, "Expecting an instance of PatternElementHasProperties!");

			// The qualified name is taken from the pattern element end, so links are named within
			// their owner's scope; with no owner the result is an empty string.
			ModelElement target = rel.PatternElementSchema;
			if (null != target)
			{
				DomainClassXmlSerializer targetClassSerializer
					= directory.GetSerializer(target.GetDomainClass().Id);
				Debug.Assert(null != targetClassSerializer, "Cannot find serializer for " + target.GetDomainClass().Name + "!");

				return targetClassSerializer.CalculateQualifiedName(directory, target);
			}

			return string.Empty;
		}

		/// <summary>
		/// Gets the moniker tag qualifier, which is used to mark owning archive for a relationship moniker.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory instance.</param>
		/// <param name="element">ModelElement instance.</param>
		/// <returns>Moniker tag qualifier.</returns>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "element")]
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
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

			PatternElementHasProperties rel = element as PatternElementHasProperties;
			Debug.Assert(null != rel, "Expecting an instance of PatternElementHasProperties!");

			// The moniker qualifier comes from the owning pattern element in the same way, falling
			// back to an empty string when that end is unset.
			ModelElement target = rel.PatternElementSchema;
			if (null != target)
			{
				DomainClassXmlSerializer targetClassSerializer = directory.GetSerializer(target.GetDomainClass().Id);
				Debug.Assert(null != targetClassSerializer, "Cannot find serializer for " + target.GetDomainClass().Name + "!");

				return targetClassSerializer.GetMonikerQualifier(directory, target);
			}
			return string.Empty;
		}
		#endregion
		#region Properties
		/// <summary>
		/// Whether this serializer serializes the element id.
		/// </summary>
		public override bool SerializesId
		{
			// No id is written for the link, so on load it gets a fresh identity rather than a
			// stored one.
			get { return false; }
		}

		/// <summary>
		/// Whether this serializer uses the full form of serialization.
		/// </summary>
		public override bool UsesFullForm
		{
			get { return false; }
		}
		#endregion
		#region Fields
		/// <summary>
		/// Dictionary of derived classes.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Dictionary of derived classes monikers.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion
	}
}
