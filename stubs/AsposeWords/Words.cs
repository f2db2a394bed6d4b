// Stands in for Aspose.Words (a paid-licence product that is not to be used).
// Only the members that the program calls (Supervision/GenerateReport): open a .docx, fill bookmarks,
// clone and remove table rows, write text and pictures at a bookmark, save as .docx.
// The document's WordprocessingML is edited directly (System.IO.Packaging + LINQ to XML).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

using Aspose.Words.Tables;

namespace Aspose.Words
{
    internal static class W
    {
        public static readonly XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        public static readonly XNamespace r = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        public static readonly XNamespace wp = "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing";
        public static readonly XNamespace a = "http://schemas.openxmlformats.org/drawingml/2006/main";
        public static readonly XNamespace pic = "http://schemas.openxmlformats.org/drawingml/2006/picture";

        public static XElement TextRun(string text, XElement rPr)
        {
            XElement run = new XElement(w + "r");
            if (rPr != null) run.Add(new XElement(rPr));
            string[] lines = (text ?? "").Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0) run.Add(new XElement(w + "br"));
                run.Add(new XElement(w + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), lines[i]));
            }
            return run;
        }
    }

    public enum NodeType { Any, Document, Table, Row, Cell, Paragraph, Run, BookmarkStart }

    public enum SaveFormat { Docx }

    public class Node
    {
        internal readonly XElement Element;
        internal readonly Document Doc;

        internal Node(Document doc, XElement element)
        {
            Doc = doc;
            Element = element;
        }

        public Node Clone(bool isCloneChildren)
        {
            XElement copy = isCloneChildren ? new XElement(Element) : new XElement(Element.Name, Element.Attributes());
            return Wrap(Doc, copy);
        }

        public Node AppendChild(Node newChild)
        {
            // If the element already has a parent, XContainer.Add inserts a copy, so the original
            // stays where it was and the returned node is not the one in the tree; Aspose instead
            // moves a node that already has a parent.
            Element.Add(newChild.Element);
            return newChild;
        }

        public void Remove()
        {
            Element.Remove();
        }

        internal static Node Wrap(Document doc, XElement e)
        {
            if (e.Name == W.w + "tbl") return new Table(doc, e);
            if (e.Name == W.w + "tr") return new Row(doc, e);
            if (e.Name == W.w + "tc") return new Cell(doc, e);
            if (e.Name == W.w + "p") return new Paragraph(doc, e);
            if (e.Name == W.w + "r") return new Run(doc, e);
            return new Node(doc, e);
        }
    }

    public class Paragraph : Node
    {
        internal Paragraph(Document doc, XElement e) : base(doc, e) { }
    }

    public class Run : Node
    {
        internal Run(Document doc, XElement e) : base(doc, e) { }

        public Run(Document doc, string text) : base(doc, W.TextRun(text, null)) { }
    }

    public class Bookmark
    {
        private readonly XElement start;

        internal Bookmark(XElement start)
        {
            this.start = start;
        }

        public string Name
        {
            get { return (string)start.Attribute(W.w + "name") ?? ""; }
        }

        /// <summary>Setting it replaces the runs between the bookmark's start and end with the text.</summary>
        public string Text
        {
            get
            {
                return string.Concat(RunsInside().SelectMany(x => x.Descendants(W.w + "t")).Select(t => t.Value));
            }
            set
            {
                XElement rPr = RunsInside().Select(x => x.Element(W.w + "rPr")).FirstOrDefault(x => x != null);
                foreach (XElement run in RunsInside().ToList()) run.Remove();
                start.AddAfterSelf(W.TextRun(value, rPr));
            }
        }

        private IEnumerable<XElement> RunsInside()
        {
            string id = (string)start.Attribute(W.w + "id");
            foreach (XElement e in start.ElementsAfterSelf())
            {
                if (e.Name == W.w + "bookmarkEnd" && (string)e.Attribute(W.w + "id") == id) yield break;
                if (e.Name == W.w + "r") yield return e;
            }
        }
    }

    public class BookmarkCollection : IEnumerable<Bookmark>
    {
        private readonly XElement body;

        internal BookmarkCollection(XElement body)
        {
            this.body = body;
        }

        public Bookmark this[string name]
        {
            get
            {
                XElement s = body.Descendants(W.w + "bookmarkStart").FirstOrDefault(e => (string)e.Attribute(W.w + "name") == name);
                return s == null ? null : new Bookmark(s);
            }
        }

        public int Count
        {
            get { return body.Descendants(W.w + "bookmarkStart").Count(); }
        }

        public IEnumerator<Bookmark> GetEnumerator()
        {
            return body.Descendants(W.w + "bookmarkStart").ToList().Select(e => new Bookmark(e)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Range
    {
        private readonly XElement body;

        internal Range(XElement body)
        {
            this.body = body;
        }

        public BookmarkCollection Bookmarks
        {
            get { return new BookmarkCollection(body); }
        }
    }

    public class Document : Node
    {
        private readonly MemoryStream data;
        private readonly Package package;
        private readonly PackagePart mainPart;
        private readonly XDocument xml;

        /// <summary>Opens a .docx file.</summary>
        public Document(string fileName) : this(LoadDocument(fileName)) { }

        private Document(Tuple<MemoryStream, Package, PackagePart, XDocument> parts)
            : base(null, parts.Item4.Root.Element(W.w + "body"))
        {
            data = parts.Item1;
            package = parts.Item2;
            mainPart = parts.Item3;
            xml = parts.Item4;
        }

        private static Tuple<MemoryStream, Package, PackagePart, XDocument> LoadDocument(string fileName)
        {
            MemoryStream ms = new MemoryStream();
            byte[] bytes = File.ReadAllBytes(fileName);
            ms.Write(bytes, 0, bytes.Length);
            ms.Position = 0;
            Package pkg = Package.Open(ms, FileMode.Open, FileAccess.ReadWrite);
            PackageRelationship rel = pkg.GetRelationshipsByType("http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument").First();
            PackagePart part = pkg.GetPart(PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), rel.TargetUri));
            XDocument doc;
            using (Stream s = part.GetStream(FileMode.Open, FileAccess.Read))
            {
                doc = XDocument.Load(s);
            }
            return Tuple.Create(ms, pkg, part, doc);
        }

        internal XElement Body
        {
            get { return Element; }
        }

        public Range Range
        {
            get { return new Range(Body); }
        }

        /// <summary>The index-th node of the type in document order (tables, rows, cells, paragraphs, runs).</summary>
        public Node GetChild(NodeType nodeType, int index, bool isDeep)
        {
            XName name;
            // A negative index gives null here (ElementAtOrDefault), while Aspose counts it from
            // the end (-1 is the last); NodeType.Any also gives null, where Aspose matches every
            // node.
            switch (nodeType)
            {
                case NodeType.Table: name = W.w + "tbl"; break;
                case NodeType.Row: name = W.w + "tr"; break;
                case NodeType.Cell: name = W.w + "tc"; break;
                case NodeType.Paragraph: name = W.w + "p"; break;
                case NodeType.Run: name = W.w + "r"; break;
                default: return null;
            }
            IEnumerable<XElement> found = isDeep ? Body.Descendants(name) : Body.Elements(name);
            XElement e = found.ElementAtOrDefault(index);
            return e == null ? null : Wrap(this, e);
        }

        /// <summary>Adds a picture part and returns its relationship id.</summary>
        internal string AddImage(byte[] image)
        {
            // Only the first two bytes are checked, and anything that is not PNG or GIF is stored
            // as JPEG, whatever it holds; Aspose reads the image's real format.
            bool png = image.Length > 4 && image[0] == 0x89 && image[1] == 0x50;
            bool gif = image.Length > 3 && image[0] == 0x47 && image[1] == 0x49;
            string ext = png ? "png" : gif ? "gif" : "jpeg";
            Uri uri = PackUriHelper.CreatePartUri(new Uri("/word/media/image_" + Guid.NewGuid().ToString("N") + "." + ext, UriKind.Relative));
            PackagePart part = package.CreatePart(uri, "image/" + ext);
            using (Stream s = part.GetStream(FileMode.Create, FileAccess.Write))
            {
                s.Write(image, 0, image.Length);
            }
            return mainPart.CreateRelationship(uri, TargetMode.Internal, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/image").Id;
        }

        public void Save(Stream stream, Aspose.Words.Saving.SaveOptions saveOptions)
        {
            // saveOptions is ignored and the output is always .docx. Because the package is closed
            // here, a second Save on the same Document fails, whereas Aspose can save a document
            // again.
            using (Stream s = mainPart.GetStream(FileMode.Create, FileAccess.Write))
            {
                xml.Save(s);
            }
            package.Flush();
            package.Close();
            data.Position = 0;
            data.CopyTo(stream);
        }

        public void Save(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                // The file name's extension does not matter: the output is always .docx, unlike
                // Aspose, which picks the format from the extension.
                Save(fs, Aspose.Words.Saving.SaveOptions.CreateSaveOptions(SaveFormat.Docx));
            }
        }
    }

    public class Font
    {
        public bool Bold { get; set; }
        public string Name { get; set; }
        public double Size { get; set; }

        public void ClearFormatting()
        {
            Bold = false;
            Name = null;
            Size = 0;
        }

        internal XElement ToRunProperties()
        {
            XElement rPr = new XElement(W.w + "rPr");
            if (Name != null)
            {
                rPr.Add(new XElement(W.w + "rFonts", new XAttribute(W.w + "ascii", Name), new XAttribute(W.w + "hAnsi", Name), new XAttribute(W.w + "eastAsia", Name)));
            }
            if (Bold) rPr.Add(new XElement(W.w + "b"));
            if (Size > 0) rPr.Add(new XElement(W.w + "sz", new XAttribute(W.w + "val", (int)Math.Round(Size * 2))));
            return rPr.HasElements ? rPr : null;
        }
    }

    public class ParagraphFormat
    {
        /// <summary>Line spacing in points.</summary>
        public double LineSpacing { get; set; }

        public void ClearFormatting()
        {
            LineSpacing = 0;
        }

        internal XElement ToParagraphProperties()
        {
            if (LineSpacing <= 0) return null;
            return new XElement(W.w + "pPr", new XElement(W.w + "spacing",
                new XAttribute(W.w + "line", (int)Math.Round(LineSpacing * 20)), new XAttribute(W.w + "lineRule", "exact")));
        }
    }

    public class DocumentBuilder
    {
        private readonly Document doc;
        private XElement paragraph;
        private XElement after;
        private readonly Font font = new Font();
        private readonly ParagraphFormat paragraphFormat = new ParagraphFormat();

        public DocumentBuilder(Document doc)
        {
            this.doc = doc;
            // The cursor starts at the beginning of the body's last paragraph, or of a new
            // paragraph appended when there is none; Aspose starts at the beginning of the
            // document.
            paragraph = doc.Body.Elements(W.w + "p").LastOrDefault();
            if (paragraph == null)
            {
                paragraph = new XElement(W.w + "p");
                doc.Body.Add(paragraph);
            }
            after = null;
        }

        public Font Font { get { return font; } }

        public ParagraphFormat ParagraphFormat { get { return paragraphFormat; } }

        /// <summary>Moves the cursor to the bookmark's start; false when there is no such bookmark.</summary>
        public bool MoveToBookmark(string bookmarkName)
        {
            XElement s = doc.Body.Descendants(W.w + "bookmarkStart").FirstOrDefault(e => (string)e.Attribute(W.w + "name") == bookmarkName);
            if (s == null || s.Parent == null || s.Parent.Name != W.w + "p") return false;
            paragraph = s.Parent;
            after = s;
            return true;
        }

        private void Insert(XElement run)
        {
            if (after == null) paragraph.AddFirst(run);
            else after.AddAfterSelf(run);
            after = run;
        }

        public void Write(string text)
        {
            Insert(W.TextRun(text, font.ToRunProperties()));
        }

        /// <summary>Writes the text, then starts a new paragraph after the current one.</summary>
        public void Writeln(string text)
        {
            Write(text);
            Writeln();
        }

        public void Writeln()
        {
            XElement p = new XElement(W.w + "p");
            // ParagraphFormat applies only to paragraphs this method starts afterwards, and the
            // current paragraph's own properties are not carried over; in Aspose, ParagraphFormat
            // is the current paragraph's formatting and a new paragraph inherits it.
            XElement pPr = paragraphFormat.ToParagraphProperties();
            if (pPr != null) p.Add(pPr);
            // runs after the cursor move into the new paragraph, as a paragraph break splits them
            List<XElement> rest = after == null ? paragraph.Elements().Where(e => e.Name != W.w + "pPr").ToList() : after.ElementsAfterSelf().ToList();
            foreach (XElement e in rest) e.Remove();
            p.Add(rest);
            paragraph.AddAfterSelf(p);
            paragraph = p;
            after = p.Element(W.w + "pPr");
        }

        /// <summary>Inserts the HTML's text (tags dropped, one paragraph per block element).</summary>
        public void InsertHtml(string html)
        {
            // Only the text survives, written with the builder's current Font; formatting, tables
            // and images in the HTML are lost, unlike Aspose, which imports them. For example,
            // "<b>A</b><br>B" gives the paragraphs "A" and "B", followed by an empty paragraph
            // left by the last Writeln.
            string text = Regex.Replace(html ?? "", @"<\s*(br|/p|/div|/li|/h\d)\s*/?>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", "");
            text = System.Net.WebUtility.HtmlDecode(text);
            foreach (string line in text.Split('\n'))
            {
                if (line.Trim().Length > 0) Writeln(line.Trim());
            }
        }

        /// <summary>Inserts the picture inline at the cursor, width and height in points.</summary>
        public void InsertImage(byte[] imageBytes, double width, double height)
        {
            string relId = doc.AddImage(imageBytes);
            long cx = (long)(width * 12700), cy = (long)(height * 12700);
            int id = Math.Abs(Guid.NewGuid().GetHashCode() % 100000) + 1;
            XElement drawing = new XElement(W.w + "drawing",
                new XElement(W.wp + "inline",
                    new XElement(W.wp + "extent", new XAttribute("cx", cx), new XAttribute("cy", cy)),
                    new XElement(W.wp + "docPr", new XAttribute("id", id), new XAttribute("name", "Picture " + id)),
                    new XElement(W.a + "graphic",
                        new XElement(W.a + "graphicData", new XAttribute("uri", W.pic.NamespaceName),
                            new XElement(W.pic + "pic",
                                new XElement(W.pic + "nvPicPr",
                                    new XElement(W.pic + "cNvPr", new XAttribute("id", id), new XAttribute("name", "image" + id)),
                                    new XElement(W.pic + "cNvPicPr")),
                                new XElement(W.pic + "blipFill",
                                    new XElement(W.a + "blip", new XAttribute(W.r + "embed", relId)),
                                    new XElement(W.a + "stretch", new XElement(W.a + "fillRect"))),
                                new XElement(W.pic + "spPr",
                                    new XElement(W.a + "xfrm",
                                        new XElement(W.a + "off", new XAttribute("x", 0), new XAttribute("y", 0)),
                                        new XElement(W.a + "ext", new XAttribute("cx", cx), new XAttribute("cy", cy))),
                                    new XElement(W.a + "prstGeom", new XAttribute("prst", "rect"), new XElement(W.a + "avLst"))))))));
            Insert(new XElement(W.w + "r", drawing));
        }
    }
}

