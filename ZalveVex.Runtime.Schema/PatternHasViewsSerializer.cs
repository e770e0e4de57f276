namespace ZalveVex.Runtime.Schema {
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Resources;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	
	
	/// <summary>
	///  Instances of this class are used by the SerializationEngine and are responsible for
	/// reading  and writing domain relationship instances of type PatternHasViews.
	/// </summary>
	/// <remarks>
	/// NOTE: When extending functionality, which requires changing the 
	///       relationship serialization, you have several options.
	/// 1. If you want to replace the serializer, just provide your own implementation and register
	///    it with the serialization directory in the ModelRoot.CreateSerializerDirectory method.
	/// 2. If you want to extend the serializer, derive from this class and use your class instead.
	/// 3. If you want customize part of the serializer, derive from this class and override
	///    methods for which you want to change the behavior.
	/// 4. If you don't want to change/extend serializer in anyway, all you need to provide is
	///    a constructor.
	/// </remarks>
	internal class PatternHasViewsSerializer : DomainRelationshipXmlSerializer {
		#region Special types

		#endregion
		#region Constructor
		/// <summary>  
		/// Initializes a new instance of PatternHasViewsSerializer.
		/// </summary>
		public PatternHasViewsSerializer() {
		}
		#endregion
		#region Overrides
		/// <summary>
		/// Reset the all fields to their uninitialized state. 
		/// </summary>
		public override void Reset() {
			base.Reset();
			// Clearing both tables makes the next lookup rebuild them. That rebuild can pick up a
			// different domain data directory or different serializer registrations.
			derivedClasses = null;
			derivedClassMonikers = null;
		}
		/// <summary>  
		/// Well known tag name for the serializer directory type. 
		/// </summary>
		public override string XmlTagName {
		    [DebuggerStepThrough]
			get {
				// This name is what the file's element must be called for CreateInstance to take
				// this type. Changing it breaks reading of files that are already saved.
				return "patternHasViews";
			}
		}
		/// <summary>  
		/// Well known tag name for the monikers of the serializer directory type.
		/// </summary>
		public override string MonikerTagName {
		    [DebuggerStepThrough]
			get {
				// Empty, because this relationship has no moniker form.
				return String.Empty;
			}
		}
		/// <summary>  
		/// Well known tag name for the monikers of the serializer directory type attributes.
		/// </summary>
		public override string MonikerAttributeName {
		    [DebuggerStepThrough]
			get {
				return String.Empty;
			}
		}
		/// <summary>
		/// Reads the relationship instance of type PatternHasViews from XML.  For every
		/// role played by this type read the actual content of the XML element found at this
		/// point and pass it to the resolved role player for recreation in memory.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Placeholder instance of the relationship instance being read.</param>
		/// <param name="reader">XmlReader.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader) {
			Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if(element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if(reader == null) throw new ArgumentNullException("reader");
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// If reading the attributes already failed, the body is not read at all, but the
			// closing skip below still runs so the reader stays in step with the document.
			if(!serializationContext.Result.Failed){
				if (!reader.IsEmptyElement) {
					SerializationUtilities.SkipToFirstChild(reader);
					// Extension data is read first, before the role player. The target role player
					// is expected to be the first ordinary child element after any extensions.
					PatternModelSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					ReadTargetRolePlayer(serializationContext, element, reader);
					// After the target, each remaining child gets one chance to be read as a
					// property element. Anything still left at an element node is reported and
					// skipped, so each pass moves forward and the loop ends.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) {
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) {
							PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				} else {
					// An empty element cannot hold the view schema, so the link has no target role
					// player. This is reported as a dangling relationship instead of being thrown.
					PatternModelSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "PatternHasViews");
				}
			}
			// Always runs, even after a failure or on an empty element, so the reader leaves this
			// relationship's element and the caller resumes at its next sibling. Moving it inside
			// the branches would leave the reader inside the element on failure.
			SerializationUtilities.Skip(reader);
		}
		/// <summary>  
		/// Reads the target role player of the relationship from the XML at the current position.  
		/// May consume zero or more XML nodes; may give errors for poorly formed XML fragments. 
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="element">ModelElement.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader) {
			Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if(element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if(reader == null) throw new ArgumentNullException("reader");
			ModelElement targetRolePlayer = null;
			DomainClassXmlSerializer viewSchemaSerializer = serializationContext.Directory.GetSerializer(ViewSchemaBase.DomainClassId);
			Debug.Assert(viewSchemaSerializer != null, "Cannot find serializer for ViewSchema!");
			// Child elements that no ViewSchema serializer can create from are reported and
			// skipped one at a time. The first one that resolves becomes the target, and the break
			// stops the search, so later candidates are left for the caller's loop.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) {
				targetRolePlayer = viewSchemaSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if(targetRolePlayer != null){
					//  Tell the role player about the relationship instance the reader got created from;
					// this may have side effects if this relationship is not allowed.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, PatternHasViews.ViewSchemaDomainRoleId, targetRolePlayer);
					//  Read all XML under the resolved role player.
					DomainClassXmlSerializer localizedSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					Debug.Assert(localizedSerializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");
					localizedSerializer.Read(serializationContext, targetRolePlayer, reader);
					break;
				}
				// We could not resolve the XML name at this point, that's an error. Flag it ...
				PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				// Skip to the next element and try again, eventually we ought to be able to resolve the XML name.
				SerializationUtilities.Skip(reader);
			}
			// Stays null when the loop ran out of elements, hit EOF, or stopped on an earlier
			// failure. In every one of those cases the link is reported as dangling.
			if(targetRolePlayer == null){
				PatternModelSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "PatternHasViews");
			}
		}
		/// <summary>  
		/// Fill all ModelElement's properties that are attributes on the current XML element.
		/// By convention, we serialize only non-default properties as XML attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement.</param>
		/// <param name="reader">XmlReader.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader) {
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}
		/// <summary>  
		/// Fill all ModelElement's properties that are sub-elements (elements).
		/// By convention, no XML sub-elements for properties are generated.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement.</param>
		/// <param name="reader">XmlReader.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader) {
			base.ReadElements(serializationContext, element, reader);
		}
		/// <summary>  
		/// Create a new PatternHasViews relationship instance for the XML element at the
		/// current position of the given XmlReader.  The instance that is created 
		/// will be added to the Partition given for its initial partition assignment.  
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="partition">Partition.</param>
		/// <returns>New relationship instance.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) {
			Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if(reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if(partition == null) throw new ArgumentNullException("partition");
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		/// <summary>  
		/// Create a new PatternHasViews relationship instance for the XML element at the
		/// current position of the given XmlReader.  The instance that is created 
		/// will be added to the Partition given for its initial partition assignment.  
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="partition">Partition.</param>
		/// <returns>New relationship instance.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) {
			Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if(reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if(partition == null) throw new ArgumentNullException("partition");
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}
		/// <summary>
		/// Instantiate a derived relationship given the XmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The reader.</param>
		/// <param name="partition">The partition.</param>
		/// <param name="derivedTypesOnly">If set to <c>true</c> only a derived type gets considered.</param>
		/// <returns>Instantiated derived relationship.</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly){
			ModelElement element = null;
			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) { 
				string elementName = reader.LocalName;
				// This comparison is culture-sensitive and case-sensitive. The exact tag creates
				// this type itself. With derivedTypesOnly set, this type is passed over even on a
				// matching name, so only a descendant's tag can match.
				if(!derivedTypesOnly && String.Compare(elementName, XmlTagName, StringComparison.CurrentCulture) == 0) {
					element = CreateInstance(serializationContext, reader, partition);
				}
				else {
					//  Lazy load: initialize the derived class lookup table on first use.
					if(derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo derivedClass = null;
					// An unknown tag returns null instead of raising an error. This lets callers
					// such as ReadTargetRolePlayer report it and skip.
					if(derivedClasses.TryGetValue(elementName, out derivedClass) && derivedClass != null) {
						//  Grab the serializer for the derived class that we have just resolved.
						PatternHasViewsSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as PatternHasViewsSerializer;
						Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						//  Have the serializer create an instance of the relationship; this will, of course,
						//  set the right role of in the placeholder relationship instance.
						element = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		/// <summary>  
		/// Create a new element of type PatternHasViews.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="partition">Partition.</param>
		/// <returns>New element.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) {
			// create the domain relationship placeholder instance and directly initialize roles
			// for non-custom serialized roles; the final role instances get created 
			// later on when we are deserializing the roles
			return new PatternHasViews(partition,
				RoleAssignment.CreatePlaceholderRoleAssignment(PatternHasViews.PatternSchemaDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(PatternHasViews.ViewSchemaDomainRoleId));
		}
		/// <summary>
		/// Construct the derived class lookup table.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory needed to associate XML names with classes.</param>
		void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory){
			// Adding a key twice throws in Dictionary.Add. The assert only shows which derived
			// classes share a tag; in a release build the second class with that tag makes this
			// method throw.
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(PatternHasViews.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> derivedClassesAll = domainClass.AllDescendants;
			if (derivedClassesAll != null) {
				foreach (DomainClassInfo derivedClass in derivedClassesAll) {
					Type t = derivedClass.ImplementationClass;
					// Include classes only that can be instantiated.
					if (!t.IsAbstract) {
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (serializer != null) {
							string elementName = serializer.XmlTagName;
							if (!String.IsNullOrEmpty(elementName)) {
								Debug.Assert(!derivedClasses.ContainsKey(elementName));
								derivedClasses.Add(elementName, derivedClass);
							}
						}
					}
				}
			}
		}
		/// <summary>  
		/// Attempt to create a moniker instance for the given XML.  
		/// May consume zero or more XML nodes; may give errors for poorly formed XML fragments. 
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relDomainClassId">Domain class identifier of the relationship.</param>
		/// <param name="partition">Partition.</param>
		/// <returns>Moniker element.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) {
			Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if(reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if(sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if(partition == null) throw new ArgumentNullException("partition");
			Moniker element = null;
			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) { 
				string elementName = reader.LocalName;
				// MonikerTagName is empty, so this matches only an element with an empty local
				// name. In practice the path to derived monikers is the one taken.
				if(String.Compare(elementName, MonikerTagName, StringComparison.CurrentCulture) == 0) {
					element = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else {
					//  Lazy load: initialize the derived class lookup table on first use.
					if(derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo derivedClass = null;
					if(derivedClassMonikers.TryGetValue(elementName, out derivedClass) && derivedClass != null) {
						//  Grab the serializer for the derived class that we have just resolved.
						PatternHasViewsSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as PatternHasViewsSerializer;
						Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						//  Have the serializer create an instance of the relationship; this will, of course,
						//  set the right role of in the placeholder relationship instance.
						element = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return element;
		}
		/// <summary>  
		/// Create a new element of type PatternHasViews.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relDomainClassId">Domain class identifier of the relationship.</param>
		/// <param name="partition">Partition.</param>
		/// <returns>Moniker element.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) {
			// References to this relationship are not supported. Any path that reaches this method
			// throws, including derived serializers that do not override it.
			throw new System.NotSupportedException();
		}
		/// <summary>
		/// Construct the derived class monikers lookup table.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory needed to associate XML names with classes.</param>
		void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory){
			Debug.Assert(derivedClassMonikers == null);
			// Unlike the instance table, abstract classes are not filtered out here. Only the
			// serializer and a non-empty moniker tag decide whether a class is included.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(PatternHasViews.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> derivedClassesAll = domainClass.AllDescendants;
			if (derivedClassesAll != null) {
				foreach (DomainClassInfo derivedClass in derivedClassesAll) {
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null) {
						string elementName = serializer.MonikerTagName;
						if (!String.IsNullOrEmpty(elementName)) {
							Debug.Assert(!derivedClassMonikers.ContainsKey(elementName));
							derivedClassMonikers.Add(elementName, derivedClass);
						}
					}
				}
			}
		}
		/// <summary>  
		/// Write a moniker for the given instance to XML wrapped in a moniker element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to monikerize.</param>
		/// <param name="writer">XmlWriter.</param>
		/// <param name="sourceRolePlayer">Source role player of this relationship.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer) {
			// Only reports the problem through the serialization messages and writes nothing. The
			// save can then go on, which is unlike Write below, which throws.
			PatternModelSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "PatternHasViews");
		}
		/// <summary>  
		/// Write an instance of PatternHasViews to XmlWriter.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">XmlWriter.</param>
		/// <param name="rootElementSettings">Root element settings.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings) {
			// Writing this link always throws. Saving a model that holds a PatternHasViews
			// instance fails unless a derived serializer overrides this method.
			throw new System.NotSupportedException();
		}
		/// <summary>  
		/// Write all properties that need to be serialized as XML attributes.
		/// By convention, we serialize only non-default properties as XML attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">Xml writer.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer) {
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
		/// <summary>  
		/// Write all properties that need to be serialized as XML elements.
		/// By convention, no XML sub-elements for properties are generated.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">Xml writer.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer) {
			base.WriteElements(serializationContext, element, writer);
		}
		/// <summary>
		/// Calculate the qualified name for an element instance.
		/// </summary>
		/// <remarks>The qualified name is the monikerized form of the
		/// link rolepayer for the relationship.</remarks>
		/// <param name="directory">The directory.</param>
		/// <param name="element">The element.</param>
		/// <returns>
		/// Qualified name.
		/// </returns>
		/// <exception cref="ArgumentNullException">If <paramref name="directory"/> is <see langword="null"/>.</exception>
		/// <exception cref="ArgumentNullException">If <paramref name="element"/> is <see langword="null"/>.</exception>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if(directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if(element == null) throw new ArgumentNullException("element");
			PatternHasViews instance = element as PatternHasViews;
			// Only the assert checks the type. A non-PatternHasViews element leaves instance null,
			// and the next line then throws a NullReferenceException in release builds.
			Debug.Assert(instance != null, "Expecting an instance of PatternHasViews!");
			ModelElement rolePlayer;
			// The qualified name comes from the pattern end of the link. The view end is not used.
			// With no pattern set, the result is an empty string rather than an exception.
			rolePlayer = instance.PatternSchema;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, rolePlayer);
			}
			return String.Empty;
		}
		/// <summary>
		/// Return the serializer tag name for the source
		/// side of the relationship.
		/// </summary>
		/// <remarks>
		/// The element is the instance of the link on the
		/// many side of a one to many relationship
		/// </remarks>
		/// <param name="directory">The serialization directory.</param>
		/// <param name="element">The relationship element.</param>
		/// <returns>The moniker qualifier.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if(directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if(element == null) throw new ArgumentNullException("element");
			PatternHasViews instance = element as PatternHasViews;
			Debug.Assert(instance != null, "Expecting an instance of PatternHasViews!");
			ModelElement rolePlayer;
			// The qualifier is the pattern's own qualifier, so this link groups with its source
			// role player. The same empty-string fallback applies when no pattern is set.
			rolePlayer = instance.PatternSchema;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, rolePlayer);
			}
			return String.Empty;
		}
		/// <summary>  
		/// Elements of this type get serialized with an XML 'id' attribute; false by default.
		/// </summary>
		public override bool SerializesId {
			get {
				// No id attribute is read or written, so nothing can refer to the link by id.
				return false;
			}
		}
		/// <summary>  
		/// Elements of this type get serialized with the full form of their tag; false by default.
		/// </summary>
		public override bool UsesFullForm {
			get {
				return false;
			}
		}
		#endregion
		#region Fields and Properties
		/// <summary>
		/// Both tables map XML tag names to descendant domain classes, using culture-sensitive
		/// comparison. They are null until first use and are rebuilt after Reset.
		/// </summary>
		Dictionary<string, DomainClassInfo> derivedClasses;
		Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion
	}
}
