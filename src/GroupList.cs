/*
 * Holds the groups of one group file as GroupInfo entries and keeps each client's GROUP in step
 * with them. LoadGroupFile fills ITEMS, Add and RemoveClient edit it, and SaveGroupFile writes it
 * back. Reserved names have no file behind them, so load and save skip the disk for them. For the
 * GROUPFILEPC name, SetClientGroup matches clients against the server list instead of group
 * membership. SetClientVisible then filters on GROUP, and SetTreeView draws the groups under an
 * all-clients root with an ungrouped node last.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Admin
{
    public class GroupList
    {
        /// <summary>
        /// Reserved names that no group file or group may use. GROUPALL and GROUPETC also label the
        /// tree's root and its last child.
        /// </summary>
        public const String GROUPFILEPC = "컴퓨터";
        public const String GROUPALL = "전체";
        public const String GROUPETC = "기타";
        public const String GROUPSVR = "서버";

        /// <summary>
        /// Clear sets this to GROUPFILEPC, so a fresh list starts in the built-in, file-less mode.
        /// </summary>
        public String FILENAME = "";

        public List<GroupInfo> ITEMS = new List<GroupInfo>();

        public GroupList()
        {
            Clear();
        }

        public void Clear()
        {
            FILENAME = GROUPFILEPC;

            ITEMS.Clear();
        }

        public bool IsPC()
        {
            return FILENAME.Equals(GROUPFILEPC);
        }

        public static bool IsPC(String groupname)
        {
            return groupname.Equals(GROUPFILEPC);
        }

        /// <summary>
        /// Compares ordinally without trimming, so callers must normalise input first, as both
        /// dialogs do. An empty name is rejected.
        /// </summary>
        public static bool ValidGropuFileName(String name)
        {
            return name.Length > 0 == true && name.Equals(GROUPFILEPC) == false && name.Equals(GROUPETC) == false && name.Equals(GROUPALL) == false && name.Equals(GROUPSVR) == false;
        }

        /// <summary>
        /// Applies the same rule as group-file names, so the two kinds of name share one reserved
        /// set.
        /// </summary>
        public static bool ValidGroupName(String name)
        {
            return name.Length > 0 == true && name.Equals(GROUPFILEPC) == false && name.Equals(GROUPETC) == false && name.Equals(GROUPALL) == false && name.Equals(GROUPSVR) == false;
        }

        /// <summary>
        /// Builds a root GROUPALL node, adds one child per group in ITEMS order, then adds GROUPETC
        /// last. Every node uses image 0 and selected image 1. The root is selected on return.
        /// </summary>
        public void SetTreeView(TreeView tv)
        {
            tv.Nodes.Clear();
            TreeNode node;
            int i;

            node = new TreeNode(GROUPALL, 0, 1);

            for (i = 0; i < ITEMS.Count; i++)
                node.Nodes.Add(new TreeNode(ITEMS[i].NAME, 0, 1));

            node.Nodes.Add(new TreeNode(GROUPETC, 0, 1));

            tv.Nodes.Add(node);

            tv.SelectedNode = node;

            tv.ExpandAll();
        }

        /// <summary>
        /// Orders groups by name with culture-sensitive String.Compare, then sorts each group's
        /// members with the default string ordering.
        /// </summary>
        public void Sort()
        {
            ITEMS.Sort(delegate(GroupInfo a, GroupInfo b)
            {
                return String.Compare(a.NAME, b.NAME);
            });

            for (int i = 0; i < ITEMS.Count; i++)
                ITEMS[i].ITEMS.Sort();
        }

        /// <summary>
        /// Returns the index of the first group listing mu, or -1. Add keeps a client in at most
        /// one group, so with Add-built lists the first match is the only one.
        /// </summary>
        public int FindClient(String mu)
        {
            for (int i = 0; i < ITEMS.Count; i++)
            {
                if (ITEMS[i].ITEMS.Contains(mu) == true)
                    return i;
            }

            return -1;
        }

        public void RemoveClient(String mu)
        {
            for (int i = 0; i < ITEMS.Count; i++)
            {
                // Walks backwards so RemoveAt does not shift entries not yet visited. Every copy
                // of mu is removed from every group.
                for (int j = ITEMS[i].ITEMS.Count - 1; j >= 0; j--)
                {
                    if (ITEMS[i].ITEMS[j].Equals(mu) == true)
                        ITEMS[i].ITEMS.RemoveAt(j);
                }
            }
        }

        /// <summary>
        /// Exact name match that returns -1 when absent. GroupRegForm relies on that value as its
        /// duplicate test.
        /// </summary>
        public int Find(String group)
        {
            for (int i = 0; i < ITEMS.Count; i++)
            {
                if (ITEMS[i].NAME.Equals(group) == true)
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Same lookup as Find, but returns the entry itself, or null when no group has that name.
        /// </summary>
        public GroupInfo FindInfo(String group)
        {
            for (int i = 0; i < ITEMS.Count; i++)
            {
                if (ITEMS[i].NAME.Equals(group) == true)
                    return ITEMS[i];
            }

            return null;
        }

        public void RemoveAllItems()
        {
            ITEMS.Clear();
        }

        /// <summary>
        /// Moves mu into groupname after removing it from every group. Example: Add("a","pc1") with
        /// pc1 in "b" takes it out of "b" and appends it to "a". If "a" is missing, a new group is
        /// added at the end, unsorted until Sort runs. An empty groupname only ungroups mu, and an
        /// empty mu creates an empty group. Always returns true.
        /// </summary>
        public bool Add(String groupname, String mu)
        {
            if (mu.Length > 0)
                RemoveClient(mu);

            if (groupname.Length == 0)
                return true;

            int i;
            for (i = 0; i < ITEMS.Count; i++)
            {
                if (groupname.Equals(ITEMS[i].NAME) == true)
                {
                    if (mu.Length > 0 && ITEMS[i].ITEMS.Contains(mu) == false)
                        ITEMS[i].ITEMS.Add(mu);

                    return true;
                }
            }

            GroupInfo info = new GroupInfo();
            info.NAME = groupname;
          
            if (mu.Length > 0)
                info.ITEMS.Add(mu);

            ITEMS.Add(info);

            return true;
        }

        /// <summary>
        /// Rebuilds only the members of existing groups from each client's GROUP. A client naming
        /// no existing group is dropped and no group is created. Repeated MU values are stored
        /// once.
        /// </summary>
        public void MakeGroupList(List<ClientInfo> cl)
        {
            String gname;
            GroupInfo gi;

            for (int i = 0; i < ITEMS.Count; i++)
            {
                gi = ITEMS[i];
                gname = gi.NAME;

                gi.ITEMS.Clear();

                for (int j = 0; j < cl.Count; j++)
                {
                    ClientInfo ci = cl[j];

                    if (gname.Equals(ci.GROUP) == true)
                    {
                        if (gi.ITEMS.Contains(ci.MU) == false)
                            gi.ITEMS.Add(ci.MU);
                    }
                }
            }
        }

        public void SetClientGroup(List<ClientInfo> cl, List<ClientInfo> svr)
        {
            // In the built-in mode, a client's GROUP becomes its own MACHINE when some server
            // entry has the same MACHINE; otherwise it is empty.
            if (FILENAME.Equals(GROUPFILEPC) == true)
            {
                for (int i = 0; i < cl.Count; i++)
                {
                    ClientInfo ci = cl[i];

                    ci.GROUP = "";
                    for (int j = 0; j < svr.Count; j++)
                    {
                        if (svr[j].MACHINE.Equals(ci.MACHINE) == true)
                        {
                            ci.GROUP = ci.MACHINE;
                            break;
                        }
                    }
                }
            }
            else
            {
                // Otherwise GROUP is the name of the first group listing the client's MU, or empty
                // when no group does.
                for (int i = 0; i < cl.Count; i++)
                {
                    ClientInfo ci = cl[i];

                    int r = FindClient(ci.MU);
                    if (r < 0)
                        ci.GROUP = "";
                    else
                        ci.GROUP = ITEMS[r].NAME;
                }
            }
        }

        /// <summary>
        /// GROUPALL shows every client, GROUPETC shows only clients with an empty GROUP, and any
        /// other name shows exact matches. Every GROUP must be non-null.
        /// </summary>
        public void SetClientVisible(List<ClientInfo> cl, String group)
        {
            if (group.Equals(GROUPALL) == true)
            {
                for (int i = 0; i < cl.Count; i++)
                    cl[i].VISIBLE = true;
            }
            else if (group.Equals(GROUPETC) == true)
            {
                for (int i = 0; i < cl.Count; i++)
                    cl[i].VISIBLE = cl[i].GROUP.Length == 0;
            }
            else
            {
                for (int i = 0; i < cl.Count; i++)
                    cl[i].VISIBLE = group.Equals(cl[i].GROUP);
            }
        }

        /// <summary>
        /// Clear runs first, so after a failure ITEMS is empty while FILENAME still holds the
        /// requested name. A reserved or empty name returns true with no groups. A missing file or
        /// a null read returns false.
        /// </summary>
        public bool LoadGroupFile(String groupfilename)
        {
            Clear();

            FILENAME = groupfilename;

            if (ValidGropuFileName(FILENAME) == false)
                return true;

            String path = SetupForm.GroupFilePath(groupfilename);

            if (TGCMD.TGU.IsFile(path) == false)
                return false;

            List<GroupInfo> ginfo = (List<GroupInfo>)TGCMD.TGU.ReadO(path);
            if (ginfo == null)
                return false;

            // The deserialised list replaces ITEMS outright rather than merging into it.
            ITEMS = ginfo;

            return true;
        }

        /// <summary>
        /// A reserved or empty FILENAME is reported as saved without writing anything.
        /// </summary>
        public bool SaveGroupFile()
        {
            if (ValidGropuFileName(FILENAME) == false)
                return true;

            return TGCMD.TGU.WriteO(SetupForm.GroupFilePath(FILENAME), ITEMS);
        }

        /// <summary>
        /// Only GROUPFILEPC is skipped here. For any other name, an empty group list is written to
        /// its path and CreateFile's result is returned.
        /// </summary>
        public static bool CreateGroupFile(String fname)
        {
            if (IsPC(fname) == true)
                return true;

            List<GroupInfo> ginfo = new List<GroupInfo>();

            return TGCMD.TGU.CreateFile(SetupForm.GroupFilePath(fname), ginfo);
        }
    }

}
