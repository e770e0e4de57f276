namespace ZalveVex.Runtime.Schema
{
	/// <summary>
	/// PatternModelSchemaDiagramSerializerBase Serializer
	/// </summary>
	internal abstract class PatternModelSchemaDiagramSerializerBase : Microsoft.VisualStudio.Modeling.Diagrams.DiagramSerializer
	{
		/// <summary>
		/// Maps an XML tag name to the non-abstract descendant domain class whose serializer writes
		/// that tag. It is built lazily on the first tag that does not match XmlTagName. Reset
		/// clears it, so each root serialization rebuilds it against its own directory.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps a moniker tag name to the descendant domain class whose serializer uses it. Unlike
		/// derivedClasses, abstract descendants are not filtered out here. It is built lazily and
		/// cleared by Reset.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		#region Constructor, Reset
		/// <summary>
		/// PatternModelSchemaDiagramSerializerBase Constructor
		/// </summary>
		protected PatternModelSchemaDiagramSerializerBase()
		{
		}

		/// <summary>
		/// Resets state for serializer before a new root element serialization begins
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Clearing both tables forces a rebuild on the next read, so a serializer reused with
			// a different serializer directory never resolves tags through stale entries.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		#endregion

		#region Public XmlTagName / MonikerTagName Properties
		/// <summary>
		/// Tag name used to read/write this element
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "patternModelDiagram"; }
		}

		/// <summary>
		/// Tag name used to read/write this element as moniker
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Name of the attribute used to read/write this element as moniker
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion

		#region Read

		// Here are the elements Read methods and their hierarchy:		
		// Read --> ReadPropertiesFromAttributes --> ReadEmbeddedElementsFromAttributes
		//      --> ReadElements --> CreateInstance / TryCreateInstance
		//                       --> ReadRelationshipsFromElements / TryCreateRelationshipInstance
		//                       --> ReadRolesFromElements / TryCreateRoleInstances

		#region Read --> ReadPropertiesFromAttributes --> ReadEmbeddedElementsFromAttributes

		/// <summary>
		/// Performs deserialization for the element being read
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">In-memory element being deserialized - it has already been created by CreateInstance()</param>
		/// <param name="reader">XmlReader to read serialized data from</param>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");

			// Read properties, embedded elements etc. from attributes (i.e. all elements within _this_ element)
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Attribute parsing can mark the context failed. Child elements are then not read, but
			// the final Skip still runs so the reader leaves this element.
			if (!serializationContext.Result.Failed)
			{
				// A self-closing element has no children. SkipToFirstChild must not run on it, or
				// the reader would move into a sibling's content.
				if (!reader.IsEmptyElement)
				{
					// Skip to first child
					Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);

					// Read extensions
					PatternModelSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

					// Read child elements (i.e. all elements not within _this_ element yet within its parent)
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						// If ReadElements returns still positioned on an element, that element was
						// not recognised. Without the message and Skip below, the loop would spin
						// on it forever.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			// This always runs, on both success and failure. It moves the reader past the whole
			// element so the caller resumes at the next sibling.
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		// Read --> ReadPropertiesFromAttributes -->
		/// <summary>
		/// Reads properties from attributes as a part of element deserialization - e.g. for <customProperties someProp="someValue"/>
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">In-memory element being deserialized</param>
		/// <param name="reader">XmlReader to read serialized data from</param>
		protected override void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			// The base class reads the diagram's inherited attributes first. If it marks the
			// context failed, none of the properties below are read.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			
			// Every step below dereferences this cast result. A non-diagram element would throw a
			// NullReferenceException in release builds, where the assert is absent.
			PatternModelSchemaDiagram patternModelDiagram = element as PatternModelSchemaDiagram;
			System.Diagnostics.Debug.Assert(patternModelDiagram != null, "Expecting an instance of PatternModelSchemaDiagram");

			// Property AuthoringBackgroundColor of type System.Drawing.Color
			if (!serializationContext.Result.Failed)
			{
				string authoringBackgroundColorPropertyValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "authoringBackgroundColor");
				// A missing attribute leaves the property at whatever value the instance already
				// has. That is what lets Write omit attributes equal to their default.
				if (authoringBackgroundColorPropertyValue != null)
				{
					System.Drawing.Color value;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue(serializationContext, authoringBackgroundColorPropertyValue, out value))
					{
						// The colour is set through DomainPropertyInfo rather than a CLR property.
						// ShowHiddenEntries, by contrast, is assigned directly.
						Microsoft.VisualStudio.Modeling.DomainPropertyInfo domainPropertyInfo = ((Microsoft.VisualStudio.Modeling.ModelElement)patternModelDiagram).Partition.DomainDataDirectory.GetDomainProperty(PatternModelSchemaDiagramBase.AuthoringBackgroundColorDomainPropertyId);
						System.Diagnostics.Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for PatternModelSchemaDiagram.AuthoringBackgroundColor!");
						domainPropertyInfo.SetValue(patternModelDiagram, value);
					}
					else
					{
						// An unparsable value is reported as ignored and the property keeps its
						// current value. The message is a warning that does not stop the remaining
						// properties from being read.
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "authoringBackgroundColor", typeof(System.Drawing.Color), authoringBackgroundColorPropertyValue);
					}
				}
			}

			// Property TailoringBackgroundColor of type System.Drawing.Color
			if (!serializationContext.Result.Failed)
			{
				string tailoringBackgroundColorPropertyValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "tailoringBackgroundColor");
				if (tailoringBackgroundColorPropertyValue != null)
				{
					System.Drawing.Color value;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue(serializationContext, tailoringBackgroundColorPropertyValue, out value))
					{
						Microsoft.VisualStudio.Modeling.DomainPropertyInfo domainPropertyInfo = ((Microsoft.VisualStudio.Modeling.ModelElement)patternModelDiagram).Partition.DomainDataDirectory.GetDomainProperty(PatternModelSchemaDiagramBase.TailoringBackgroundColorDomainPropertyId);
						System.Diagnostics.Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for PatternModelSchemaDiagram.TailoringBackgroundColor!");
						domainPropertyInfo.SetValue(patternModelDiagram, value);
					}
					else
					{
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "tailoringBackgroundColor", typeof(System.Drawing.Color), tailoringBackgroundColorPropertyValue);
					}
				}
			}

			// Property AuthoringGradientColor of type System.Drawing.Color
			if (!serializationContext.Result.Failed)
			{
				string authoringGradientColorPropertyValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "authoringGradientColor");
				if (authoringGradientColorPropertyValue != null)
				{
					System.Drawing.Color value;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue(serializationContext, authoringGradientColorPropertyValue, out value))
					{
						Microsoft.VisualStudio.Modeling.DomainPropertyInfo domainPropertyInfo = ((Microsoft.VisualStudio.Modeling.ModelElement)patternModelDiagram).Partition.DomainDataDirectory.GetDomainProperty(PatternModelSchemaDiagramBase.AuthoringGradientColorDomainPropertyId);
						System.Diagnostics.Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for PatternModelSchemaDiagram.AuthoringGradientColor!");
						domainPropertyInfo.SetValue(patternModelDiagram, value);
					}
					else
					{
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "authoringGradientColor", typeof(System.Drawing.Color), authoringGradientColorPropertyValue);
					}
				}
			}

			// Property TailoringGradientColor of type System.Drawing.Color
			if (!serializationContext.Result.Failed)
			{
				string tailoringGradientColorPropertyValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "tailoringGradientColor");
				if (tailoringGradientColorPropertyValue != null)
				{
					System.Drawing.Color value;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue(serializationContext, tailoringGradientColorPropertyValue, out value))
					{
						Microsoft.VisualStudio.Modeling.DomainPropertyInfo domainPropertyInfo = ((Microsoft.VisualStudio.Modeling.ModelElement)patternModelDiagram).Partition.DomainDataDirectory.GetDomainProperty(PatternModelSchemaDiagramBase.TailoringGradientColorDomainPropertyId);
						System.Diagnostics.Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for PatternModelSchemaDiagram.TailoringGradientColor!");
						domainPropertyInfo.SetValue(patternModelDiagram, value);
					}
					else
					{
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "tailoringGradientColor", typeof(System.Drawing.Color), tailoringGradientColorPropertyValue);
					}
				}
			}

			// Property AuthoringTitleTextColor of type System.Drawing.Color
			if (!serializationContext.Result.Failed)
			{
				string authoringTitleTextColorPropertyValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "authoringTitleTextColor");
				if (authoringTitleTextColorPropertyValue != null)
				{
					System.Drawing.Color value;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue(serializationContext, authoringTitleTextColorPropertyValue, out value))
					{
						Microsoft.VisualStudio.Modeling.DomainPropertyInfo domainPropertyInfo = ((Microsoft.VisualStudio.Modeling.ModelElement)patternModelDiagram).Partition.DomainDataDirectory.GetDomainProperty(PatternModelSchemaDiagramBase.AuthoringTitleTextColorDomainPropertyId);
						System.Diagnostics.Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for PatternModelSchemaDiagram.AuthoringTitleTextColor!");
						domainPropertyInfo.SetValue(patternModelDiagram, value);
					}
					else
					{
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "authoringTitleTextColor", typeof(System.Drawing.Color), authoringTitleTextColorPropertyValue);
					}
				}
			}

			// Property TailoringTitleTextColor of type System.Drawing.Color
			if (!serializationContext.Result.Failed)
			{
				string tailoringTitleTextColorPropertyValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "tailoringTitleTextColor");
				if (tailoringTitleTextColorPropertyValue != null)
				{
					System.Drawing.Color value;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue(serializationContext, tailoringTitleTextColorPropertyValue, out value))
					{
						Microsoft.VisualStudio.Modeling.DomainPropertyInfo domainPropertyInfo = ((Microsoft.VisualStudio.Modeling.ModelElement)patternModelDiagram).Partition.DomainDataDirectory.GetDomainProperty(PatternModelSchemaDiagramBase.TailoringTitleTextColorDomainPropertyId);
						System.Diagnostics.Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for PatternModelSchemaDiagram.TailoringTitleTextColor!");
						domainPropertyInfo.SetValue(patternModelDiagram, value);
					}
					else
					{
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "tailoringTitleTextColor", typeof(System.Drawing.Color), tailoringTitleTextColorPropertyValue);
					}
				}
			}
			
			// Property ShowHiddenEntries of type System.Boolean
			if (!serializationContext.Result.Failed)
			{
				string showHiddenEntriesPropertyValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "showHiddenEntries");
				if (showHiddenEntriesPropertyValue != null)
				{
					bool value;
					// Parsing goes through SerializationUtilities. Write produces the value with
					// the matching GetString, which emits "false" for the default, so the two
					// sides stay symmetric.
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue(serializationContext, showHiddenEntriesPropertyValue, out value))
					{
						patternModelDiagram.ShowHiddenEntries = value;
					}
					else
					{
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "showHiddenEntries", typeof(bool), showHiddenEntriesPropertyValue);
					}
				}
			}
		}

		#endregion // Read --> ReadPropertiesFromAttributes --> ReadEmbeddedElementsFromAttributes

		// Read --> ReadPropertiesFromAttributes -->
		/// <summary>
		/// Reads xml elements as a part of element deserialization - e.g. for <customProperties><someProp>someValue</someProp></customProperties>
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">In-memory element being deserialized</param>
		/// <param name="reader">XmlReader to read serialized data from</param>
		protected override void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			// This diagram adds no child elements of its own, so anything the base class does not
			// consume is reported as unexpected by the loop in Read.
			base.ReadElements(serializationContext, element, reader);
		}

		#region Read --> ReadElements --> CreateInstance / TryCreateInstance
		/// <summary>
		/// Supports deserialization of derived class instances (if any)
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to read serialized data from</param>
		/// <param name="partition">Partition in which instance should be created</param>
		/// <returns>Instance of derived class</returns>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException("partition");

			Microsoft.VisualStudio.Modeling.ModelElement modelElement = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string tagName = reader.LocalName;

				// The comparison is culture-sensitive, not ordinal, and the lookup table below
				// uses the same culture comparer, so both paths match tag names the same way.
				if (string.Compare(tagName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					modelElement = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Construct derived class lookup table if doesn't exist already
					if (this.derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(this.derivedClasses != null);

					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					// Both a missing entry and a null entry give a null result. No instance is
					// created and no message is raised here.
					if (this.derivedClasses.TryGetValue(tagName, out derivedClass) && derivedClass != null)
					{
						// The derived serializer must derive from this base so its protected
						// CreateInstance can be called. A serializer of any other type makes the
						// cast return null.
						PatternModelSchemaDiagramSerializerBase derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as PatternModelSchemaDiagramSerializerBase;

						System.Diagnostics.Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");

						modelElement = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return modelElement;
		}

		// Read --> ReadElements --> CreateInstance / TryCreateInstance -->
		/// <summary>
		/// Creates in-memory instance of class represented by this serializer - called as a part of element deserialization
		/// algorithm. Note that this method creates a new instance with dummy property settings and dummy children and
		/// therefore should _not_ call business rules / initialization code.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to read serialized data from</param>
		/// <returns>Instance of class represented by this serializer (or null in case of an error)</returns>
		/// <param name="partition">Partition in which instance should be created</param>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// An empty PropertyAssignment array gives every domain property its default. The
			// attributes read afterwards overwrite only the values that are actually present.
			return new PatternModelSchemaDiagram(partition, new Microsoft.VisualStudio.Modeling.PropertyAssignment[]{});
		}

		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(this.derivedClasses == null);
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			// The descendants of the diagram class are enumerated, not those of ModelRoot. The
			// assert text names ModelRoot, but the lookup uses
			// PatternModelSchemaDiagramBase.DomainClassId.
			Microsoft.VisualStudio.Modeling.DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(PatternModelSchemaDiagramBase.DomainClassId);
			System.Diagnostics.Debug.Assert(classInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses = classInfo.AllDescendants;
			if (derivedClasses != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in derivedClasses)
				{
					System.Type implementationClass = derivedClass.ImplementationClass;
					// Abstract classes cannot be instantiated from XML, so they get no entry. A
					// tag that only an abstract class would claim therefore resolves to null.
					if (!implementationClass.IsAbstract)
					{
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (derivedClassSerializer != null)
						{
							string tagName = derivedClassSerializer.XmlTagName;
							// Serializers with an empty or null tag name cannot be addressed from
							// XML and are left out.
							if (!string.IsNullOrEmpty(tagName))
							{
								// Two descendants that share a tag name trip this assert in debug
								// builds. In release builds, Add throws an ArgumentException for
								// the duplicate key.
								System.Diagnostics.Debug.Assert(!this.derivedClasses.ContainsKey(tagName));
								this.derivedClasses.Add(tagName, derivedClass);
							}
						}
					}
					else
					{
						// Abstract class
					}
				}
			}
		}
		#endregion // Read --> ReadElements --> CreateInstance / TryCreateInstance

		// Read --> ReadMonikers --> CreateMonikerInstance / TryCreateMonikerInstance
		#region Read --> ReadMonikers --> CreateMonikerInstance / TryCreateMonikerInstance

		/// <summary>
		/// Supports deserialization of derived class instances (if any)
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to read serialized data from</param>
		/// <param name="sourceRolePlayer">related source role player (through moniker)</param>
		/// <param name="relDomainClassId">the relationship which contains the target-role to be serialized</param>
		/// <param name="partition">Partition in which instance should be created</param>
		/// <returns>Instance of moniker class</returns>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new System.ArgumentNullException("sourceRolePlayer");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException("partition");

			Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				
				// MonikerTagName is empty, so only an empty local name matches this branch. Any
				// real tag goes to the derived-moniker table instead.
				if (string.Compare(tagName, this.MonikerTagName, System.StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Construct derived class lookup table if doesn't exist already
					if (this.derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(this.derivedClassMonikers != null);
					
					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassMoniker = null;
					if (this.derivedClassMonikers.TryGetValue(tagName, out derivedClassMoniker) && derivedClassMoniker != null)
					{
						PatternModelSchemaDiagramSerializerBase derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassMoniker.Id) as PatternModelSchemaDiagramSerializerBase;

						System.Diagnostics.Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClassMoniker.Name + "!");

						moniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return moniker;
		}

		/// <summary>
		/// Creates in-memory instance of moniker class represented by this serializer - called as a part of element deserialization
		/// algorithm. Note that this method creates a new instance with dummy property settings and dummy children and
		/// therefore should _not_ call business rules / initialization code.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">XmlReader to read serialized data from</param>
		/// <param name="sourceRolePlayer">The source rolePlayer of the relationship which contains the target-role to be serialized.</param>
		/// <param name="relDomainClassId">the relationship which contains the target-role to be serialized</param>
		/// <param name="partition">Partition in which instance should be created</param>
		/// <returns>Instance of moniker class (or null in case of an error)</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The Moniker serializer does not serialize any type as a moniker.
			throw new System.NotSupportedException();
		}

		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);
			// This uses the same culture-sensitive comparer as the element table, so tag matching
			// is consistent with the string.Compare in TryCreateMonikerInstance.
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(PatternModelSchemaDiagramBase.DomainClassId);
			System.Diagnostics.Debug.Assert(classInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses = classInfo.AllDescendants;
			if (derivedClasses != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in derivedClasses)
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (derivedClassSerializer != null)
					{
						// Descendants whose MonikerTagName is empty, as it is for this class, are
						// skipped.
						string tagName = derivedClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							System.Diagnostics.Debug.Assert(!this.derivedClassMonikers.ContainsKey(tagName));
							this.derivedClassMonikers.Add(tagName, derivedClass);
						}
					}
				}
			}
		}
		#endregion // Read --> ReadMonikers --> CreateMonikerInstance / TryCreateMonikerInstance

		#endregion // Read

		#region Write

		#region WriteMoniker

		/// <summary>
		/// Generates an exception as you cannot moniker-ise a type with no identifier properties.
		/// </summary>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// This type has no identifying properties to build a moniker from. Writing one is
			// recorded as a serialization error instead of producing XML.
			PatternModelSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "PatternModelSchemaDiagram");
		}

		#endregion // WriteMoniker

		#region Write

		/// <summary>
		/// Performs serialization for the element being written. This one specifies whether to write root element.
		/// </summary>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null) throw new System.ArgumentNullException("writer");

			// The namespace and the domain model namespace declarations are written only when a
			// schema target namespace is given. Otherwise the element is written with no
			// namespace.
			if ((rootElementSettings != null) && (string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace) == false))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				Microsoft.VisualStudio.Modeling.SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement( this.XmlTagName);
			}

			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			WritePropertiesAsAttributes(serializationContext, element, writer);

			// Extensions are written only when rootElementSettings is supplied, that is, only for
			// the top-level element.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				PatternModelSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}

			// The end element is written even after a failure, so the XmlWriter's element nesting
			// stays balanced.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes element properties as attributes - e.g. when deserialization takes place from cs/config/aspx files
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">In-memory element being serialized</param>
		/// <param name="writer">XmlWriter to write serialized data</param>
		protected override void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			PatternModelSchemaDiagram patternModelDiagram = element as PatternModelSchemaDiagram;
			System.Diagnostics.Debug.Assert(patternModelDiagram != null, "Expecting an instance of PatternModelSchemaDiagram");

			// Property AuthoringBackgroundColor of type System.Drawing.Color
			if (!serializationContext.Result.Failed)
			{
				Microsoft.VisualStudio.Modeling.DomainPropertyInfo domainPropertyInfo = ((Microsoft.VisualStudio.Modeling.ModelElement)patternModelDiagram).Partition.DomainDataDirectory.GetDomainProperty(PatternModelSchemaDiagramBase.AuthoringBackgroundColorDomainPropertyId);
				System.Diagnostics.Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for PatternModelSchemaDiagram.AuthoringBackgroundColor!");
				System.Drawing.Color propertyValue = (System.Drawing.Color)domainPropertyInfo.GetValue(patternModelDiagram);
				// The comparison below is made on the formatted string, not on the Color value.
				// The default therefore has to match GetString's output exactly.
				string propertyValueString = Microsoft.VisualStudio.Modeling.SerializationUtilities.GetString(serializationContext, propertyValue);
				if (!serializationContext.Result.Failed)
				{
					// "White" is the named-colour form of the default. A colour with the same ARGB
					// value that is not a named colour formats differently, so it is still written
					// out.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(propertyValueString, "White") != 0)
					{
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "authoringBackgroundColor", propertyValueString);
					}
				}
			}

			// Property TailoringBackgroundColor of type System.Drawing.Color
			if (!serializationContext.Result.Failed)
			{
				Microsoft.VisualStudio.Modeling.DomainPropertyInfo domainPropertyInfo = ((Microsoft.VisualStudio.Modeling.ModelElement)patternModelDiagram).Partition.DomainDataDirectory.GetDomainProperty(PatternModelSchemaDiagramBase.TailoringBackgroundColorDomainPropertyId);
				System.Diagnostics.Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for PatternModelSchemaDiagram.TailoringBackgroundColor!");
				System.Drawing.Color propertyValue = (System.Drawing.Color)domainPropertyInfo.GetValue(patternModelDiagram);
				string propertyValueString = Microsoft.VisualStudio.Modeling.SerializationUtilities.GetString(serializationContext, propertyValue);
				if (!serializationContext.Result.Failed)
				{
					// This default is written as RGB components, not as a name. Any colour whose
					// string is not exactly "204, 204, 204" is saved.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(propertyValueString, "204, 204, 204") != 0)
					{
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "tailoringBackgroundColor", propertyValueString);
					}
				}
			}

			// Property AuthoringGradientColor of type System.Drawing.Color
			if (!serializationContext.Result.Failed)
			{
				Microsoft.VisualStudio.Modeling.DomainPropertyInfo domainPropertyInfo = ((Microsoft.VisualStudio.Modeling.ModelElement)patternModelDiagram).Partition.DomainDataDirectory.GetDomainProperty(PatternModelSchemaDiagramBase.AuthoringGradientColorDomainPropertyId);
				System.Diagnostics.Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for PatternModelSchemaDiagram.AuthoringGradientColor!");
				System.Drawing.Color propertyValue = (System.Drawing.Color)domainPropertyInfo.GetValue(patternModelDiagram);
				string propertyValueString = Microsoft.VisualStudio.Modeling.SerializationUtilities.GetString(serializationContext, propertyValue);
				if (!serializationContext.Result.Failed)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(propertyValueString, "WhiteSmoke") != 0)
					{
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "authoringGradientColor", propertyValueString);
					}
				}
			}

			// Property TailoringGradientColor of type System.Drawing.Color
			if (!serializationContext.Result.Failed)
			{
				Microsoft.VisualStudio.Modeling.DomainPropertyInfo domainPropertyInfo = ((Microsoft.VisualStudio.Modeling.ModelElement)patternModelDiagram).Partition.DomainDataDirectory.GetDomainProperty(PatternModelSchemaDiagramBase.TailoringGradientColorDomainPropertyId);
				System.Diagnostics.Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for PatternModelSchemaDiagram.TailoringGradientColor!");
				System.Drawing.Color propertyValue = (System.Drawing.Color)domainPropertyInfo.GetValue(patternModelDiagram);
				string propertyValueString = Microsoft.VisualStudio.Modeling.SerializationUtilities.GetString(serializationContext, propertyValue);
				if (!serializationContext.Result.Failed)
				{
					// Both gradient colours share the "WhiteSmoke" default, and both title colours
					// share "DarkGray".
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(propertyValueString, "WhiteSmoke") != 0)
					{
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "tailoringGradientColor", propertyValueString);
					}
				}
			}

			// Property AuthoringTitleTextColor of type System.Drawing.Color
			if (!serializationContext.Result.Failed)
			{
				Microsoft.VisualStudio.Modeling.DomainPropertyInfo domainPropertyInfo = ((Microsoft.VisualStudio.Modeling.ModelElement)patternModelDiagram).Partition.DomainDataDirectory.GetDomainProperty(PatternModelSchemaDiagramBase.AuthoringTitleTextColorDomainPropertyId);
				System.Diagnostics.Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for PatternModelSchemaDiagram.AuthoringTitleTextColor!");
				System.Drawing.Color propertyValue = (System.Drawing.Color)domainPropertyInfo.GetValue(patternModelDiagram);
				string propertyValueString = Microsoft.VisualStudio.Modeling.SerializationUtilities.GetString(serializationContext, propertyValue);
				if (!serializationContext.Result.Failed)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(propertyValueString, "DarkGray") != 0)
					{
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "authoringTitleTextColor", propertyValueString);
					}
				}
			}

			// Property TailoringTitleTextColor of type System.Drawing.Color
			if (!serializationContext.Result.Failed)
			{
				Microsoft.VisualStudio.Modeling.DomainPropertyInfo domainPropertyInfo = ((Microsoft.VisualStudio.Modeling.ModelElement)patternModelDiagram).Partition.DomainDataDirectory.GetDomainProperty(PatternModelSchemaDiagramBase.TailoringTitleTextColorDomainPropertyId);
				System.Diagnostics.Debug.Assert(domainPropertyInfo != null, "Cannot get DomainPropertyInfo for PatternModelSchemaDiagram.TailoringTitleTextColor!");
				System.Drawing.Color propertyValue = (System.Drawing.Color)domainPropertyInfo.GetValue(patternModelDiagram);
				string propertyValueString = Microsoft.VisualStudio.Modeling.SerializationUtilities.GetString(serializationContext, propertyValue);
				if (!serializationContext.Result.Failed)
				{
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(propertyValueString, "DarkGray") != 0)
					{
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "tailoringTitleTextColor", propertyValueString);
					}
				}
			}
			
			// Property ShowHiddenEntries of type System.Boolean
			if (!serializationContext.Result.Failed)
			{
				bool propertyValue = patternModelDiagram.ShowHiddenEntries;
				string propertyValueString = Microsoft.VisualStudio.Modeling.SerializationUtilities.GetString(serializationContext, propertyValue);
				if (!serializationContext.Result.Failed)
				{
					// The bool is written only when it is true, unless defaults are forced. A
					// missing attribute reads back as the instance's initial value.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(propertyValueString, "false") != 0)
					{
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "showHiddenEntries", propertyValueString);
					}
				}
			}
		}

		/// <summary>
		/// Writes child elements for embedded classes as a part of element serialization - e.g when <someProp>someValue</someProp>
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">In-memory element being serialized</param>
		/// <param name="writer">XmlWriter to write serialized data</param>
		protected override void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			// This diagram writes no child elements of its own, so output comes only from the base
			// class.
			base.WriteElements(serializationContext, element, writer);
		}

		#endregion // Write

		#region Qualification

		#region CalculateQualifiedName
		/// <summary>
		/// Calculates element qualified name in specified format - i.e. in certain cases element qualification algorithm may
		/// use element's parent or children to calculate their qualified name instead of calculating element itself. E.g. custom serializer
		/// may ignore appropriateness of both '.' and '/' characters in domain property / operation parameter names (i.e. it may use
		/// '.' or '/' in names) and remove tailing '.' in abstract domain element qualified name (e.g. ".{Namespace.Class/Prop}").
		/// </summary>
		/// <param name="directory">Serializer directory</param>
		/// <param name="element">Element for which to calculate a qualified name</param>
		/// <returns>Element qualified name</returns>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");

			PatternModelSchemaDiagram patternModelDiagram = element as PatternModelSchemaDiagram;
			System.Diagnostics.Debug.Assert(patternModelDiagram != null, "Expecting an instance of PatternModelSchemaDiagram!");

			// A diagram has no name of its own, so it takes its qualified name from the element
			// that embeds it.
			Microsoft.VisualStudio.Modeling.ModelElement embeddingElement = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(patternModelDiagram);
			if (embeddingElement != null)
			{
				// The embedding element's own serializer is used, so a custom scheme on that
				// parent carries over to this diagram.
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + embeddingElement.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, embeddingElement);
			}
			else
			{
				// A diagram with no embedding element gets an empty qualified name.
				return string.Empty;
			}
		}
		#endregion // CalculateQualifiedName

		#region GetMonikerQualifier
		/// <summary>
		/// Calculates moniker element qualifier - see CalculateQualifiedName for more details
		/// </summary>
		/// <param name="directory">Serializer directory</param>
		/// <param name="element">Element for which to calculate moniker qualifier</param>
		/// <returns>Element moniker qualifier</returns>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");

			PatternModelSchemaDiagram patternModelDiagram = element as PatternModelSchemaDiagram;
			System.Diagnostics.Debug.Assert(patternModelDiagram != null, "Expecting an instance of PatternModelSchemaDiagram!");

			// The moniker qualifier is delegated to the embedding element in the same way as
			// CalculateQualifiedName.
			Microsoft.VisualStudio.Modeling.ModelElement embeddingElement = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(patternModelDiagram);
			if (embeddingElement != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + embeddingElement.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, embeddingElement);
			}
			else
			{
				// A diagram with no embedding element gets an empty qualifier.
				return string.Empty;
			}
		}
		#endregion // GetMonikerQualifier

		#endregion // Qualification
		#endregion
	}
}
