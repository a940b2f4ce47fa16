/*
 * Builds an in-memory tree of SVG or XML nodes. Each SvgElement holds a name, an optional id, a
 * text value, a line number, a node kind and two ordered lists: its attributes and its child
 * elements. Each SvgAttribute pairs a name with a list of ValueInfo entries, so one attribute can
 * hold several value-and-unit pieces. Every constructor creates both lists, and the lists are
 * exposed only through getters, so callers add to them in place rather than replacing them.
 * Nothing here checks names or keeps ids unique.
 */
using System.Collections.Generic;
using System.Xml;

namespace Ixtador.Conversion.Files.Writers.Svg
{
    public class SvgAttribute
    {
        private string _name;
        /// <summary>
        /// Holds the attribute's pieces in the order they were added; it is never null.
        /// </summary>
        private IList<ValueInfo> _values;

        public SvgAttribute()
        {
            _values = new List<ValueInfo>();
        }

        public SvgAttribute(string name)
        {
            _values = new List<ValueInfo>();
            _name = name;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Has no setter, so callers can add, remove or reorder entries but cannot swap in a
        /// different list.
        /// </summary>
        public IList<ValueInfo> Values
        {
            get { return _values; }
        }
    }

    public class SvgElement
    {
        private string _id;
        private string _name;
        private string _value;
        private int _lineNo;
        private IList<SvgAttribute> _attributes;
        private IList<SvgElement> _childSvgElements;
        /// <summary>
        /// Both constructors set this to Element, so a node counts as an element unless a caller
        /// sets another kind.
        /// </summary>
        private XmlNodeType _nodeType;

        public SvgElement()
        {
            _attributes = new List<SvgAttribute>();
            _childSvgElements = new List<SvgElement>();
            _nodeType = XmlNodeType.Element;
        }

        public SvgElement(string name)
        {
            _name = name;
            _attributes = new List<SvgAttribute>();
            _childSvgElements = new List<SvgElement>();
            _nodeType = XmlNodeType.Element;
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public IList<SvgAttribute> Attributes
        {
            get { return _attributes; }
        }

        /// <summary>
        /// Child nodes in document order, each with its own children, which makes the tree
        /// recursive.
        /// </summary>
        public IList<SvgElement> ElementList
        {
            get { return _childSvgElements; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Stays 0 unless a caller sets it.
        /// </summary>
        public int LineNo
        {
            get { return _lineNo; }
            set { _lineNo = value; }
        }

        public XmlNodeType NodeType
        {
            get { return _nodeType; }
            set { _nodeType = value; }
        }
    }
}
