/*
 * Runs each public DocumentScraper job through Runs.Run and checks the Stop record it ends with.
 * Most jobs are expected to end in a NotSupportedException whose message starts with the read it
 * stopped at, which Runs.StoppedAtTable checks. Navigated separates jobs that load the portal page
 * before stopping from jobs that stop inside the call itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using App.Automation;
using Functions;
using Xunit;

namespace App.Tests
{
    public class JobTests
    {
        [Fact]
        public void Start_reads_the_page_then_stops_at_its_first_protected_read()
        {
            // Stop.Reason is the assertion message, so a failing check shows the run's own reason
            // text.
            Stop stop = Runs.Run(scraper => scraper.Start(new MainFunctions.StudentsInfoExtList()));
            Assert.True(stop.Navigated, stop.Reason);
            Runs.StoppedAtTable(stop, "String 159");
        }

        [Fact]
        public void Initialize_reads_the_page_then_stops_at_its_first_protected_read()
        {
            Stop stop = Runs.Run(scraper => scraper.Initialize(new MainFunctions.AllStudents()));
            Assert.True(stop.Navigated, stop.Reason);
            Runs.StoppedAtTable(stop, "String 4280");
        }

        [Fact]
        public void LoadStudents_stops_in_the_call_before_navigating()
        {
            Stop stop = Runs.Run(scraper => scraper.LoadStudents(new MainFunctions.StudentsInfoExtList()));
            // False here means the job throws before any page load is asked for, unlike Start and
            // Initialize.
            Assert.False(stop.Navigated, stop.Reason);
            Runs.StoppedAtTable(stop, "String 1314");
        }

        [Fact]
        public void StartLoading_stops_in_the_call_before_navigating()
        {
            Stop stop = Runs.Run(scraper => scraper.StartLoading(new MainFunctions.EmployeeInfoExtList()));
            Assert.False(stop.Navigated, stop.Reason);
            Runs.StoppedAtTable(stop, "String 1314");
        }

        [Fact]
        public void LoadResults_removes_the_done_entries_from_the_callers_list_before_it_stops()
        {
            // Entries 1 and 3 are Done, so only 2 should be left, which shows the job edits this
            // very list rather than a copy.
            var results = new List<MainFunctions.Skillsresults>
            {
                new MainFunctions.Skillsresults { StudentId = "1", Done = true },
                new MainFunctions.Skillsresults { StudentId = "2", Done = false },
                new MainFunctions.Skillsresults { StudentId = "3", Done = true },
            };
            Stop stop = Runs.Run(scraper => scraper.LoadResults(results, new Dictionary<string, string>()));
            Assert.False(stop.Navigated, stop.Reason);
            Runs.StoppedAtTable(stop, "Number 3636");
            Assert.Equal("2", Assert.Single(results).StudentId);
        }

        [Fact]
        public void BeginExport_with_a_class_and_an_item_stops_in_the_call()
        {
            // A class with one item gives BeginExport something to export; with no classes it
            // returns early, as the next test shows.
            var results = new MainFunctions.Results();
            var inClass = new MainFunctions.ResultsInClass();
            inClass.ItemResults.Add(new MainFunctions.ItemResult());
            results.ResultsInClasses.Add(inClass);
            Stop stop = Runs.Run(scraper => scraper.BeginExport(results));
            Assert.False(stop.Navigated, stop.Reason);
            Runs.StoppedAtTable(stop, "String 5746");
        }

        [Fact]
        public void BeginExport_without_classes_returns_without_error_or_navigation()
        {
            DocumentScraper used = null;
            Stop stop = Runs.Run(scraper =>
            {
                used = scraper;
                // This is set beforehand, so the last check proves BeginExport clears the flag
                // even when it returns early.
                scraper.HasError = true;
                scraper.BeginExport(new MainFunctions.Results());
            });
            Assert.Null(stop.Exception);
            Assert.False(stop.Navigated, stop.Reason);
            Assert.False(used.HasError);
        }

        [Fact]
        public void LoadFailures_stops_in_the_call_before_navigating()
        {
            Stop stop = Runs.Run(scraper => scraper.LoadFailures(new MainFunctions.AllFailures()));
            Assert.False(stop.Navigated, stop.Reason);
            Runs.StoppedAtTable(stop, "Number 3096");
        }

        [Fact]
        public void ResetState_navigates_and_stops_in_its_handler()
        {
            // ResetState does load a page, and the run ends in its completion handler rather than
            // at a table read, so the message starts with the handler's name.
            Stop stop = Runs.Run(scraper => scraper.ResetState());
            Assert.True(stop.Navigated, stop.Reason);
            Assert.IsType<NotSupportedException>(stop.Exception);
            Assert.StartsWith("OnResetDocumentCompleted:", stop.Exception.Message);
        }

        [Fact]
        public void Dispose_disposes_the_browser()
        {
            DocumentScraper used = null;
            Runs.Run(scraper =>
            {
                used = scraper;
                scraper.BeginExport(new MainFunctions.Results());
            });
            // This is checked after Run returns, when the using block has already disposed the
            // scraper, so the browser must have been disposed along with it.
            Assert.True(used.Browser.IsDisposed);
        }
    }
}
