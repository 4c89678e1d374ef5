/*
 * STAND-IN for the classroom server that commands the students' PCs. The real server is a separate
 * program with its own protocol; it is not rebuilt here. This stand-in "connects" the PCs listed in
 * a plain text file (PCLISTPATH: name, MAC and IP a line) when it runs, and writes each command it
 * is asked to send as one line per target PC, "<name>\t<command>\t<argument>", to its log file
 * (LOGPATH) and the console, so that every class-control job can be seen to reach the right PCs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Admin
{
    public class ClassroomServer
    {
        public static string PCLISTPATH = Path.Combine(Application.StartupPath, "classroom_pcs.txt");
        public static string LOGPATH = Path.Combine(Application.StartupPath, "classroom_server.log");

        public bool RUNNING { get; private set; }
        public List<ClientInfo> CLIENTS = new List<ClientInfo>();

        public event Action<ClientInfo> ClientConnected;
        public event Action<ClientInfo> ClientDisconnected;

        /// <summary>
        /// Starts listening: every PC of the list file connects. False when the file can not be
        /// read.
        /// </summary>
        public Task<bool> Run()
        {
            if (RUNNING == true)
                return Task.FromResult(true);

            string[] lines;
            try
            {
                lines = File.ReadAllLines(PCLISTPATH);
            }
            catch
            {
                return Task.FromResult(false);
            }

            RUNNING = true;
            foreach (string line in lines)
            {
                string[] f = line.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 3 || f[0].StartsWith("#") == true)
                    continue;

                ClientInfo ci = new ClientInfo();
                ci.MU = f[0];
                ci.MACHINE = f[0];
                ci.MAC = TGCMD.TGSocket.ToMAC(f[1]);
                ci.CLOUDSERVERIP = f[2];
                CLIENTS.Add(ci);
                ClientConnected?.Invoke(ci);
            }
            return Task.FromResult(true);
        }

        public Task Stop()
        {
            foreach (ClientInfo ci in CLIENTS.ToList())
            {
                CLIENTS.Remove(ci);
                ClientDisconnected?.Invoke(ci);
            }
            RUNNING = false;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sends cmd with arg to each connected PC among targets; returns how many got it.
        /// </summary>
        public int Send(IEnumerable<ClientInfo> targets, string cmd, string arg = "")
        {
            if (RUNNING == false)
                return 0;

            int n = 0;
            foreach (ClientInfo ci in targets)
            {
                if (CLIENTS.Any(c => c.MU == ci.MU) == false)
                    continue;

                string line = ci.MACHINE + "\t" + cmd + "\t" + arg;
                File.AppendAllText(LOGPATH, line + Environment.NewLine);
                Console.WriteLine("[SVR] " + line);
                n++;
            }
            return n;
        }
    }
}
