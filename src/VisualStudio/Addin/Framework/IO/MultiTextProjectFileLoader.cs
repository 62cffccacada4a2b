/*
 * Combines several loaders and returns the file from the first one, in constructor order, that
 * yields a non-null result. It returns null when every loader fails or when no loaders were given.
 * The order of the arguments therefore decides which source takes priority.
 */
using EnvDTE80;

namespace Dorveren.VisualStudio.Addin.Framework.IO {
    public class MultiTextProjectFileLoader : TextProjectFileLoader
    {
        #region Attributes
        TextProjectFileLoader[] loaders;
        #endregion

        #region TextProjectFileLoader Members

        #region Constructor
        public MultiTextProjectFileLoader(params TextProjectFileLoader[] loaders)
        {
            this.loaders = loaders;
        }
        #endregion

        public TextProjectFile Load(string path, DTE2 application)
        {
            foreach (TextProjectFileLoader loader in loaders)
            {
                TextProjectFile file = loader.Load(path, application);
                if (file != null)
                {
                    return file;
                }
            }
            return null;
        }

        #endregion
    }
}
