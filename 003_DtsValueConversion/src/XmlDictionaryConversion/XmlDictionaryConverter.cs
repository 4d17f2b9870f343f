/*
 * Converts a string-to-string dictionary to an XML string and back. ToXmlString writes a root
 * element with one child per entry carrying key and value attributes; FromXmlString parses the
 * text and rebuilds the dictionary from those attributes. The three static delegate fields cache
 * the element builder and the key and value readers; each is created on first use and reused by
 * later calls.
 */
namespace XmlDictionaryConversion
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Management;
	using System.Xml;
	using System.Xml.Linq;
	using System.Xml.XPath;
	using System.Xml.Schema;
	
	[LicenseProvider(typeof(Licensing2.ComponentLicenseProvider))]
	internal static class XmlDictionaryConverter
	{
		
		private static System.Func<System.Collections.Generic.KeyValuePair<string, string>, System.Xml.Linq.XElement> _entrySelector;
		
		private static System.Func<System.Xml.Linq.XElement, string> _keySelector;
		
		private static System.Func<System.Xml.Linq.XElement, string> _valueSelector;
		
		public static string ToXmlString(System.Collections.Generic.Dictionary<string, string> data)
		{
			if (data == null)
			{
				throw new System.ArgumentNullException(StringResources.StringLookup.GetString(808));
			}
			System.Xml.Linq.XName rootName = StringResources.StringLookup.GetString(930);
			if (_entrySelector == null)
			{
				_entrySelector = new System.Func<System.Collections.Generic.KeyValuePair<string, string>, System.Xml.Linq.XElement>(CreateEntryElement);
			}
			// The XElement constructor enumerates the lazy Select at once, so every entry becomes
			// an element here; an empty dictionary gives a root with no children.
			System.Xml.Linq.XElement root = new System.Xml.Linq.XElement(rootName, System.Linq.Enumerable.Select(data, _entrySelector));
			return root.ToString();
		}
		
		public static System.Collections.Generic.Dictionary<string, string> FromXmlString(string xml)
		{
			// Null and empty input both throw ArgumentNullException; malformed text throws from
			// XElement.Parse instead.
			if (string.IsNullOrEmpty(xml))
			{
				throw new System.ArgumentNullException(StringResources.StringLookup.GetString(966));
			}
			System.Xml.Linq.XElement root = System.Xml.Linq.XElement.Parse(xml);
			// Descendants matches entry elements at any depth below the root, not only direct
			// children.
			System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> entries = root.Descendants(StringResources.StringLookup.GetString(1108));
			if (_keySelector == null)
			{
				_keySelector = new System.Func<System.Xml.Linq.XElement, string>(GetKey);
			}
			if (_valueSelector == null)
			{
				_valueSelector = new System.Func<System.Xml.Linq.XElement, string>(GetValue);
			}
			// ToDictionary throws on a repeated key, and on an entry with no key attribute,
			// because GetKey then returns null.
			return System.Linq.Enumerable.ToDictionary(entries, _keySelector, _valueSelector);
		}
		
		private static System.Xml.Linq.XElement CreateEntryElement(System.Collections.Generic.KeyValuePair<string, string> entry)
		{
			System.Xml.Linq.XAttribute keyAttribute = new System.Xml.Linq.XAttribute(StringResources.StringLookup.GetString(8), entry.Key);
			// A null value writes no value attribute, which FromXmlString reads back as null.
			System.Xml.Linq.XAttribute valueAttribute = entry.Value == null ? null : new System.Xml.Linq.XAttribute(StringResources.StringLookup.GetString(1142), entry.Value);
			return new System.Xml.Linq.XElement(StringResources.StringLookup.GetString(1108), keyAttribute, valueAttribute);
		}
		
		private static string GetKey(System.Xml.Linq.XElement element)
		{
			return (string)element.Attribute(StringResources.StringLookup.GetString(8));
		}
		
		private static string GetValue(System.Xml.Linq.XElement element)
		{
			return (string)element.Attribute(StringResources.StringLookup.GetString(1142));
		}
		
		static XmlDictionaryConverter()
		{
			LicenseManager.Validate(typeof(XmlDictionaryConverter));
		}
	}
}
