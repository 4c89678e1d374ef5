/*
 * File and path helpers shared by the group files, the server list and the file transfer records:
 * objects are kept on disk with the binary formatter, and paths are joined and split the way the
 * file transfer screens use them (a base folder plus a sub path below it).
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading.Tasks;

namespace TGCMD
{
    public static class TGU
    {
        public static bool IsFile(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// Returns the object stored at path, or null when the file is missing or unreadable.
        /// </summary>
        public static object ReadO(string path)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                    return new BinaryFormatter().Deserialize(fs);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Writes o to path, creating its folder, and replaces what was there.
        /// </summary>
        public static bool WriteO(string path, object o)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                    new BinaryFormatter().Serialize(fs, o);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Like WriteO, but fails when a file is already at path.
        /// </summary>
        public static bool CreateFile(string path, object o)
        {
            if (IsFile(path) == true)
                return false;

            return WriteO(path, o);
        }

        public static Task<string> MergePath(string basedir, string sub)
        {
            if (basedir.Length == 0)
                return Task.FromResult(sub);
            if (sub.Length == 0)
                return Task.FromResult(basedir);

            return Task.FromResult(basedir.TrimEnd('\\', '/') + "\\" + sub.TrimStart('\\', '/'));
        }

        /// <summary>
        /// Splits a full path at its last separator: "C:\a\b.txt" gives "C:\a" and "b.txt".
        /// </summary>
        public static void GetParent(string full, out string dir, out string sub)
        {
            int i = full.TrimEnd('\\', '/').LastIndexOfAny(new[] { '\\', '/' });
            if (i < 0)
            {
                dir = "";
                sub = full;
                return;
            }
            dir = full.Substring(0, i);
            sub = full.Substring(i + 1);
        }

        /// <summary>
        /// The part of full below basedir ("C:\a\b\c.txt" under "C:\a" gives "b\c.txt"); full
        /// itself when it does not lie under basedir.
        /// </summary>
        public static string SubPath(string full, string basedir)
        {
            string b = basedir.TrimEnd('\\', '/');
            if (b.Length > 0 && full.Length > b.Length && full.StartsWith(b, StringComparison.OrdinalIgnoreCase) == true && (full[b.Length] == '\\' || full[b.Length] == '/'))
                return full.Substring(b.Length + 1);

            return full;
        }
    }

    public static class TGSocket
    {
        /// <summary>
        /// "00-1A-2B-3C-4D-5E" (or with ':' or no separators) to its 48-bit number; 0 when the text
        /// does not hold exactly twelve hex digits.
        /// </summary>
        public static ulong ToMAC(string s)
        {
            string hex = "";
            foreach (char c in s)
            {
                if (c == '-' || c == ':' || c == ' ' || c == '.')
                    continue;
                if (Uri.IsHexDigit(c) == false)
                    return 0;
                hex += c;
            }
            if (hex.Length != 12)
                return 0;

            return Convert.ToUInt64(hex, 16);
        }

        public static string ToMAC(ulong mac)
        {
            string[] parts = new string[6];
            for (int i = 0; i < 6; i++)
                parts[i] = ((mac >> (8 * (5 - i))) & 0xFF).ToString("X2");

            return string.Join("-", parts);
        }
    }

    /// <summary>
    /// One file of a transfer, named by its full path.
    /// </summary>
    [Serializable]
    public class CmdFInfo
    {
        public string PATH = "";

        public void Clear()
        {
            PATH = "";
        }

        public void SetInfo(CmdFInfo fi)
        {
            PATH = fi.PATH;
        }
    }
}
