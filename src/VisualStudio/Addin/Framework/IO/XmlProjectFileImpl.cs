/*
 * Presents a TextProjectFile as an XmlDocument. Load reads the file's StringBuilder and parses it.
 * Save writes the document's InnerXml back into that same builder, then asks the text file to
 * save. Load must run before Save, because fileContents is set only in Load.
 */
using System.Text;
using System.Xml;

namespace Dorveren.VisualStudio.Addin.Framework.IO
{
    public class XmlProjectFileImpl : XmlProjectFile {

        private TextProjectFile projectFile;
        private XmlDocument xmlDocument;
        private StringBuilder fileContents;

        public XmlProjectFileImpl( TextProjectFile projectFile ) {
            this.xmlDocument = new XmlDocument();
            this.projectFile = projectFile;
        }

        public XmlDocument Load() {
            this.fileContents = projectFile.Load();
            // LoadXml replaces whatever the document held, so repeated Loads don't merge content.
            this.xmlDocument.LoadXml( this.fileContents.ToString() );
            return this.xmlDocument;
        }

        public void Save() {

            // The builder returned by projectFile.Load is rewritten in place; projectFile.Save
            // takes no arguments, so this shared instance is the only path for the new XML.
            this.fileContents.Remove(0, this.fileContents.Length);
            this.fileContents.Insert(0, this.xmlDocument.InnerXml);

            this.projectFile.Save();

        }
    }
}
