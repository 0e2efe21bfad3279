/*
 * The start: App.exe <page-uri> <job> [input.xml] [showCaptcha] [download] [sorted]
 * Opens the main window with the scraper's browser docked, runs the job when the window is shown
 * and ends when the run ends: HasError set, an exception, or the job returned without navigating.
 * It then prints the job's object as XML (the input file has the same format) and the stop reason.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using App.Automation;
using Functions;

namespace App
{
    internal static class Program
    {
        // The job's object, kept before the call so that it is printed however the run ends.
        private static object job;

        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: App.exe <page-uri> <job> [input.xml] [showCaptcha] [download] [sorted]");
                return 2;
            }
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            string input = args.Skip(2).FirstOrDefault(a => a.EndsWith(".xml", StringComparison.OrdinalIgnoreCase));
            using (var scraper = new DocumentScraper(new Uri(args[0])))
            {
                Stop stop = Host(scraper, () => Run(scraper, args[1], input, args.Skip(2).ToArray()));
                if (job != null)
                {
                    Console.WriteLine(ToXml(job));
                }
                Console.WriteLine("stop: " + stop.Reason);
                return stop.Exception == null ? 0 : 1;
            }
        }

        /// <summary>
        /// Shows the scraper's browser docked in the main window, starts the job once the window
        /// is shown and returns when the run ends: HasError set, an exception, or the job
        /// returned without navigating.
        /// </summary>
        internal static Stop Host(DocumentScraper scraper, Action start)
        {
            var form = new Form { Text = "App", Width = 1024, Height = 768 };
            scraper.Browser.Dock = DockStyle.Fill;
            form.Controls.Add(scraper.Browser);
            var stop = new Stop();
            var watch = new Timer { Interval = 100 };
            Action<string, Exception> end = (reason, exception) =>
            {
                if (stop.Reason == null)
                {
                    stop.Reason = reason;
                    stop.Exception = exception;
                    watch.Stop();
                    form.Close();
                }
            };
            System.Threading.ThreadExceptionEventHandler onException = (s, e) => end(e.Exception.GetType().Name + ": " + e.Exception.Message, e.Exception);
            Application.ThreadException += onException;
            scraper.Browser.Navigating += (s, e) => stop.Navigated = true;
            scraper.Browser.DocumentCompleted += (s, e) => stop.Navigated = true;
            watch.Tick += (s, e) =>
            {
                if (scraper.HasError)
                {
                    end("HasError set", null);
                }
            };
            form.Shown += (s, e) =>
            {
                try
                {
                    start();
                }
                catch (Exception ex)
                {
                    end(ex.GetType().Name + ": " + ex.Message, ex);
                    return;
                }
                watch.Start();
                // Posted behind the messages that the job's navigation has posted, so that a load
                // under way is seen.
                System.Threading.SynchronizationContext.Current.Post(state =>
                {
                    if (!stop.Navigated)
                    {
                        end("returned without navigating, HasError = " + scraper.HasError, null);
                    }
                }, null);
            };
            Application.Run(form);
            Application.ThreadException -= onException;
            form.Controls.Remove(scraper.Browser);
            watch.Dispose();
            form.Dispose();
            return stop;
        }

        private static void Run(DocumentScraper scraper, string jobName, string input, string[] flags)
        {
            switch (jobName)
            {
                case "Start":
                    var students = Load<MainFunctions.StudentsInfoExtList>(input);
                    job = students;
                    scraper.Start(students);
                    break;
                case "Initialize":
                    var allStudents = Load<MainFunctions.AllStudents>(input);
                    job = allStudents;
                    scraper.Initialize(allStudents);
                    break;
                case "LoadStudents":
                    var studentList = Load<MainFunctions.StudentsInfoExtList>(input);
                    job = studentList;
                    scraper.LoadStudents(studentList);
                    break;
                case "StartLoading":
                    var employees = Load<MainFunctions.EmployeeInfoExtList>(input);
                    job = employees;
                    scraper.StartLoading(employees);
                    break;
                case "LoadResults":
                    var skills = Load<List<MainFunctions.Skillsresults>>(input);
                    job = skills;
                    scraper.LoadResults(skills, new Dictionary<string, string>(), flags.Contains("showCaptcha"), flags.Contains("download"));
                    break;
                case "BeginExport":
                    var results = Load<MainFunctions.Results>(input);
                    job = results;
                    scraper.BeginExport(results, flags.Contains("sorted"));
                    break;
                case "LoadFailures":
                    var failures = Load<MainFunctions.AllFailures>(input);
                    job = failures;
                    scraper.LoadFailures(failures);
                    break;
                case "ResetState":
                    scraper.ResetState();
                    break;
                case "RestoreFromFile":
                    scraper.RestoreFromFile();
                    break;
                default:
                    throw new ArgumentException("unknown job " + jobName);
            }
        }

        private static T Load<T>(string path) where T : new()
        {
            if (path == null)
            {
                return new T();
            }
            using (var stream = File.OpenRead(path))
            {
                return (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
            }
        }

        private static string ToXml(object value)
        {
            var text = new StringBuilder();
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
            {
                new DataContractSerializer(value.GetType()).WriteObject(writer, value);
            }
            return text.ToString();
        }
    }

    /// <summary>
    /// How a run ended: the reason printed, the exception that stopped it (null when the run ended
    /// as the code says) and whether the browser began to load a page.
    /// </summary>
    internal sealed class Stop
    {
        public string Reason;
        public Exception Exception;
        public bool Navigated;
    }
}
