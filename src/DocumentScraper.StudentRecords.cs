/*
 * Drives the portal one page load at a time: OnStudentRecordsPageLoaded runs after each document
 * finishes, checks a chain of boolean stage flags in fixed order, performs the first unfinished
 * step (a script call, a click, a navigation or a read) and usually returns to wait for the next
 * load. Every flag value, array size, index and step comes from ResourceBlobReader.ReadInt32,
 * where non-zero means true, and every tag, attribute and marker comes from
 * StringResourceReader.ReadString. A table of rows first fills studentList.StudentsInfoExts; then
 * SubPos walks that list, and each record page is read into CurrentStudent and written back at the
 * same index. The flags, CurrentStudent and studentList persist between calls, so the order in
 * which they are assigned decides which stage runs on the next load.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Functions;

namespace App.Automation
{
    public sealed partial class DocumentScraper : IDisposable
    {
        #region METHODs
        /// <summary>
        /// Handles the browser's document-completed event as a staged sequence. Each block runs
        /// only while its flag is false, assigns that flag and, in most cases, returns so the page
        /// load it triggered calls this method again. Some blocks have no return and fall through
        /// into the next stage in the same call. The event arguments are never read, which lets the
        /// method call itself with null further down.
        /// </summary>
        private void OnStudentRecordsPageLoaded(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Every lookup below starts from Body, so a page without a body ends this call without
            // changing any flag, and the next load tries again.
            if (Browser.Document == null || Browser.Document.Body == null)
                return;

            // These names are read once per call and shared by all the helpers below. The script
            // name serves every InvokeScript call, and actionName is the member invoked to click
            // an element.
            string scriptName = StringResourceReader.ReadString(204);
            string valueAttribute = StringResourceReader.ReadString(499);
            string actionName = StringResourceReader.ReadString(1248);
            string inputTag = StringResourceReader.ReadString(1237);
            string selectTag = StringResourceReader.ReadString(610);
            string textTag = StringResourceReader.ReadString(3763);
            string selectedMarker = StringResourceReader.ReadString(3273);

            // Re-queries the live document on each call, so a lookup always sees the current DOM
            // instead of a list cached from an earlier page.
            Func<string, Func<HtmlElement, bool>, IEnumerable<HtmlElement>> findAll = (tagName, match) =>
                Browser.Document.Body.GetElementsByTagName(tagName).Cast<HtmlElement>().Where(match);
            // Returns null when nothing matches; every helper below checks for that before
            // touching the element.
            Func<string, Func<HtmlElement, bool>, HtmlElement> findFirst = (tagName, match) =>
                findAll(tagName, match).FirstOrDefault();
            // Does nothing when no element matches. The calling stage still assigns its flag and
            // returns, so a missing button does not stop the sequence from moving on.
            Action<string, Func<HtmlElement, bool>> click = (tagName, match) =>
            {
                HtmlElement element = findFirst(tagName, match);
                if (element != null)
                    element.InvokeMember(actionName);
            };
            // Calls the setter only when an element is found, so a field whose input is missing
            // keeps whatever it already held instead of being cleared.
            Action<string, Func<HtmlElement, bool>, Action<string>> readValue = (tagName, match, assign) =>
            {
                HtmlElement element = findFirst(tagName, match);
                if (element != null)
                    assign(element.GetAttribute(valueAttribute));
            };
            // Same as readValue but takes the element's rendered text, used for fields the page
            // shows as text rather than as an input value.
            Action<string, Func<HtmlElement, bool>, Action<string>> readText = (tagName, match, assign) =>
            {
                HtmlElement element = findFirst(tagName, match);
                if (element != null)
                    assign(element.InnerText);
            };
            // Scans the list's children from start, stepping by step, and hands the text of the
            // first child whose markup contains selectedMarker to the setter. With start 1 and
            // step 2 it checks children 1, 3, 5 and so on. If no child carries the marker, the
            // setter is never called. Step must be positive; with zero the index never advances.
            Action<HtmlElement, int, int, Action<string>> readSelected = (list, start, step, assign) =>
            {
                for (int index = start; index < list.Children.Count; index += step)
                {
                    if (list.Children[index].OuterHtml.Contains(selectedMarker))
                    {
                        assign(list.Children[index].InnerText);
                        return;
                    }
                }
            };
            // Finds the first select element the predicate accepts and reads its marked option; if
            // no list matches, nothing is assigned.
            Action<Func<HtmlElement, bool>, int, int, Action<string>> readSelectedOption = (match, start, step, assign) =>
            {
                HtmlElement list = findFirst(selectTag, match);
                if (list != null)
                    readSelected(list, start, step, assign);
            };

            // Both the argument array's length and the slot each argument goes into are stored
            // integers, so the arrays below must be sized to hold those indices.
            object[] scriptArgs;
            // Opening stage: reports a status message, then runs the page script with two
            // stored string arguments. The return waits for the page that the script loads.
            if (!IsSkillsLoaded)
            {
                MainFunctions.ExportMessage(this, StringResourceReader.ReadString(159));
                scriptArgs = new object[ResourceBlobReader.ReadInt32(1356)];
                scriptArgs[ResourceBlobReader.ReadInt32(1360)] = StringResourceReader.ReadString(229);
                scriptArgs[ResourceBlobReader.ReadInt32(1364)] = StringResourceReader.ReadString(1852);
                Browser.Document.InvokeScript(scriptName, scriptArgs);
                IsSkillsLoaded = ResourceBlobReader.ReadInt32(1368) != 0;
                return;
            }
            // Second script call, with an empty second argument. The return means later stages
            // only see the page that results from it.
            if (!IsSubmitted)
            {
                scriptArgs = new object[ResourceBlobReader.ReadInt32(1372)];
                scriptArgs[ResourceBlobReader.ReadInt32(1376)] = StringResourceReader.ReadString(4915);
                scriptArgs[ResourceBlobReader.ReadInt32(1380)] = string.Empty;
                Browser.Document.InvokeScript(scriptName, scriptArgs);
                IsSubmitted = ResourceBlobReader.ReadInt32(1384) != 0;
                return;
            }
            // While pollTimer is running, every page load is ignored and no flag changes.
            if (pollTimer.Enabled)
                return;

            // Class selection runs only before the list pass is marked over with MainOver. With a
            // non-empty ClassValue, the class element's value is set and the script is invoked.
            // Without one, the flag is assigned and control falls straight through to the next
            // stage in this same call.
            if (!IsItemsLoaded && !studentList.MainOver)
            {
                if (!string.IsNullOrEmpty(studentList.ClassValue))
                {
                    HtmlElement classList = Browser.Document.GetElementById(StringResourceReader.ReadString(5057));
                    if (classList != null)
                    {
                        classList.SetAttribute(valueAttribute, studentList.ClassValue);
                        scriptArgs = new object[ResourceBlobReader.ReadInt32(1388)];
                        scriptArgs[ResourceBlobReader.ReadInt32(1392)] = StringResourceReader.ReadString(4517);
                        scriptArgs[ResourceBlobReader.ReadInt32(1396)] = string.Empty;
                        Browser.Document.InvokeScript(scriptName, scriptArgs);
                    }
                    // Assigned even when the class element was not found, so a missing element
                    // does not repeat this stage on every load.
                    IsItemsLoaded = ResourceBlobReader.ReadInt32(1400) != 0;
                    return;
                }
                IsItemsLoaded = ResourceBlobReader.ReadInt32(1404) != 0;
            }
            if (!IsFiltered && !studentList.MainOver)
            {
                // Clicks the first input accepted by MatchTagKey05; if none matches, nothing
                // happens and the flag is still assigned.
                click(inputTag, MatchTagKey05);
                IsFiltered = ResourceBlobReader.ReadInt32(1408) != 0;
                return;
            }
            if (!IsSorted && !studentList.MainOver)
            {
                // Navigates to a stored address. The navigation's own completion re-enters this
                // method, where the next stage runs.
                Browser.Navigate(StringResourceReader.ReadString(2267));
                IsSorted = ResourceBlobReader.ReadInt32(1412) != 0;
                return;
            }
            // Reads the table of students into the list. There is no return afterwards, so the
            // following stage runs in the same call.
            if (!IsErrorShown && !studentList.MainOver)
            {
                // Row numbering starts at a stored value and advances by a stored step. Each row's
                // element id is a stored prefix plus the number formatted with a stored format
                // string.
                int row = ResourceBlobReader.ReadInt32(1416);
                MainFunctions.ExportMessage(this, MainFunctions.Labels.GetString(StringResourceReader.ReadString(4994)));
                while (true)
                {
                    HtmlElement tableRow = Browser.Document.GetElementById(StringResourceReader.ReadString(2614) + row.ToString(StringResourceReader.ReadString(1063)));
                    // The loop ends at the first id with no element or the first row with too few
                    // cells. Rows after a gap are therefore never read, and an empty table leaves
                    // the list unchanged.
                    if (tableRow == null)
                        break;
                    if (tableRow.Children.Count < ResourceBlobReader.ReadInt32(1420))
                        break;
                    // Each row becomes a new record holding only four cells. Its
                    // IdentificationNumber is what the per-student stage later types into the
                    // search field.
                    CurrentStudent = new MainFunctions.StudentsInfoExt();
                    CurrentStudent.FirstNameAr = tableRow.Children[ResourceBlobReader.ReadInt32(1424)].InnerText;
                    CurrentStudent.IdentificationNumber = tableRow.Children[ResourceBlobReader.ReadInt32(1428)].InnerText;
                    CurrentStudent.ClassName = tableRow.Children[ResourceBlobReader.ReadInt32(1432)].InnerText;
                    CurrentStudent.Room = tableRow.Children[ResourceBlobReader.ReadInt32(1436)].InnerText;
                    studentList.StudentsInfoExts.Add(CurrentStudent);
                    row += ResourceBlobReader.ReadInt32(1440);
                }
                IsErrorShown = ResourceBlobReader.ReadInt32(1444) != 0;
            }
            if (!IsSaved && !studentList.MainOver)
            {
                // Second navigation to the same stored address. Setting MainOver here makes every
                // later call skip the class, filter, sort and table stages, because each of them
                // also requires MainOver to be false.
                Browser.Navigate(StringResourceReader.ReadString(2267));
                IsSaved = ResourceBlobReader.ReadInt32(1448) != 0;
                studentList.MainOver = ResourceBlobReader.ReadInt32(1452) != 0;
                return;
            }
            // With no collected students, the run ends through ExportErrors with a stored error
            // type, and HasError is assigned.
            if (studentList.StudentsInfoExts.Count == 0 || Browser.Document.Body == null)
            {
                MainFunctions.ExportErrors(this, (MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(1456));
                HasError = ResourceBlobReader.ReadInt32(1460) != 0;
                return;
            }
            // Per-student search: reports progress as SubPos against the list count, writes the
            // current record's IdentificationNumber into one input and clicks another. SubPos must
            // be below the list count, or the indexer throws.
            if (!elementClicked)
            {
                MainFunctions.ExportMessage(this, MainFunctions.Labels.GetString(StringResourceReader.ReadString(5158)) + studentList.SubPos + StringResourceReader.ReadString(601) + studentList.StudentsInfoExts.Count);
                HtmlElement idField = findFirst(inputTag, MatchTagKey06);
                if (idField != null)
                    idField.SetAttribute(valueAttribute, studentList.StudentsInfoExts[studentList.SubPos].IdentificationNumber);
                click(inputTag, MatchTagKey07);
                elementClicked = ResourceBlobReader.ReadInt32(1484) != 0;
                return;
            }
            // When the body contains a stored marker, the per-record flags are reassigned from
            // stored values and SubPos advances by a stored step. The current student's details
            // are then not read from this page.
            if (Browser.Document.Body.InnerHtml.Contains(StringResourceReader.ReadString(2739)))
            {
                IsClassLoaded = ResourceBlobReader.ReadInt32(1488) != 0;
                IsRoomsLoaded = ResourceBlobReader.ReadInt32(1492) != 0;
                IsPaused = ResourceBlobReader.ReadInt32(1496) != 0;
                IsLoginPending = ResourceBlobReader.ReadInt32(1500) != 0;
                IsResultsLoaded = ResourceBlobReader.ReadInt32(1504) != 0;
                // SubPos is a short, so the int sum is cast back; values past the short range
                // wrap.
                studentList.SubPos = (short)(studentList.SubPos + ResourceBlobReader.ReadInt32(1508));
            }
            if (!IsClassLoaded)
            {
                // The tag name here is a stored string rather than one of the shared tag names
                // above.
                click(StringResourceReader.ReadString(2828), MatchAttrKey03);
                IsClassLoaded = ResourceBlobReader.ReadInt32(1512) != 0;
                return;
            }
            // If the page shows a stored marker, the matching input is clicked and the method
            // waits for the next load. Otherwise the flags are reassigned and SubPos advances, the
            // same way as at the earlier marker check.
            if (!IsRoomsLoaded)
            {
                if (Browser.Document.Body.InnerHtml.Contains(StringResourceReader.ReadString(3698)))
                {
                    click(inputTag, MatchAttrKey04);
                    IsRoomsLoaded = ResourceBlobReader.ReadInt32(1516) != 0;
                    return;
                }
                IsRoomsLoaded = ResourceBlobReader.ReadInt32(1520) != 0;
                IsPaused = ResourceBlobReader.ReadInt32(1524) != 0;
                IsLoginPending = ResourceBlobReader.ReadInt32(1528) != 0;
                studentList.SubPos = (short)(studentList.SubPos + ResourceBlobReader.ReadInt32(1532));
            }
            // Reads the open record into a fresh CurrentStudent. Fields whose element is missing
            // keep the new object's defaults, and the whole record replaces the list entry at
            // SubPos afterwards.
            if (!IsPaused)
            {
                CurrentStudent = new MainFunctions.StudentsInfoExt();
                readSelectedOption(MatchTagKey08, ResourceBlobReader.ReadInt32(1536), ResourceBlobReader.ReadInt32(1540), v => CurrentStudent.Nationality = v);
                readValue(inputTag, MatchTagKey09, v => CurrentStudent.PassPortNumber = v);
                readText(textTag, MatchAttrKey05, v => CurrentStudent.IdentificationNumber = v);

                // Reads from just after the LoginUrl marker up to a stored terminator character.
                // If the marker starts at index 100 and is 10 characters long, reading begins at
                // 110, advances by a stored step, and stops at the terminator or the end of the
                // text. A stored substring is then removed and the result trimmed.
                if (Browser.DocumentText.Contains(LoginUrl))
                {
                    string pageText = Browser.DocumentText;
                    int start = pageText.IndexOf(LoginUrl, (StringComparison)ResourceBlobReader.ReadInt32(1544)) + LoginUrl.Length;
                    for (int position = start; position < pageText.Length; position += ResourceBlobReader.ReadInt32(1552))
                    {
                        if (pageText[position] == ResourceBlobReader.ReadInt32(1548))
                            break;
                        CurrentStudent.IdentityDateAr += pageText[position];
                    }
                    CurrentStudent.IdentityDateAr = CurrentStudent.IdentityDateAr.Replace(StringResourceReader.ReadString(3772), string.Empty);
                    CurrentStudent.IdentityDateAr = CurrentStudent.IdentityDateAr.Trim();
                }
                // Same extraction after the LogoutUrl marker. It appends to the same
                // IdentityDateAr field, so when both markers are present the two pieces are joined
                // before the second clean-up.
                if (Browser.DocumentText.Contains(LogoutUrl))
                {
                    string pageText = Browser.DocumentText;
                    int start = pageText.IndexOf(LogoutUrl, (StringComparison)ResourceBlobReader.ReadInt32(1556)) + LogoutUrl.Length;
                    for (int position = start; position < pageText.Length; position += ResourceBlobReader.ReadInt32(1564))
                    {
                        if (pageText[position] == ResourceBlobReader.ReadInt32(1560))
                            break;
                        CurrentStudent.IdentityDateAr += pageText[position];
                    }
                    CurrentStudent.IdentityDateAr = CurrentStudent.IdentityDateAr.Replace(StringResourceReader.ReadString(3772), string.Empty);
                    CurrentStudent.IdentityDateAr = CurrentStudent.IdentityDateAr.Trim();
                }
                // A stored marker on the page decides which of two inputs supplies IdentityDateEn.
                if (Browser.DocumentText.Contains(StringResourceReader.ReadString(3775)))
                    readValue(inputTag, MatchAttrKey06, v => CurrentStudent.IdentityDateEn = v);
                else
                    readValue(inputTag, MatchAttrKey07, v => CurrentStudent.IdentityDateEn = v);

                readValue(inputTag, MatchTagKey10, v => CurrentStudent.FirstNameAr = v);
                readValue(inputTag, MatchTagKey11, v => CurrentStudent.FatherNameAr = v);
                readValue(inputTag, MatchTagKey12, v => CurrentStudent.GrandfatherNameAr = v);
                readValue(inputTag, MatchTagKey13, v => CurrentStudent.LastNameAr = v);
                readValue(inputTag, MatchTagKey14, v => CurrentStudent.FirstNameEn = v);
                readValue(inputTag, MatchTagKey15, v => CurrentStudent.FatherNameEn = v);
                readValue(inputTag, MatchTagKey16, v => CurrentStudent.GrandfatherNameEn = v);
                readValue(inputTag, MatchTagKey17, v => CurrentStudent.LastNameEn = v);
                readSelectedOption(MatchTagKey18, ResourceBlobReader.ReadInt32(1568), ResourceBlobReader.ReadInt32(1572), v => CurrentStudent.Gender = v);
                readValue(inputTag, MatchAttrKey08, v => CurrentStudent.BirthDateAr = v);
                readValue(inputTag, MatchTagKey19, v => CurrentStudent.BirthDateEn = v);
                readSelectedOption(MatchTagKey20, ResourceBlobReader.ReadInt32(1576), ResourceBlobReader.ReadInt32(1580), v => CurrentStudent.PlaceOfBirth = v);
                readValue(inputTag, MatchTagKey21, v => CurrentStudent.CityOfBirthAr = v);
                readValue(inputTag, MatchTagKey22, v => CurrentStudent.CityOfBirthEn = v);
                readSelectedOption(MatchTagKey23, ResourceBlobReader.ReadInt32(1584), ResourceBlobReader.ReadInt32(1588), v => CurrentStudent.Religion = v);
                readSelectedOption(MatchTagKey24, ResourceBlobReader.ReadInt32(1592), ResourceBlobReader.ReadInt32(1596), v => CurrentStudent.BloodGroup = v);
                readSelectedOption(MatchTagKey25, ResourceBlobReader.ReadInt32(1600), ResourceBlobReader.ReadInt32(1604), v => CurrentStudent.TypeOfAccommodation = v);
                readSelectedOption(MatchTagKey26, ResourceBlobReader.ReadInt32(1608), ResourceBlobReader.ReadInt32(1612), v => CurrentStudent.OwnershipOfHousing = v);
                readSelectedOption(MatchTagKey27, ResourceBlobReader.ReadInt32(1616), ResourceBlobReader.ReadInt32(1620), v => CurrentStudent.MaritalStatus = v);
                readText(textTag, MatchAttrKey09, v => CurrentStudent.Username = v);
                readSelectedOption(MatchTagKey28, ResourceBlobReader.ReadInt32(1624), ResourceBlobReader.ReadInt32(1628), v => CurrentStudent.Language = v);
                readSelectedOption(MatchTagKey29, ResourceBlobReader.ReadInt32(1632), ResourceBlobReader.ReadInt32(1636), v => CurrentStudent.AdministrativeRegion = v);
                readSelectedOption(MatchTagKey30, ResourceBlobReader.ReadInt32(1640), ResourceBlobReader.ReadInt32(1644), v => CurrentStudent.City = v);
                readSelectedOption(MatchTagKey31, ResourceBlobReader.ReadInt32(1648), ResourceBlobReader.ReadInt32(1652), v => CurrentStudent.Neighborhood = v);
                readValue(inputTag, MatchTagKey32, v => CurrentStudent.MainStreet = v);
                readValue(inputTag, MatchTagKey33, v => CurrentStudent.SubStreet = v);
                readValue(inputTag, MatchTagKey34, v => CurrentStudent.HouseNumber = v);
                readValue(inputTag, MatchTagKey35, v => CurrentStudent.NextTo = v);
                readValue(inputTag, MatchTagKey36, v => CurrentStudent.Phone1 = v);
                readValue(inputTag, MatchTagKey37, v => CurrentStudent.Phone2 = v);
                // The stored prefix is added only when the mobile input exists; otherwise Mobile
                // is left unset.
                readValue(inputTag, MatchTagKey38, v => CurrentStudent.Mobile = StringResourceReader.ReadString(3985) + v);
                readValue(inputTag, MatchTagKey39, v => CurrentStudent.Email = v);
                // The predicates are used as they stand: whatever input each one accepts supplies
                // the field named in its setter.
                readValue(inputTag, MatchesSaveButtonText, v => CurrentStudent.Url = v);
                readValue(inputTag, MatchesCancelButtonText, v => CurrentStudent.Address = v);
                readValue(inputTag, MatchesPrintButtonText, v => CurrentStudent.LicenseAddress = v);
                readValue(inputTag, MatchesNextButtonText, v => CurrentStudent.ZipCode = v);
                readValue(inputTag, MatchesPreviousButtonText, v => CurrentStudent.Mailbox = v);
                readValue(inputTag, MatchesSearchButtonText, v => CurrentStudent.Fax = v);
                readSelectedOption(MatchesExportButtonText, ResourceBlobReader.ReadInt32(1656), ResourceBlobReader.ReadInt32(1660), v => CurrentStudent.SchoolSystem = v);
                readText(textTag, MatchesNameOfDeleteField, v => CurrentStudent.ClassName = v);
                // ClassName falls back to a select list only when the text read left it null or
                // empty, including when the text element exists but is blank.
                if (string.IsNullOrEmpty(CurrentStudent.ClassName))
                    readSelectedOption(MatchesDeleteButtonText, ResourceBlobReader.ReadInt32(1664), ResourceBlobReader.ReadInt32(1668), v => CurrentStudent.ClassName = v);
                readSelectedOption(MatchesEditButtonText, ResourceBlobReader.ReadInt32(1672), ResourceBlobReader.ReadInt32(1676), v => CurrentStudent.SectionName = v);
                readSelectedOption(MatchesRefreshButtonText, ResourceBlobReader.ReadInt32(1680), ResourceBlobReader.ReadInt32(1684), v => CurrentStudent.Room = v);
                // Room works the other way round: the select list first, with a text element as
                // the fallback.
                if (string.IsNullOrEmpty(CurrentStudent.Room))
                    readText(textTag, MatchesNameOfStudentField, v => CurrentStudent.Room = v);
                readText(textTag, MatchesNameOfParentField, v => CurrentStudent.FileStatus = v);
                readSelectedOption(MatchesGradeText, ResourceBlobReader.ReadInt32(1688), ResourceBlobReader.ReadInt32(1692), v => CurrentStudent.StudentRecord = v);
                // Every matching list is read into the same field, so the last list with a marked
                // option decides CaseOfConstraint.
                foreach (HtmlElement list in findAll(selectTag, MatchesSectionText))
                    readSelected(list, ResourceBlobReader.ReadInt32(1696), ResourceBlobReader.ReadInt32(1700), v => CurrentStudent.CaseOfConstraint = v);
                readValue(inputTag, MatchesNameOfSubjectField, v => CurrentStudent.JoiningDateAr = v);
                readValue(inputTag, MatchesSubjectText, v => CurrentStudent.JoiningDateEn = v);
                readValue(inputTag, MatchesTermText, v => CurrentStudent.NoSitting = v);

                // Overwrites the row-based record with the full one. This relies on SubPos still
                // pointing at the student searched for in the per-student stage.
                studentList.StudentsInfoExts[studentList.SubPos] = CurrentStudent;
                studentList.SubPos = (short)(studentList.SubPos + ResourceBlobReader.ReadInt32(1704));
                // Once SubPos reaches a stored count, the first stored number of records are
                // checked with IsStudentInfoIncomplete. If more than a stored limit are
                // incomplete, the run stops through ExportErrors with an error type, and HasError
                // is assigned.
                if (studentList.SubPos == ResourceBlobReader.ReadInt32(1708))
                {
                    int incompleteCount = studentList.StudentsInfoExts.Take(ResourceBlobReader.ReadInt32(1712)).Count(IsStudentInfoIncomplete);
                    if (incompleteCount > ResourceBlobReader.ReadInt32(1716))
                    {
                        MainFunctions.ExportErrors(this, (MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(1720));
                        HasError = ResourceBlobReader.ReadInt32(1724) != 0;
                        return;
                    }
                }
                IsPaused = ResourceBlobReader.ReadInt32(1728) != 0;
            }
            if (!IsLoginPending)
            {
                // Two clicks on separate loads follow the read. Each waits for its own page before
                // the next stage runs.
                click(inputTag, MatchesStatusText);
                IsLoginPending = ResourceBlobReader.ReadInt32(1732) != 0;
                return;
            }
            if (!IsResultsLoaded)
            {
                click(inputTag, MatchesRemarksText);
                IsResultsLoaded = ResourceBlobReader.ReadInt32(1736) != 0;
                return;
            }
            // While students remain, the per-student flags are reassigned and the method calls
            // itself with a null argument, which it never reads. It then restarts at the search
            // step on the current page instead of waiting for another load.
            if (studentList.SubPos < studentList.StudentsInfoExts.Count)
            {
                IsResultsLoaded = ResourceBlobReader.ReadInt32(1740) != 0;
                IsLoginPending = ResourceBlobReader.ReadInt32(1744) != 0;
                IsPaused = ResourceBlobReader.ReadInt32(1748) != 0;
                IsRoomsLoaded = ResourceBlobReader.ReadInt32(1752) != 0;
                elementClicked = ResourceBlobReader.ReadInt32(1756) != 0;
                IsClassLoaded = ResourceBlobReader.ReadInt32(1760) != 0;
                OnStudentRecordsPageLoaded(this, null);
                return;
            }
            // All students are processed: a final message goes to ExportMessage, and HasError is
            // assigned from a stored value as on the error paths.
            MainFunctions.ExportMessage(this, StringResourceReader.ReadString(1259));
            HasError = ResourceBlobReader.ReadInt32(1764) != 0;
        }
        #endregion
    }
}
