/*
 * Returns the subdirectory with the given name under a directory, creating it if it does not exist
 * yet.
 */
using System.IO;

namespace Dorveren.VisualStudio.Addin.Framework.IO {
    public class IOUtils
    {
        private IOUtils()
        {
        }

        public static DirectoryInfo GetOrCreateSubdirectory(DirectoryInfo directory, string subDirectoryName)
        {
            DirectoryInfo subDirectory = null;

            // GetDirectories treats the name as a search pattern, so a name containing * or ? can
            // list several directories; the exact-name check below picks only the real match.
            DirectoryInfo[] subDirectories = directory.GetDirectories(subDirectoryName);
            foreach(DirectoryInfo childDirectory in subDirectories) {
                if (childDirectory.Name.Equals(subDirectoryName)) {
                    subDirectory = childDirectory;
                    break;
                }
            }
            if (subDirectory == null)
            {
                subDirectory = directory.CreateSubdirectory(subDirectoryName);
            }

            return subDirectory;
        }
    }
}
