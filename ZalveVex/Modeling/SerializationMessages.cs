/*
 * Static helpers that report problems met while reading or writing a domain model. Each one
 * formats a fixed English text from the names or values it is given and adds it to the result of
 * the serialization context, as a warning or an error. All but CannotMonikerizeElement pass the
 * XmlReader on to SerializationUtilities.AddMessage. CannotMonikerizeElement has no reader, so it
 * builds the SerializationMessage itself.
 */
using System;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace ZalveVex.Modeling
{
    /// <summary>
    /// The messages that the serializers of a domain model report in the serialization result.
    /// Warnings leave the rest of the file to be read; errors fail the load.
    /// </summary>
    public abstract class SerializationMessages
    {
        public static void UnexpectedXmlElement(SerializationContext serializationContext, XmlReader reader)
        {
            // The element is named from reader.LocalName, so call this while the reader is still
            // on that element, before skipping it.
            SerializationUtilities.AddMessage(serializationContext, reader, SerializationMessageKind.Warning, "Unexpected XML element '{0}'.", reader.LocalName);
        }

        public static void IgnoredPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
        {
            // This is the same check as InvalidPropertyValue below, reported as a Warning instead
            // of an Error. propertyType.Name gives the short type name, for example Int32 rather
            // than System.Int32.
            SerializationUtilities.AddMessage(serializationContext, reader, SerializationMessageKind.Warning, "The value '{0}' of '{1}' is not a valid {2} and is ignored.", value, propertyName, propertyType.Name);
        }

        public static void InvalidPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
        {
            SerializationUtilities.AddMessage(serializationContext, reader, SerializationMessageKind.Error, "The value '{0}' of '{1}' is not a valid {2}.", value, propertyName, propertyType.Name);
        }

        public static void MissingId(SerializationContext serializationContext, XmlReader reader, Guid id)
        {
            // The id has already been chosen by the caller; this call only reports it.
            SerializationUtilities.AddMessage(serializationContext, reader, SerializationMessageKind.Warning, "The element '{0}' has no Id; it is given the Id '{1}'.", reader.LocalName, id);
        }

        public static void MissingMoniker(SerializationContext serializationContext, XmlReader reader, string monikerAttributeName)
        {
            // Unlike DanglingRelationship below, which only warns, a missing moniker attribute is
            // an Error.
            SerializationUtilities.AddMessage(serializationContext, reader, SerializationMessageKind.Error, "The reference '{0}' has no '{1}' attribute.", reader.LocalName, monikerAttributeName);
        }

        public static void DanglingRelationship(SerializationContext serializationContext, XmlReader reader, string relationshipName)
        {
            SerializationUtilities.AddMessage(serializationContext, reader, SerializationMessageKind.Warning, "The relationship '{0}' has no target element.", relationshipName);
        }

        public static void ExpectingShortFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
        {
            SerializationUtilities.AddMessage(serializationContext, reader, SerializationMessageKind.Warning, "The relationship '{0}' is written in full where its short form is expected.", relationshipType.Name);
        }

        public static void CannotMonikerizeElement(SerializationContext serializationContext, string elementName)
        {
            // Without a reader there is no position, so line and column are passed as 0 and the
            // context's own Location is used. The text is formatted with the current culture.
            serializationContext.Result.AddMessage(new SerializationMessage(SerializationMessageKind.Error, string.Format(System.Globalization.CultureInfo.CurrentCulture, "An element of '{0}' cannot be referred to by a moniker.", elementName), serializationContext.Location, 0, 0));
        }
    }
}
