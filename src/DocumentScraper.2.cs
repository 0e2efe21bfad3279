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
            // Leaves without doing anything when the browser's document or body checks match the
            // holder values. The same checks come back after the staff table is read, but there
            // they report an error instead of returning quietly.
            if (
                SharedHolder107.Call(
                    ProtectedSingleton121.Invoke(Browser),
                    DocumentHolder.Document) ||
                SharedHolder068.Call(
                    SharedHolder1032.Invoke(
                        ProtectedSingleton121.Invoke(Browser)),
                    ElementHolder.Element))
            {
                return;
            }

            // Nothing advances while this check on pollTimer holds. A page load that arrives
            // during that time is dropped, not queued.
            if (ProtectedSingleton025.Invoke(pollTimer)) return;
            if (!IsSkillsLoaded)
            {
                // Posts a status message before the sign-in script is invoked.
                SharedHolder134.Call(this,
                    StringResourceReader.ReadString(159));
                // The array size and the slot indexes both come from the resource blob. The array
                // must be large enough for every index written below, or the assignments throw.
                var loginArgs = ArrayFactory.Create(ResourceBlobReader.ReadInt32(188));
                loginArgs[ResourceBlobReader.ReadInt32(192)] = StringResourceReader.ReadString(229);
                loginArgs[ResourceBlobReader.ReadInt32(196)] = StringResourceReader.ReadString(262);
                // The sign-in and submit steps pass the same stored script name and differ only in
                // their arguments. The step returns straight after the call, so the page that the
                // script loads is handled by the next event.
                SharedHolder0692.Invoke(ProtectedSingleton121.Invoke(Browser), StringResourceReader.ReadString(204), loginArgs);
                IsSkillsLoaded = ResourceBlobReader.ReadInt32(200) != 0;
                return;
            }

            if (!IsSubmitted)
            {
                var submitArgs = ArrayFactory.Create(ResourceBlobReader.ReadInt32(204));
                submitArgs[ResourceBlobReader.ReadInt32(208)] = StringResourceReader.ReadString(335);
                // This slot is filled with an empty string rather than left null.
                submitArgs[ResourceBlobReader.ReadInt32(212)] = string.Empty;
                SharedHolder0692.Invoke(ProtectedSingleton121.Invoke(Browser), StringResourceReader.ReadString(204), submitArgs);
                IsSubmitted = ResourceBlobReader.ReadInt32(216) != 0;
                return;
            }

            // The table is read only while both flags are unset. IsSorted is assigned after the
            // loop, so later events skip this block and EmployeeList gets no duplicate entries.
            if (!IsItemsLoaded && !IsSorted)
            {
                var table =
                    ProtectedSingleton063.Invoke(
                        ProtectedSingleton121.Invoke(Browser),
                        StringResourceReader.ReadString(424));
                // The start, step and upper bound all come from stored values. The bound is read
                // again from the table's row collection on every pass, and nothing runs when the
                // table check fails.
                if (SharedHolder034.Call(table,
                    ElementHolder.Element)) for (var i = ResourceBlobReader.ReadInt32(220); i < ProtectedSingleton115.Invoke(ProtectedSingleton101.Invoke(table)); i += ResourceBlobReader.ReadInt32(228))
                {
                    var employee = SharedHolder0472.Call();
                    employee.FirstNameAr =
                        ProtectedSingleton128.Invoke(
                            SharedHolder0682.Invoke(
                                ProtectedSingleton101.Invoke(table), i));
                    // The same stored key is used later to write this value back into the page
                    // field, so reading and writing stay paired.
                    employee.Username =
                        ProtectedSingleton094.Invoke(
                            SharedHolder0682.Invoke(
                                ProtectedSingleton101.Invoke(table), i),
                            StringResourceReader.ReadString(499));
                    // CurrentEmployee is overwritten on every row, so it ends up holding the last
                    // row's entry. Count is raised once per row, separately from the list itself.
                    CurrentEmployee = employee;
                    EmployeeList.Count += (short) ResourceBlobReader.ReadInt32(224);
                    ProtectedSingleton045.Invoke(EmployeeList.EmployeeInfoExts, CurrentEmployee);
                }

                IsSorted = ResourceBlobReader.ReadInt32(232) != 0;
            }

            // This runs on every event once the table has been read. An empty EmployeeList
            // therefore stops every later step with an error, not only the first one.
            if (SharedHolder107.Call(ProtectedSingleton121.Invoke(Browser), DocumentHolder.Document) ||
                SharedHolder068.Call(SharedHolder1032.Invoke(ProtectedSingleton121.Invoke(Browser)), ElementHolder.Element) || ProtectedSingleton018.Invoke(EmployeeList.EmployeeInfoExts) == 0)
            {
                SharedHolder088.Call(this, (MainFunctions.ErrorsTypes) ResourceBlobReader.ReadInt32(236));
                HasError = ResourceBlobReader.ReadInt32(240) != 0;
                return;
            }

            // Per-employee step. The status text pairs Pos with Count for display, while the list
            // is indexed by SubPos. Both advance together in the branch that moves to the next
            // entry.
            if (!elementClicked)
            {
                var statusArgs = ArrayFactory.Create(ResourceBlobReader.ReadInt32(244));
                statusArgs[ResourceBlobReader.ReadInt32(248)] = StringResourceReader.ReadString(510);
                statusArgs[ResourceBlobReader.ReadInt32(252)] = EmployeeList.Pos;
                statusArgs[ResourceBlobReader.ReadInt32(256)] = StringResourceReader.ReadString(601);
                statusArgs[ResourceBlobReader.ReadInt32(260)] = EmployeeList.Count;
                SharedHolder134.Call(this, ScriptArgsEncoder.Call(statusArgs));
                var fields = ElementCollectionReader.Invoke(SharedHolder1032.Invoke(ProtectedSingleton121.Invoke(Browser)), StringResourceReader.ReadString(610))
                    .Cast<HtmlElement>();
                // Only the first field that passes MatchesElementCheck47 receives the username.
                // If none passes, nothing is written, but the browser action below still runs.
                var fieldEnumerator = SharedHolder087.Invoke(fields.Where(MatchesElementCheck47));
                try
                {
                    if (SharedHolder1062.Invoke(fieldEnumerator))
                    {
                        var field = ProtectedSingleton072.Invoke(fieldEnumerator);
                        SharedHolder059.Invoke(field, StringResourceReader.ReadString(499), ProtectedSingleton083.Invoke(EmployeeList.EmployeeInfoExts, EmployeeList.SubPos).Username);
                    }
                }
                finally
                {
                    // Disposes the enumerator on every exit, which matches what a foreach would
                    // do.
                    if (fieldEnumerator != null) ProtectedSingleton007.Invoke(fieldEnumerator);
                }
                // Once elementClicked is assigned, the step returns. The resulting page load is
                // handled by the IsFinished branch.
                ProtectedSingleton117.Invoke(Browser, StringResourceReader.ReadString(623));
                elementClicked = ResourceBlobReader.ReadInt32(264) != 0;
                return;
            }

            if (!IsFinished)
            {
                // Teachings is replaced with a fresh collection before rows are added. Revisiting
                // an entry therefore does not duplicate its assignments.
                ProtectedSingleton083.Invoke(EmployeeList.EmployeeInfoExts, EmployeeList.SubPos).Teachings = SharedHolder064.Call();
                var rowIndex = ResourceBlobReader.ReadInt32(268);
                // Each element id is built from a shared prefix, the formatted rowIndex and a
                // per-column suffix. This loop condition uses its own suffix to test whether the
                // row exists before any cell is read.
                while (SharedHolder034.Call(SharedHolder1032.Invoke(ProtectedSingleton121.Invoke(Browser)), ElementHolder.Element) && ProtectedSingleton029.Invoke(ProtectedSingleton111.Invoke(SharedHolder1032.Invoke(ProtectedSingleton121.Invoke(Browser))), SharedHolder092.Call(StringResourceReader.ReadString(925), SharedHolder043.Call(ref rowIndex, StringResourceReader.ReadString(1063)), StringResourceReader.ReadString(1198))))
                {
                    var cell =
                        ProtectedSingleton063.Invoke(
                            ProtectedSingleton121.Invoke(Browser),
                            SharedHolder092.Call(StringResourceReader.ReadString(925),
                                SharedHolder043.Call(ref rowIndex, StringResourceReader.ReadString(1063)), StringResourceReader.ReadString(1068)));
                    // A missing cell, or a cell whose text is null, ends the whole scan. The
                    // partly read row is dropped, and later rows are never reached.
                    if (SharedHolder068.Call(cell, ElementHolder.Element) || ProtectedSingleton128.Invoke(cell) == null) break;
                    var firstColumn = ProtectedSingleton013.Invoke(ProtectedSingleton128.Invoke(cell));
                    cell =
                        ProtectedSingleton063.Invoke(
                            ProtectedSingleton121.Invoke(Browser),
                            SharedHolder092.Call(StringResourceReader.ReadString(925),
                                SharedHolder043.Call(ref rowIndex, StringResourceReader.ReadString(1063)), StringResourceReader.ReadString(1097)));
                    if (SharedHolder068.Call(cell, ElementHolder.Element) || ProtectedSingleton128.Invoke(cell) == null) break;
                    var secondColumn = ProtectedSingleton013.Invoke(ProtectedSingleton128.Invoke(cell));
                    cell =
                        ProtectedSingleton063.Invoke(
                            ProtectedSingleton121.Invoke(Browser),
                            SharedHolder092.Call(StringResourceReader.ReadString(925),
                                SharedHolder043.Call(ref rowIndex, StringResourceReader.ReadString(1063)), StringResourceReader.ReadString(1134)));
                    if (SharedHolder068.Call(cell, ElementHolder.Element) || ProtectedSingleton128.Invoke(cell) == null) break;
                    var thirdColumn = ProtectedSingleton013.Invoke(ProtectedSingleton128.Invoke(cell));
                    cell =
                        ProtectedSingleton063.Invoke(
                            ProtectedSingleton121.Invoke(Browser),
                            SharedHolder092.Call(StringResourceReader.ReadString(925),
                                SharedHolder043.Call(ref rowIndex, StringResourceReader.ReadString(1063)), StringResourceReader.ReadString(1167)));
                    if (SharedHolder068.Call(cell, ElementHolder.Element) || ProtectedSingleton128.Invoke(cell) == null) break;
                    var fourthColumn = ProtectedSingleton013.Invoke(ProtectedSingleton128.Invoke(cell));
                    // The four column values are added to the current entry's Teachings as a
                    // single item.
                    SharedHolder084.Invoke(ProtectedSingleton083.Invoke(EmployeeList.EmployeeInfoExts, EmployeeList.SubPos).Teachings, SharedHolder070.Call(firstColumn, secondColumn, thirdColumn, fourthColumn));
                    // Moves rowIndex by the stored step, so the next pass builds ids for the
                    // following row.
                    rowIndex += ResourceBlobReader.ReadInt32(272);
                }

                // After the rows are read, the first element that passes MatchesElementCheck47
                // gets the stored action. When nothing matches, the step still completes.
                if (SharedHolder034.Call(SharedHolder1032.Invoke(ProtectedSingleton121.Invoke(Browser)), ElementHolder.Element))
                {
                    var rows = ElementCollectionReader.Invoke(SharedHolder1032.Invoke(ProtectedSingleton121.Invoke(Browser)), StringResourceReader.ReadString(1237))
                        .Cast<HtmlElement>();
                    var rowEnumerator = SharedHolder087.Invoke(rows.Where(MatchesElementCheck47));
                    try
                    {
                        if (SharedHolder1062.Invoke(rowEnumerator))
                        {
                            var row = ProtectedSingleton072.Invoke(rowEnumerator);
                            ProtectedSingleton102.Invoke(row, StringResourceReader.ReadString(1248));
                        }
                    }
                    finally
                    {
                        if (rowEnumerator != null) ProtectedSingleton007.Invoke(rowEnumerator);
                    }
                }
                // No return follows. The handler ends here, and the next event goes to the branch
                // that advances to the next entry.
                IsFinished = ResourceBlobReader.ReadInt32(276) != 0;
            }
            else if (EmployeeList.SubPos < ProtectedSingleton018.Invoke(EmployeeList.EmployeeInfoExts) - ResourceBlobReader.ReadInt32(280) && EmployeeList.Count != 0)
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
                ProtectedSingleton113.Invoke(completionCallback, this, DocumentCompletedHolder084.DocumentArgs);
            }
            else
            {
                // Reached once no entries remain or Count is zero. It posts the final status and
                // sets HasError from a stored value.
                SharedHolder134.Call(this, StringResourceReader.ReadString(1259));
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
            completionCallback = new CompletionCallback(OnBrowserDocumentCompleted);
            LoginUrl = StringResourceReader.ReadString(1314);
            LogoutUrl = StringResourceReader.ReadString(1588);
            // OnDocumentCompleted10 is attached before navigation starts, so the completion of the
            // first load is not missed.
            ProtectedSingleton123.Invoke(Browser, new WebBrowserDocumentCompletedEventHandler(OnDocumentCompleted10));
            ProtectedSingleton108.Invoke(Browser, pageUri);
        }
    }
}
