// Stand-in for Saxon-HE's Saxon.Api data model (not served by any registry here): the values,
// names and types that FendeVan's Xsl2Processor and its AGuid() extension function use, held as
// System.Xml.XPath navigators and plain .NET values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.XPath;

namespace Saxon.Api
{
    /// <summary>A sequence of items.</summary>
    public class XdmValue : IEnumerable
    {
        internal readonly List<XdmItem> Items;

        internal XdmValue(IEnumerable<XdmItem> items)
        {
            Items = new List<XdmItem>(items);
        }

        /// <summary>Enumerates the items; the enumerator is an <see cref="IXdmEnumerator"/>.</summary>
        public IEnumerator GetEnumerator()
        {
            return new XdmEnumerator(Items);
        }
    }

    /// <summary>A value that is a single item: a sequence of itself.</summary>
    public abstract class XdmItem : XdmValue
    {
        protected XdmItem()
            : base(new XdmItem[0])
        {
            Items.Add(this);
        }
    }

    /// <summary>An atomic value, held as a string, double or boolean.</summary>
    public class XdmAtomicValue : XdmItem
    {
        internal readonly object Value;

        public XdmAtomicValue(string str)
        {
            Value = str;
        }

        internal XdmAtomicValue(double d)
        {
            Value = d;
        }

        internal XdmAtomicValue(bool b)
        {
            Value = b;
        }

        public override string ToString()
        {
            return Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A node of a document, over an XPath navigator.</summary>
    public class XdmNode : XdmItem
    {
        internal readonly XPathNavigator Navigator;

        internal XdmNode(XPathNavigator navigator)
        {
            Navigator = navigator;
        }
    }

    /// <summary>Enumerator over the items of a value.</summary>
    public interface IXdmEnumerator : IEnumerator
    {
    }

    internal class XdmEnumerator : IXdmEnumerator
    {
        private readonly List<XdmItem> items;
        private int position = -1;

        internal XdmEnumerator(List<XdmItem> items)
        {
            this.items = items;
        }

        public object Current
        {
            get { return items[position]; }
        }

        public bool MoveNext()
        {
            return ++position < items.Count;
        }

        public void Reset()
        {
            position = -1;
        }
    }

    /// <summary>A name in a namespace.</summary>
    public sealed class QName
    {
        public static readonly QName XS_STRING = new QName("http://www.w3.org/2001/XMLSchema", "string");

        internal readonly string Prefix;
        internal readonly string Uri;
        internal readonly string LocalName;

        public QName(string uri, string lexical)
            : this(string.Empty, uri, lexical)
        {
        }

        public QName(string prefix, string uri, string local)
        {
            Prefix = prefix ?? string.Empty;
            Uri = uri ?? string.Empty;
            LocalName = local;
        }

        public override bool Equals(object obj)
        {
            var other = obj as QName;
            return other != null && other.Uri == Uri && other.LocalName == LocalName;
        }

        public override int GetHashCode()
        {
            return (Uri + "}" + LocalName).GetHashCode();
        }
    }

    /// <summary>The type of an item.</summary>
    public abstract class XdmItemType
    {
    }

    /// <summary>An atomic type, named by its QName.</summary>
    public class XdmAtomicType : XdmItemType
    {
        internal readonly QName Name;

        private XdmAtomicType(QName name)
        {
            Name = name;
        }

        public static XdmAtomicType BuiltInAtomicType(QName name)
        {
            return new XdmAtomicType(name);
        }
    }

    /// <summary>An item type with an occurrence indicator ('?', '*', '+' or ' ' for one).</summary>
    public class XdmSequenceType
    {
        internal readonly XdmItemType ItemType;
        internal readonly char OccurrenceIndicator;

        public XdmSequenceType(XdmItemType itemType, char occurrenceIndicator)
        {
            ItemType = itemType;
            OccurrenceIndicator = occurrenceIndicator;
        }
    }
}
