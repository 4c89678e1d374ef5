/*
 * Serializable record of one named group: its NAME, a MAC number, and its member client
 * identifiers. Clear resets all three.
 */
using System;
using System.Collections.Generic;

namespace Admin
{
    [Serializable]
    public class GroupInfo
    {
        public String NAME;
        public long MAC;
        public List<String> ITEMS = new List<string>();

        public GroupInfo()
        {
            Clear();
        }

        public void Clear()
        {
            NAME = "";
            MAC = 0;
            ITEMS.Clear();
        }
    }
}
