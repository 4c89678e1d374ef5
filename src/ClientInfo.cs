/*
 * One PC of the class: a connected student PC in MainForm.CLL.ITEMS, or a registered computer in
 * MainForm.CLL.SVRITEMS. MU is the PC's key in the group files.
 */
using System;
using System.Linq;

namespace Admin
{
    [Serializable]
    public class ClientInfo
    {
        public string MU = "";
        public string MACHINE = "";
        public string GROUP = "";
        public bool VISIBLE = true;
        public ulong MAC = 0;
        public string CLOUDSERVERIP = "";

        /// <summary>
        /// Drops the characters a computer name can not hold: white space and \ / : * ? " &lt; &gt; |.
        /// </summary>
        public static string SetValidName(string name)
        {
            return new string(name.Where(c => char.IsWhiteSpace(c) == false && "\\/:*?\"<>|".IndexOf(c) < 0).ToArray());
        }
    }
}
