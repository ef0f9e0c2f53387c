using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DigiJay.Tests
{
    /// <summary>Runs the tests' window code on one STA thread, as the program runs its windows.</summary>
    public static class Ui
    {
        private static readonly BlockingCollection<Action> auftraege = new BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(delegate ()
            {
                foreach (Action a in auftraege.GetConsumingEnumerable()) a();
            });
            thread.SetApartmentState(ApartmentState.STA);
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
            fertig.WaitOne();
            if (fehler != null) fehler.Throw();
        }

        /// <summary>On the window thread: handles window messages until the condition holds or the time is up.</summary>
        public static bool WaitFor(Func<bool> bedingung, int ms = 10000)
        {
            DateTime ende = DateTime.Now.AddMilliseconds(ms);
            while (!bedingung())
            {
                if (DateTime.Now > ende) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>On the window thread: handles window messages for a while.</summary>
        public static void Pump(int ms)
        {
            WaitFor(() => false, ms);
        }
    }
}
