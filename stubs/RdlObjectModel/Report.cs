// Replaces the RDL object model for this project: the report, its sections and report items.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.ReportingServices.RdlObjectModel
{
    public class Report : ReportObject
    {
        private string newLine = "\n";
        private IList<DataSource> dataSources;
        private IList<DataSet> dataSets;
        private IList<ReportParameter> reportParameters;
        private IList<ReportSection> reportSections;
        private IList<string> codeModules;

        /// <summary>
        /// Reads a report definition from UTF-8 bytes; a leading byte order mark is skipped.
        /// </summary>
        public static Report Load(byte[] data)
        {
            string text = Encoding.UTF8.GetString(data).TrimStart('\uFEFF');
            Report report = Wrap<Report>(XDocument.Parse(text, LoadOptions.PreserveWhitespace).Root);
            report.newLine = text.Contains("\r\n") ? "\r\n" : "\n";
            return report;
        }

        /// <summary>
        /// Writes UTF-8 without byte order mark, with the line ends of the loaded file; the stream
        /// stays open.
        /// </summary>
        internal void Save(Stream stream)
        {
            Indent(Element, "");
            if (Element.Attribute(XNamespace.Xmlns + "rd") == null)
            {
                Element.SetAttributeValue(XNamespace.Xmlns + "rd", Rd.NamespaceName);
            }
            XmlWriterSettings settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), NewLineChars = newLine };
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                (Element.Document ?? new XDocument(Element)).Save(writer);
            }
        }

        public string Code
        {
            get { return GetValue("Code"); }
            set { SetValue("Code", value); }
        }

        public IList<string> CodeModules
        {
            get
            {
                return codeModules ?? (codeModules = new RdlCollection<string>(Element, "CodeModules", "CodeModule",
                    e => e.Value, s => new XElement(Ns + "CodeModule", s)));
            }
        }

        public string Language
        {
            get { return GetValue("Language"); }
            set { SetValue("Language", value); }
        }

        public IList<DataSource> DataSources
        {
            get { return dataSources ?? (dataSources = GetList<DataSource>("DataSources", "DataSource")); }
        }

        public IList<DataSet> DataSets
        {
            get { return dataSets ?? (dataSets = GetList<DataSet>("DataSets", "DataSet")); }
        }

        public IList<ReportParameter> ReportParameters
        {
            get { return reportParameters ?? (reportParameters = GetList<ReportParameter>("ReportParameters", "ReportParameter")); }
        }

        public IList<ReportSection> ReportSections
        {
            get { return reportSections ?? (reportSections = GetList<ReportSection>("ReportSections", "ReportSection")); }
        }

        public DataSet GetDataSetByName(string name)
        {
            return DataSets.FirstOrDefault(d => d.Name == name);
        }

        public DataSource GetDataSourceByName(string name)
        {
            return DataSources.FirstOrDefault(d => d.Name == name);
        }

        public ReportParameter GetReportParameterByName(string name)
        {
            return ReportParameters.FirstOrDefault(p => p.Name == name);
        }
    }

    public class ReportSection : ReportObject
    {
        /// <summary>
        /// Body and Page are read-only in this stub, whereas the RDL object model's ReportSection
        /// lets both be assigned.
        /// </summary>
        public Body Body
        {
            get { return GetChild<Body>(); }
        }

        public Page Page
        {
            get { return GetChild<Page>(); }
        }
    }

    public class Page : ReportObject
    {
        /// <summary>
        /// Read-only here, unlike the RDL object model, where PageHeader and PageFooter can be
        /// assigned.
        /// </summary>
        public PageHeader PageHeader
        {
            get { return GetChild<PageHeader>(); }
        }

        public PageFooter PageFooter
        {
            get { return GetChild<PageFooter>(); }
        }
    }

    /// <summary>
    /// An element holding a ReportItems list.
    /// </summary>
    public abstract class ReportItemContainer : ReportObject
    {
        private IList<ReportItem> reportItems;

        public IList<ReportItem> ReportItems
        {
            get { return reportItems ?? (reportItems = new RdlCollection<ReportItem>(Element, "ReportItems", null, ReportItem.For, i => i.Element)); }
        }
    }

    public class Body : ReportItemContainer
    {
    }

    public class PageHeader : ReportItemContainer
    {
    }

    public class PageFooter : ReportItemContainer
    {
    }

    /// <summary>
    /// A text box, or any other report item (rectangle, tablix, image, chart, ...).
    /// </summary>
    public class ReportItem : ReportObject
    {
        /// <summary>
        /// Only Textbox gets its own class in this stub, and every other item is wrapped as a plain
        /// ReportItem. The RDL object model's ReportItem is abstract, with a class for each kind,
        /// such as Rectangle, Tablix and Image.
        /// </summary>
        internal static ReportItem For(XElement element)
        {
            return element.Name.LocalName == "Textbox" ? Wrap<Textbox>(element) : Wrap<ReportItem>(element);
        }

        public string Name
        {
            get { return GetAttribute("Name"); }
            set { SetAttribute("Name", value); }
        }

        /// <summary>
        /// The report items nested in this one (in its ReportItems or in cell contents, at any
        /// depth), not looking into those items themselves.
        /// </summary>
        public IList<ReportItem> ContainedReportItems
        {
            get
            {
                List<ReportItem> items = new List<ReportItem>();
                Collect(Element, items);
                return items;
            }
        }

        private static void Collect(XElement element, List<ReportItem> items)
        {
            string parent = element.Name.LocalName;
            foreach (XElement child in element.Elements())
            {
                string name = child.Name.LocalName;
                if (child.Name.Namespace == Ns
                    && (parent == "ReportItems" || parent == "CellContents" && name != "ColSpan" && name != "RowSpan"))
                {
                    items.Add(For(child));
                }
                else
                {
                    Collect(child, items);
                }
            }
        }
    }

    public class Textbox : ReportItem
    {
        private IList<Paragraph> paragraphs;

        public IList<Paragraph> Paragraphs
        {
            get { return paragraphs ?? (paragraphs = GetList<Paragraph>("Paragraphs", "Paragraph")); }
        }
    }

    public class Paragraph : ReportObject
    {
        private IList<TextRun> textRuns;

        public IList<TextRun> TextRuns
        {
            get { return textRuns ?? (textRuns = GetList<TextRun>("TextRuns", "TextRun")); }
        }
    }

    public class TextRun : ReportObject
    {
        public ReportExpression Value
        {
            get { return new ReportExpression(GetValue("Value")); }
            set { SetValue("Value", value.Value); }
        }

        public string Label
        {
            get { return GetValue("Label"); }
            set { SetValue("Label", value); }
        }
    }
}
