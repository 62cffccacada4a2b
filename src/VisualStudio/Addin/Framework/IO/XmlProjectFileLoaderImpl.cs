/*
 * Adapts a text-file loader to XML project files by wrapping whatever text file it loads in an
 * XmlProjectFileImpl. The text source is chosen by the loader passed in.
 */
using EnvDTE80;

namespace Dorveren.VisualStudio.Addin.Framework.IO {
    public class XmlProjectFileLoaderImpl : XmlProjectFileLoader
    {
        #region Attributes
        private TextProjectFileLoader textProjectFileLoader;
        #endregion

        #region Constructor
        public XmlProjectFileLoaderImpl(TextProjectFileLoader textProjectFileLoader)
        {
            this.textProjectFileLoader = textProjectFileLoader;
        }
        #endregion

        #region XmlProjectFileLoader Members

        public XmlProjectFile Load(string path, DTE2 application)
        {
            // The result is wrapped even when the inner loader returns null.
            return new XmlProjectFileImpl(textProjectFileLoader.Load(path, application));
        }

        #endregion
    }
}
