/*
 * Reads and writes ElementHasExtensionPointsConnector relationships as XML through the
 * Microsoft.VisualStudio.Modeling serialization framework. Read takes the attributes, then the
 * extensions through the shared helper, then the child elements, and reports and skips any child
 * tag it does not know. Write produces the same layout in the same order. TryCreateInstance
 * matches the current tag to this class or to a derived class through lazily built tag tables, and
 * Reset clears those tables. The moniker tag names are empty, so moniker creation works only
 * through derived classes, and this class's own moniker methods throw or report an error.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Xml;
using Microsoft.VisualStudio.Modeling;


namespace ZalveVex.Runtime.Schema
{
	internal class ElementHasExtensionPointsConnectorSerializer : PatternElementConnectorSerializer
	{

#region AboutToLoad Override

		/// <summary>
		/// Maps element tag names of non-abstract descendant classes to their class info.
		/// TryCreateInstance builds it the first time it meets a tag other than XmlTagName, and
		/// Reset sets it back to null.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps moniker tag names of descendant classes to their class info. It is built lazily by
		/// TryCreateMonikerInstance and cleared by Reset, like the element table.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

#endregion

		/// <summary>
		/// Both tables are set to null here, so the next load rebuilds them from the serializer
		/// directory it is given rather than reusing entries from an earlier load.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

#region AbboutToLoadReset Override
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
#endregion
		}

		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return @"elementHasExtensionPointsConnector"; }
		}

		/// <summary>
		/// With an empty moniker tag name, the direct comparison in TryCreateMonikerInstance never
		/// matches, because an XML element's local name is never empty.
		/// </summary>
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

		/// <summary>
		/// The reader is expected to sit on this element's start tag. The final Skip leaves it past
		/// the element whether or not reading failed.
		/// </summary>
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
			// Attributes are read first, and a failure there leaves the children unread. The
			// reader is then simply skipped past the element.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				// A self-closing element has no children, so moving to a first child here would
				// step into the following sibling instead.
				if (!reader.IsEmptyElement)
				{

#region ReadChildren Override
					/**************************************************************/
					/* Handling extensions                                        */
					/**************************************************************/
					/* This instruction moves reader forward if needed            */
					/* IT MUST BE CALLED BEFORE READELEMENTS!!!                   */
					/**************************************************************/
					
					// The skip to first child happens after the properties
					// serialization, so it is needed once before the first ReadExtensions.
					
					SerializationUtilities.SkipToFirstChild(reader);
					
					PatternModelSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

#endregion
					
					// ReadElements takes the known child elements and stops at the first element
					// it does not recognise. That element is reported and skipped, and the loop
					// then resumes. The loop ends on failure, at end of file, or at a non-element
					// node such as the closing tag.
					while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
						{
							
#region UnknownXmlTag Override
							// The unknown element is reported through the messages class rather
							// than thrown. Skipping it lets the later known children still be
							// read.
							PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							
							// Skip this one.
							SerializationUtilities.Skip(reader);
#endregion

						}
					}
				}
			}
			
			// Skip over the node in case we were not asked to read from within the xml tag
			SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Returns null when the context has already failed, when the reader is not on an element,
		/// or when the tag matches neither this class nor any derived class. For example, the tag
		/// "elementHasExtensionPointsConnector" creates this class directly, and any other tag goes
		/// to the lookup table.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			
#region InstanceCreation Override
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");
			ModelElement instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string tagName = reader.LocalName;
				// The comparison is case-sensitive and uses the current culture, the same comparer
				// the lookup tables use.
				if (String.Compare(tagName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// Create the instance
					instance = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Check whether this tag corresponds to a derived class
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo derivedClass = null;
					if (derivedClasses.TryGetValue(tagName, out derivedClass) && (derivedClass != null))
					{
						// Create an instance of the derived class
						ElementHasExtensionPointsConnectorSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ElementHasExtensionPointsConnectorSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						// Creation is handed to the derived class's own serializer, so that its
						// CreateInstance override builds the derived type.
						instance = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return instance;
#endregion
		}
		
		/// <summary>
		/// Only the empty relationship instance in the given partition is created here. The reader
		/// is not used, and Read fills in the properties afterwards.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new ElementHasExtensionPointsConnector(
						partition
					);
		}

