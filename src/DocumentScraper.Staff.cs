/*
 * Walks an embedded browser through a staff portal one page load at a time.
 * OnBrowserDocumentCompleted tests a chain of flags in a fixed order: IsSkillsLoaded, IsSubmitted,
 * IsSorted, elementClicked, then IsFinished. The first flag still unset picks the single step that
 * runs. That step assigns its flag from a stored value and usually returns, so the next
 * document-completed event re-enters the chain further along. The staff table is read once into
 * EmployeeList. After that, each entry at SubPos gets its username written into the page, then its
 * assignment rows read into Teachings. Finally the per-employee flags are reset for the next
 * entry, or the run ends. StartLoading must run first, because the handler reads EmployeeList and
 * completionCallback, which only it assigns.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Media;
using System.Windows.Forms;
using System.Linq;
using Functions;

namespace App.Automation
{
    public sealed partial class DocumentScraper : IDisposable
    {
        void OnBrowserDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Leaves without doing anything when the browser has no document or the document has
            // no body. The same checks come back after the staff table is read, but there they
            // report an error instead of returning quietly.
            if (
                Browser.Document == null ||
                Browser.Document.Body == null)
            {
                return;
            }

            // Nothing advances while this check on pollTimer holds. A page load that arrives
            // during that time is dropped, not queued.
            if (pollTimer.Enabled) return;
            if (!IsSkillsLoaded)
            {
                // Posts a status message before the sign-in script is invoked.
                MainFunctions.ExportMessage(this, StringResourceReader.ReadString(159));
                // The array size and the slot indexes both come from the resource blob. The array
                // must be large enough for every index written below, or the assignments throw.
                var loginArgs = new object[ResourceBlobReader.ReadInt32(188)];
                loginArgs[ResourceBlobReader.ReadInt32(192)] = StringResourceReader.ReadString(229);
                loginArgs[ResourceBlobReader.ReadInt32(196)] = StringResourceReader.ReadString(262);
                // The sign-in and submit steps pass the same stored script name and differ only in
                // their arguments. The step returns straight after the call, so the page that the
                // script loads is handled by the next event.
                Browser.Document.InvokeScript(StringResourceReader.ReadString(204), loginArgs);
                IsSkillsLoaded = ResourceBlobReader.ReadInt32(200) != 0;
                return;
            }

            if (!IsSubmitted)
            {
                var submitArgs = new object[ResourceBlobReader.ReadInt32(204)];
                submitArgs[ResourceBlobReader.ReadInt32(208)] = StringResourceReader.ReadString(335);
                // This slot is filled with an empty string rather than left null.
                submitArgs[ResourceBlobReader.ReadInt32(212)] = string.Empty;
                Browser.Document.InvokeScript(StringResourceReader.ReadString(204), submitArgs);
                IsSubmitted = ResourceBlobReader.ReadInt32(216) != 0;
                return;
            }

            // The table is read only while both flags are unset. IsSorted is assigned after the
            // loop, so later events skip this block and EmployeeList gets no duplicate entries.
            if (!IsItemsLoaded && !IsSorted)
            {
                var table =
                    Browser.Document.GetElementById(StringResourceReader.ReadString(424));
                // The start, step and upper bound all come from stored values. The bound is read
                // again from the table's row collection on every pass, and nothing runs when the
                // table check fails.
                if (table != null) for (var i = ResourceBlobReader.ReadInt32(220); i < table.Children.Count; i += ResourceBlobReader.ReadInt32(228))
                {
                    var employee = new MainFunctions.EmployeeInfoExt();
                    employee.FirstNameAr =
                        table.Children[i].InnerText;
                    // The same stored key is used later to write this value back into the page
                    // field, so reading and writing stay paired.
                    employee.Username =
                        table.Children[i].GetAttribute(StringResourceReader.ReadString(499));
                    // CurrentEmployee is overwritten on every row, so it ends up holding the last
                    // row's entry. Count is raised once per row, separately from the list itself.
                    CurrentEmployee = employee;
                    EmployeeList.Count += (short) ResourceBlobReader.ReadInt32(224);
                    EmployeeList.EmployeeInfoExts.Add(CurrentEmployee);
                }

                IsSorted = ResourceBlobReader.ReadInt32(232) != 0;
            }

            // This runs on every event once the table has been read. An empty EmployeeList
            // therefore stops every later step with an error, not only the first one.
            if (Browser.Document == null ||
                Browser.Document.Body == null || EmployeeList.EmployeeInfoExts.Count == 0)
            {
                MainFunctions.ExportErrors(this, (MainFunctions.ErrorsTypes) ResourceBlobReader.ReadInt32(236));
                HasError = ResourceBlobReader.ReadInt32(240) != 0;
                return;
            }

            // Per-employee step. The status text pairs Pos with Count for display, while the list
            // is indexed by SubPos. Both advance together in the branch that moves to the next
            // entry.
            if (!elementClicked)
            {
                var statusArgs = new object[ResourceBlobReader.ReadInt32(244)];
                statusArgs[ResourceBlobReader.ReadInt32(248)] = StringResourceReader.ReadString(510);
                statusArgs[ResourceBlobReader.ReadInt32(252)] = EmployeeList.Pos;
                statusArgs[ResourceBlobReader.ReadInt32(256)] = StringResourceReader.ReadString(601);
                statusArgs[ResourceBlobReader.ReadInt32(260)] = EmployeeList.Count;
                MainFunctions.ExportMessage(this, string.Concat(statusArgs));
                var fields = Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(610))
                    .Cast<HtmlElement>();
                // Only the first field that passes MatchesElementCheck47 receives the username.
                // If none passes, nothing is written, but the browser action below still runs.
                foreach (var field in fields.Where(MatchesElementCheck47))
                {
                    field.SetAttribute(StringResourceReader.ReadString(499), EmployeeList.EmployeeInfoExts[EmployeeList.SubPos].Username);
                    break;
                }
                // Once elementClicked is assigned, the step returns. The resulting page load is
                // handled by the IsFinished branch.
                Browser.Navigate(StringResourceReader.ReadString(623));
                elementClicked = ResourceBlobReader.ReadInt32(264) != 0;
                return;
            }

            if (!IsFinished)
            {
                // Teachings is replaced with a fresh collection before rows are added. Revisiting
                // an entry therefore does not duplicate its assignments.
                EmployeeList.EmployeeInfoExts[EmployeeList.SubPos].Teachings = new List<MainFunctions.Teaching>();
                var rowIndex = ResourceBlobReader.ReadInt32(268);
                // Each element id is built from a shared prefix, the formatted rowIndex and a
                // per-column suffix. This loop condition uses its own suffix to test whether the
                // row exists before any cell is read.
                while (Browser.Document.Body != null && Browser.Document.Body.InnerHtml.Contains(StringResourceReader.ReadString(925) + rowIndex.ToString(StringResourceReader.ReadString(1063)) + StringResourceReader.ReadString(1198)))
                {
                    var cell =
                        Browser.Document.GetElementById(StringResourceReader.ReadString(925) + rowIndex.ToString(StringResourceReader.ReadString(1063)) + StringResourceReader.ReadString(1068));
                    // A missing cell, or a cell whose text is null, ends the whole scan. The
                    // partly read row is dropped, and later rows are never reached.
                    if (cell == null || cell.InnerText == null) break;
                    var firstColumn = cell.InnerText.Trim();
                    cell =
                        Browser.Document.GetElementById(StringResourceReader.ReadString(925) + rowIndex.ToString(StringResourceReader.ReadString(1063)) + StringResourceReader.ReadString(1097));
                    if (cell == null || cell.InnerText == null) break;
                    var secondColumn = cell.InnerText.Trim();
                    cell =
                        Browser.Document.GetElementById(StringResourceReader.ReadString(925) + rowIndex.ToString(StringResourceReader.ReadString(1063)) + StringResourceReader.ReadString(1134));
                    if (cell == null || cell.InnerText == null) break;
                    var thirdColumn = cell.InnerText.Trim();
                    cell =
                        Browser.Document.GetElementById(StringResourceReader.ReadString(925) + rowIndex.ToString(StringResourceReader.ReadString(1063)) + StringResourceReader.ReadString(1167));
                    if (cell == null || cell.InnerText == null) break;
                    var fourthColumn = cell.InnerText.Trim();
                    // The four column values are added to the current entry's Teachings as a
                    // single item.
                    EmployeeList.EmployeeInfoExts[EmployeeList.SubPos].Teachings.Add(new MainFunctions.Teaching(firstColumn, secondColumn, thirdColumn, fourthColumn));
                    // Moves rowIndex by the stored step, so the next pass builds ids for the
                    // following row.
                    rowIndex += ResourceBlobReader.ReadInt32(272);
                }

                // After the rows are read, the first element that passes MatchesElementCheck47
                // gets the stored action. When nothing matches, the step still completes.
                if (Browser.Document.Body != null)
                {
                    var rows = Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(1237))
                        .Cast<HtmlElement>();
                    foreach (var row in rows.Where(MatchesElementCheck47))
                    {
                        row.InvokeMember(StringResourceReader.ReadString(1248));
                        break;
                    }
                }
                // No return follows. The handler ends here, and the next event goes to the branch
                // that advances to the next entry.
                IsFinished = ResourceBlobReader.ReadInt32(276) != 0;
            }
            else if (EmployeeList.SubPos < EmployeeList.EmployeeInfoExts.Count - ResourceBlobReader.ReadInt32(280) && EmployeeList.Count != 0)
            {
                // Runs only when SubPos is below the list size minus a stored offset and Count is
                // nonzero. Pos and SubPos move together, so the status text and the list index
                // stay in step.
                EmployeeList.Pos += (short) ResourceBlobReader.ReadInt32(284);
                EmployeeList.SubPos += (short) ResourceBlobReader.ReadInt32(288);
                // Every step flag is reassigned from stored values so the next employee runs
                // through the chain again. That includes flags the chain above never tests.
                IsResultsLoaded = ResourceBlobReader.ReadInt32(292) != 0;
                IsLoginPending = ResourceBlobReader.ReadInt32(296) != 0;
                IsPaused = ResourceBlobReader.ReadInt32(300) != 0;
                IsRoomsLoaded = ResourceBlobReader.ReadInt32(304) != 0;
                elementClicked = ResourceBlobReader.ReadInt32(308) != 0;
                IsClassLoaded = ResourceBlobReader.ReadInt32(312) != 0;
                IsExporting = ResourceBlobReader.ReadInt32(316) != 0;
                IsAutoLogin = ResourceBlobReader.ReadInt32(320) != 0;
                IsDebugMode = ResourceBlobReader.ReadInt32(324) != 0;
                IsFinished = ResourceBlobReader.ReadInt32(328) != 0;
                IsVerbose = ResourceBlobReader.ReadInt32(332) != 0;
                IsAutoRefresh = ResourceBlobReader.ReadInt32(336) != 0;
                // completionCallback was bound to OnBrowserDocumentCompleted in StartLoading.
                // Calling it before StartLoading has run would fail, because the field is only
                // assigned there.
                completionCallback(this, null);
            }
            else
            {
                // Reached once no entries remain or Count is zero. It posts the final status and
                // sets HasError from a stored value.
                MainFunctions.ExportMessage(this, StringResourceReader.ReadString(1259));
                HasError = ResourceBlobReader.ReadInt32(340) != 0;
            }
        }

        /// <summary>
        /// The list is stored by reference, so its entries get their Teachings filled in place and
        /// the caller sees the changes. The handler dereferences EmployeeList on its first pass, so
        /// this must run before any page completes.
        /// </summary>
        public void StartLoading(MainFunctions.EmployeeInfoExtList employees)
        {
            EmployeeList = employees;
            // The callback has to exist before the advance branch invokes it.
            completionCallback = OnBrowserDocumentCompleted;
            LoginUrl = StringResourceReader.ReadString(1314);
            LogoutUrl = StringResourceReader.ReadString(1588);
            // OnFirstPageLoaded is attached before navigation starts, so the completion of the
            // first load is not missed.
            Browser.DocumentCompleted += OnFirstPageLoaded;
            Browser.Navigate(pageUri);
        }
    }
}
