/*
 * STAND-IN for the content files' decryption (Share.DecryptFile). The encryption belongs to the
 * authoring tool that makes the content files, which these machines lack: this stand-in leaves the
 * file's bytes as they are, so a content file here is the plain zip LanrotoUnzip.UnZip extracts.
 */
namespace prideLin
{
    public static partial class Share
    {
        public static void DecryptFile(string path)
        {
        }
    }
}
