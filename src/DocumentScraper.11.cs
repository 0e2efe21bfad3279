/*
 * Prepares a browser run from a list of skill results. It hands the list and a cached IsDone
 * predicate to SharedHolder0492, records the request options and two stored settings, and hooks a
 * document-completed handler. It then picks a completion callback by the download flag and
 * navigates to pageUri last.
 */
using Functions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Automation {
    public sealed partial class DocumentScraper : IDisposable {
        public void LoadResults(List<Functions.MainFunctions.Skillsresults> results, Dictionary<string, string> headers, bool showCaptcha = false, bool download = false) {
            // Same list object as results, so any change made through it is visible to the caller.
            List<Functions.MainFunctions.Skillsresults> allskills = results;
            // Built once and cached, so later calls reuse the same delegate.
            if (MatchSkillResult == null) {
                MatchSkillResult = new Predicate<Functions.MainFunctions.Skillsresults>(IsDone);
            }
            allskills.RemoveAll(MatchSkillResult);
            IsCaptchaShown = showCaptcha;
            IsDownloading = download;
            Headers = headers;
            Results2 = allskills;
            HasError = ResourceBlobReader.ReadInt32(3636) != 0;
            RetryCount = ResourceBlobReader.ReadInt32(3640);
            Browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(OnDocumentCompleted10);
            if (IsDownloading) {
                if (SelectSkillText == null) {
                    SelectSkillText = new Func<Functions.MainFunctions.Skillsresults, string>(GetItemValue);
                }
                // OrderBy with ToList builds a new list, so Results2 stops referring to the
                // caller's list.
                Results2 = Results2.OrderBy(SelectSkillText).ToList();
                completionCallback = new CompletionCallback(OnDocumentCompleted11);
            } else {
                completionCallback = new CompletionCallback(OnDocumentCompleted7);
            }
            // Runs last so the handler and callback are in place before any page finishes loading.
            Browser.Navigate(pageUri);
        }
    }
}