#region ConstructDerivedClassesLookupTable Override
		/// <summary>
		/// Abstract implementation classes are left out because they cannot be instantiated.
		/// Descendants with no serializer or with an empty tag name are also left out. A duplicate
		/// tag fails the debug assertion, and outside debug builds Dictionary.Add throws
		/// ArgumentException.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo modelRootClass = domainDataDirectory.GetDomainClass(ElementHasExtensionPointsConnector.DomainClassId);
			Debug.Assert(modelRootClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> descendants = modelRootClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo descendantClass in descendants)
				{
					Type implementationClass = descendantClass.ImplementationClass;
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendantClass.Id);
						if (serializer != null)
						{
							string tagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tagName))
							{
								Debug.Assert(!derivedClasses.ContainsKey(tagName));
								derivedClasses.Add(tagName, descendantClass);
							}
						}
					}
				}
			}
		}

#endregion
		
		/// <summary>
		/// Follows the same pattern as TryCreateInstance, but matches on MonikerTagName and returns
		/// null in the same cases. Because this class's moniker tag is empty, only derived classes
		/// with a non-empty moniker tag produce a moniker here.
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			
#region MonikerCreation Override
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
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string tagName = reader.LocalName;
				if (String.Compare(tagName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// Create the instance
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Check whether this tag corresponds to a derived class
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(tagName, out derivedClass) && (derivedClass != null))
					{
						// Create an instance of the derived class
						ElementHasExtensionPointsConnectorSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ElementHasExtensionPointsConnectorSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
#endregion
		}
		
		/// <summary>
		/// This class cannot create a moniker at all. It is reached only when a derived serializer
		/// does not override this method.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new NotSupportedException();
		}

#region ConstructDerivedClassMonikersLookupTable Override
		/// <summary>
		/// Unlike the element table, this table does not filter out abstract descendants. It keeps
		/// only descendants whose serializer has a non-empty moniker tag name.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo modelRootClass = domainDataDirectory.GetDomainClass(ElementHasExtensionPointsConnector.DomainClassId);
			Debug.Assert(modelRootClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> descendants = modelRootClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo descendantClass in descendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendantClass.Id);
					if (serializer != null)
					{
						string tagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(tagName));
							derivedClassMonikers.Add(tagName, descendantClass);
						}
					}
				}
			}
		}

#endregion
		
		/// <summary>
		/// Nothing is written to the writer. A monikerization error for this relationship is
		/// recorded through the messages class instead.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			
#region Monikerization Override
			PatternModelSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ElementHasExtensionPointsConnector");
#endregion
		}
		
		/// <summary>
		/// Opens the element, writes the attributes, then the extensions and the child elements,
		/// and finally closes the element.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{

#region Saving Override
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null)
				throw new ArgumentNullException("writer");
			// When root settings carry a target namespace, the element is written in that
			// namespace, and the domain model namespace declarations are added to it.
			if ((rootElementSettings != null) && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}
			if ((rootElementSettings != null) && (rootElementSettings.Version != null))
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			WritePropertiesAsAttributes(serializationContext, element, writer);			
			#region InlineSerializeExtensions
			/**************************************************************/
			/* Specific support for handling the RootElement field        */
			/* Note: only do it if it is indeed a root element!           */
			/**************************************************************/
			if ((rootElementSettings != null) && !serializationContext.Result.Failed)
			{
				PatternModelSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			#endregion
			if (!serializationContext.Result.Failed)
				WriteElements(serializationContext, element, writer);
			// The end element is written even after a failure, so the writer's element nesting
			// stays balanced.
			writer.WriteEndElement();
#endregion
		}

#region GetQualifiedName Override
		/// <summary>
		/// The connector has no name of its own and uses the qualified name of its embedding owner,
		/// found through that owner's serializer. Owners may in turn defer upward. An element that
		/// is not embedded yields an empty string.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			ElementHasExtensionPointsConnector connector = element as ElementHasExtensionPointsConnector;
			Debug.Assert(connector != null, "Expecting an instance of ElementHasExtensionPointsConnector!");
			ModelElement owner = DomainClassInfo.FindEmbeddingElement(connector);
			if (owner != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(owner.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + owner.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, owner);
			}
			return string.Empty;
		}
#endregion

#region GetMonikerQualifier Override
		/// <summary>
		/// Works the same way as CalculateQualifiedName: the owner's serializer supplies the
		/// qualifier, and an empty string is returned when there is no embedding owner.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			ElementHasExtensionPointsConnector connector = element as ElementHasExtensionPointsConnector;
			Debug.Assert(connector != null, "Expecting an instance of ElementHasExtensionPointsConnector!");
			ModelElement owner = DomainClassInfo.FindEmbeddingElement(connector);
			if (owner != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(owner.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + owner.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, owner);
			}
			return string.Empty;
		}
#endregion

	}
}
