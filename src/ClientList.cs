/*
 * The class's PCs behind MainForm.CLL: the connected PCs (ITEMS), the registered computers
 * (SVRITEMS, kept in the server list file of the program's data folder) and the group file in use
 * (GROUP).
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Admin
{
    public class ClientList
    {
        public List<ClientInfo> ITEMS = new List<ClientInfo>();
        public List<ClientInfo> SVRITEMS = new List<ClientInfo>();
        public GroupList GROUP = new GroupList();

        public int Find(string mu)
        {
            return ITEMS.FindIndex(ci => ci.MU.Equals(mu) == true);
        }

        public Task<int> FindServer(string name)
        {
            return Task.FromResult(SVRITEMS.FindIndex(ci => ci.MACHINE.Equals(name) == true));
        }

        public async Task<bool> AddServer(string name, ulong mac, string ip)
        {
            if (name.Length == 0 || await FindServer(name) >= 0)
                return false;

            ClientInfo ci = new ClientInfo();
            ci.MU = name;
            ci.MACHINE = name;
            ci.MAC = mac;
            ci.CLOUDSERVERIP = ip;
            SVRITEMS.Add(ci);
            return true;
        }

        public void SortServer()
        {
            SVRITEMS.Sort((a, b) => String.Compare(a.MACHINE, b.MACHINE));
        }

        public bool SaveServerList()
        {
            return TGCMD.TGU.WriteO(SetupForm.ServerListPath(), SVRITEMS);
        }

        public bool LoadServerList()
        {
            List<ClientInfo> list = TGCMD.TGU.ReadO(SetupForm.ServerListPath()) as List<ClientInfo>;
            if (list == null)
                return false;

            SVRITEMS = list;
            return true;
        }
    }
}
