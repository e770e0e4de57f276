namespace ZalveVex.Runtime.Schema
{
	using System;
	using System.Diagnostics;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	using System.ComponentModel;
	using System.Collections.ObjectModel;
	using System.Security.Permissions;
	using System.Collections.Generic;
	
	
	/// <summary>
	/// DomainXmlSerialzer for DomainClass NamedElementSchema
	/// </summary>
	internal class NamedElementSchemaSerializer : DomainClassXmlSerializer
	{
		
		/// <summary>
		/// Maps a descendant's XML tag name to its domain class. It is built lazily on the first
		/// TryCreateInstance and cleared by Reset, because it depends on the serializer directory
		/// and domain data directory in use at that time.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		
		/// <summary>
		/// Maps a descendant's moniker tag name to its domain class. It follows the same lazy-build
		/// and Reset rules as derivedClasses.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		
		/// <summary>
		/// NamedElementSchemaSerializer Constructor
		/// </summary>
		public NamedElementSchemaSerializer()
		{
		}

		/// <summary>
		/// Reset data serializer data to default settings
		/// </summary>
		/// <remarks>
		/// Overrides base behavior to clear up data serialzier fields.
		/// </remarks>
		public override void Reset() {
			base.Reset();
			// Both tables must be dropped here so that the next read rebuilds them from the
			// current directory instead of reusing tag mappings from an earlier context.
			derivedClasses = null;
			derivedClassMonikers = null;
		}

		/// <summary>
		/// NamedElementSchema specific implementation of XmlTagName
		/// </summary>
		/// <value>String.Empty</value>
		public override string XmlTagName {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				return string.Empty;
			}
		}
		
		/// <summary>
		/// NamedElementSchema specific implementation of MonikerTagName
		/// </summary>
		/// <value>String.Empty</value>
		public override string MonikerTagName {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				return string.Empty;
			}
		}
		
		/// <summary>
		/// NamedElementSchema specific implementation of MonikerAttributeName
		/// </summary>
		/// <value>String.Empty</value>
		public override string MonikerAttributeName {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Read an NamedElementSchema from xml.
		/// This method should not be used 
		/// </summary>
		/// <remarks>
		/// This is an abstract class with no XmlTagName. There are other serializers
		/// eventually handling the reading of specific instances of this class.
		/// As such the Read method is not implemented by this serializer.
		/// </remarks>
		/// <param name="serializationContext">Serialzation context</param>
		/// <param name="element">Element to read into</param>
		/// <param name="reader">Xml reader to read from</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Only concrete descendants with a tag name are read, through their own serializers,
			// so reaching this line means dispatch went wrong.
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// Reads properties from the xml reader attributes and sets the corresponding properties on the Model Element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The model element whose properties will be set from the reader's attribute values.</param>
		/// <param name="reader">The reader that is reading the attributes.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// The base attributes are read first. Every step below then checks Result.Failed, so
			// one failure stops all later attributes from being read.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			NamedElementSchema modelElement = (element as NamedElementSchema);
		    Debug.Assert(modelElement != null, "Expecting an instance of NamedElementSchema");

		    if ((!serializationContext.Result.Failed))
		    {
		        // A missing attribute returns null and leaves the property at its current value. A
		        // value that cannot be converted is reported as ignored rather than failing the
		        // whole read.
		        string valueAsString = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "name");
		        if ((valueAsString != null))
		        {
		            string value;
		            if ((SerializationUtilities.TryGetValue(serializationContext, valueAsString, out value)))
		            {
		                modelElement.Name = value;
		            }
		            else
		            {
		                PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(string), valueAsString);
		            }
		        }
		    }

		    if ((!serializationContext.Result.Failed))
		    {
		        string valueAsString = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "baseId");
		        if ((valueAsString != null))
		        {
		            string value;
		            if ((SerializationUtilities.TryGetValue(serializationContext, valueAsString, out value)))
		            {
		                // BaseId is set through its DomainPropertyInfo instead of a CLR setter,
		                // which keeps it a store-level property change like the others.
		                DomainPropertyInfo domainProperty = modelElement.Partition.DomainDataDirectory.GetDomainProperty(NamedElementSchema.BaseIdDomainPropertyId);
		                Debug.Assert(domainProperty != null, "Cannot get DomainPropertyInfo for NamedElementSchema.BaseId!");
		                domainProperty.SetValue(modelElement, value);
		            }
		            else
		            {
		                PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "baseId", typeof(string), valueAsString);
		            }
		        }
		    }

		    if ((!serializationContext.Result.Failed))
		    {
		        string valueAsString = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "displayName");
		        if ((valueAsString != null))
		        {
		            string value;
		            if ((SerializationUtilities.TryGetValue(serializationContext, valueAsString, out value)))
		            {
		                modelElement.DisplayName = value;
		            }
		            else
		            {
		                PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "displayName", typeof(string), valueAsString);
		            }
		        }
		    }

		    if ((!serializationContext.Result.Failed))
		    {
		        string valueAsString = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "description");
		        if ((valueAsString != null))
		        {
		            string value;
		            if ((SerializationUtilities.TryGetValue(serializationContext, valueAsString, out value)))
		            {
		                modelElement.Description = value;
		            }
		            else
		            {
		                PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "description", typeof(string), valueAsString);
		            }
		        }
		    }

		    if ((!serializationContext.Result.Failed))
		    {
		        string valueAsString = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "isSystem");
		        if ((valueAsString != null))
		        {
		            bool value;
		            // A value that does not parse as a bool, for example "yes", produces an
		            // IgnoredPropertyValue message and IsSystem stays unchanged.
		            if ((SerializationUtilities.TryGetValue(serializationContext, valueAsString, out value)))
		            {
		                modelElement.IsSystem = value;
		            }
		            else
		            {
		                PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "isSystem", typeof(bool), valueAsString);
		            }
		        }
		    }

		    if ((!serializationContext.Result.Failed))
		    {
		        string valueAsString = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "codeIdentifier");
		        if ((valueAsString != null))
		        {
		            string value;
		            if ((SerializationUtilities.TryGetValue(serializationContext, valueAsString, out value)))
		            {
		                modelElement.CodeIdentifier = value;
		            }
		            else
		            {
		                PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "codeIdentifier", typeof(string), valueAsString);
		            }
		        }
		    }
		}
		
		/// <summary>
		/// Gets an instance of the NamedElementSchema type (or its descendants) when a descendant implements XmlTagName, null otherwise
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) {
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			// By default, no instance is returned.
			ModelElement newElement = null;

			// This is a candidate element only if we can read elements.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Get the potential xml tag name value for this reader position
				string xmlTagName = reader.LocalName;
				
				// We need to determine qualified xml tag names of the derived classes of this serializer
				// with respect to the current domain data directory.
				if (derivedClasses == null)
					ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

				// The lookup for an empty tag always misses, because empty tag names are never
				// added to the table. Returning null here lets the caller try other serializers.
				Debug.Assert(derivedClasses != null);
				DomainClassInfo derivedClass = null;
				// Find the derived class supporting this Xml tag name
				if (derivedClasses.TryGetValue(xmlTagName, out derivedClass) && derivedClass != null)
				{
					// Get its serialzier
                    NamedElementSchemaSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as NamedElementSchemaSerializer;
					Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
					
					// Let it create the instance
					newElement = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
				}
			}

			return newElement;
		}
		
		/// <summary>
		/// Gets the instance of the NamedElementSchema type (or its descendants) read from the currently positioned xml tag. Called by TryCreateInstance if needed. 
		/// </summary>
		/// <remarks>
		/// When NamedElementSchema's XmlTagName is the empty string this method should never be called.
		/// </remarks>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) {
			// TryCreateInstance never calls this on this serializer, because an empty XmlTagName
			// means no table entry can point here.
			throw new NotSupportedException();
		}

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			
			// Lookups are case-sensitive and culture-aware, and they are compared against
			// reader.LocalName, so the namespace prefix is ignored when matching a tag.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Get all children of "NamedElementSchema"
			DomainClassInfo rootDomainClass = domainDataDirectory.GetDomainClass(NamedElementSchema.DomainClassId);
			
			Debug.Assert(rootDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendants = rootDomainClass.AllDescendants;
			if (allDescendants != null)
			{
				// Get all the non-abstract descendants
				foreach (DomainClassInfo childDomainClass in allDescendants)
				{
					Type implementationClass = childDomainClass.ImplementationClass;
					// Abstract descendants are skipped here because no instance of them can be
					// created. The moniker table below does not apply this filter, since a moniker
					// only refers to an existing element.
					if (!implementationClass.IsAbstract)
					{
						// Normally, all derived class should have serializers, but there maybe situations
						// where a directory does not contain special serializers.
						// For now, we just try to our best to get as much information as possible.
						DomainClassXmlSerializer childClassSerializer = serializationContext.Directory.GetSerializer(childDomainClass.Id);
						if (childClassSerializer != null)
						{							
							// An empty tag means the child class is itself abstract in XML terms,
							// like this one, and it is left out of the table rather than reported.
							string childTagName = childClassSerializer.XmlTagName;
                            // Virtual classes may not have serializers that answer XmlTagName, and so
                            // we can't report on failure to answer XmlTagName - The only thing we can do is
                            // to skip the Serializer, and thus won't support this as a derived class.
                            if (!String.IsNullOrEmpty(childTagName))
                            {
                                // Two descendants whose serializers report the same tag would make
                                // Add throw, so tag names must be unique across all descendants of
                                // NamedElementSchema.
                                Debug.Assert(!derivedClasses.ContainsKey(childTagName));
                                derivedClasses.Add(childTagName, childDomainClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets an instance of the NamedElementSchema type (or its descendants) when a descendant implements XmlTagName, null otherwise
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) {
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			// By default, no instance is returned.
			Moniker newMoniker = null;

			// This is a candidate moniker only if we can read elements.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Get the potential xml tag name value for this reader position
				string monikerTag = reader.LocalName;

				// We need to determine qualified moniker tag names of the derived classes of this serializer
				// with respect to the current domain data directory.
				if (derivedClassMonikers == null)
					ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				
				Debug.Assert(derivedClassMonikers != null);
				DomainClassInfo derivedClass = null;

				// Find the derived class supporting this moniker tag
				if (derivedClassMonikers.TryGetValue(monikerTag, out derivedClass) && derivedClass != null)
				{
					// Get its serialzier
                    NamedElementSchemaSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as NamedElementSchemaSerializer;
					Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");

					// Let it create the instance
					newMoniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}

			return newMoniker;
		}
		
		/// <summary>
		/// Gets the instance of the NamedElementSchema type (or its descendants) read from the currently positioned xml tag.Called by TryCreateMonikerInstance if needed.  
		/// </summary>
		/// <remarks>
		/// When NamedElementSchema's MonikerTagName is the empty string this method should never be called.
		/// </remarks>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) {
			throw new NotSupportedException();
		}
		
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			
			// Matching here works as in the element table: it is culture-aware and case-sensitive
			// on the local name only.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Get all children of "NamedElementSchema"
			DomainClassInfo rootDomainClass = domainDataDirectory.GetDomainClass(NamedElementSchema.DomainClassId);
			
			Debug.Assert(rootDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendants = rootDomainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo childDomainClass in allDescendants)
				{
					// Normally, all derived class should have serializers, but there maybe situations
					// where a directory does not contain special serializers.
					// For now, we just try to our best to get as much information as possible.
					DomainClassXmlSerializer childClassSerializer = serializationContext.Directory.GetSerializer(childDomainClass.Id);
					if (childClassSerializer != null)
					{							
						string monikerTag = childClassSerializer.MonikerTagName;
						// Virtual classes may not have serializers that answer MonikerTagName, and so
						// we can't report on failure to answer MonikerTagName - The only thing we can do is
						// to skip the Serializer, and thus won't support this as a derived class.
						if (!String.IsNullOrEmpty(monikerTag))
						{
							// Moniker tags must be unique across descendants, because a duplicate
							// makes Add throw and the second class would never be reachable.
							Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTag));
							derivedClassMonikers.Add(monikerTag, childDomainClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes an XmlSerialized version of the NamedElementSchema element to the moniker xml tag.
		/// </summary>
		/// <remarks>
		/// When NamedElementSchema's MonikerTagName is the empty string this method should never be called.
		/// </remarks>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer) {
			// This reports a message instead of throwing, so saving an element whose reference
			// cannot be written adds an error to the serialization result.
			PatternModelSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "NamedElementSchema");
		}

		/// <summary>
		/// NamedElementSchema specific implementation of Write
		/// </summary>
		/// <remarks>
		/// This is an abstract class with no XmlTagName, as such the Write method is not called by the Serializer Infrastructure.
		/// </remarks>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// Writes properties to the xml writer as attributes to sets the corresponding properties on the Model Element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The model element whose properties will be read from.</param>
		/// <param name="writer">The writer to which the attributes will be written.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			NamedElementSchema modelElement = (element as NamedElementSchema);
		    Debug.Assert(modelElement != null, "Expecting an instance of NamedElementSchema");
		    string valueAsString;

		    if ((!serializationContext.Result.Failed))
		    {
		        valueAsString = modelElement.Name;
		        if ((!serializationContext.Result.Failed))
		        {
                    // Name and BaseId are omitted when they are empty as well as when null, so on
                    // reading back an empty value stays at the element's default instead of being
                    // set to "".
                    if (!string.IsNullOrEmpty(valueAsString))
                        PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "name", valueAsString);
		        }
		    }

		    if ((!serializationContext.Result.Failed))
		    {
		        valueAsString = modelElement.BaseId;
		        if ((!serializationContext.Result.Failed))
		        {
                    if (!string.IsNullOrEmpty(valueAsString))
                        PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "baseId", valueAsString);
		        }
		    }

		    if ((!serializationContext.Result.Failed))
		    {
		        valueAsString = modelElement.DisplayName;
		        if ((!serializationContext.Result.Failed))
		        {
		            // DisplayName, Description and CodeIdentifier are written even when empty, so
		            // an empty string survives the round trip. Only null omits them.
		            if ((valueAsString != null))
		                PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "displayName", valueAsString);
		        }
		    }

		    if ((!serializationContext.Result.Failed))
		    {
		        valueAsString = modelElement.Description;
		        if ((!serializationContext.Result.Failed))
		        {
		            if ((valueAsString != null))
		                PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "description", valueAsString);
		        }
		    }

		    if ((!serializationContext.Result.Failed))
		    {
		        bool propertyValue = modelElement.IsSystem;
		        // This conversion can fail the context, which is why Result.Failed is checked
		        // again before the value is written.
		        string propertyValueString = SerializationUtilities.GetString(serializationContext, propertyValue);
		        if ((!serializationContext.Result.Failed))
		        {
		            // IsSystem is written only when it differs from "false" or when the context
		            // asks for default values, so a typical element carries no isSystem attribute.
		            if (serializationContext.WriteOptionalPropertiesWithDefaultValue
                                || (string.CompareOrdinal(propertyValueString, @"false") != 0))
		            {
		                PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "isSystem", propertyValueString);
		            }
		        }
		    }

		    if ((!serializationContext.Result.Failed))
		    {
		        valueAsString = modelElement.CodeIdentifier;
		        if ((!serializationContext.Result.Failed))
		        {
		            if ((valueAsString != null))
		                PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "codeIdentifier", valueAsString);
		        }
		    }
		}

		/// <summary>
		/// This method is called by the CalculateQualifiedName method on the Xml Serializer that is associated with the NamedElement class that is configured to plow through the containment hiearchy.
		/// It is also thus not intended to be called directly by user code.
		/// If the element parameter is not a type that is understood by this Serializer, the return value should assume 
		/// that the element being passed is the parent of the element used to calculate the qualification string.
		/// </summary>
		/// <param name="directory">The Xml Serializer directory.</param>
		/// <param name="element">The NamdElement element that needs to be qualified.</param>
		/// <returns>A string which embodies the context in which the element exists. If no context is available returns String.Empty. Never returns null.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if(directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if(element == null) throw new ArgumentNullException("element");

			NamedElementSchema namedElement = element as NamedElementSchema;
			Debug.Assert(namedElement != null, "Expecting an instance of NamedElementSchema!");

            // Qualification is delegated to the embedding parent's serializer, so the qualified
            // name comes from walking up the containment chain. A root element with no embedding
            // parent gives an empty string.
            ModelElement qualifier = DomainClassInfo.FindEmbeddingElement(namedElement);
			if (qualifier != null)
			{
				// If no serializer is registered for the parent's class, this returns null and the
				// next call throws NullReferenceException in release builds, where the assert is
				// compiled out.
				DomainClassXmlSerializer serializer = directory.GetSerializer((qualifier as ModelElement).GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + (qualifier as ModelElement).GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, qualifier);
			}
			return String.Empty;
		}

		/// <summary>
		/// This method is called by the XmlMoniker Serializer associated with this DomainRelationship's CalculateQualifedName method. The Moniker Qualifier is the
		/// same for both role players of the relationship and as such does not provide any more information than CalculateQualifiedName itself.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if(directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if(element == null) throw new ArgumentNullException("element");
			
			NamedElementSchema namedElement = element as NamedElementSchema;
			Debug.Assert(namedElement != null, "Expecting an instance of NamedElementSchema!");

            // The moniker qualifier follows the same parent chain as CalculateQualifiedName, so
            // the two always agree for the same element.
            ModelElement qualifier = DomainClassInfo.FindEmbeddingElement(namedElement);
			if (qualifier != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer((qualifier as ModelElement).GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + (qualifier as ModelElement).GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, qualifier);
			}
			return String.Empty;
		}
	}
}
