using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PingApps.Tests
{
    /// <summary>
    /// Runs the window tests on one thread of their own, as the program runs its window, and
    /// reaches the form's controls and handlers the way the form's own code does.
    /// </summary>
    static class Ui
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        static string shown;
        static Exception unhandled;
        static bool stuck;

        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                // Every message box is answered while the thread pumps messages, and remembered for
                // Message; a handler's exception fails the test instead of opening a dialog.
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
                closer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form is custommessagebox)
                        {
                            shown = form.Controls[0].Text;
                            form.Close();
                            break;
                        }
                    }
                };
                closer.Start();
                Application.ThreadException += (s, e) => unhandled = e.Exception;
                foreach (Action action in work.GetConsumingEnumerable()) action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action action)
        {
            if (stuck)
                throw new Exception("The window thread is still held by an earlier test");
            Exception failure = null;
            ManualResetEvent done = new ManualResetEvent(false);
            work.Add(() =>
            {
                shown = null;
                unhandled = null;
                try { action(); } catch (Exception ex) { failure = ex; }
                failure = failure ?? unhandled;
                if (shown != null)
                    failure = new Exception("Unexpected message: " + shown, failure);
                done.Set();
            });
            if (!done.WaitOne(TimeSpan.FromMinutes(2)))
            {
                stuck = true;
                throw new TimeoutException("The test did not end within two minutes");
            }
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        /// <summary>Pumps the window's messages until the condition holds; false at the timeout.</summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>Runs the action, answers the message box it shows and returns its text.</summary>
        public static string Message(Action action)
        {
            shown = null;
            action();
            WaitFor(() => shown != null, 30);
            string text = shown;
            shown = null;
            return text;
        }

        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static void Set(object owner, string name, object value)
        {
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(owner, value);
        }

        public static object Call(object owner, string name, params object[] arguments)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, arguments);
        }

        /// <summary>Clicks a control: its Click and MouseClick handlers run as they are wired.</summary>
        public static void Click(Control control)
        {
            Call(control, "OnClick", EventArgs.Empty);
            Call(control, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }

        /// <summary>The main window as Program.Main builds it, shown.</summary>
        public static MainForm NewMainForm()
        {
            System.IO.File.Delete(System.IO.Path.Combine(Application.StartupPath, "PingValues.txt"));
            MainForm form = new MainForm();
            form.getTipoftheday();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Types a host into the Ping tab's box and clicks the add icon.</summary>
        public static void AddHost(MainForm form, string host)
        {
            Get<TextBox>(form, "AddHostTextBox").Text = host;
            Click(Get<Control>(form, "Addbutton"));
        }

        /// <summary>The control that a panel shows in front.</summary>
        public static Control Front(Control parent)
        {
            return parent.Controls[0];
        }
    }
}
