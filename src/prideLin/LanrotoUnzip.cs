using System.IO;
using System.IO.Compression;

namespace prideLin
{
    /// <summary>
    /// Unpacks a content file (a zip once decrypted).
    /// </summary>
    public class LanrotoUnzip
    {
        /// <summary>
        /// Extracts the zip at path into a folder beside it named after the file without its extension.
        /// </summary>
        public static void UnZip(string path)
        {
            ZipFile.ExtractToDirectory(path, Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path)));
        }
    }
}
