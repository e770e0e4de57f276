using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using System.Diagnostics.CodeAnalysis;
using System.Xml;

namespace ZalveVex.Runtime.Schema
{
	/// <summary>
	/// Provides serialization support for CustomizableElementSchema.
	/// </summary>
	/// <remarks>
	///	In most cases, this class should not be changed, and most extensibility features
	/// should be implemented in the <see cref="CustomizableElementSchemaSerializer"/> class,
	/// which inherits from this class.
	/// </remarks>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated Code.")]
	internal abstract class CustomizableElementSchemaSerializerBase : NamedElementSchemaSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;

		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor, Reset
		/// <summary>
		/// Hide the default constructor to make sure someone is not
		/// trying to create a serializer without a purpose.
		/// </summary>
		protected CustomizableElementSchemaSerializerBase()
		{
		}

		/// <summary>
		/// Called before a serialization or deserialization in order to reset the serializers to their
		/// default untracked state.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Both tables are cleared here so that a later load against a different partition or
			// directory rebuilds them instead of reusing stale class info.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		#endregion // Constructor, Reset

		#region Deserialization

		/// <summary>
		/// Gets the xml tag used during deserialization to indicate that the model element tag is about
		/// to get written out.
		/// This tag is used to determine which serializer is supposed to deserialize the
		/// corresponding element.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				// An empty tag keeps this abstract serializer out of every derived-class lookup
				// table, so it never handles an XML element itself.
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the xml tag used during deserialization to indicate that the verbose moniker for the
		/// model element is about to get written out.
		/// This tag is used to determine which serializer is supposed to deserialize the
		/// corresponding verbose moniker.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				// An empty moniker tag keeps this serializer out of the moniker lookup table.
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the xml attribute name used during deserialization to specify a reference to an element
		/// using the verbose moniker.
		/// This property is used to determine which serializer is supposed to deserialize the
		/// corresponding element reference.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Not supported by this serializer; derived serializers read the element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to populate.</param>
		/// <param name="reader">The XmlReader to read the serialized document from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Reading is done by the serializer of the concrete derived class, which is reached
			// through TryCreateInstance.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Does the work to read all of the properties and extensions that are serialized as attributes
		/// on the element tag.
		/// </summary>
		/// <remarks>
		/// No spec delegation calls are made.
		/// </remarks>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element.</param>
		/// <param name="reader">The reader.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			var customizableElementSchema = element as CustomizableElementSchema;
			Debug.Assert(customizableElementSchema != null, "Expecting an instance of CustomizableElementSchema");
			// Each attribute is read only while the context has not failed, so one bad value stops
			// further reads from piling up errors.
			if (!serializationContext.Result.Failed)
			{
				var valueAsString = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "isCustomizable");
				if (null != valueAsString)
				{
					CustomizationState valueAsValueType;
					// A value that does not parse is reported as ignored and the property keeps
					// its current value; a missing attribute also leaves it unchanged.
					if (SerializationUtilities.TryGetValue(serializationContext, valueAsString, out valueAsValueType))
					{
						customizableElementSchema.IsCustomizable = valueAsValueType;
					}
					else
					{
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "isCustomizable", typeof(CustomizationState), valueAsString);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				var valueAsString = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "isCustomizationEnabled");
				if (null != valueAsString)
				{
					bool valueAsValueType;
					if (SerializationUtilities.TryGetValue(serializationContext, valueAsString, out valueAsValueType))
					{
						// The value is set through DomainPropertyInfo rather than the CLR property
						// setter, so the raw stored value is written directly while loading.
						var isCustomizationEnabledProperty = customizableElementSchema.Partition.DomainDataDirectory.GetDomainProperty(CustomizableElementSchema.IsCustomizationEnabledDomainPropertyId);
						Debug.Assert(isCustomizationEnabledProperty != null, "Cannot get DomainPropertyInfo for CustomizableElementSchema.IsCustomizationEnabled!");
						isCustomizationEnabledProperty.SetValue(customizableElementSchema, valueAsValueType);
					}
					else
					{
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "isCustomizationEnabled", typeof(bool), valueAsString);
					}
				}
			}
		}

		/// <summary>
		/// Does the work to read the embedded child elements.
		/// </summary>
		/// <remarks>
		/// No spec delegation calls are made.
		/// </remarks>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element.</param>
		/// <param name="reader">The reader.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);

			var customizableElementSchema = element as CustomizableElementSchema;
			Debug.Assert(customizableElementSchema != null, "Expecting an instance of CustomizableElementSchema!");

			// Children are read only when the reader sits on an element start; at an end tag or
			// EOF there is nothing to read.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				ReadChildElements(serializationContext, customizableElementSchema, reader);
			}
		}

		/// <summary>
		/// Reads the child elements.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The customizable schema element.</param>
		/// <param name="reader">The reader.</param>
		private static void ReadChildElements(SerializationContext serializationContext, CustomizableElementSchema element, XmlReader reader)
		{
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				// Only the first matching child becomes the policy; once a policy link exists,
				// further policy content is left unread.
				if (DomainRoleInfo.GetElementLinks<CustomizableElementHasPolicy>(element, CustomizableElementHasPolicy.CustomizableElementSchemaDomainRoleId).Count == 0)
				{
					var policySchemaClassInfo = serializationContext.Directory.GetSerializer(CustomizationPolicySchema.DomainClassId);
					Debug.Assert(policySchemaClassInfo != null, "Cannot find serializer for CustomizationPolicySchema!");
					// The policy element is tried first; if the tag is not a policy element, the
					// reader may instead be on a serialized link, which the else branch handles.
					var policySchemaInstance = policySchemaClassInfo.TryCreateInstance(serializationContext, reader, element.Partition) as CustomizationPolicySchema;
					if (null != policySchemaInstance)
					{
						// The policy is attached before Read is called, so the new element is
						// already embedded while its own content is loaded.
						element.Policy = policySchemaInstance;
						var policySchemaContainedInstanceSerializer = serializationContext.Directory.GetSerializer(policySchemaInstance.GetDomainClass().Id);
						Debug.Assert(policySchemaContainedInstanceSerializer != null, "Cannot find serializer for " + policySchemaInstance.GetDomainClass().Name + "!");
						policySchemaContainedInstanceSerializer.Read(serializationContext, policySchemaInstance, reader);
					}
					else
					{
						var linkToPolicySchemaClassInfo = serializationContext.Directory.GetSerializer(CustomizableElementHasPolicy.DomainClassId) as DomainRelationshipXmlSerializer;
						Debug.Assert(linkToPolicySchemaClassInfo != null, "Cannot find serializer for CustomizableElementHasPolicy!");
						// If neither a policy nor a link tag matches, nothing is consumed and the
						// reader stays where it was.
						var linkToPolicySchemaInstance = linkToPolicySchemaClassInfo.TryCreateDerivedInstance(serializationContext, reader, element.Partition) as CustomizableElementHasPolicy;
						if (null != linkToPolicySchemaInstance)
						{
							// Only the source role is set here; the link's serializer is expected
							// to supply the policy end while it reads.
							DomainRoleInfo.SetRolePlayer(linkToPolicySchemaInstance, CustomizableElementHasPolicy.CustomizableElementSchemaDomainRoleId, element);
							var linkSerializer = serializationContext.Directory.GetSerializer(linkToPolicySchemaInstance.GetDomainClass().Id);
							Debug.Assert(linkSerializer != null, "Cannot find serializer for " + linkToPolicySchemaInstance.GetDomainClass().Name + "!");
							linkSerializer.Read(serializationContext, linkToPolicySchemaInstance, reader);
						}
					}
				}
			}
		}

		/// <summary>
		/// Determine which serializer is supposed to be instantiate and attempt to do so.
		/// </summary>
		/// <remarks>
		/// No spec delegation calls are made.
		/// </remarks>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The reader.</param>
		/// <param name="partition">The partition.</param>
		/// <returns>The created element, or null.</returns>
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

			ModelElement newElement = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string readerLocalName = reader.LocalName;
				// Make sure the lookup table exists
				if (this.derivedClasses == null)
				{
					this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
				}
				Debug.Assert(this.derivedClasses != null);
				DomainClassInfo serializersDomainClass = null;
				// A tag with no entry leaves newElement null, which tells the caller that this
				// serializer hierarchy does not own the element under the reader.
				if (this.derivedClasses.TryGetValue(readerLocalName, out serializersDomainClass) && serializersDomainClass != null)
				{
					// The cast requires every concrete descendant's serializer to derive from this
					// base, because CreateInstance is protected and is reached only through this
					// type.
					var derivedClassSerializer = serializationContext.Directory.GetSerializer(serializersDomainClass.Id) as CustomizableElementSchemaSerializerBase;
					Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + serializersDomainClass.Name + "!");
					// The derived serializer creates the instance without reading its content; the
					// caller is left to call Read with the same reader position.
					newElement = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
				}
			}
			return newElement;
		}

		/// <summary>
		/// Implements the spec delegation design for CreateInstance.
		/// </summary>
		/// <remarks>
		/// No spec delegation calls are made.
		/// </remarks>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The reader.</param>
		/// <param name="partition">The partition.</param>
		/// <returns>Never returns; this serializer does not create instances.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Only concrete derived serializers create instances; TryCreateInstance forwards the
			// call to them.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Constructs the derived-classes lookup table.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">The domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);

			// The table is keyed case-sensitively under the current culture, so an XML tag must
			// match a serializer's XmlTagName exactly in case.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo modelDomainClass = domainDataDirectory.GetDomainClass(CustomizableElementSchema.DomainClassId);
			Debug.Assert(modelDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			IList<DomainClassInfo> descendants = modelDomainClass.AllDescendants;
			if (descendants != null)
			{
				Type derivedClassType;
				foreach (DomainClassInfo derivedClass in descendants)
				{
					derivedClassType = derivedClass.ImplementationClass;
					// Only concrete classes get entries, because an abstract class can never be
					// instantiated from a tag and may share its tag name with a concrete class.
					if (!derivedClassType.IsAbstract)
					{
						DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (derivedClassSerializer != null)
						{
							string derivedClassSerializerXmlTagName = derivedClassSerializer.XmlTagName;
							// Serializers with an empty XmlTagName, such as this base serializer,
							// are left out so that they never claim an XML element.
							if (!string.IsNullOrEmpty(derivedClassSerializerXmlTagName))
							{
								// Two concrete descendants with the same tag would make the lookup
								// ambiguous; in release builds the Add below throws on such a
								// duplicate instead of asserting.
								Debug.Assert(!this.derivedClasses.ContainsKey(derivedClassSerializerXmlTagName));
								this.derivedClasses.Add(derivedClassSerializerXmlTagName, derivedClass);
							}
						}
					}
					else
					{
						// Skip the abstract base class for NamedElement - 
						// it will have the same serializer tag as the CustomizableElementSchema class.
					}
				}
			}
		}

		/// <summary>
		/// Determine which serializer is supposed to be instantiate and attempt to do so using a moniker to identify a
		/// model element.
		/// </summary>
		/// <remarks>
		/// No spec delegation calls are made.
		/// </remarks>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The reader.</param>
		/// <param name="sourceRolePlayer">The source role player.</param>
		/// <param name="relDomainClassId">The relationship domain class id.</param>
		/// <param name="partition">The partition.</param>
		/// <returns>The created moniker, or null.</returns>
		public override Moniker TryCreateMonikerInstance(
					SerializationContext serializationContext,
					XmlReader reader,
					ModelElement sourceRolePlayer,
					Guid relDomainClassId,
					Partition partition)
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

			Moniker newMoniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string readerLocalName = reader.LocalName;
				// Make sure the lookup table exists
				if (this.derivedClassMonikers == null)
				{
					this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}
				Debug.Assert(this.derivedClassMonikers != null);
				DomainClassInfo serializersDomainClass = null;
				// An unknown moniker tag returns null so that the caller can try other
				// serializers.
				if (this.derivedClassMonikers.TryGetValue(readerLocalName, out serializersDomainClass) && serializersDomainClass != null)
				{
					var derivedClassSerializer = serializationContext.Directory.GetSerializer(serializersDomainClass.Id) as CustomizableElementSchemaSerializerBase;
					Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + serializersDomainClass.Name + "!");
					newMoniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return newMoniker;
		}

		/// <summary>
		/// Implements the spec delegation design for CreateInstance using a moniker to identify a model element.
		/// </summary>
		/// <remarks>
		/// No spec delegation calls are made.
		/// </remarks>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The reader.</param>
		/// <param name="sourceRolePlayer">The source role player.</param>
		/// <param name="relDomainClassId">The relationship domain class id.</param>
		/// <param name="partition">The partition.</param>
		/// <returns>Never returns; this serializer does not create monikers.</returns>
		protected override Moniker CreateMonikerInstance(
					SerializationContext serializationContext,
					XmlReader reader,
					ModelElement sourceRolePlayer,
					Guid relDomainClassId,
					Partition partition)
		{
			// Monikers are created only by derived serializers, which are picked by tag in
			// TryCreateMonikerInstance.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Constructs the derived-classes-tag lookup table using the monikers.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">The domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);

			// Unlike the element table, this one also includes abstract descendants, since a
			// moniker names an existing element rather than creating one.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo modelDomainClass = domainDataDirectory.GetDomainClass(CustomizableElementSchema.DomainClassId);
			Debug.Assert(modelDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			IList<DomainClassInfo> descendants = modelDomainClass.AllDescendants;
			if (descendants != null)
			{
				foreach (DomainClassInfo derivedClass in descendants)
				{
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (derivedClassSerializer != null)
					{
						string derivedClassSerializerMonikerTagName = derivedClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedClassSerializerMonikerTagName))
						{
							// A duplicate moniker tag trips this assert in debug builds, and the
							// Add below throws ArgumentException in release builds.
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(derivedClassSerializerMonikerTagName));
							this.derivedClassMonikers.Add(derivedClassSerializerMonikerTagName, derivedClass);
						}
					}
				}
			}
		}

        ///<summary>
        /// Implements the spec delegation design of the WriteMoniker method. This method will reject this serialization request.
        ///</summary>
        ///<param name="serializationContext">The serialization context.</param>
        ///<param name="element">The element.</param>
        ///<param name="writer">The writer.</param>
        ///<param name="sourceRolePlayer">The source role player.</param>
        ///<param name="relSerializer">The relationship serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
            // These elements cannot be referenced by moniker, so a write request only records a
            // message and produces no output.
            PatternModelSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "CustomizableElementSchema");
		}
		#endregion // Deserialization

		#region Serialization

		/// <summary>
		/// Returns an unqualified name that is unique within the specified object.  This
		/// is used during serialization.
		/// </summary>
		/// <param name="directory">Provides access to all serializers.  This may be used to calculate fully qualified names of
		/// this element's contained children.</param>
		/// <param name="element">The element to be serialized.</param>
		/// <returns>The qualified name of the embedding element, or an empty string.</returns>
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
			CustomizableElementSchema customizableElementSchema = element as CustomizableElementSchema;
			Debug.Assert(customizableElementSchema != null, "Expecting an instance of CustomizableElementSchema!");

			// The qualified name is taken from the embedding element; an element that is not
			// embedded gets an empty name.
			ModelElement container = DomainClassInfo.FindEmbeddingElement(customizableElementSchema);
			if (container != null)
			{
				DomainClassXmlSerializer containerSerializer = directory.GetSerializer(container.GetDomainClass().Id);
				Debug.Assert(containerSerializer != null, "Cannot find serializer for " + container.GetDomainClass().Name + "!");
				return containerSerializer.CalculateQualifiedName(directory, container);
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Get the moniker content for this instance. This only requires a qualifier, taken from the
		/// embedding element.
		/// </summary>
		/// <remarks>
		/// No spec delegation calls are made.
		/// </remarks>
		/// <param name="directory">The serializer directory.</param>
		/// <param name="element">The element.</param>
		/// <returns>The moniker qualifier of the embedding element, or an empty string.</returns>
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
			CustomizableElementSchema customizableElementSchema = element as CustomizableElementSchema;
			Debug.Assert(customizableElementSchema != null, "Expecting an instance of CustomizableElementSchema!");

			// The moniker qualifier follows the same rule as the qualified name: it is the
			// container's qualifier, or empty when there is no container.
			ModelElement container = DomainClassInfo.FindEmbeddingElement(customizableElementSchema);
			if (container != null)
			{
				DomainClassXmlSerializer containerSerializer = directory.GetSerializer(container.GetDomainClass().Id);
				Debug.Assert(containerSerializer != null, "Cannot find serializer for " + container.GetDomainClass().Name + "!");
				return containerSerializer.GetMonikerQualifier(directory, container);
			}
			else
			{
				return string.Empty;
			}
		}

        /// <summary>
        /// Not supported by this serializer; the typed serializers of derived classes write the element.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="element">The element.</param>
        /// <param name="writer">The writer.</param>
        /// <param name="rootElementSettings">The root element settings.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Writing is done by the serializer of each concrete derived class.
			throw new NotSupportedException();
		}

		/// <summary>
		/// This method performs the serialization of the element's properties that are serialized as attributes
		/// on the element tag.
		/// </summary>
		/// <param name="serializationContext">
		///     <para>A <see cref="SerializationContext"/> that indicates the context for the serialization operation.</para>
		/// </param>
		/// <param name="element">
		///		<para>The element to be serialized.</para>
		/// </param>
		/// <param name="writer">
		///     <para>The <see cref="XmlWriter"/> to use for the serialization.</para>
		/// </param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			CustomizableElementSchema customizableElementSchema = element as CustomizableElementSchema;
			Debug.Assert(customizableElementSchema != null, "Expecting an instance of CustomizableElementSchema");

			if (!serializationContext.Result.Failed)
			{
				var valueAsValueType = customizableElementSchema.IsCustomizable;
				var valueAsString = SerializationUtilities.GetString(serializationContext, valueAsValueType);
				// GetString can record a failure in the context, so the result is checked again
				// before the attribute is written.
				if (!serializationContext.Result.Failed) // Note: this guard may not be necessary, but it's not harmful either
				{
					// The value "Inherited" is treated as the default and is left out unless
					// default values are being written; a file without the attribute reads back
					// unchanged because reading leaves the property as it is.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || 0 != string.CompareOrdinal(valueAsString, "Inherited"))
					{
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "isCustomizable", valueAsString);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				var valueAsValueType = customizableElementSchema.IsCustomizationEnabled;
				var valueAsString = SerializationUtilities.GetString(serializationContext, valueAsValueType);
				if (!serializationContext.Result.Failed) // Note: this guard may not be necessary, but it's not harmful either
				{
					// The value "true" is the omitted default here, so an enabled element writes
					// no attribute when default values are not being written.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || 0 != string.CompareOrdinal(valueAsString, "true"))
					{
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "isCustomizationEnabled", valueAsString);
					}
				}
			}
		}

		/// <summary>
		/// This method performs the serialization of the element's child elements.
		/// Child elements are elements in a containment relationship with this element, as well as one-to-one
		/// relationships that have this element as the source (for one-to-one relationships that are
		/// specialized to contain a serializable element as the only single target, for example).
		/// </summary>
		/// <param name="serializationContext">
		///     <para>A <see cref="SerializationContext"/> that indicates the context for the serialization operation.</para>
		/// </param>
		/// <param name="element">
		///		<para>The element to be serialized.</para>
		/// </param>
		/// <param name="writer">
		///     <para>The <see cref="XmlWriter"/> to use for the serialization.</para>
		/// </param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);

			var customizableElementSchema = element as CustomizableElementSchema;
			Debug.Assert(customizableElementSchema != null, "Expecting an instance of CustomizableElementSchema!");

			if (!serializationContext.Result.Failed)
			{
				WriteChildElements(serializationContext, customizableElementSchema, writer);
			}
		}

		/// <summary>
		/// Writes the child elements.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The customizable element schema.</param>
		/// <param name="writer">The writer.</param>
		private static void WriteChildElements(SerializationContext serializationContext, CustomizableElementSchema element, XmlWriter writer)
		{
			CustomizableElementHasPolicy linkToPolicy = CustomizableElementHasPolicy.GetLinkToPolicy(element);
			if (!serializationContext.Result.Failed && (null != linkToPolicy))
			{
				// A derived link type is written through its own serializer, so its extra data
				// survives; for the plain link only the policy element is written, and reading
				// recreates the link through the Policy assignment.
				if (linkToPolicy.GetType() != typeof(CustomizableElementHasPolicy))
				{
					var containedSerializer = serializationContext.Directory.GetSerializer(linkToPolicy.GetDomainClass().Id);
					Debug.Assert(containedSerializer != null, "Cannot find serializer for " + linkToPolicy.GetDomainClass().Name + "!");
					containedSerializer.Write(serializationContext, linkToPolicy, writer);
				}
				else
				{
					var policySchema = linkToPolicy.CustomizationPolicySchema;
					var containedSerializer = serializationContext.Directory.GetSerializer(policySchema.GetDomainClass().Id);
					Debug.Assert(containedSerializer != null, "Cannot find serializer for " + policySchema.GetDomainClass().Name + "!");
					containedSerializer.Write(serializationContext, policySchema, writer);
				}
			}
		}
		#endregion // Serialization
	}
}
