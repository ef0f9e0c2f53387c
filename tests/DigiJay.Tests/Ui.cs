using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DigiJay.Tests
{
    /// <summary>Runs the tests' window code on one STA thread, as the program runs its windows.</summary>
    public static class Ui
    {
        /// <summary>
        /// Holds the actions for the window thread, which runs them one at a time and in order.
        /// </summary>
        private static readonly BlockingCollection<Action> auftraege = new BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(delegate ()
            {
                foreach (Action a in auftraege.GetConsumingEnumerable()) a();
            });
            thread.SetApartmentState(ApartmentState.STA);
            // A background thread, so it does not keep the test process alive after the tests are
            // done.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>Runs the action on the window thread and waits for it.</summary>
        public static void Run(Action action)
        {
            ExceptionDispatchInfo fehler = null;
            ManualResetEvent fertig = new ManualResetEvent(false);
            auftraege.Add(delegate ()
            {
                try { action(); }
                catch (Exception e) { fehler = ExceptionDispatchInfo.Capture(e); }
                fertig.Set();
            });
            // If an action hangs, for example on a dialog that got no answer, the caller stops
            // waiting after 2 minutes.
            if (!fertig.WaitOne(TimeSpan.FromMinutes(2)))
                throw new TimeoutException("the window thread did not finish (a dialog left waiting for an answer?)");
            if (fehler != null) fehler.Throw();
        }

        /// <summary>On the window thread: handles window messages until the condition holds or the time is up.</summary>
        public static bool WaitFor(Func<bool> bedingung, int ms = 10000)
        {
            DateTime ende = DateTime.Now.AddMilliseconds(ms);
            // The condition is checked before any message is handled, so a condition that already
            // holds returns at once.
            while (!bedingung())
            {
                if (DateTime.Now > ende) return false;
                // Timers, such as the one in Answer, tick only while messages are handled here or
                // in a modal loop.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>On the window thread: handles window messages for a while.</summary>
        public static void Pump(int ms)
        {
            // The condition never holds, so this always pumps for the full time.
            WaitFor(() => false, ms);
        }
    
        /// <summary>The control of that name inside the form or control.</summary>
        public static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all nested controls; Single throws when there is no match or more than one.
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>A private field of the object (the main window keeps its parts there).</summary>
        public static T Field<T>(object o, string name)
        {
            // Finds only fields declared on the object's own type, not the private fields of its
            // base classes.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>Raises a control's event as the user's action does (e.g. "OnScroll").</summary>
        public static void Raise(Control control, string method, EventArgs e = null)
        {
            // The parameter type comes from the runtime type of e, so the matching overload is
            // found.
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e == null ? typeof(EventArgs) : e.GetType() }, null)
                .Invoke(control, new object[] { e ?? EventArgs.Empty });
        }

        /// <summary>On the window thread: the next dialog that opens (message box or file dialog) is answered
        /// by clicking its button with that text, after the file name (or a dialog's text) is typed in when one is given.</summary>
        public static void Answer(string button, string fileName = null)
        {
            // Forms that are already open are ignored; the first new visible form counts as the
            // dialog.
            Form[] vorher = Application.OpenForms.Cast<Form>().ToArray();
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (!vorher.Contains(f) && f.Visible)
                    {
                        // Stopped first, so only one dialog is answered.
                        t.Stop();
                        if (fileName != null)
                        {
                            ComboBox[] boxen = Alle(f).OfType<ComboBox>().ToArray();
                            // When there are two or more combo boxes, the second one takes the
                            // name; otherwise the first text box does.
                            if (boxen.Length > 1) boxen[1].Text = fileName;
                            else Alle(f).OfType<TextBox>().First().Text = fileName;
                        }
                        Alle(f).OfType<Button>().First(b => b.Text == button).PerformClick();
                        return;
                    }
            };
            t.Start();
        }

        private static IEnumerable<Control> Alle(Control c)
        {
            // Visits the control first, then its children, depth first.
            yield return c;
            foreach (Control k in c.Controls)
                foreach (Control x in Alle(k)) yield return x;
        }
    }
}
