namespace ZaltaRex.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Runs test code on one WinForms thread with its own message loop, as the program's UI
    /// thread, and answers the windows that the code under test opens.
    /// </summary>
    internal static class Ui
    {
        private static readonly Form Host = StartUiThread();

        public static void Run(Action action)
        {
            Exception error = null;
            Host.Invoke(new MethodInvoker(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    error = e;
                }
            }));
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>
        /// Handles messages until the condition holds; false when it did not within the time.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }

                Application.DoEvents();
                Thread.Sleep(10);
            }

            return true;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static Form StartUiThread()
        {
            Form host = null;
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                host = new Form();
                var handle = host.Handle;
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            return host;
        }
    }

    /// <summary>
    /// Hands each window that opens while it lives (dialogs, message boxes), other than the
    /// test's own, to a handler once, in order; the default handler closes it.
    /// </summary>
    internal sealed class DialogWatcher : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());

        public DialogWatcher(Action<Form> handle = null, params Form[] own)
        {
            this.seen.UnionWith(own);
            handle = handle ?? (form => form.Close());
            this.timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (this.seen.Add(form))
                    {
                        this.Opened.Add(form.GetType().Name + ": " + form.Text);
                        // Posted, so a handler that opens another window leaves the timer free.
                        form.BeginInvoke(new MethodInvoker(() => handle(form)));
                    }
                }
            };
            this.timer.Start();
        }

        /// <summary>
        /// Each window's type and title, in the order they opened.
        /// </summary>
        public List<string> Opened { get; } = new List<string>();

        public void Dispose()
        {
            this.timer.Dispose();
        }
    }
}
