using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace ZalveVex.Runtime.Store
{
	/// <summary>
	/// Shared serializer for all InstanceBase kinds: it writes and reads the common attributes and
	/// sends element and reference creation to the serializer of the concrete derived class,
	/// matched by XML tag.
	/// </summary>
	internal class InstanceBaseSerializer : DomainClassXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor and Reset

		/// <summary>
		/// Constructor.
		/// </summary>
		public InstanceBaseSerializer()
			: base()
		{
		}

		/// <summary>
		/// Resets the serializer.
		/// </summary>
		/// <remarks>
		/// A serializer can be resued. This method can be used to reset the state of the 
		/// serializer before reusing it.
		/// </remarks>
		public override void Reset()
		{
			// Base state is reset first; clearing both tables makes the next read rebuild them
			// from the current domain data directory.
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Returns a string to be used as XmlTag for this serializer.
		/// </summary>
		/// <query>
		/// Dsl/StateStore/SerializationCode/XmlSerialization/XmlTag
		/// </query>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return String.Empty; }
		}

		/// <summary>
		/// Returns a string to be used as a tag for an element that is monikerized.
		/// This string will be used as an XmlTag when writing a moniker for the
		/// element.
		/// </summary>
		/// <query>
		/// Dsl/StateStore/SerializationCode/XmlSerialization/MonikerTagName
		/// </query>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return String.Empty; }
		}

		/// <summary>
		/// Returns the string to be used as the name of the attribute that stores
		/// the refrenced element's moniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return String.Empty; }
		}
		#endregion

		#region Overrides

		/// <summary>
		/// Method used to read the XmlTag for this element, and all of its attributes.
		/// </summary>
		/// <param name="serializationContext">
		/// A SerializationContext instance which hold the list of
		/// errors that are accumulated during various serialization and 
		/// deserialization operations.
		/// </param>
		/// <param name="element">
		/// The ModelElement that is being deserialized.
		/// </param>
		/// <param name="reader">
		/// An XmlReader instance for reading the XML.
		/// </param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Whole-element reading and writing are not done by this serializer; only the
			// attribute hooks are used, so these entry points throw.
			throw new NotSupportedException();
		}

		/// <override>
		/// <copydoc
		/// ref="Microsoft.VisualStudio.Modeling::Microsoft.VisualStudio.Modeling.DomainInstanceXmlSerializer.ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext,Microsoft.VisualStudio.Modeling.ModelElement,System.Xml.XmlReader)"
		/// />
		/// </override>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			InstanceBase instance = element as InstanceBase;
			Debug.Assert(instance != null, "Expecting an instance of InstanceBase");

			// DefinitionId: System.Guid
			if (!serializationContext.Result.Failed)
			{
				// use the Custom Deserializer to read attribute
				string propertyInAttribute = ProductStateStoreSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "definitionId");

				// An absent attribute leaves the property at its current value; a present but
				// unparsable one is reported and ignored rather than failing the load.
				if (propertyInAttribute != null)
				{
					System.Guid propertyValue;
					if (SerializationUtilities.TryGetValue(serializationContext, propertyInAttribute, out propertyValue))
					{
						instance.DefinitionId = propertyValue;
					}
					else
					{
						ProductStateStoreSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "definitionId", typeof(System.Guid), propertyInAttribute);
					}
				}
			}

			// DefinitionName: System.String
			if (!serializationContext.Result.Failed)
			{
				// use the Custom Deserializer to read attribute
				string propertyInAttribute = ProductStateStoreSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "definitionName");

				if (propertyInAttribute != null)
				{
					System.String propertyValue;
					if (SerializationUtilities.TryGetValue(serializationContext, propertyInAttribute, out propertyValue))
					{
						instance.DefinitionName = propertyValue;
					}
					else
					{
						ProductStateStoreSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "definitionName", typeof(System.String), propertyInAttribute);
					}
				}
			}

			// Notes: System.String
			if (!serializationContext.Result.Failed)
			{
				// use the Custom Deserializer to read attribute
				string propertyInAttribute = ProductStateStoreSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "notes");

				if (propertyInAttribute != null)
				{
					System.String propertyValue;
					if (SerializationUtilities.TryGetValue(serializationContext, propertyInAttribute, out propertyValue))
					{
						instance.Notes = propertyValue;
					}
					else
					{
						ProductStateStoreSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "notes", typeof(System.String), propertyInAttribute);
					}
				}
			}


		}

		/// <override>
		/// <copydoc
		/// ref="Microsoft.VisualStudio.Modeling::Microsoft.VisualStudio.Modeling.DomainInstanceXmlSerializer.CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext,System.Xml.XmlReader,Microsoft.VisualStudio.Modeling.Partition)"
		/// />
		/// </override>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");


			ModelElement element = null;
			if (!serializationContext.Result.Failed)
			{
				if (!(reader.EOF || reader.NodeType != XmlNodeType.Element))
				{
					string tagName = reader.LocalName;

					// The lookup table is built lazily on first use and kept until Reset clears
					// it, so a reused serializer sees classes loaded after the last reset.
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo dci = null;

					// Tags with no entry, and entries mapped to null, fall through and return
					// null, which lets the caller try other serializers.
					if (derivedClasses.TryGetValue(tagName, out dci) && (dci != null))
					{
						// Get a DomainXmlSerializer for the element:
						InstanceBaseSerializer ser = serializationContext.Directory.GetSerializer(dci.Id) as InstanceBaseSerializer;
						Debug.Assert(ser != null, "Cannot find serializer for " + dci.Name + "!");
						// Creation is handed to the derived serializer found for the tag; this
						// class's own CreateInstance always throws.
						element = ser.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return element;
		}

		/// <override>
		/// <copydoc
		/// ref="Microsoft.VisualStudio.Modeling::Microsoft.VisualStudio.Modeling.DomainInstanceXmlSerializer.CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext,System.Xml.XmlReader,Microsoft.VisualStudio.Modeling.Partition)"
		/// />
		/// </override>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// this should never be called. TryCreateInstance should handle the logic
			// for this element
			throw new NotSupportedException();
		}

		/// <summary>
		/// Construct the names of all classes that can be deserialized with this serializer.
		/// This method is called only once per CustomReaderSerializer instance (typically once
		/// per serialization or deserialization operation).
		/// </summary>
		/// <param name="serializationContext">
		/// A SerializationContext instance which hold the list of
		/// errors that are accumulated during various serialization and 
		/// deserialization operations.
		/// </param>
		/// <remarks>
		/// This method constructs a dictionary of class names (XmlTags) for all the classes that
		/// can be deserialized with this serializer. The XmlTags are derived from the
		/// derivedClasses for <see cref="InstanceBase"/> and are obtained by reading
		/// the "XmlTag" property off the serializer associated with the class in the current
		/// directory. Because the derived classes' ClassIds may not have been loaded yet, this
		/// method forces the MetaModelSerializerDirectory to load these
		/// serializers.
		/// </remarks>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);

			// create a new list
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo dci = domainDataDirectory.GetDomainClass(InstanceBase.DomainClassId);
			Debug.Assert(dci != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> descendants = dci.AllDescendants;
			if (descendants != null)
			{
				Type t;
				DomainClassXmlSerializer ser;
				string tagName;

				foreach (DomainClassInfo di in descendants)
				{
					t = di.ImplementationClass;

					// Abstract classes are skipped because no element can be created for them from
					// a tag.
					if (!t.IsAbstract)
					{
						ser = serializationContext.Directory.GetSerializer(di.Id);
						if (ser != null)
						{
							tagName = ser.XmlTagName;
							// Serializers with an empty XmlTagName, as this base class reports,
							// are not registered, so only concrete derived kinds with a real tag
							// are matched.
							if (!String.IsNullOrEmpty(tagName))
							{
								// Two derived classes sharing one tag would make Add throw
								// ArgumentException; the assertion flags that earlier in debug
								// builds.
								Debug.Assert(!derivedClasses.ContainsKey(tagName));
								derivedClasses.Add(tagName, di);
							}
						}
					}
				}
			}
		}

		/// <override>
		/// <copydoc
		/// ref="Microsoft.VisualStudio.Modeling::Microsoft.VisualStudio.Modeling.DomainInstanceXmlSerializer.TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext,System.Xml.XmlReader,Microsoft.VisualStudio.Modeling.ModelElement,System.Guid,Microsoft.VisualStudio.Modeling.Partition)"
		/// />
		/// </override>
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

			Moniker moniker = null;
			if (!serializationContext.Result.Failed)
			{
				if (!(reader.EOF || reader.NodeType != XmlNodeType.Element))
				{
					string tagName = reader.LocalName;

					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo dci = null;

					if (derivedClassMonikers.TryGetValue(tagName, out dci) && (dci != null))
					{
						// Get a DomainXmlSerializer for the element:
						InstanceBaseSerializer ser = serializationContext.Directory.GetSerializer(dci.Id) as InstanceBaseSerializer;
						Debug.Assert(ser != null, "Cannot find serializer for " + dci.Name + "!");
						moniker = ser.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return moniker;
		}

		/// <override>
		/// <copydoc
		/// ref="Microsoft.VisualStudio.Modeling::Microsoft.VisualStudio.Modeling.DomainInstanceXmlSerializer.TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext,System.Xml.XmlReader,Microsoft.VisualStudio.Modeling.ModelElement,System.Guid,Microsoft.VisualStudio.Modeling.Partition)"
		/// />
		/// </override>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// MonikerAttributeName is empty on this class, so this path yields a usable attribute
			// only when a derived serializer overrides it.
			string concreteMonikerString = ProductStateStoreSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			if (String.IsNullOrEmpty(concreteMonikerString))
			{
				ProductStateStoreSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			// The moniker stored is the id of the element
			try
			{
				// A missing or empty attribute was already reported as MissingMoniker above; here
				// a value that is not a GUID throws FormatException or OverflowException, both
				// reported as InvalidPropertyValue with a null result.
				Guid id = new Guid(concreteMonikerString);
				// Normalize to "D"-format
				concreteMonikerString = id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);

				// The key pairs the normalized identifier with the relationship id and the
				// InstanceBase class id, so every derived kind resolves through the same id space;
				// this matches CalculateQualifiedName, which also writes the id in "D" format.
				Moniker moniker = new Moniker(new MonikerKey(concreteMonikerString, relDomainClassId, InstanceBase.DomainClassId, partition.Store), partition.Store);
				// Location, line and column are recorded so an unresolved reference can be
				// reported at the spot in the file where it appeared.
				moniker.Location = serializationContext.Location;
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}

				return moniker;
			}
			catch (System.FormatException)
			{
				ProductStateStoreSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), concreteMonikerString);
				return null;
			}
			catch (OverflowException)
			{
				ProductStateStoreSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), concreteMonikerString);
				return null;
			}
		}

		/// <summary>
		/// Construct the names of all elements that can be monikerized with this serializer.
		/// This method is called only once per CustomReaderSerializer instance (typically once
		/// per serialization or deserialization operation).
		/// </summary>
		/// <param name="serializationContext">
		/// A SerializationContext instance which hold the list of
		/// errors that are accumulated during various serialization and 
		/// deserialization operations.
		/// </param>
		/// <remarks>
		/// This method constructs a dictionary of class names (XmlTags) for all the classes that
		/// can be deserialized with this serializer. The XmlTags are derived from the
		/// Moniker elements for <see cref="InstanceBase"/> and are obtained by reading
		/// the "MonikerTagName" property off the serializer associated with the class in the current
		/// directory. Because the derived classes' ClassIds may not have been loaded yet, this
		/// method forces the MetaModelSerializerDirectory to load these
		/// serializers.
		/// </remarks>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);

			// create a new list
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo dci = domainDataDirectory.GetDomainClass(InstanceBase.DomainClassId);
			Debug.Assert(dci != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> derivedClasses = dci.AllDescendants;
			if (derivedClasses != null)
			{
				DomainClassXmlSerializer ser;
				string tagName;

				// Unlike the element table, abstract classes are not skipped here; any descendant
				// whose serializer reports a non-empty MonikerTagName is registered.
				foreach (DomainClassInfo di in derivedClasses)
				{
					ser = serializationContext.Directory.GetSerializer(di.Id);
					if (ser != null)
					{
						tagName = ser.MonikerTagName;
						if (!String.IsNullOrEmpty(tagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(tagName));
							// A duplicate moniker tag makes Add throw ArgumentException.
							derivedClassMonikers.Add(tagName, di);
						}
					}
				}
			}
		}

		/// <override>
		/// <copydoc
		/// ref="Microsoft.VisualStudio.Modeling::Microsoft.VisualStudio.Modeling.DomainInstanceXmlSerializer.WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext,Microsoft.VisualStudio.Modeling.ModelElement,System.Xml.XmlWriter,Microsoft.VisualStudio.Modeling.ModelElement,Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer)"
		/// />
		/// </override>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// References to InstanceBase elements are never written as monikers here; each request
			// is reported as an error through the context.
			ProductStateStoreSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "InstanceBase");
			return;
		}
		#endregion

		#region WriteToFile

		/// <override>
		/// <copydoc
		/// ref="Microsoft.VisualStudio.modeling::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.Write(Microsoft.VisualStudio.Modeling.SerializationContext,Microsoft.VisualStudio.Modeling.ModelElement,System.Xml.XmlWriter,System.Guid)"
		/// />
		/// </override>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new NotSupportedException();
		}

		/// <override>
		/// <copydoc
		/// ref="Microsoft.VisualStudio.modeling::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.WriteAttributes(Microsoft.VisualStudio.Modeling.SerializationContext,Microsoft.VisualStudio.Modeling.ModelElement,System.Xml.XmlWriter,System.Guid)"
		/// />
		/// </override>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			InstanceBase instance = element as InstanceBase;
			Debug.Assert(instance != null, "Expecting an instance of InstanceBase");
			string propertyValue;

			// write DefinitionId
			if (!serializationContext.Result.Failed)
			{
				System.Guid encodedDefinitionId = instance.DefinitionId;
				propertyValue = SerializationUtilities.GetString(serializationContext, encodedDefinitionId);
				if (!serializationContext.Result.Failed)
				{
					// DefinitionId is always written, even when it is Guid.Empty, because a Guid
					// cannot be null.
					ProductStateStoreSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "definitionId", propertyValue);
				}
			}

			// write DefinitionName
			if (!serializationContext.Result.Failed)
			{
				System.String encodedDefinitionName = instance.DefinitionName;
				propertyValue = encodedDefinitionName;
				if (!serializationContext.Result.Failed)
				{
					// A null DefinitionName writes no attribute, while an empty one is written as
					// an empty attribute, so null and empty stay distinct after a round trip.
					if (encodedDefinitionName != null)
						ProductStateStoreSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "definitionName", propertyValue);
				}
			}

			// write Notes
			if (!serializationContext.Result.Failed)
			{
				System.String encodedNotes = instance.Notes;
				propertyValue = encodedNotes;
				if (!serializationContext.Result.Failed)
				{
					// Notes are written only when non-empty, so on reading, null and empty notes
					// both leave the property at its current value.
					if (!String.IsNullOrEmpty(encodedNotes))
						ProductStateStoreSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "notes", propertyValue);
				}
			}

		}
		#endregion

		#region CustomSerializerHooks

		/// <override>
		/// <copydoc
		/// ref="Microsoft.VisualStudio.Modeling::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory,Microsoft.VisualStudio.Modeling.ModelElement)"
		/// />
		/// </override>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			InstanceBase instance = element as InstanceBase;
			Debug.Assert(instance != null, "Expecting an instance of InstanceBase!");

			// Use the id of the element to make the qualified name unique and reproduceable
			return instance.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <override>
		/// <copydoc
		/// ref="Microsoft.VisualStudio.modeling::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory,Microsoft.VisualStudio.Modeling.ModelElement)"
		/// />
		/// </override>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			// An empty qualifier means monikers depend only on the id-based qualified name.
			return "";
		}
		#endregion
	}
}
