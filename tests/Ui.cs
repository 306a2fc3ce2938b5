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
        public static void Click(object owner, string name)
        {
            object c = Get<object>(owner, name);
            if (c is Button b) b.PerformClick(); else ((ToolStripItem)c).PerformClick();
            Wait(() => Pending == 0);
        }

        public static void Wait(Func<bool> done, int ms = 15000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!done())
            {
                if (DateTime.Now > end) throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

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

        // Shows the main window; the expiration dialog that comes first is answered with Later.
        public static MainForm Start(params Func<Form, bool>[] more)
        {
            Ui.Answer(Ui.Press<ExpirationDialog>("laterButton"));
            Ui.Answer(more);
            var form = new MainForm();
            form.Show();
            Ui.Wait(() => Ui.Pending == 0);
            return form;
        }

        public static void Exit(MainForm form, params Func<Form, bool>[] answers)
        {
            Ui.Answer(answers);
            if (!form.IsDisposed) Ui.Click(form, "menuAppExit");
            Ui.Wait(() => form.IsDisposed);
        }
    }
}
