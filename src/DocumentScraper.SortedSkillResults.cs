/*
 * Runs one step of a staged data-entry sequence each time the embedded browser finishes loading a
 * document, with a chain of boolean flags as its only memory between events. Each call checks the
 * flags in a fixed order, acts on the first one that is still false, assigns that flag from the
 * resource table and usually returns, so the next completion event moves on to the following
 * stage. RetryCount, PageIndex, Results2 and the flags are shared across calls: RetryCount is the
 * first record not yet handled, and PageIndex is the size of the group being entered. After the
 * last stage the group's records are marked, RetryCount advances, several flags are reassigned and
 * completionCallback is invoked. When Results2 is used up, a final status text goes to
 * ExportMessage and HasError is assigned instead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Functions;

namespace App.Automation
{
    public sealed partial class DocumentScraper : IDisposable
    {
        /// <summary>
        /// Handles each document-completed event of Browser. Almost every branch acts and then
        /// returns, so one event advances at most one stage. A stage whose flag is still false
        /// after its assignment runs again on the next event.
        /// </summary>
        private void OnSortedSkillResultsPageLoaded(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
            // Guard that runs before any stage. If Browser has no document, or the document has no
            // body, an error type is recorded through ExportErrors, HasError is assigned and
            // nothing else happens on this event.
            if (Browser.Document == null || Browser.Document.Body == null)
            {
                MainFunctions.ExportErrors(this, (MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(3992));
                HasError = ResourceBlobReader.ReadInt32(3996) != 0;
                return;
            }
            // First stage. The same pattern repeats in the next stages: take the Document of
            // Browser, build an argument array, call InvokeScript with the script name read at
            // 204, then assign the stage flag.
            if (!IsSkillsLoaded)
            {
                MainFunctions.ExportMessage(this, StringResourceReader.ReadString(6890));
                HtmlDocument document = Browser.Document;
                string scriptName = StringResourceReader.ReadString(204);
                // The array size and both slot indexes are read from the resource table, not fixed
                // in code; the two assignments below fill whichever slots those stored indexes
                // name.
                object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(4000)];
                scriptArgs[ResourceBlobReader.ReadInt32(4004)] = StringResourceReader.ReadString(229);
                scriptArgs[ResourceBlobReader.ReadInt32(4008)] = StringResourceReader.ReadString(5942);
                // The script's result is never read, so only the effect of the call matters here.
                document.InvokeScript(scriptName, scriptArgs);
                // The flag is not forced to true. It takes whatever the stored value yields, and
                // that value decides whether this stage repeats on the next event.
                IsSkillsLoaded = ResourceBlobReader.ReadInt32(4012) != 0; 
                return;
            }
            // Second stage. It has the same shape as the first, but the second script argument is
            // an empty string.
            if (!IsSubmitted)
            {
                HtmlDocument document = Browser.Document;
                string scriptName = StringResourceReader.ReadString(204);
                object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(4016)];
                scriptArgs[ResourceBlobReader.ReadInt32(4020)] = StringResourceReader.ReadString(7659);
                scriptArgs[ResourceBlobReader.ReadInt32(4024)] = string.Empty;
                document.InvokeScript(scriptName, scriptArgs);
                IsSubmitted = ResourceBlobReader.ReadInt32(4028) != 0;
                return;
            }
            // Validation stage. Unlike the other stages it does not return after it succeeds, so
            // once IsValid is assigned the handler falls through into the item stage on the same
            // event.
            if (!IsValid)
            {
                // The text check below runs only when an element is found by the id read at
                // 11117 and its InnerText is not null. This keeps a null text away from Trim and
                // the comparison.
                HtmlElement errorElement = Browser.Document.GetElementById(StringResourceReader.ReadString(11117));
                if (errorElement != null)
                {
                    if (errorElement.InnerText != null)
                    {
                        // When this check matches, the error type is recorded, HasError is
                        // assigned and IsValid is left unassigned, so the check repeats on a later
                        // event.
                        if (errorElement.InnerText.Trim() == StringResourceReader.ReadString(11194))
                        {
                            MainFunctions.ExportErrors(this, (MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(4032));
                            HasError = ResourceBlobReader.ReadInt32(4036) != 0; 
                            return;
                        }
                    }
                }
                IsValid = ResourceBlobReader.ReadInt32(4040) != 0;
            }
            // Item stage. It scans the tag collection read at 610 and uses the first element that
            // MatchesScoreCell accepts.
            if (!IsItemsLoaded)
            {
                HtmlElementCollection elements = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                IEnumerable<HtmlElement> candidates = elements.Cast<HtmlElement>();
                // The predicate delegate is created once and kept in ScoreCellFilter, so later
                // events reuse the same instance. Every other stage caches its predicate the same
                // way in its own field.
                if (ScoreCellFilter == null)
                {
                    ScoreCellFilter = MatchesScoreCell;
                }
                // The body ends with break, so at most one field is written and the script runs at
                // most once. If no element matches, nothing is written, but the flag is still
                // assigned below.
                foreach (HtmlElement element in candidates.Where(ScoreCellFilter))
                {
                    HtmlElement field = element;
                    string attributeName = StringResourceReader.ReadString(499);
                    // The current record is always Results2 at RetryCount. Its ClassValue is
                    // written to the attribute named by the string read at 499.
                    MainFunctions.Skillsresults skillResult = Results2[RetryCount];
                    field.SetAttribute(attributeName, skillResult.ClassValue);
                    HtmlDocument document = Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(4044)];
                    scriptArgs[ResourceBlobReader.ReadInt32(4048)] = StringResourceReader.ReadString(5286);
                    scriptArgs[ResourceBlobReader.ReadInt32(4052)] = string.Empty;
                    document.InvokeScript(scriptName, scriptArgs);
                    break;
                }
                IsItemsLoaded = ResourceBlobReader.ReadInt32(4056) != 0;
                return;
            }
            // Room stage. The first element that MatchesTotalCell accepts is treated as a list.
            // Its options are searched for the one that matches the Headers lookup of the current
            // record's ClassValue.
            if (!IsRoomsLoaded)
            {
                HtmlElementCollection elements = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                IEnumerable<HtmlElement> candidates = elements.Cast<HtmlElement>();
                if (TotalCellFilter == null)
                {
                    TotalCellFilter = MatchesTotalCell;
                }
                foreach (HtmlElement element in candidates.Where(TotalCellFilter))
                {
                    // A list whose Children count is at or below the stored threshold is
                    // reported as an error before any option is examined. The return inside the
                    // foreach still disposes its enumerator.
                    if (element.Children.Count <= ResourceBlobReader.ReadInt32(4060))
                    {
                        MainFunctions.ExportErrors(this, (MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(4064));
                        HasError = ResourceBlobReader.ReadInt32(4068) != 0;
                        return;
                    }
                    // Linear search. optionIndex starts at a stored value, and the loop breaks
                    // at the first option whose InnerText equals the Headers entry. Headers and
                    // the record are read again on every pass, although neither changes inside
                    // the loop.
                    int optionIndex = ResourceBlobReader.ReadInt32(4072);
                    for (; optionIndex < element.Children.Count; optionIndex += ResourceBlobReader.ReadInt32(4076))
                    {
                        string optionText = element.Children[optionIndex].InnerText;
                        Dictionary<string, string> headers = Headers;
                        MainFunctions.Skillsresults skillResult = Results2[RetryCount];
                        if (optionText == headers[skillResult.ClassValue])
                        {
                            break;
                        }
                    }
                    // optionIndex equals the option count only when the search ran off the end
                    // without a break. That means no option matched, and an error is recorded
                    // instead of a selection.
                    if (element.Children.Count == optionIndex)
                    {
                        MainFunctions.ExportErrors(this, (MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(4080));
                        HasError = ResourceBlobReader.ReadInt32(4084) != 0;
                        return;
                    }
                    // The matched option's attribute, named by the string read at 499, is
                    // copied onto the list element itself.
                    element.SetAttribute(StringResourceReader.ReadString(499), element.Children[optionIndex].GetAttribute(StringResourceReader.ReadString(499)));
                    HtmlDocument document = Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(4088)];
                    scriptArgs[ResourceBlobReader.ReadInt32(4092)] = StringResourceReader.ReadString(5383);
                    scriptArgs[ResourceBlobReader.ReadInt32(4096)] = string.Empty;
                    document.InvokeScript(scriptName, scriptArgs);
                    break;
                }
                IsRoomsLoaded = ResourceBlobReader.ReadInt32(4100) != 0;
                return;
            }
            // Class stage. It writes the ToString text of the current record's RoomValue into the
            // first element that MatchesElementCheck46 accepts, then runs the script with the
            // argument read at 11269.
            if (!IsClassLoaded)
            {
                HtmlElementCollection elements = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                IEnumerable<HtmlElement> candidates = elements.Cast<HtmlElement>();
                if (ElementCheck46Filter == null)
                {
                    ElementCheck46Filter = MatchesElementCheck46;
                }
                foreach (HtmlElement element in candidates.Where(ElementCheck46Filter))
                {
                    HtmlElement field = element;
                    string attributeName = StringResourceReader.ReadString(499);
                    MainFunctions.Skillsresults skillResult = Results2[RetryCount];
                    field.SetAttribute(attributeName, skillResult.RoomValue.ToString());
                    HtmlDocument document = Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(4104)];
                    scriptArgs[ResourceBlobReader.ReadInt32(4108)] = StringResourceReader.ReadString(11269);
                    scriptArgs[ResourceBlobReader.ReadInt32(4112)] = string.Empty;
                    document.InvokeScript(scriptName, scriptArgs);
                    break;
                }
                IsClassLoaded = ResourceBlobReader.ReadInt32(4116) != 0;
                return;
            }
            // Results stage. It writes the current record's ItemValue. This is the only one of
            // these stages whose flag the end-of-group step can reassign, and it does so only when
            // the next and previous item values differ.
            if (!IsResultsLoaded)
            {
                HtmlElementCollection elements = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                IEnumerable<HtmlElement> candidates = elements.Cast<HtmlElement>();
                if (PercentTextFilter == null)
                {
                    PercentTextFilter = MatchesPercentText;
                }
                foreach (HtmlElement element in candidates.Where(PercentTextFilter))
                {
                    HtmlElement field = element;
                    string attributeName = StringResourceReader.ReadString(499);
                    MainFunctions.Skillsresults skillResult = Results2[RetryCount];
                    field.SetAttribute(attributeName, skillResult.ItemValue);
                    HtmlDocument document = Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(4120)];
                    scriptArgs[ResourceBlobReader.ReadInt32(4124)] = StringResourceReader.ReadString(7026);
                    scriptArgs[ResourceBlobReader.ReadInt32(4128)] = string.Empty;
                    document.InvokeScript(scriptName, scriptArgs);
                    break;
                }
                IsResultsLoaded = ResourceBlobReader.ReadInt32(4132) != 0;
                return;
            }
            // Scope stage. The written value is the record's Period plus a stored offset, turned
            // into text with CultureInfo.InvariantCulture.
            if (!IsScopeLoaded)
            {
                HtmlElementCollection elements = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                IEnumerable<HtmlElement> candidates = elements.Cast<HtmlElement>();
                if (RatingTextFilter == null)
                {
                    RatingTextFilter = MatchesRatingText;
                }
                foreach (HtmlElement element in candidates.Where(RatingTextFilter))
                {
                    HtmlElement field = element;
                    string attributeName = StringResourceReader.ReadString(499);
                    MainFunctions.Skillsresults skillResult = Results2[RetryCount];
                    // period is a local int, so the offset added to it never reaches the record
                    // in Results2.
                    int period = skillResult.Period + ResourceBlobReader.ReadInt32(4136);
                    field.SetAttribute(attributeName, period.ToString(CultureInfo.InvariantCulture));
                    HtmlDocument document = Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(4140)];
                    scriptArgs[ResourceBlobReader.ReadInt32(4144)] = StringResourceReader.ReadString(7093);
                    scriptArgs[ResourceBlobReader.ReadInt32(4148)] = string.Empty;
                    document.InvokeScript(scriptName, scriptArgs);
                    break;
                }
                IsScopeLoaded = ResourceBlobReader.ReadInt32(4152) != 0;
                return;
            }
            // Student stage. Unlike the other stages this loop has no break, so every element that
            // MatchesRecordCountText accepts receives StudentId, and the script with the argument
            // read at 7760 runs once per match.
            if (!IsLoginPending)
            {
                HtmlElementCollection elements = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                IEnumerable<HtmlElement> candidates = elements.Cast<HtmlElement>();
                if (RecordCountTextFilter == null)
                {
                    RecordCountTextFilter = MatchesRecordCountText;
                }
                foreach (HtmlElement element in candidates.Where(RecordCountTextFilter))
                {
                    HtmlElement field = element;
                    string attributeName = StringResourceReader.ReadString(499);
                    MainFunctions.Skillsresults skillResult = Results2[RetryCount];
                    field.SetAttribute(attributeName, skillResult.StudentId);
                    HtmlDocument document = Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(4156)];
                    scriptArgs[ResourceBlobReader.ReadInt32(4160)] = StringResourceReader.ReadString(7760);
                    scriptArgs[ResourceBlobReader.ReadInt32(4164)] = string.Empty;
                    document.InvokeScript(scriptName, scriptArgs);
                }
                IsLoginPending = ResourceBlobReader.ReadInt32(4168) != 0;
                return;
            }
            // This stage takes the first element from the tag collection read at 1237 that
            // MatchesEmptyMarkerRow accepts, and calls InvokeMember on it with the name read at
            // 1248.
            if (!elementClicked)
            {
                HtmlElementCollection elements = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(1237));
                IEnumerable<HtmlElement> candidates = elements.Cast<HtmlElement>();
                if (EmptyMarkerRowFilter == null)
                {
                    EmptyMarkerRowFilter = MatchesEmptyMarkerRow;
                }
                foreach (HtmlElement element in candidates.Where(EmptyMarkerRowFilter))
                {
                    element.InvokeMember(StringResourceReader.ReadString(1248));
                    break;
                }
                // UserName and pollTimer are handled whether or not any element matched. This
                // stage therefore repeats only if the stored value leaves elementClicked false.
                UserName = StringResourceReader.ReadString(7829);
                elementClicked = ResourceBlobReader.ReadInt32(4172) != 0;
                pollTimer.Enabled = ResourceBlobReader.ReadInt32(4176) != 0;
                return;
            }
            // Entry stage. It sizes the group of records to enter, fills the skill rows of the
            // page for each record, then calls InvokeMember on two buttons. It relies on
            // RetryCount and Results2 being unchanged since the earlier stages ran.
            if (!IsDocumentReady)
            {
                // cachedMatcher starts as null and is built from skillHolder only if it is still
                // null. From then on the single delegate reads skillHolder.ExpectedText on every
                // call, so changing ExpectedText for each row retargets it without creating a new
                // delegate.
                Func<HtmlElement, bool> cachedMatcher = null;
                SkillValueHolder skillHolder = new SkillValueHolder();
                // Group sizing. The walk starts at RetryCount, and PageIndex is advanced at the
                // top of each pass, before either end check. As a result, the record where the
                // walk stops is counted as well.
                PageIndex = ResourceBlobReader.ReadInt32(4180);
                int groupIndex = RetryCount;
                while (groupIndex < Results2.Count)
                {
                    PageIndex += ResourceBlobReader.ReadInt32(4184);
                    // Ends the walk at the end of Results2 before the next record is fetched.
                    if (groupIndex + ResourceBlobReader.ReadInt32(4188) == Results2.Count)
                    {
                        break;
                    }
                    MainFunctions.Skillsresults currentResult = Results2[groupIndex];
                    string currentItem = currentResult.ItemValue;
                    MainFunctions.Skillsresults nextResult = Results2[groupIndex + ResourceBlobReader.ReadInt32(4192)];
                    // The walk also ends at the first pair of neighbouring records whose ItemValue
                    // differs. For items A, A, B starting at RetryCount, the walk stops at the
                    // A-to-B step.
                    if (currentItem != nextResult.ItemValue)
                    {
                        break;
                    }
                    groupIndex += ResourceBlobReader.ReadInt32(4196);
                }
                // The document and body are checked again after sizing. Below, the body is fetched
                // again through Browser.Document.Body at every use rather than kept, so each lookup
                // sees the browser's current body.
                if (Browser.Document == null || Browser.Document.Body == null)
                {
                    MainFunctions.ExportErrors(this, (MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(4200));
                    HasError = ResourceBlobReader.ReadInt32(4204) != 0;
                    return;
                }
                IEnumerable<HtmlElement> links = Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(1237)).Cast<HtmlElement>();
                if (NameOfGroupCellFilter == null)
                {
                    NameOfGroupCellFilter = MatchesNameOfGroupCell;
                }
                // FirstOrDefault gives null when no link satisfies MatchesNameOfGroupCell, and the
                // click below is then skipped.
                HtmlElement element = links.FirstOrDefault(NameOfGroupCellFilter);
                if (element != null)
                {
                    element.InvokeMember(StringResourceReader.ReadString(1248));
                }
                // row is an offset from RetryCount bounded by PageIndex from the walk above. The
                // loop stops early when the current body is null.
                for (int row = ResourceBlobReader.ReadInt32(4208); row < PageIndex; row += ResourceBlobReader.ReadInt32(4220))
                {
                    if (Browser.Document.Body == null)
                    {
                        break;
                    }
                    MainFunctions.Skillsresults rowResult = Results2[RetryCount + row];
                    skillHolder.ExpectedText = rowResult.SkillValue;
                    // A row is filled only when the body text contains its SkillValue, or else
                    // PickSplitPiece of it. Otherwise the record is skipped with nothing
                    // written, but the end-of-group step still marks it.
                    if (!Browser.Document.Body.InnerText.Contains(skillHolder.ExpectedText))
                    {
                        skillHolder.ExpectedText = PickSplitPiece(skillHolder.ExpectedText);
                        if (!Browser.Document.Body.InnerText.Contains(skillHolder.ExpectedText))
                        {
                            continue;
                        }
                    }
                    // Cells come from the tag collection read at 7445. FirstOrDefault returns null
                    // when cachedMatcher accepts none of them.
                    IEnumerable<HtmlElement> cells = Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(7445)).Cast<HtmlElement>();
                    if (cachedMatcher == null)
                    {
                        cachedMatcher = skillHolder.MatchesText;
                    }
                    element = cells.FirstOrDefault(cachedMatcher);
                    // The cell's fields are written only when a cell was found, that is, when
                    // element is not null.
                    if (element != null)
                    {
                        // ParseModeCode turns the cell's attribute read at 7452 into a byte.
                        // SubmitStep receives that byte together with the cell's Id and the
                        // record's Result.
                        byte modeCode = ParseModeCode(element.GetAttribute(StringResourceReader.ReadString(7452)));
                        string elementId = element.Id;
                        MainFunctions.Skillsresults stepResult = Results2[RetryCount + row];
                        SubmitStep(elementId, modeCode, stepResult.Result);
                        // The note field id is built from the cell's Id. Substring is given a
                        // stored start and the Id's Length less a stored amount; the string read
                        // at 7463 is then appended to the result.
                        string noteId = element.Id.Substring(ResourceBlobReader.ReadInt32(4212), element.Id.Length - ResourceBlobReader.ReadInt32(4216)) + StringResourceReader.ReadString(7463);
                        HtmlElement noteField = Browser.Document.GetElementById(noteId);
                        if (noteField != null)
                        {
                            string attributeName = StringResourceReader.ReadString(499);
                            MainFunctions.Skillsresults noteResult = Results2[RetryCount + row];
                            // A null Note is written as an empty string, so the note field is
                            // always given a string value.
                            noteField.SetAttribute(attributeName, noteResult.Note ?? string.Empty);
                        }
                    }
                }
                // Status text. An array holding RetryCount and the Results2 count between two
                // stored strings goes through string.Concat to ExportMessage.
                object[] statusArgs = new object[ResourceBlobReader.ReadInt32(4224)];
                statusArgs[ResourceBlobReader.ReadInt32(4228)] = StringResourceReader.ReadString(7492);
                statusArgs[ResourceBlobReader.ReadInt32(4232)] = RetryCount;
                statusArgs[ResourceBlobReader.ReadInt32(4236)] = StringResourceReader.ReadString(601);
                statusArgs[ResourceBlobReader.ReadInt32(4240)] = Results2.Count;
                MainFunctions.ExportMessage(this, string.Concat(statusArgs));
                // The body is checked again before the buttons. An error here leaves
                // IsDocumentReady unassigned, so the whole entry stage, including the row writes,
                // repeats on a later event.
                if (Browser.Document.Body == null)
                {
                    MainFunctions.ExportErrors(this, (MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(4244));
                    HasError = ResourceBlobReader.ReadInt32(4248) != 0;
                    return;
                }
                // The first button is the first element in the tag collection read at 7547 that
                // MatchesNameOfAttendanceHeader accepts. InvokeMember runs on at most one element.
                IEnumerable<HtmlElement> saveButtons = Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(7547)).Cast<HtmlElement>();
                if (NameOfAttendanceHeaderFilter == null)
                {
                    NameOfAttendanceHeaderFilter = MatchesNameOfAttendanceHeader;
                }
                foreach (HtmlElement button in saveButtons.Where(NameOfAttendanceHeaderFilter))
                {
                    button.InvokeMember(StringResourceReader.ReadString(1248));
                    break;
                }
                // The collection is fetched again rather than reused, so this search sees the body
                // after the first button's InvokeMember call. Here MatchesNameOfPhoneField
                // picks the element.
                IEnumerable<HtmlElement> confirmButtons = Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(7547)).Cast<HtmlElement>();
                if (NameOfPhoneFieldFilter == null)
                {
                    NameOfPhoneFieldFilter = MatchesNameOfPhoneField;
                }
                foreach (HtmlElement button in confirmButtons.Where(NameOfPhoneFieldFilter))
                {
                    button.InvokeMember(StringResourceReader.ReadString(1248));
                    break;
                }
                // Assigned even when neither button was found.
                IsDocumentReady = ResourceBlobReader.ReadInt32(4252) != 0; 
                return;
            }
            // End-of-group step, reached once every stage flag is set. Each record from RetryCount
            // up to RetryCount plus PageIndex has Done assigned and is written back into
            // Results2 at its index, including rows skipped above.
            for (int index = RetryCount ; index < RetryCount + PageIndex; index += ResourceBlobReader.ReadInt32(4260))
            {
                SkillResult = Results2[index];
                SkillResult.Done = ResourceBlobReader.ReadInt32(4256) != 0;
                Results2[index] = SkillResult;
            }
            // RetryCount now points at the first record of the next group. For example, RetryCount
            // 4 and PageIndex 3 give 7, and RetryCount minus PageIndex below gives back 4, the
            // first record of the group just entered.
            RetryCount += PageIndex;
            if (RetryCount < Results2.Count)
            {
                MainFunctions.Skillsresults nextResult = Results2[RetryCount];
                string nextItem = nextResult.ItemValue;
                MainFunctions.Skillsresults previousResult = Results2[RetryCount - PageIndex];
                // Compares the next group's ItemValue with that of the first record of the
                // finished group. When the two differ, IsResultsLoaded is reassigned; otherwise
                // it keeps its earlier value.
                if (nextItem != previousResult.ItemValue)
                {
                    IsResultsLoaded = ResourceBlobReader.ReadInt32(4264) != 0;
                }
                // These three flags are reassigned from stored values, and those values decide
                // whether the entry, opening and student stages run again for the next group. The
                // earlier page stages keep their flags.
                IsDocumentReady = ResourceBlobReader.ReadInt32(4268) != 0;
                elementClicked = ResourceBlobReader.ReadInt32(4272) != 0;
                IsLoginPending = ResourceBlobReader.ReadInt32(4276) != 0;
                // completionCallback receives this and null event arguments, not the arguments
                // of the current event.
                completionCallback(this, null);
                return;
            }
            // No records remain. A final status text goes to ExportMessage, HasError is assigned
            // from a stored value, and no callback is invoked.
            MainFunctions.ExportMessage(this, StringResourceReader.ReadString(7558));
            HasError = ResourceBlobReader.ReadInt32(4280) != 0;
		}
    }
}
