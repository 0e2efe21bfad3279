using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using App.Automation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
    /// <summary>
    /// Runs a job the way the start does, with the main window and the stand-in page engine, and
    /// returns how the run ended. All runs share one UI thread: Mono's WinForms posts to the first
    /// thread that made a form.
    /// </summary>
    internal static class Runs
    {
        internal static readonly Uri Portal = new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "portal", "index.html"));

        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        static Runs()
        {
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action action in Work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        internal static Stop Run(Action<DocumentScraper> job, TextWriter output = null)
        {
            Stop stop = null;
            TextWriter console = Console.Out;
            var done = new ManualResetEventSlim();
            if (output != null)
            {
                Console.SetOut(output);
            }
            try
            {
                Work.Add(() =>
                {
                    try
                    {
                        using (var scraper = new DocumentScraper(Portal))
                        {
                            stop = Program.Host(scraper, () => job(scraper));
                        }
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                Assert.True(done.Wait(TimeSpan.FromSeconds(60)), "the run did not end");
            }
            finally
            {
                Console.SetOut(console);
            }
            return stop;
        }

        /// <summary>
        /// Asserts that the run stopped at the protected table, at the given read.
        /// </summary>
        internal static void StoppedAtTable(Stop stop, string read)
        {
            Assert.IsType<NotSupportedException>(stop.Exception);
            Assert.StartsWith(read + ":", stop.Exception.Message);
            Assert.Contains("protected table is not part of these sources", stop.Exception.Message);
        }
    }
}
