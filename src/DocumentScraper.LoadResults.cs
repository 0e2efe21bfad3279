/*
 * Prepares a browser run from a list of skill results. It removes from the list the entries a
 * cached IsDone predicate matches, records the request options and two stored settings, and hooks a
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
            // Built once and cached, so later calls reuse the same delegate.
            if (MatchSkillResult == null) {
                MatchSkillResult = IsDone;
            }
            // Works on results itself, so any change made to it is visible to the caller.
            results.RemoveAll(MatchSkillResult);
            IsCaptchaShown = showCaptcha;
            IsDownloading = download;
            Headers = headers;
            Results2 = results;
            HasError = ResourceBlobReader.ReadInt32(3636) != 0;
            RetryCount = ResourceBlobReader.ReadInt32(3640);
            Browser.DocumentCompleted += OnFirstPageLoaded;
            if (IsDownloading) {
                if (SelectSkillText == null) {
                    SelectSkillText = GetItemValue;
                }
                // OrderBy with ToList builds a new list, so Results2 stops referring to the
                // caller's list.
                Results2 = Results2.OrderBy(SelectSkillText).ToList();
                completionCallback = OnSortedSkillResultsPageLoaded;
            } else {
                completionCallback = OnSkillResultsPageLoaded;
            }
            // Runs last so the handler and callback are in place before any page finishes loading.
            Browser.Navigate(pageUri);
        }
    }
}
