/*
 * Writes single typed values as complete XML elements and advances a reader to the next start
 * element. Each write helper opens an element, writes one value and closes it, so the writer must
 * be positioned where a child element is allowed. No state is kept between calls.
 */
using System;
using System.Xml;

namespace RALDATIA.Library.Helper
{
  public static class CXmlHelper
  {
    public static void WriteElementAsString(XmlWriter aXmlWriter, string aLocalName, string aValue)
    {
      aXmlWriter.WriteStartElement(aLocalName);
      XmlWriter xmlWriter = aXmlWriter;
      string str;
      // A null value is written as an empty string, so the element is still emitted, just with
      // empty content.
      if (aValue == null)
      {
        str = "";
      }
      else
        str = aValue;
      xmlWriter.WriteValue(str);
      aXmlWriter.WriteEndElement();
    }

    public static void WriteElementAsInt(XmlWriter aXmlWriter, string aLocalName, int aValue)
    {
      aXmlWriter.WriteStartElement(aLocalName);
      aXmlWriter.WriteValue(aValue);
      aXmlWriter.WriteEndElement();
    }

    public static void WriteElementAsDouble(XmlWriter aXmlWriter, string aLocalName, double aValue)
    {
      aXmlWriter.WriteStartElement(aLocalName);
      aXmlWriter.WriteValue(aValue);
      aXmlWriter.WriteEndElement();
    }

    public static void WriteElementAsBoolean(XmlWriter aXmlWriter, string aLocalName, bool aValue)
    {
      aXmlWriter.WriteStartElement(aLocalName);
      aXmlWriter.WriteValue(aValue);
      aXmlWriter.WriteEndElement();
    }

    public static void WriteElementAsDateTime(
      XmlWriter aXmlWriter,
      string aLocalName,
      DateTime aValue)
    {
      aXmlWriter.WriteStartElement(aLocalName);
      aXmlWriter.WriteValue(aValue);
      aXmlWriter.WriteEndElement();
    }

    /// <summary>
    /// Calls Read before the first check, so an element the reader already stands on is passed
    /// over. The loop stops on the next start element. It returns false when the stream ends before
    /// one is found.
    /// </summary>
    public static bool ReadToNextElement(XmlReader aXmlReader)
    {
      XmlNodeType nodeType;
      do
      {
        if (!aXmlReader.Read())
          break;
        nodeType = aXmlReader.NodeType;
      }
      while (nodeType != XmlNodeType.Element);
      return aXmlReader.NodeType == XmlNodeType.Element;
    }
  }
}
