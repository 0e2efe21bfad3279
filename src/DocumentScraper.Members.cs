/*
 * The members that the other parts of DocumentScraper call and that none of them holds: the
 * callback type, the constructor, Dispose, the handler that every job subscribes first, and the
 * small matchers the handlers build.
 * Where a member's page steps or comparison would need the protected table or page code that is
 * not part of these sources, it keeps the signature its callers need and ends the run, saying so.
 */
using System;
using System.Windows.Forms;
using Functions;

namespace App.Automation
{
    public sealed partial class DocumentScraper : IDisposable
    {
        public delegate void CompletionCallback(object sender, WebBrowserDocumentCompletedEventArgs e);

        public DocumentScraper(Uri pageUri)
        {
            this.pageUri = pageUri;
        }

        public void Dispose()
        {
            pollTimer.Dispose();
            Browser.Dispose();
            if (Downloader != null)
            {
                Downloader.Dispose();
            }
        }

        /// <summary>
        /// Subscribed by every job before it navigates. On the first completed load it starts the
        /// job's stage chain from the declared flags, hands later loads straight to the job's
        /// callback and runs that callback for this load.
        /// </summary>
        private void OnFirstPageLoaded(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            LoadFlags();
            Browser.DocumentCompleted -= OnFirstPageLoaded;
            Browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(completionCallback.Invoke);
            completionCallback(sender, e);
        }

        /// <summary>
        /// Puts every stage flag back to the value it is declared with.
        /// </summary>
        private void LoadFlags()
        {
            IsRunning = false;
            IsScanning = false;
            IsSubmitted = true;
            IsSkillsLoaded = false;
            IsItemsLoaded = false;
            IsRoomsLoaded = false;
            IsClassLoaded = false;
            IsResultsLoaded = false;
            IsScopeLoaded = false;
            IsLoginPending = false;
            elementClicked = false;
            IsDocumentReady = false;
            IsErrorShown = false;
            IsCancelled = false;
            IsPaused = false;
            IsTimedOut = false;
            IsRetrying = false;
            IsCaptchaShown = false;
            IsDownloading = false;
            IsExporting = false;
            IsSaved = false;
            IsFiltered = false;
            IsSorted = false;
            IsValid = false;
            IsDebugMode = false;
            IsVerbose = false;
            IsAutoLogin = false;
            IsAutoRefresh = true;
            IsFinished = false;
        }

        /// <summary>
        /// Points the walk at the first item of the first class.
        /// </summary>
        private void ApplyResultsMode(MainFunctions.Results results)
        {
            results.MainPos = 0;
            results.ItemPos = 0;
            results.PointerSet = true;
        }

        private static bool IsDone(MainFunctions.Skillsresults result) => result.Done;

        private static string GetItemValue(MainFunctions.Skillsresults result) => result.ItemValue;

        private static Exception NotInTheseSources(string member) => new NotSupportedException(member + ": its page steps are not part of these sources.");

        private void OnFailuresPageLoaded(object sender, WebBrowserDocumentCompletedEventArgs e) => throw NotInTheseSources(nameof(OnFailuresPageLoaded));

        private void OnRestoredStatesPageLoaded(object sender, WebBrowserDocumentCompletedEventArgs e) => throw NotInTheseSources(nameof(OnRestoredStatesPageLoaded));

        private void OnResetDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) => throw NotInTheseSources(nameof(OnResetDocumentCompleted));

        private void SubmitStep(string id, byte mode, int result) => throw NotInTheseSources(nameof(SubmitStep));

        private sealed class SkillCursor
        {
            public string ExpectedValue;

            public bool MatchesValue(HtmlElement element) => throw NotInTheseSources(nameof(MatchesValue));
        }

        private sealed class SkillResultMatcher
        {
            public DocumentScraper Owner;
            public int Index;

            public bool MatchesSkillResult(HtmlElement element) => throw NotInTheseSources(nameof(MatchesSkillResult));
        }

        private sealed class StudentIndexMatcher
        {
            public DocumentScraper Owner;
            public int Index;

            public bool MatchesStudentIndex(HtmlElement element) => throw NotInTheseSources(nameof(MatchesStudentIndex));
        }

        private sealed class SkillValueHolder
        {
            public string ExpectedText;

            public bool MatchesText(HtmlElement element) => throw NotInTheseSources(nameof(MatchesText));
        }

        private sealed class IndexMatcher
        {
            public int Position;

            public bool MatchesIndex(HtmlElement element) => throw NotInTheseSources(nameof(MatchesIndex));
        }
    }

    internal static class TextNumbers
    {
        internal static uint UInt(this string text) => uint.Parse(text);
    }
}
