using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using MainForm = global::MemMoni.MemMoni;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace MemMoni.Tests
{
    // Drives the program's forms as a user would: clicks, typed text and answers to modal dialogs.
    static class Ui
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        static readonly Queue<Func<Form, bool>> answers = new Queue<Func<Form, bool>>();
        static Form last;
        static System.Windows.Forms.Timer timer;
        public static readonly List<string> Messages = new List<string>();

        // Each answer is given in turn to the topmost modal form; it returns false to wait for another.
        public static void Answer(params Func<Form, bool>[] handlers)
        {
            foreach (var h in handlers) answers.Enqueue(h);
            if (timer == null)
            {
                timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => Step();
                timer.Start();
            }
        }

        static void Step()
        {
            var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
            if (answers.Count == 0 || top == null || top == last) return;
            if (answers.Peek()(top)) { last = top; answers.Dequeue(); }
        }

        public static int Pending => answers.Count;

        // A click in the given dialog, run from its message loop as a user's click would be.
        public static Func<Form, bool> Press<T>(string button, Action<T> fill = null) where T : Form => f =>
        {
            if (!(f is T t)) return false;
            fill?.Invoke(t);
            f.BeginInvoke(new Action(() => Get<Button>(f, button).PerformClick()));
            return true;
        };

        // Answers a message box with the given button ("Yes", "No", "OK") and keeps its text.
        public static Func<Form, bool> Message(string button) => f =>
        {
            if (f.GetType().Name != "MessageBoxForm") return false;
            Messages.Add((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
            var b = All(f).OfType<Button>().First(x => x.Text == button);
            f.BeginInvoke(new Action(b.PerformClick));
            return true;
        };

        // Types a path into a file dialog and presses Save or Open.
        public static Func<Form, bool> File(string path) => f =>
        {
            if (f.GetType().Name != "DialogForm") return false;
            All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            var b = All(f).OfType<Button>().First(x => x.Text == "Save" || x.Text == "Open");
            f.BeginInvoke(new Action(b.PerformClick));
            return true;
        };

        public static T Get<T>(object owner, string name) => (T)owner.GetType().GetField(name, Any).GetValue(owner);

        public static void Set(object owner, string name, string text) => Get<Control>(owner, name).Text = text;

        // Clicks a button or a menu item of the form; waits until every queued answer is used.
        public static void Click(object owner, string name, params Func<Form, bool>[] answers)
        {
            Answer(answers);
            object c = Get<object>(owner, name);
            if (c is Button b) b.PerformClick(); else ((ToolStripItem)c).PerformClick();
            Wait(() => Pending == 0);
        }

        public static void Wait(Func<bool> done, int ms = 15000, bool fail = true)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            for (Application.DoEvents(); !done(); Application.DoEvents())
            {
                if (DateTime.Now > end) { if (fail) throw new TimeoutException(); return; }
                Thread.Sleep(10);
            }
        }

        // Lets the program run for a while, as a user's pause would.
        public static void Pause(int ms) => Wait(() => false, ms, false);

        public static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
    }

    // Starts the program as Program.Main does, on a settings file and registry of its own.
    static class App
    {
        public static string Dir;

        public static void Fresh()
        {
            Ui.Messages.Clear();
            Dir = Path.Combine(Path.GetTempPath(), "memmoni-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\MemMoni", false);
            MainForm.AppConfig.Filename = Path.Combine(Dir, "MemMoni.xml");
            MainForm.AppConfig.LoadFile();
        }

        // A first start, which begins the trial that every other test runs in.
        public static void Trial()
        {
            Fresh();
            Exit(Start());
        }

        // Shows the main window; the expiration dialog that comes first is answered with Later.
        public static MainForm Start()
        {
            Ui.Answer(Ui.Press<ExpirationDialog>("laterButton"));
            var form = new MainForm();
            form.Show();
            Ui.Wait(() => Ui.Pending == 0);
            return form;
        }

        public static void Device(string name, CommParam.NetworkInfo.ProtocolType protocol, string myIp, int myPort, int youPort)
        {
            var param = new CommParam { Device = CommParam.DeviceType.NetworkPort };
            param.Network.Protocol = protocol;
            param.Network.MyIpAdr = myIp;
            param.Network.MyPort = myPort;
            param.Network.YouIpAdr = "127.0.0.1";
            param.Network.YouPort = youPort;
            MainForm.AppConfig.AddCommDevice(name, param);
            MainForm.AppConfig.SaveFile();
        }

        public static void Exit(MainForm form, params Func<Form, bool>[] answers)
        {
            if (!form.IsDisposed) Ui.Click(form, "menuAppExit", answers);
            Ui.Wait(() => form.IsDisposed);
        }
    }
}

namespace MemMoni.Tests
{
    // The target board stand-in, run in this process on loopback ports of its own.
    static class Target
    {
        public static TargetBoard.Board Board;
        public static int Port, PeerPort;
        public static readonly string MonitorFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "target.mem");

        public static int FreePort()
        {
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // Starts the board on UDP and adds the device that reaches it to the settings file.
        public static void StartUdp()
        {
            Board = new TargetBoard.Board();
            Port = FreePort();
            PeerPort = FreePort();
            var board = Board;
            int port = Port, peer = PeerPort;
            new Thread(() => TargetBoard.Program.RunUdp(board, port, peer)) { IsBackground = true }.Start();
            App.Device("target", CommParam.NetworkInfo.ProtocolType.Udp, "127.0.0.1", PeerPort, Port);
        }
    }
}
