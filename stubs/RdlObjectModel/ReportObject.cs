// Replaces the RDL object model for this project: every object stays backed by its element of
// the report definition, so what is not modelled here is written back unchanged.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.ReportingServices.RdlObjectModel
{
    /// <summary>
    /// An element of the report definition. An object created with new gets its own element,
    /// named after its class, which takes its place in the file when it is added or assigned.
    /// </summary>
    public abstract class ReportObject
    {
        internal static readonly XNamespace Ns = "http://schemas.microsoft.com/sqlserver/reporting/2010/01/reportdefinition";
        internal static readonly XNamespace Rd = "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner";

        /// <summary>
        /// The order in which new children are placed among their siblings; unlisted siblings do
        /// not count.
        /// </summary>
        private static readonly string[] ChildOrder = ("Description Author AutoRefresh DataSources DataSets ReportSections "
            + "ReportParameters ReportParametersLayout Code EmbeddedImages Language CodeModules Classes ConnectionProperties "
            + "DataProvider ConnectString SecurityType DataSourceID Query DataSourceName CommandType CommandText Fields "
            + "DataField TypeName DataType Nullable DefaultValue DataSetReference DataSetName ValueField AllowBlank Prompt "
            + "Hidden Label Value").Split(' ');

        internal XElement Element;

        protected ReportObject()
        {
            Bind(new XElement(Ns + GetType().Name));
        }

        internal void Bind(XElement element)
        {
            Element = element;
            element.AddAnnotation(this);
        }

        /// <summary>
        /// The one object of an element, so the same element always gives the same object.
        /// </summary>
        internal static T Wrap<T>(XElement element)
            where T : ReportObject, new()
        {
            if (element == null)
            {
                return null;
            }
            T wrapper = element.Annotation<T>();
            if (wrapper == null)
            {
                wrapper = new T();
                wrapper.Bind(element);
            }
            return wrapper;
        }

        internal string GetAttribute(string name)
        {
            XAttribute attribute = Element.Attribute(name);
            return attribute == null ? null : attribute.Value;
        }

        internal void SetAttribute(string name, string value)
        {
            Element.SetAttributeValue(name, value);
        }

        /// <summary>
        /// An element name of the report namespace, or of the designer namespace with "rd:".
        /// </summary>
        internal static XName ElementName(string name)
        {
            return name.StartsWith("rd:") ? Rd + name.Substring(3) : Ns + name;
        }

        internal string GetValue(string name)
        {
            XElement child = Element.Element(ElementName(name));
            return child == null ? null : child.Value;
        }

        /// <summary>
        /// Null removes the element.
        /// </summary>
        internal void SetValue(string name, string value)
        {
            XElement child = Element.Element(ElementName(name));
            if (value == null)
            {
                Detach(child);
            }
            else if (child != null)
            {
                child.Value = value;
            }
            else
            {
                Place(Element, new XElement(ElementName(name), value));
            }
        }

        internal T GetChild<T>()
            where T : ReportObject, new()
        {
            return Wrap<T>(Element.Element(Ns + typeof(T).Name));
        }

        /// <summary>
        /// Replaces the child element of that type, or removes it for null.
        /// </summary>
        internal void SetChild<T>(T value)
            where T : ReportObject
        {
            XElement child = Element.Element(Ns + typeof(T).Name);
            if (value != null && value.Element == child)
            {
                return;
            }
            Detach(child);
            if (value != null)
            {
                Detach(value.Element);
                Place(Element, value.Element);
            }
        }

        internal IList<T> GetList<T>(string container, string item)
            where T : ReportObject, new()
        {
            return new RdlCollection<T>(Element, container, item, Wrap<T>, o => o.Element);
        }

        /// <summary>
        /// Removes an element together with the white space in front of it.
        /// </summary>
        internal static void Detach(XElement element)
        {
            if (element == null || element.Parent == null)
            {
                return;
            }
            XText space = element.PreviousNode as XText;
            if (space != null && space.Value.Trim().Length == 0)
            {
                space.Remove();
            }
            element.Remove();
        }

        /// <summary>
        /// Adds a child after the last sibling that comes before it in ChildOrder, or first.
        /// </summary>
        internal static void Place(XElement parent, XElement child)
        {
            int rank = Rank(child);
            XElement before = parent.Elements().LastOrDefault(e => Rank(e) >= 0 && Rank(e) < rank);
            if (before != null)
            {
                before.AddAfterSelf(child);
            }
            else
            {
                parent.AddFirst(child);
            }
        }

        private static int Rank(XElement element)
        {
            return Array.IndexOf(ChildOrder, element.Name.LocalName);
        }

        /// <summary>
        /// Indents elements that have no white space yet (the new ones); mixed content is left as
        /// it is.
        /// </summary>
        internal static void Indent(XElement element, string pad)
        {
            if (!element.HasElements || element.Nodes().OfType<XText>().Any(t => t.Value.Trim().Length > 0))
            {
                return;
            }
            foreach (XElement child in element.Elements().ToList())
            {
                if (child.PreviousNode == null || child.PreviousNode is XElement)
                {
                    child.AddBeforeSelf(new XText("\n" + pad + "  "));
                }
                Indent(child, pad + "  ");
            }
            if (element.LastNode is XElement)
            {
                element.Add(new XText("\n" + pad));
            }
        }
    }

    /// <summary>
    /// The items of a list element (item null: every child element), kept in step with the XML.
    /// A container left empty is removed, a missing one is created on the first add.
    /// </summary>
    internal class RdlCollection<T> : Collection<T>
    {
        private readonly XElement owner;
        private readonly XName container;
        private readonly XName item;
        private readonly Func<T, XElement> toElement;

        internal RdlCollection(XElement owner, string container, string item, Func<XElement, T> read, Func<T, XElement> toElement)
        {
            this.owner = owner;
            this.container = ReportObject.Ns + container;
            this.item = item == null ? null : ReportObject.Ns + item;
            this.toElement = toElement;
            foreach (XElement element in Elements())
            {
                Items.Add(read(element));
            }
        }

        private List<XElement> Elements()
        {
            XElement list = owner.Element(container);
            return list == null ? new List<XElement>() : (item == null ? list.Elements() : list.Elements(item)).ToList();
        }

        protected override void InsertItem(int index, T value)
        {
            XElement element = toElement(value);
            ReportObject.Detach(element);
            List<XElement> elements = Elements();
            if (index < elements.Count)
            {
                elements[index].AddBeforeSelf(element);
            }
            else if (elements.Count > 0)
            {
                elements[elements.Count - 1].AddAfterSelf(element);
            }
            else
            {
                XElement list = owner.Element(container);
                if (list == null)
                {
                    list = new XElement(container);
                    ReportObject.Place(owner, list);
                }
                list.Add(element);
            }
            base.InsertItem(index, value);
        }

        protected override void RemoveItem(int index)
        {
            XElement element = Elements()[index];
            XElement list = element.Parent;
            ReportObject.Detach(element);
            if (!list.HasElements)
            {
                ReportObject.Detach(list);
            }
            base.RemoveItem(index);
        }
    }

    /// <summary>
    /// A value or, starting with "=", an expression.
    /// </summary>
    public struct ReportExpression
    {
        public ReportExpression(string value)
            : this()
        {
            Value = value;
        }

        public string Value { get; set; }

        public string Expression
        {
            get { return Value; }
        }

        public bool IsExpression
        {
            get { return Value != null && Value.StartsWith("="); }
        }

        public override string ToString()
        {
            return Value;
        }

        public static implicit operator ReportExpression(string value)
        {
            return new ReportExpression(value);
        }
    }

    public enum DataTypes
    {
        String
    }
}
