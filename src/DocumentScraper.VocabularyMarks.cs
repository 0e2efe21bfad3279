/*
 * Runs one step of a multi-stage form-filling sequence each time the embedded browser finishes
 * loading a page. OnVocabularyMarksPageLoaded checks a chain of instance flags in a fixed order,
 * acts on the first stage whose flag is still false, assigns that flag from the resource blob and
 * returns, so the next page load resumes at the following stage. The cursor Results.MainPos,
 * Results.ItemPos and Results.StudentPos picks the current class, item and student, and the final
 * block advances it. After advancing, the handler either calls completionCallback again directly
 * or swaps it for OnUserQueryMarksPageLoaded when the item's ResultsBy differs from
 * Results.LastSave.
 * Failures go through ExportErrors with an error code and set HasError before returning.
 */
namespace App.Automation {
    
    
    public sealed partial class DocumentScraper : System.IDisposable {
        
        /// <summary>
        /// Each call handles at most one stage and then returns. Two exceptions fall through: after
        /// the IsLoginPending stage finds no filter to apply, execution continues into the
        /// elementClicked check in the same call, and after IsDocumentReady is set the next call
        /// reaches the cursor-advance block at the end. Stage flags persist on the instance between
        /// calls, so their order decides which stage runs on the next load.
        /// </summary>
        private void OnVocabularyMarksPageLoaded(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e) {
            // Reused as the loop cursor by several independent scans below, and set again before
            // each use.
            int index;
            byte modeCode;
            bool resultFlag;
            string noteFieldId;
            System.Windows.Forms.HtmlElement field;
            // Cached predicate for choosing the student field. It is only rebuilt from matcher
            // when it is null at the point of use.
            System.Func<System.Windows.Forms.HtmlElement, bool> studentMatch = null;
            // matcher carries Owner and a mutable Index. A predicate bound to its instance method
            // sees whatever Index holds when FirstOrDefault calls it, so one delegate serves
            // every pass of the per-student loop.
            DocumentScraper.StudentIndexMatcher matcher = new DocumentScraper.StudentIndexMatcher();
            matcher.Owner = this;
            
            // Guard run before any stage: if the browser has no document, or the document has no
            // body, the page is treated as failed. The error code and HasError both come from the
            // resource blob.
            if (Browser.Document == null 
                        || Browser.Document.Body == null) {
                Functions.MainFunctions.ExportErrors(this, (Functions.MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(2272));
                this.HasError = ResourceBlobReader.ReadInt32(2276) != 0;
                return;
            }
            // While the pollTimer check holds, this completion is ignored, and the stage flags
            // stay as they were for the next load.
            if (pollTimer.Enabled) {
                return;
            }
            // First stage: shows a status text through ExportMessage, then runs a page script
            // through InvokeScript.
            if (!this.IsSkillsLoaded) {
                Functions.MainFunctions.ExportMessage(this, StringResourceReader.ReadString(6890));
                System.Windows.Forms.HtmlDocument document = Browser.Document;
                string scriptName = StringResourceReader.ReadString(204);
                // Every stage that runs a script builds its arguments the same way: an array sized
                // from the blob, with slots filled at blob-given positions. Only the string
                // arguments differ between stages; the script name is always resource 204.
                object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(2280)];
                scriptArgs[ResourceBlobReader.ReadInt32(2284)] = StringResourceReader.ReadString(229);
                scriptArgs[ResourceBlobReader.ReadInt32(2288)] = StringResourceReader.ReadString(5942);
                document.InvokeScript(scriptName, scriptArgs);
                this.IsSkillsLoaded = ResourceBlobReader.ReadInt32(2292) != 0;
                return;
            }
            // Second stage: the same script call with a different first argument and an empty
            // second argument.
            if (!this.IsSubmitted) {
                System.Windows.Forms.HtmlDocument document = Browser.Document;
                string scriptName = StringResourceReader.ReadString(204);
                object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(2296)];
                scriptArgs[ResourceBlobReader.ReadInt32(2300)] = StringResourceReader.ReadString(6939);
                scriptArgs[ResourceBlobReader.ReadInt32(2304)] = string.Empty;
                document.InvokeScript(scriptName, scriptArgs);
                this.IsSubmitted = ResourceBlobReader.ReadInt32(2308) != 0;
                return;
            }
            // Item stage: collects elements for tag resource 610 and keeps those accepted by
            // MatchesScoreCell. The predicate is cached in the static ScoreCellFilter so it is
            // allocated only once.
            if (!this.IsItemsLoaded) {
                System.Collections.Generic.IEnumerable<System.Windows.Forms.HtmlElement> cells = System.Linq.Enumerable.Cast<System.Windows.Forms.HtmlElement>(Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610)));
                if (ScoreCellFilter == null) {
                    ScoreCellFilter = MatchesScoreCell;
                }
                // Only the first accepted element is acted on, because the loop body ends in
                // break. When nothing matches, no value is written and no script runs, but
                // IsItemsLoaded is still assigned below.
                foreach (System.Windows.Forms.HtmlElement element in System.Linq.Enumerable.Where(cells, ScoreCellFilter)) {
                    // Writes the current class's ClassValue, from ResultsInClasses at MainPos,
                    // into the attribute named by resource 499.
                    element.SetAttribute(StringResourceReader.ReadString(499), Results.ResultsInClasses[Results.MainPos].ClassValue);
                    System.Windows.Forms.HtmlDocument document = Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(2312)];
                    scriptArgs[ResourceBlobReader.ReadInt32(2316)] = StringResourceReader.ReadString(5286);
                    scriptArgs[ResourceBlobReader.ReadInt32(2320)] = string.Empty;
                    document.InvokeScript(scriptName, scriptArgs);
                    break;
                }
                this.IsItemsLoaded = ResourceBlobReader.ReadInt32(2324) != 0;
                return;
            }
            // Rooms stage: finds the first element accepted by MatchesTotalCell and selects, among
            // its entries, the one whose text matches the Sections value looked up by the current
            // class's ClassName.
            if (!this.IsRoomsLoaded) {
                System.Collections.Generic.IEnumerable<System.Windows.Forms.HtmlElement> cells = System.Linq.Enumerable.Cast<System.Windows.Forms.HtmlElement>(Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610)));
                if (TotalCellFilter == null) {
                    TotalCellFilter = MatchesTotalCell;
                }
                foreach (System.Windows.Forms.HtmlElement element in System.Linq.Enumerable.Where(cells, TotalCellFilter)) {
                    // When the count of the element's entries is not above the stored minimum,
                    // an error is reported and the stage flag is left unchanged.
                    if ((element.Children.Count <= ResourceBlobReader.ReadInt32(2328))) {
                        Functions.MainFunctions.ExportErrors(this, (Functions.MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(2332));
                        this.HasError = ResourceBlobReader.ReadInt32(2336) != 0;
                        return;
                    }
                    // Linear scan starting from a stored first position and stepping by a
                    // stored increment. It stops at the first entry whose text equals the
                    // section value.
                    index = ResourceBlobReader.ReadInt32(2340);
                    while ((index < element.Children.Count)) {
                        if (element.Children[index].InnerText == Results.Sections[Results.ResultsInClasses[Results.MainPos].ClassName]) {
                            break;
                        }
                        index = (index + ResourceBlobReader.ReadInt32(2344));
                    }
                    // The scan ending with index equal to the count means no entry matched.
                    // That case raises an error instead of writing a value.
                    if ((element.Children.Count == index)) {
                        Functions.MainFunctions.ExportErrors(this, (Functions.MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(2348));
                        this.HasError = ResourceBlobReader.ReadInt32(2352) != 0;
                        return;
                    }
                    // Copies the matched entry's attribute value (resource 499) onto the
                    // element itself, then runs the page script for this stage.
                    element.SetAttribute(StringResourceReader.ReadString(499), element.Children[index].GetAttribute(StringResourceReader.ReadString(499)));
                    System.Windows.Forms.HtmlDocument document = Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(2356)];
                    scriptArgs[ResourceBlobReader.ReadInt32(2360)] = StringResourceReader.ReadString(5383);
                    scriptArgs[ResourceBlobReader.ReadInt32(2364)] = string.Empty;
                    document.InvokeScript(scriptName, scriptArgs);
                    break;
                }
                this.IsRoomsLoaded = ResourceBlobReader.ReadInt32(2368) != 0;
                return;
            }
            // Results stage: writes ItemValue of the current item (class MainPos, item ItemPos)
            // into the first element accepted by MatchesPercentText. This flag is also reset when
            // ItemPos advances, so the stage runs again for every item.
            if (!this.IsResultsLoaded) {
                System.Collections.Generic.IEnumerable<System.Windows.Forms.HtmlElement> cells = System.Linq.Enumerable.Cast<System.Windows.Forms.HtmlElement>(Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610)));
                if (PercentTextFilter == null) {
                    PercentTextFilter = MatchesPercentText;
                }
                foreach (System.Windows.Forms.HtmlElement element in System.Linq.Enumerable.Where(cells, PercentTextFilter)) {
                    element.SetAttribute(StringResourceReader.ReadString(499), Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].ItemValue);
                    System.Windows.Forms.HtmlDocument document = Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(2372)];
                    scriptArgs[ResourceBlobReader.ReadInt32(2376)] = StringResourceReader.ReadString(7026);
                    scriptArgs[ResourceBlobReader.ReadInt32(2380)] = string.Empty;
                    document.InvokeScript(scriptName, scriptArgs);
                    break;
                }
                this.IsResultsLoaded = ResourceBlobReader.ReadInt32(2384) != 0;
                return;
            }
            // Scope stage: fills the first element accepted by MatchesRatingText with a value
            // built from Results.Period.
            if (!this.IsScopeLoaded) {
                System.Collections.Generic.IEnumerable<System.Windows.Forms.HtmlElement> cells = System.Linq.Enumerable.Cast<System.Windows.Forms.HtmlElement>(Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610)));
                if (RatingTextFilter == null) {
                    RatingTextFilter = MatchesRatingText;
                }
                foreach (System.Windows.Forms.HtmlElement element in System.Linq.Enumerable.Where(cells, RatingTextFilter)) {
                    string attributeName = StringResourceReader.ReadString(499);
                    // period is Results.Period plus a stored offset. Its text in the invariant
                    // culture becomes the written value, so the machine's regional settings do
                    // not change it.
                    int period = Results.Period + ResourceBlobReader.ReadInt32(2388);
                    element.SetAttribute(attributeName, period.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    System.Windows.Forms.HtmlDocument document = Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(2392)];
                    scriptArgs[ResourceBlobReader.ReadInt32(2396)] = StringResourceReader.ReadString(7093);
                    scriptArgs[ResourceBlobReader.ReadInt32(2400)] = string.Empty;
                    document.InvokeScript(scriptName, scriptArgs);
                    break;
                }
                this.IsScopeLoaded = ResourceBlobReader.ReadInt32(2404) != 0;
                return;
            }
            // Filter stage for the current student run. IsFiltered is first reset from the blob
            // and is only assigned again when a matching skill option is found, so an element
            // whose entries all fail to match leaves it at that reset value.
            if (!this.IsLoginPending) {
                this.IsFiltered = ResourceBlobReader.ReadInt32(2408) != 0;
                System.Collections.Generic.IEnumerable<System.Windows.Forms.HtmlElement> cells = System.Linq.Enumerable.Cast<System.Windows.Forms.HtmlElement>(Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610)));
                if (CommentTextFilter == null) {
                    CommentTextFilter = MatchesCommentText;
                }
                foreach (System.Windows.Forms.HtmlElement element in System.Linq.Enumerable.Where(cells, CommentTextFilter)) {
                    // If the element's InnerHtml already contains the current student's
                    // SkillId, that SkillId is written back and the entry search is
                    // skipped.
                    if (element.InnerHtml.Contains(Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].StudentResults[Results.StudentPos].SkillId)) {
                        this.IsFiltered = ResourceBlobReader.ReadInt32(2412) != 0;
                        element.SetAttribute(StringResourceReader.ReadString(499), Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].StudentResults[Results.StudentPos].SkillId);
                        break;
                    }
                    // Otherwise searches the entries for one whose text, passed through
                    // ParseFieldValue, equals the student's SkillName.
                    index = ResourceBlobReader.ReadInt32(2416);
                    while ((index < element.Children.Count)) {
                        if (ParseFieldValue(element.Children[index].InnerText) == Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].StudentResults[Results.StudentPos].SkillName) {
                            break;
                        }
                        index = (index + ResourceBlobReader.ReadInt32(2420));
                    }
                    // The scan reached the end without a match, so it breaks with IsFiltered
                    // unchanged.
                    if ((index >= element.Children.Count)) {
                        break;
                    }
                    this.IsFiltered = ResourceBlobReader.ReadInt32(2424) != 0;
                    // A match records the option's attribute value in
                    // Results.UpdatedSkillsValues under the student's SkillId before copying
                    // that value onto the element.
                    Results.UpdatedSkillsValues[Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].StudentResults[Results.StudentPos].SkillId] = element.Children[index].GetAttribute(StringResourceReader.ReadString(499));
                    element.SetAttribute(StringResourceReader.ReadString(499), element.Children[index].GetAttribute(StringResourceReader.ReadString(499)));
                    break;
                }
                // When a filter was applied the page script runs and this call ends; the next load
                // goes through this same flag check again before continuing.
                if (this.IsFiltered) {
                    System.Windows.Forms.HtmlDocument document = Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(2428)];
                    scriptArgs[ResourceBlobReader.ReadInt32(2432)] = StringResourceReader.ReadString(7160);
                    scriptArgs[ResourceBlobReader.ReadInt32(2436)] = string.Empty;
                    document.InvokeScript(scriptName, scriptArgs);
                    this.IsLoginPending = ResourceBlobReader.ReadInt32(2440) != 0;
                    return;
                }
                // No filter was needed, so the run of students for this page is measured here.
                // PageIndex starts from a stored value and gains one stored step for each student
                // visited from StudentPos. The loop stops when a next student exists and
                // the SkillIds of the current and next students differ, or when the list ends.
                this.PageIndex = ResourceBlobReader.ReadInt32(2444);
                index = Results.StudentPos;
                while ((index < Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].StudentResults.Count)) {
                    this.PageIndex = (this.PageIndex + ResourceBlobReader.ReadInt32(2448));
                    if (((((index + ResourceBlobReader.ReadInt32(2452))
                                != Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].StudentResults.Count)
                                && Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].StudentResults[index].SkillId != Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].StudentResults[(index + ResourceBlobReader.ReadInt32(2456))].SkillId))) {
                        break;
                    }
                    index = (index + ResourceBlobReader.ReadInt32(2460));
                }
                // Both later stage flags are assigned here and execution falls through, so the
                // elementClicked check below runs in this same call.
                this.elementClicked = ResourceBlobReader.ReadInt32(2464) != 0;
                this.IsDocumentReady = ResourceBlobReader.ReadInt32(2468) != 0;
            }
            // Acts on the first element accepted by MatchesEmptyMarkerRow (tag resource 1237) with
            // member resource 1248. It then assigns UserName and elementClicked and sets
            // pollTimer.Enabled, so the pollTimer guard above can hold off the next
            // completions.
            if (!this.elementClicked) {
                System.Collections.Generic.IEnumerable<System.Windows.Forms.HtmlElement> rows = System.Linq.Enumerable.Cast<System.Windows.Forms.HtmlElement>(Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(1237)));
                if (EmptyMarkerRowFilter == null) {
                    EmptyMarkerRowFilter = MatchesEmptyMarkerRow;
                }
                foreach (System.Windows.Forms.HtmlElement element in System.Linq.Enumerable.Where(rows, EmptyMarkerRowFilter)) {
                    element.InvokeMember(StringResourceReader.ReadString(1248));
                    break;
                }
                this.UserName = StringResourceReader.ReadString(7227);
                this.elementClicked = ResourceBlobReader.ReadInt32(2472) != 0;
                pollTimer.Enabled = ResourceBlobReader.ReadInt32(2476) != 0;
                return;
            }
            // Entry stage for the current run of students. It recomputes PageIndex with the same
            // stopping rule as the filter stage. It also sets resultFlag when any student in the
            // run has a Result different from the stored value.
            if (!this.IsDocumentReady) {
                this.PageIndex = ResourceBlobReader.ReadInt32(2480);
                resultFlag = (byte)ResourceBlobReader.ReadInt32(2484) != 0;
                index = Results.StudentPos;
                while ((index < Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].StudentResults.Count)) {
                    this.PageIndex = (this.PageIndex + ResourceBlobReader.ReadInt32(2488));
                    if ((Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].StudentResults[index].Result != ResourceBlobReader.ReadInt32(2492))) {
                        resultFlag = (byte)ResourceBlobReader.ReadInt32(2496) != 0;
                    }
                    if ((((index + ResourceBlobReader.ReadInt32(2500))
                                != Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].StudentResults.Count)
                                && Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].StudentResults[index].SkillId != Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].StudentResults[(index + ResourceBlobReader.ReadInt32(2504))].SkillId)) {
                        break;
                    }
                    index = (index + ResourceBlobReader.ReadInt32(2508));
                }
                // When the document element is present, a header accepted by
                // MatchesNameOfHeaderField whose text matches resource 7328 is reported as an
                // error. The loop stops at the first accepted header that does not match.
                if (Browser.Document.Body != null) {
                    System.Collections.Generic.IEnumerable<System.Windows.Forms.HtmlElement> headers = System.Linq.Enumerable.Cast<System.Windows.Forms.HtmlElement>(Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(3763)));
                    if (NameOfHeaderFieldFilter == null) {
                        NameOfHeaderFieldFilter = MatchesNameOfHeaderField;
                    }
                    foreach (System.Windows.Forms.HtmlElement header in System.Linq.Enumerable.Where(headers, NameOfHeaderFieldFilter)) {
                        if (header.InnerText != StringResourceReader.ReadString(7328)) {
                            break;
                        }
                        Functions.MainFunctions.ExportErrors(this, (Functions.MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(2512));
                        this.HasError = ResourceBlobReader.ReadInt32(2516) != 0;
                        return;
                    }
                }
                // Checks the page again before touching any fields, and reports an error if it
                // failed.
                if (Browser.Document.Body == null) {
                    Functions.MainFunctions.ExportErrors(this, (Functions.MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(2520));
                    this.HasError = ResourceBlobReader.ReadInt32(2524) != 0;
                    return;
                }
                // When IsSorted is set or some result differs, only the group field is acted on
                // and per-student entry is skipped. Otherwise the group cell is acted on and each
                // student in the run is filled in.
                if ((this.IsSorted || resultFlag)) {
                    System.Collections.Generic.IEnumerable<System.Windows.Forms.HtmlElement> groupFields = System.Linq.Enumerable.Cast<System.Windows.Forms.HtmlElement>(Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(1237)));
                    if (NameOfGroupFieldFilter == null) {
                        NameOfGroupFieldFilter = MatchesNameOfGroupField;
                    }
                    // FirstOrDefault gives null when no element matches, and the check after it
                    // then skips the click.
                    field = System.Linq.Enumerable.FirstOrDefault(groupFields, NameOfGroupFieldFilter);
                    if (field != null) {
                        field.InvokeMember(StringResourceReader.ReadString(1248));
                    }
                }
                else {
                    System.Collections.Generic.IEnumerable<System.Windows.Forms.HtmlElement> groupCells = System.Linq.Enumerable.Cast<System.Windows.Forms.HtmlElement>(Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(1237)));
                    if (NameOfGroupCellFilter == null) {
                        NameOfGroupCellFilter = MatchesNameOfGroupCell;
                    }
                    field = System.Linq.Enumerable.FirstOrDefault(groupCells, NameOfGroupCellFilter);
                    if (field != null) {
                        field.InvokeMember(StringResourceReader.ReadString(1248));
                    }
                    // matcher.Index walks the run from a stored start up to PageIndex. Student
                    // StudentPos + matcher.Index supplies the values, and the same Index also
                    // drives the field predicate.
                    matcher.Index = ResourceBlobReader.ReadInt32(2528);
                    while ((matcher.Index < this.PageIndex)) {
                        // A student is only entered while the page still passes the check and its
                        // document value matches the student's StudentId after PickSplitPiece.
                        // Students that do not match are skipped, but Index still advances.
                        if (Browser.Document.Body != null) {
                            if (Browser.Document.Body.InnerText.Contains(PickSplitPiece(Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].StudentResults[(Results.StudentPos + matcher.Index)].StudentId))) {
                                System.Collections.Generic.IEnumerable<System.Windows.Forms.HtmlElement> studentFields = System.Linq.Enumerable.Cast<System.Windows.Forms.HtmlElement>(Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(7445)));
                                if (studentMatch == null) {
                                    studentMatch = matcher.MatchesStudentIndex;
                                }
                                // Picks the student's field for tag resource 7445, and skips a
                                // student with no field. The mode is parsed from its attribute
                                // named by resource 7452.
                                field = System.Linq.Enumerable.FirstOrDefault(studentFields, studentMatch);
                                if (field != null) {
                                    modeCode = ParseModeCode(field.GetAttribute(StringResourceReader.ReadString(7452)));
                                    // SubmitStep receives the field's Id, the parsed mode and the
                                    // student's Result.
                                    SubmitStep(field.Id, modeCode, Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].StudentResults[(Results.StudentPos + matcher.Index)].Result);
                                    // The note field's identifier is derived from the same Id: a
                                    // part of it, cut using two stored offsets and its length, is
                                    // joined with resource 7463.
                                    noteFieldId = field.Id.Substring(ResourceBlobReader.ReadInt32(2532), (field.Id.Length - ResourceBlobReader.ReadInt32(2536))) + StringResourceReader.ReadString(7463);
                                    System.Windows.Forms.HtmlElement noteField = Browser.Document.GetElementById(noteFieldId);
                                    if (noteField != null) {
                                        // A missing Note is written as an empty string, so the field
                                        // is always assigned when the note element exists.
                                        noteField.SetAttribute(StringResourceReader.ReadString(499), (Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].StudentResults[(Results.StudentPos + matcher.Index)].Note ?? string.Empty));
                                    }
                                }
                            }
                        }
                        matcher.Index = (matcher.Index + ResourceBlobReader.ReadInt32(2540));
                    }
                }
                // Progress text built from a label, Results.Pos, a separator and Results.Count,
                // joined by string.Concat and shown through ExportMessage.
                object[] statusArgs = new object[ResourceBlobReader.ReadInt32(2544)];
                statusArgs[ResourceBlobReader.ReadInt32(2548)] = StringResourceReader.ReadString(7492);
                statusArgs[ResourceBlobReader.ReadInt32(2552)] = Results.Pos;
                statusArgs[ResourceBlobReader.ReadInt32(2556)] = StringResourceReader.ReadString(601);
                statusArgs[ResourceBlobReader.ReadInt32(2560)] = Results.Count;
                Functions.MainFunctions.ExportMessage(this, string.Concat(statusArgs));
                // A failed page at this point raises an error before the remaining controls are
                // acted on.
                if (Browser.Document.Body == null) {
                    Functions.MainFunctions.ExportErrors(this, (Functions.MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(2564));
                    this.HasError = ResourceBlobReader.ReadInt32(2568) != 0;
                    return;
                }
                // Acts on the first element from tag resource 7547 accepted by
                // MatchesNameOfAttendanceHeader, then on the first from the same tag accepted by
                // MatchesNameOfPhoneField. Both use member resource 1248.
                System.Collections.Generic.IEnumerable<System.Windows.Forms.HtmlElement> attendanceHeaders = System.Linq.Enumerable.Cast<System.Windows.Forms.HtmlElement>(Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(7547)));
                if (NameOfAttendanceHeaderFilter == null) {
                    NameOfAttendanceHeaderFilter = MatchesNameOfAttendanceHeader;
                }
                foreach (System.Windows.Forms.HtmlElement attendanceHeader in System.Linq.Enumerable.Where(attendanceHeaders, NameOfAttendanceHeaderFilter)) {
                    attendanceHeader.InvokeMember(StringResourceReader.ReadString(1248));
                    break;
                }
                System.Collections.Generic.IEnumerable<System.Windows.Forms.HtmlElement> phoneFields = System.Linq.Enumerable.Cast<System.Windows.Forms.HtmlElement>(Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(7547)));
                if (NameOfPhoneFieldFilter == null) {
                    NameOfPhoneFieldFilter = MatchesNameOfPhoneField;
                }
                foreach (System.Windows.Forms.HtmlElement phoneField in System.Linq.Enumerable.Where(phoneFields, NameOfPhoneFieldFilter)) {
                    phoneField.InvokeMember(StringResourceReader.ReadString(1248));
                    break;
                }
                // Marks this run as entered; the next completion skips every stage and reaches the
                // cursor advance below.
                this.IsDocumentReady = ResourceBlobReader.ReadInt32(2572) != 0;
                return;
            }
            // Advances the student cursor and the overall position by PageIndex, the size of the
            // run just handled. StudentPos is a short, so the sum is cast back to that type.
            Results.StudentPos += ((short)(this.PageIndex));
            Results.Pos = (Results.Pos + this.PageIndex);
            // Resets the three per-run flags, so the next student run starts at the filter stage
            // and the class and item stages are not repeated.
            this.IsDocumentReady = ResourceBlobReader.ReadInt32(2576) != 0;
            this.elementClicked = ResourceBlobReader.ReadInt32(2580) != 0;
            this.IsLoginPending = ResourceBlobReader.ReadInt32(2584) != 0;
            // When students remain in this item, the handler is invoked directly with null
            // arguments rather than waiting for a navigation.
            if ((Results.StudentPos < Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].StudentResults.Count)) {
                completionCallback(this, null);
                return;
            }
            // Item finished: StudentPos is reset, IsResultsLoaded is reset so the next item gets
            // its ItemValue written, and ItemPos moves on.
            Results.StudentPos = ((short)(ResourceBlobReader.ReadInt32(2588)));
            this.IsResultsLoaded = ResourceBlobReader.ReadInt32(2592) != 0;
            Results.ItemPos = ((short)((Results.ItemPos + ResourceBlobReader.ReadInt32(2596))));
            if ((Results.ItemPos < Results.ResultsInClasses[Results.MainPos].ItemResults.Count)) {
                // When the next item's ResultsBy differs from Results.LastSave, the handler chain
                // is switched. The old delegate is detached from Browser, completionCallback is
                // replaced with OnUserQueryMarksPageLoaded and attached, LoadFlags runs, and the
                // new handler is invoked at once.
                if ((Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].ResultsBy != Results.LastSave)) {
                    Results.LastSave = ((Functions.MainFunctions.SaveResultsBy)(ResourceBlobReader.ReadInt32(2600)));
                    // Removal works because a new handler built from the same Invoke method on the
                    // same callback instance compares equal to the one that was attached.
                    Browser.DocumentCompleted -= new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(completionCallback.Invoke);
                    this.completionCallback = new DocumentScraper.CompletionCallback(this.OnUserQueryMarksPageLoaded);
                    Browser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(completionCallback.Invoke);
                    this.LoadFlags();
                    completionCallback(this, null);
                    return;
                }
                // Same save mode, so this handler keeps running for the next item.
                completionCallback(this, null);
                return;
            }
            // Class finished: ItemPos is reset and MainPos advances. The ResultsBy check below
            // then reads item ItemPos of the new class.
            Results.ItemPos = ((short)(ResourceBlobReader.ReadInt32(2604)));
            Results.MainPos = ((short)((Results.MainPos + ResourceBlobReader.ReadInt32(2608))));
            if ((Results.MainPos < Results.ResultsInClasses.Count)) {
                if ((Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].ResultsBy != Results.LastSave)) {
                    Results.LastSave = ((Functions.MainFunctions.SaveResultsBy)(ResourceBlobReader.ReadInt32(2612)));
                    Browser.DocumentCompleted -= new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(completionCallback.Invoke);
                    this.completionCallback = new DocumentScraper.CompletionCallback(this.OnUserQueryMarksPageLoaded);
                    Browser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(completionCallback.Invoke);
                    this.LoadFlags();
                    completionCallback(this, null);
                    return;
                }
                // Continuing with the same handler for the next class needs the item and rooms
                // stages to run again, so both flags are reset before re-invoking.
                this.IsRoomsLoaded = ResourceBlobReader.ReadInt32(2616) != 0;
                this.IsItemsLoaded = ResourceBlobReader.ReadInt32(2620) != 0;
                completionCallback(this, null);
                return;
            }
            // Every class has been processed: a final status text is shown and HasError is
            // assigned from the blob, which ends the sequence.
            Functions.MainFunctions.ExportMessage(this, StringResourceReader.ReadString(7558));
            this.HasError = ResourceBlobReader.ReadInt32(2624) != 0;
        }
    }
}