namespace Aspose.Words.Saving
{
    public class SaveOptions
    {
        public SaveFormat SaveFormat { get; private set; }

        public static SaveOptions CreateSaveOptions(SaveFormat saveFormat)
        {
            return new SaveOptions { SaveFormat = saveFormat };
        }
    }
}

namespace Aspose.Words.Tables
{
    public class Table : Node
    {
        internal Table(Document doc, XElement e) : base(doc, e) { }

        public RowCollection Rows
        {
            get { return new RowCollection(Doc, Element); }
        }
    }

    public class Row : Node
    {
        internal Row(Document doc, XElement e) : base(doc, e) { }

        public CellCollection Cells
        {
            get { return new CellCollection(Doc, Element); }
        }
    }

    public class Cell : Node
    {
        internal Cell(Document doc, XElement e) : base(doc, e) { }

        public Paragraph FirstParagraph
        {
            get
            {
                XElement p = Element.Element(W.w + "p");
                // A cell without a paragraph gets a new empty one here, whereas Aspose returns
                // null.
                if (p == null)
                {
                    p = new XElement(W.w + "p");
                    Element.Add(p);
                }
                return new Paragraph(Doc, p);
            }
        }
    }

    public class RowCollection
    {
        private readonly Document doc;
        private readonly XElement table;

        internal RowCollection(Document doc, XElement table)
        {
            this.doc = doc;
            this.table = table;
        }

        public Row this[int index]
        {
            // An index that is negative or past the end throws ArgumentOutOfRangeException
            // (ElementAt); in Aspose, a negative index counts from the end and an index past the
            // end gives null.
            get { return new Row(doc, table.Elements(W.w + "tr").ElementAt(index)); }
        }

        public int Count
        {
            get { return table.Elements(W.w + "tr").Count(); }
        }
    }

    public class CellCollection
    {
        private readonly Document doc;
        private readonly XElement row;

        internal CellCollection(Document doc, XElement row)
        {
            this.doc = doc;
            this.row = row;
        }

        public Cell this[int index]
        {
            // The same as the row indexer: an index that is negative or past the end throws here,
            // where Aspose counts a negative index from the end and gives null past the end.
            get { return new Cell(doc, row.Elements(W.w + "tc").ElementAt(index)); }
        }

        public int Count
        {
            get { return row.Elements(W.w + "tc").Count(); }
        }
    }
}
