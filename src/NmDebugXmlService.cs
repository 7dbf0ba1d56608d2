/*
 * Loads an XML debug description into two byte-keyed lookup tables: domain id to domain name, and
 * reading-type id to XmlReadingTypeDefinition. All parsing happens in the constructor. Every
 * ReadingType element must supply each setting element with a value attribute, plus a Fields node.
 * Any failure is reported as a MeDiagException. Specific messages are kept, and all other errors
 * collapse into one generic message.
 */
using Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BELBERIA
{
    class NmDebugXmlService
    {
        private const string DOMAIN_NODE = "Domain";
        private const string READING_TYPE_NODE = "ReadingType";
        private const string NAME_ATTR = "name";
        private const string ID_ATTR = "id";
        private const string VALUE_ATTR = "value";
        private const string SIZE_ATTR = "size";
        private const string IS_SIGNED_NODE = "IsSigned";
        private const string IS_INTEGER_NODE = "IsInteger";
        private const string FRACTION_SIZE_NODE = "FractionSize";
        private const string SHOW_RANGE_NODE = "ShowRange";
        private const string FIELDS_NODE = "Fields";
        private const string FIELD_NODE = "Field";
        private const string MULTIPLE_FIELDS_NODE = "MultipleFields";
        /// <summary>
        /// Filled once in the constructor. The property returns this same dictionary instance, not
        /// a copy.
        /// </summary>
        private Dictionary<byte, XmlReadingTypeDefinition> _xmlReadingFormats;
        private Dictionary<byte, String> _domainStringDictionary;

        public Dictionary<byte, XmlReadingTypeDefinition> XmlReadingFormats
        {
            get
            {
                return _xmlReadingFormats;
            }
        }

        public Dictionary<byte, String> DomainStringDictionary
        {
            get
            {
                return _domainStringDictionary;
            }
        }

        public NmDebugXmlService(XDocument xml)
        {
            try
            {
                _xmlReadingFormats = new Dictionary<byte, XmlReadingTypeDefinition>();
                _domainStringDictionary = new Dictionary<byte, string>();

                // Every Domain element anywhere in the document is read. Byte.Parse limits ids to
                // 0–255, and a repeated id makes Add throw, which ends up as the generic load
                // error.
                foreach (XElement domain in xml.Descendants(DOMAIN_NODE))
                {
                    _domainStringDictionary.Add(Byte.Parse(domain.Attribute(ID_ATTR).Value), domain.Attribute(NAME_ATTR).Value);
                }
                IEnumerable<XElement> readingTypes = xml.Descendants(READING_TYPE_NODE);

                // Reading types are required, but domains are not; an empty domain table is
                // accepted.
                if (!readingTypes.Any())
                {
                    throw new MeDiagException("Reading types are not defined.");
                }

                foreach (XElement node in readingTypes)
                {
                    string name = node.Attribute(NAME_ATTR).Value;
                    // First() throws if a setting element is missing, and Boolean.Parse throws on
                    // text other than true or false. Both lead to the generic load error.
                    bool isSigned = Boolean.Parse(node.Descendants(IS_SIGNED_NODE).First().Attribute(VALUE_ATTR).Value);
                    bool isInteger = Boolean.Parse(node.Descendants(IS_INTEGER_NODE).First().Attribute(VALUE_ATTR).Value);
                    int fractionSize = Int32.Parse(node.Descendants(FRACTION_SIZE_NODE).First().Attribute(VALUE_ATTR).Value);
                    bool showRange = Boolean.Parse(node.Descendants(SHOW_RANGE_NODE).First().Attribute(VALUE_ATTR).Value);
                    bool multipleFields = Boolean.Parse(node.Descendants(MULTIPLE_FIELDS_NODE).First().Attribute(VALUE_ATTR).Value);
                    List<Tuple<String, int>> namesizes = new List<Tuple<string, int>>();
                    // Only Field elements under the first Fields node are used, and they keep
                    // their document order, which GetValues relies on to assign bit positions.
                    foreach (XElement field in node.Descendants(FIELDS_NODE).First().Descendants(FIELD_NODE))
                    {
                        namesizes.Add(new Tuple<String, int>(field.Attribute(NAME_ATTR).Value, Int32.Parse(field.Attribute(SIZE_ATTR).Value)));
                    }
                    // When MultipleFields is false there must be exactly one field. Zero fields or
                    // two fields both fail with the specific message.
                    if (!multipleFields && namesizes.Count != 1)
                    {
                        throw new MeDiagException(string.Format("Error while parsing ReadingType {0}, when MultipleFields = false, there should be only one field in Fields node.", name));
                    }

                    // The id is parsed last, so a missing or duplicate id is detected only after
                    // the rest of the element has been read.
                    _xmlReadingFormats.Add(Byte.Parse(node.Attribute(ID_ATTR).Value), new XmlReadingTypeDefinition(name, isSigned, isInteger, fractionSize, showRange, multipleFields, namesizes));
                }
            }
            catch (Exception e)
            {
                // Rethrowing keeps the specific messages. Any other exception is replaced, and its
                // original details are lost.
                if (e is MeDiagException)
                {
                    throw;
                }
                throw new MeDiagException("Error while loading xml.");
            }
        }
    }
}
