// The DOM side of the mono-webkit stand-in: HtmlAgilityPack nodes seen through
// Mono.WebBrowser's DOM interfaces, as far as WinForms' HtmlDocument, HtmlElement and
// HtmlElementCollection need them. Members nothing here needs throw NotSupportedException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using HtmlAgilityPack;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    internal abstract class Node : INode
    {
        protected Node(HtmlNode node)
        {
            Html = node;
        }

        internal HtmlNode Html { get; }

        public abstract IDocument Owner { get; }

        public abstract NodeType Type { get; }

        public INode Parent
        {
            get
            {
                HtmlNode parent = Html.ParentNode;
                // A parent that is not an element gives null here, and so does the document above
                // <html>. A DOM's parentNode gives the document for <html>.
                bool element = parent != null && parent.NodeType == HtmlNodeType.Element;
                return element ? new Element((Document)Owner, parent) : null;
            }
        }

        /// <summary>
        /// Child lists, siblings, values, events and edits all throw in this stub.
        /// Mono.WebBrowser's Gecko-backed node reads and changes the live page through these
        /// members.
        /// </summary>
        public IAttributeCollection Attributes => throw Fail.NotSupported();

        public INodeList ChildNodes => throw Fail.NotSupported();

        public INode FirstChild => throw Fail.NotSupported();

        public INode LastChild => throw Fail.NotSupported();

        public string LocalName => throw Fail.NotSupported();

        public INode Next => throw Fail.NotSupported();

        public INode Previous => throw Fail.NotSupported();

        public string Value
        {
            get => throw Fail.NotSupported();
            set => throw Fail.NotSupported();
        }

        public IntPtr AccessibleObject => throw Fail.NotSupported();

        public event NodeEventHandler Click
        {
            add => throw Fail.NotSupported();
            remove => throw Fail.NotSupported();
        }

        public event NodeEventHandler DoubleClick
        {
            add => throw Fail.NotSupported();
            remove => throw Fail.NotSupported();
        }

        public event NodeEventHandler KeyDown
        {
            add => throw Fail.NotSupported();
            remove => throw Fail.NotSupported();
        }

        public event NodeEventHandler KeyPress
        {
            add => throw Fail.NotSupported();
            remove => throw Fail.NotSupported();
        }

        public event NodeEventHandler KeyUp
        {
            add => throw Fail.NotSupported();
            remove => throw Fail.NotSupported();
        }

        public event NodeEventHandler MouseDown
        {
            add => throw Fail.NotSupported();
            remove => throw Fail.NotSupported();
        }

        public event NodeEventHandler MouseEnter
        {
            add => throw Fail.NotSupported();
            remove => throw Fail.NotSupported();
        }

        public event NodeEventHandler MouseLeave
        {
            add => throw Fail.NotSupported();
            remove => throw Fail.NotSupported();
        }

        public event NodeEventHandler MouseMove
        {
            add => throw Fail.NotSupported();
            remove => throw Fail.NotSupported();
        }

        public event NodeEventHandler MouseOver
        {
            add => throw Fail.NotSupported();
            remove => throw Fail.NotSupported();
        }

        public event NodeEventHandler MouseUp
        {
            add => throw Fail.NotSupported();
            remove => throw Fail.NotSupported();
        }

        public event NodeEventHandler OnFocus
        {
            add => throw Fail.NotSupported();
            remove => throw Fail.NotSupported();
        }

        public event NodeEventHandler OnBlur
        {
            add => throw Fail.NotSupported();
            remove => throw Fail.NotSupported();
        }

        public INode InsertBefore(INode newChild, INode refChild)
        {
            throw Fail.NotSupported();
        }

        public INode ReplaceChild(INode newChild, INode oldChild)
        {
            throw Fail.NotSupported();
        }

        public INode RemoveChild(INode child)
        {
            throw Fail.NotSupported();
        }

        public INode AppendChild(INode child)
        {
            throw Fail.NotSupported();
        }

        public void FireEvent(string eventName)
        {
            throw Fail.NotSupported();
        }

        public void AttachEventHandler(string eventName, EventHandler handler)
        {
            throw Fail.NotSupported();
        }

        public void DetachEventHandler(string eventName, EventHandler handler)
        {
            throw Fail.NotSupported();
        }

        public void AttachEventHandler(string eventName, Delegate handler)
        {
            throw Fail.NotSupported();
        }

        public void DetachEventHandler(string eventName, Delegate handler)
        {
            throw Fail.NotSupported();
        }

        // WinForms' HtmlElement and HtmlDocument == compare through INode.Equals, and
        // every call hands out a new wrapper, so two wrappers of one node are equal.
        public override bool Equals(object obj)
        {
            return obj is Node other && other.Html == Html;
        }

        public override int GetHashCode()
        {
            return Html.GetHashCode();
        }

        protected static IEnumerable<HtmlNode> Elements(HtmlNode node, string tagName)
        {
            string name = tagName.ToLowerInvariant();
            return node.Descendants().Where(n => n.NodeType == HtmlNodeType.Element && (name == "*" || n.Name == name));
        }

        protected static HtmlNode Child(HtmlNode node, string name)
        {
            return node.ChildNodes.FirstOrDefault(n => n.NodeType == HtmlNodeType.Element && n.Name == name);
        }
    }

    internal sealed class Document : Node, IDocument
    {
        internal Document(WebBrowser browser, string url, string source)
            : base(Parse(source))
        {
            Browser = browser;
            Url = url;
            Source = source;
        }

        internal WebBrowser Browser { get; }

        internal string Source { get; }

        internal HtmlNode Root => Child(Html, "html");

        public string Url { get; }

        public override IDocument Owner => null;

        public override NodeType Type => NodeType.Document;

        public IElement DocumentElement => new Element(this, Root);

        public IElement Body
        {
            get
            {
                HtmlNode body = Child(Root, "body") ?? Elements(Root, "body").FirstOrDefault();
                return body == null ? null : new Element(this, body);
            }
        }

        public string Title
        {
            get
            {
                HtmlNode title = Elements(Html, "title").FirstOrDefault();
                // The title's text comes back with its whitespace as written, and setting it
                // throws. A DOM document strips and collapses that whitespace when read and
                // accepts a new title when set.
                return title == null ? string.Empty : HtmlEntity.DeEntitize(title.InnerText);
            }
            set => throw Fail.NotSupported();
        }

        public IElement GetElementById(string id)
        {
            HtmlNode found = Elements(Html, "*").FirstOrDefault(n => n.Attributes["id"] != null && Element.AttributeValue(n, "id") == id);
            return found == null ? null : new Element(this, found);
        }

        public IElementCollection GetElementsByTagName(string id)
        {
            return new ElementCollection(this, Elements(Html, id));
        }

        public IElement Active => throw Fail.NotSupported();

        public string ActiveLinkColor
        {
            get => throw Fail.NotSupported();
            set => throw Fail.NotSupported();
        }

        public IElementCollection Anchors => throw Fail.NotSupported();

        public IElementCollection Applets => throw Fail.NotSupported();

        public string Background
        {
            get => throw Fail.NotSupported();
            set => throw Fail.NotSupported();
        }

        public string BackColor
        {
            get => throw Fail.NotSupported();
            set => throw Fail.NotSupported();
        }

        public string Charset
        {
            get => throw Fail.NotSupported();
            set => throw Fail.NotSupported();
        }

        public string Cookie
        {
            get => throw Fail.NotSupported();
            set => throw Fail.NotSupported();
        }

        public IDocumentType DocType => throw Fail.NotSupported();

        public string Domain => throw Fail.NotSupported();

        public string ForeColor
        {
            get => throw Fail.NotSupported();
            set => throw Fail.NotSupported();
        }

        public IElementCollection Forms => throw Fail.NotSupported();

        public IElementCollection Images => throw Fail.NotSupported();

        public IDOMImplementation Implementation => throw Fail.NotSupported();

        public string LinkColor
        {
            get => throw Fail.NotSupported();
            set => throw Fail.NotSupported();
        }

        public IElementCollection Links => throw Fail.NotSupported();

        public IStylesheetList Stylesheets => throw Fail.NotSupported();

        public string VisitedLinkColor
        {
            get => throw Fail.NotSupported();
            set => throw Fail.NotSupported();
        }

        public IWindow Window => throw Fail.NotSupported();

        public event EventHandler LoadStopped
        {
            add => throw Fail.NotSupported();
            remove => throw Fail.NotSupported();
        }

        public IAttribute CreateAttribute(string name)
        {
            throw Fail.NotSupported();
        }

        public IElement CreateElement(string tagName)
        {
            throw Fail.NotSupported();
        }

        public IElement GetElement(int x, int y)
        {
            throw Fail.NotSupported();
        }

        public void Write(string text)
        {
            throw Fail.NotSupported();
        }

        public string InvokeScript(string script)
        {
            throw Fail.NotSupported();
        }

        // Gives every page an <html> root with a <body>, as a browser does for a
        // fragment or a page that leaves them out.
        private static HtmlNode Parse(string source)
        {
            HtmlDocument parsed = new HtmlDocument();
            parsed.LoadHtml(source);
            HtmlNode top = parsed.DocumentNode;
            HtmlNode root = Child(top, "html");
            if (root == null)
            {
                root = parsed.CreateElement("html");
                Move(top.ChildNodes.Where(n => n.NodeType != HtmlNodeType.Comment), root);
                top.AppendChild(root);
            }
            if (Child(root, "body") == null)
            {
                HtmlNode body = parsed.CreateElement("body");
                Move(root.ChildNodes.Where(n => n.Name != "head"), body);
                root.AppendChild(body);
            }
            return top;
        }

        private static void Move(IEnumerable<HtmlNode> nodes, HtmlNode target)
        {
            foreach (HtmlNode node in nodes.ToList())
            {
                node.ParentNode.RemoveChild(node);
                target.AppendChild(node);
            }
        }
    }

    internal sealed class Element : Node, IElement
    {
        private readonly Document owner;

        internal Element(Document owner, HtmlNode node)
            : base(node)
        {
            this.owner = owner;
        }

        public override IDocument Owner => owner;

        public override NodeType Type => NodeType.Element;

        public string TagName => Html.Name.ToUpperInvariant();

        public IElementCollection All => new ElementCollection(owner, Elements(Html, "*"));

        public IElementCollection Children => new ElementCollection(owner, Html.ChildNodes.Where(n => n.NodeType == HtmlNodeType.Element));

        public string InnerText
        {
            get => HtmlEntity.DeEntitize(Html.InnerText);
            set
            {
                Html.RemoveAllChildren();
                Html.AppendChild(Html.OwnerDocument.CreateTextNode(WebUtility.HtmlEncode(value ?? string.Empty)));
            }
        }

        public string InnerHTML
        {
            get => Html.InnerHtml;
            set => Html.InnerHtml = value ?? string.Empty;
        }

        public string OuterHTML
        {
            get => Html.OuterHtml;
            set
            {
                // For the root, whose parent is the document, a DOM's outerHTML setter throws.
                // This stub loads the markup as a new page instead.
                if (Html == owner.Root)
                {
                    // WebBrowser.DocumentText = ... lands here: load it as a new page.
                    owner.Browser.Render(value);
                    return;
                }
                HtmlNode parent = Html.ParentNode;
                if (parent == null)
                {
                    // A DOM's outerHTML setter does nothing for an element that has no parent,
                    // while this stub throws.
                    throw new InvalidOperationException("The element is not in a document.");
                }
                HtmlNode holder = Html.OwnerDocument.CreateElement("div");
                holder.InnerHtml = value ?? string.Empty;
                foreach (HtmlNode child in holder.ChildNodes.ToList())
                {
                    holder.RemoveChild(child);
                    parent.InsertBefore(child, Html);
                }
                parent.RemoveChild(Html);
            }
        }

        public bool HasAttribute(string name)
        {
            return Html.Attributes[name] != null;
        }

        public string GetAttribute(string name)
        {
            return AttributeValue(Html, name);
        }

        public void SetAttribute(string name, string value)
        {
            Html.SetAttributeValue(name.ToLowerInvariant(), WebUtility.HtmlEncode(value ?? string.Empty));
        }

        public IElementCollection GetElementsByTagName(string id)
        {
            return new ElementCollection(owner, Elements(Html, id));
        }

        // A missing attribute reads as "", as it does through Gecko.
        internal static string AttributeValue(HtmlNode node, string name)
        {
            HtmlAttribute attribute = node.Attributes[name];
            return attribute == null ? string.Empty : HtmlEntity.DeEntitize(attribute.Value);
        }

        public int ClientWidth => throw Fail.NotSupported();

        public int ClientHeight => throw Fail.NotSupported();

        public int ScrollHeight => throw Fail.NotSupported();

        public int ScrollWidth => throw Fail.NotSupported();

        public int ScrollLeft
        {
            get => throw Fail.NotSupported();
            set => throw Fail.NotSupported();
        }

        public int ScrollTop
        {
            get => throw Fail.NotSupported();
            set => throw Fail.NotSupported();
        }

        public int OffsetHeight => throw Fail.NotSupported();

        public int OffsetWidth => throw Fail.NotSupported();

        public int OffsetLeft => throw Fail.NotSupported();

        public int OffsetTop => throw Fail.NotSupported();

        public IElement OffsetParent => throw Fail.NotSupported();

        public string OuterText
        {
            get => throw Fail.NotSupported();
            set => throw Fail.NotSupported();
        }

        public string Style
        {
            get => throw Fail.NotSupported();
            set => throw Fail.NotSupported();
        }

        public int TabIndex
        {
            get => throw Fail.NotSupported();
            set => throw Fail.NotSupported();
        }

        public bool Disabled
        {
            get => throw Fail.NotSupported();
            set => throw Fail.NotSupported();
        }

        public System.IO.Stream ContentStream => throw Fail.NotSupported();

        public IElement AppendChild(IElement child)
        {
            throw Fail.NotSupported();
        }

        public void Blur()
        {
            throw Fail.NotSupported();
        }

        public void Focus()
        {
            throw Fail.NotSupported();
        }

        public void ScrollIntoView(bool alignWithTop)
        {
            throw Fail.NotSupported();
        }
    }

    // A snapshot of elements, read-only.
    internal sealed class ElementCollection : IElementCollection
    {
        /// <summary>
        /// The list is filled once from the nodes given, so later changes to the page do not show
        /// in it. A DOM's getElementsByTagName collection is live.
        /// </summary>
        private readonly List<IElement> items;

        internal ElementCollection(Document owner, IEnumerable<HtmlNode> nodes)
        {
            items = nodes.Select(n => (IElement)new Element(owner, n)).ToList();
        }

        public IElement this[int index]
        {
            get => items[index];
            set => throw Fail.NotSupported();
        }

        INode INodeList.this[int index]
        {
            get => items[index];
            set => throw Fail.NotSupported();
        }

        object IList.this[int index]
        {
            get => items[index];
            set => throw Fail.NotSupported();
        }

        public int Count => items.Count;

        public bool IsReadOnly => true;

        public bool IsFixedSize => true;

        public bool IsSynchronized => false;

        public object SyncRoot => this;

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        public bool Contains(object value)
        {
            return items.Contains(value as IElement);
        }

        public int IndexOf(object value)
        {
            return items.IndexOf(value as IElement);
        }

        public void CopyTo(Array array, int index)
        {
            ((ICollection)items).CopyTo(array, index);
        }

        public int Add(object value)
        {
            throw Fail.NotSupported();
        }

        public void Clear()
        {
            throw Fail.NotSupported();
        }

        public void Insert(int index, object value)
        {
            throw Fail.NotSupported();
        }

        public void Remove(object value)
        {
            throw Fail.NotSupported();
        }

        public void RemoveAt(int index)
        {
            throw Fail.NotSupported();
        }
    }
}
