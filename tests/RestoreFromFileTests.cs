/*
 * Checks how RestoreFromFile handles its dictionary file when it is missing, cut short or
 * complete. Each test writes the file with BinaryWriter as a uint count followed by that many
 * string and bool pairs. It then runs the job through Runs.Run and checks whether the job
 * navigated and how the run ended.
 */
using System;
using System.IO;
using System.Text;
using App.Automation;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// RestoreFromFile reads res\dic\dic.bin from the working folder; each test gets a folder of
    /// its own. Debian's Mono does not map backslashes, so on Linux that is one file of that name.
    /// </summary>
    public class RestoreFromFileTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "restore-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The initializer runs before the constructor changes the working folder, so this holds
        /// the old folder for Dispose to restore.
        /// </summary>
        private readonly string previous = Environment.CurrentDirectory;

        public RestoreFromFileTests()
        {
            Directory.CreateDirectory(folder);
            // The working folder belongs to the whole process, so this works only because the
            // assembly turns off parallel test runs (see Runs).
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previous;
            Directory.Delete(folder, true);
        }

        private void WriteDictionary(Action<BinaryWriter> write)
        {
            // The writer is disposed before the job runs, so the file is complete and closed when
            // RestoreFromFile opens it.
            using (var writer = new BinaryWriter(File.Create(Path.Combine(folder, @"res\dic\dic.bin"))))
            {
                write(writer);
            }
        }

        [Fact]
        public void Without_the_file_it_returns_at_once()
        {
            DocumentScraper used = null;
            Stop stop = Runs.Run(scraper =>
            {
                used = scraper;
                scraper.HasError = true;
                scraper.RestoreFromFile();
            });
            Assert.Null(stop.Exception);
            Assert.False(stop.Navigated, stop.Reason);
            Assert.False(used.HasError);
        }

        [Fact]
        public void An_unreadable_file_writes_the_debug_line_and_does_not_navigate()
        {
            // A count of two with one pair: the second read runs past the end.
            WriteDictionary(writer =>
            {
                writer.Write(2u);
                writer.Write("first");
                writer.Write(true);
            });
            var output = new StringWriter();
            // Runs.Run swaps Console.Out for this writer during the run, so the job's debug line
            // can be read back afterwards.
            Stop stop = Runs.Run(scraper => scraper.RestoreFromFile(), output);
            Assert.Null(stop.Exception);
            Assert.False(stop.Navigated, stop.Reason);
            Assert.Contains("Error loading dictionary", output.ToString());
        }

        [Fact]
        public void A_good_file_leads_to_navigation_and_stops_in_its_handler()
        {
            WriteDictionary(writer =>
            {
                // The count and the pairs agree this time, so the read completes and the job goes
                // on to load a page.
                writer.Write(2u);
                writer.Write("first");
                writer.Write(true);
                writer.Write("second");
                writer.Write(false);
            });
            Stop stop = Runs.Run(scraper => scraper.RestoreFromFile());
            Assert.True(stop.Navigated, stop.Reason);
            Assert.IsType<NotSupportedException>(stop.Exception);
            Assert.StartsWith("OnRestoredStatesPageLoaded:", stop.Exception.Message);
        }
    }
}
