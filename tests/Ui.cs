/*
 * Runs test bodies on one STA thread with a WinForms message loop, as the program runs, answers the
 * modal dialogs a handler opens, and gives each test its own data folder and settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Admin.Tests
{
    public static class Ui
    {
        private static Control invoker;

        /// <summary>
        /// Starts the UI thread once. Not a static constructor: the thread sets invoker, which
        /// would wait for the type's own initialisation.
        /// </summary>
        private static Control Invoker()
        {
            lock (typeof(Ui))
            {
                if (invoker != null)
                    return invoker;

                Control c = null;
                var ready = new ManualResetEventSlim();
                var t = new Thread(() =>
                {
                    c = new Control();
                    c.CreateControl();
                    ready.Set();
                    Application.Run();
                });
                t.IsBackground = true;
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
                ready.Wait();
                invoker = c;
                return invoker;
            }
        }

        /// <summary>
        /// Runs body on the UI thread and waits for it, rethrowing what it throws.
        /// </summary>
        public static void Run(Action body)
        {
            Exception error = null;
            Invoker().Invoke((MethodInvoker)(() =>
            {
                try { body(); }
                catch (Exception ex) { error = ex; }
            }));
            if (error != null)
                throw new Exception(error.Message, error);
        }

        /// <summary>
        /// Pumps the message loop until done() holds or the time runs out.
        /// </summary>
        public static bool Until(Func<bool> done, int ms = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (done() == false)
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Shows the window as it stands once the licence check has passed: the tests begin behind
        /// that check, so MainForm_Load, which runs it, is taken off the Load event first.
        /// </summary>
        public static void Open(Form f)
        {
            MethodInfo load = f.GetType().GetMethod("MainForm_Load", BindingFlags.Instance | BindingFlags.NonPublic);
            if (load != null)
                typeof(Form).GetEvent("Load").RemoveEventHandler(f, Delegate.CreateDelegate(typeof(EventHandler), f, load));
            f.Show();
            Pump(100);
        }

        public static void Pump(int ms = 200)
        {
            Until(() => false, ms);
        }

        /// <summary>
        /// Calls a (private) method of target, the way the designer's wiring would.
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo mi = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return mi.Invoke(mi.IsStatic ? null : target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static T Field<T>(object target, string name)
        {
            Type t = target as Type ?? target.GetType();
            FieldInfo fi = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            return (T)fi.GetValue(target is Type ? null : target);
        }

        /// <summary>
        /// The text of a dialog: a message box's message, else the form's caption.
        /// </summary>
        public static string DialogText(Form f)
        {
            FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return fi != null ? (string)fi.GetValue(f) : f.Text;
        }
    }

    /// <summary>
    /// While alive, answers every modal dialog that opens: answer(form) is called on it, and the
    /// dialog is then closed with the result it returns. The texts seen are kept in SEEN.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> SEEN = new List<string>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private readonly HashSet<Form> known;

        public Dialogs(Func<Form, DialogResult> answer = null)
        {
            known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (known.Contains(f) || f.Modal == false || f.Visible == false)
                        continue;
                    known.Add(f);
                    SEEN.Add(Ui.DialogText(f));
                    DialogResult r = answer != null ? answer(f) : DialogResult.OK;
                    if (f.IsDisposed == false && f.Visible == true)
                    {
                        f.DialogResult = r;
                        f.Close();
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>
    /// Gives each test an empty data folder (LocalApplicationData), an empty shared folder under
    /// My Documents, no saved settings, and a fresh client list and classroom-server stand-in with
    /// three PCs (pc01..pc03) and its own log.
    /// </summary>
    public abstract class TestEnv : IDisposable
    {
        protected readonly string DATA;
        /// <summary>
        /// The classroom-server stand-in's log: one line per command and PC.
        /// </summary>
        protected readonly string LOG;

        protected TestEnv()
        {
            DATA = Path.Combine(Path.GetTempPath(), "admin-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DATA);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DATA);
            // Mono saves its registry keys from a timer: a save may land while the tree goes.
            for (int i = 0; ; i++)
            {
                try
                {
                    Registry.CurrentUser.DeleteSubKeyTree(@"Software\clfplatform", false);
                    break;
                }
                catch (IOException) when (i < 20)
                {
                    Thread.Sleep(50);
                }
            }
            string shared = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), prideLin.Program.programName + " 공유폴더");
            if (Directory.Exists(shared))
                Directory.Delete(shared, true);

            ClassroomServer.PCLISTPATH = Path.Combine(DATA, "classroom_pcs.txt");
            File.WriteAllLines(ClassroomServer.PCLISTPATH, new[] { "pc01 00-1A-2B-3C-4D-01 127.0.0.1", "pc02 00-1A-2B-3C-4D-02 127.0.0.1", "pc03 00-1A-2B-3C-4D-03 127.0.0.1" });
            LOG = ClassroomServer.LOGPATH = Path.Combine(DATA, "classroom_server.log");
            MainForm.CLL = new ClientList();
            MainForm.SVR = new ClassroomServer();
        }

        /// <summary>
        /// The stand-in's log lines so far.
        /// </summary>
        protected string[] LogLines()
        {
            return File.Exists(LOG) ? File.ReadAllLines(LOG) : new string[0];
        }

        public virtual void Dispose()
        {
            try { Directory.Delete(DATA, true); } catch { }
        }
    }
}
