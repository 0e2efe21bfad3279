/*
 * Fills in a web form in the embedded browser, one step per page load, driven by the
 * document-completed event. Each call finds the first stage whose flag is still unset, does that
 * stage's work, assigns the flag and returns, so the next page load moves on to the next stage.
 * The work may be calling the page script, setting a select's attribute from the current record
 * Results2[RetryCount], or invoking an input. A later stage groups the consecutive records that
 * share their selections, writes each student's result and note on the page, and invokes the
 * page's buttons. The last pass marks that group Done and advances RetryCount. It clears only the
 * flags whose selections differ for the next record and calls completionCallback; once every
 * record is handled it reports a final message and assigns HasError.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using MF = Functions.MainFunctions;

namespace App.Automation
{
    public sealed partial class DocumentScraper : IDisposable
    {
        private void OnSkillResultsPageLoaded(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // These locals are shared by several stages: index holds the position where a loop
            // stopped and is read after that loop, modeCode is the parsed mode code, element and
            // noteField are located elements, and noteId is the derived id of the note element.
            int index;
            byte modeCode;
            HtmlElement element, noteField;
            string noteId;
            // A new matcher is made on every call and gets this instance as Owner. The fill loop
            // below drives its Index, and its MatchesSkillResult picks the result element for the
            // current record.
            SkillResultMatcher matcher = new SkillResultMatcher();
            matcher.Owner = this;

            // With no document or body there is nothing to work on, so an error is reported and
            // HasError assigned. No stage flag changes, so the same stage runs again on the next
            // completed load.
            if (Browser.Document == null || Browser.Document.Body == null)
            {
                MF.ExportErrors(this, (MF.ErrorsTypes)ResourceBlobReader.ReadInt32(3644));
                HasError = ResourceBlobReader.ReadInt32(3648) != 0;
                return;
            }

            // The script arguments go into an array whose length and both slot positions come from
            // the blob, so they must agree or the assignment throws IndexOutOfRangeException. The
            // same pattern repeats in every scripted stage below.
            if (!IsSkillsLoaded)
            {
                MF.ExportMessage(this, StringResourceReader.ReadString(6890));
                HtmlDocument doc = Browser.Document;
                string scriptName = StringResourceReader.ReadString(204);
                object[] args = new object[ResourceBlobReader.ReadInt32(3652)];
                args[ResourceBlobReader.ReadInt32(3656)] = StringResourceReader.ReadString(229);
                args[ResourceBlobReader.ReadInt32(3660)] = StringResourceReader.ReadString(5942);
                doc.InvokeScript(scriptName, args);
                IsSkillsLoaded = ResourceBlobReader.ReadInt32(3664) != 0;
                return;
            }

            // This calls the same page script, this time with an empty string as its second
            // argument.
            if (!IsSubmitted)
            {
                HtmlDocument doc = Browser.Document;
                string scriptName = StringResourceReader.ReadString(204);
                object[] args = new object[ResourceBlobReader.ReadInt32(3668)];
                args[ResourceBlobReader.ReadInt32(3672)] = StringResourceReader.ReadString(6939);
                args[ResourceBlobReader.ReadInt32(3676)] = string.Empty;
                doc.InvokeScript(scriptName, args);
                IsSubmitted = ResourceBlobReader.ReadInt32(3680) != 0;
                return;
            }

            // Unlike the other stages, this check does not return when it passes. After assigning
            // IsValid, control falls through into the next stage in the same call.
            if (!IsValid)
            {
                HtmlElement errorElement = Browser.Document.GetElementById(StringResourceReader.ReadString(11117));
                if (errorElement != null)
                {
                    if (errorElement.InnerText != null)
                    {
                        // The element text is trimmed before the comparison, so surrounding
                        // whitespace does not hide a match. A match is reported as an error and
                        // processing stops here.
                        if (errorElement.InnerText.Trim() == StringResourceReader.ReadString(11194))
                        {
                            MF.ExportErrors(this, (MF.ErrorsTypes)ResourceBlobReader.ReadInt32(3684));
                            HasError = ResourceBlobReader.ReadInt32(3688) != 0;
                            return;
                        }
                    }
                }
                IsValid = ResourceBlobReader.ReadInt32(3692) != 0;
            }

            // Only the first select accepted by MatchesScoreLabel gets the current record's
            // ClassValue, because of the break. If no select is accepted, the flag is still
            // assigned and the stage counts as done without any error.
            if (!IsItemsLoaded)
            {
                HtmlElementCollection selects = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                foreach (HtmlElement select in selects.Cast<HtmlElement>().Where(MatchesScoreLabel))
                {
                    select.SetAttribute(StringResourceReader.ReadString(499), Results2[RetryCount].ClassValue);
                    HtmlDocument doc = Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] args = new object[ResourceBlobReader.ReadInt32(3696)];
                    args[ResourceBlobReader.ReadInt32(3700)] = StringResourceReader.ReadString(5286);
                    args[ResourceBlobReader.ReadInt32(3704)] = string.Empty;
                    doc.InvokeScript(scriptName, args);
                    break;
                }
                IsItemsLoaded = ResourceBlobReader.ReadInt32(3708) != 0;
                return;
            }

            if (!IsRoomsLoaded)
            {
                HtmlElementCollection selects = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                foreach (HtmlElement select in selects.Cast<HtmlElement>().Where(MatchesTotalLabel))
                {
                    // A select with too few child options is reported as an error before the
                    // option scan starts.
                    if (select.Children.Count <= ResourceBlobReader.ReadInt32(3712))
                    {
                        MF.ExportErrors(this, (MF.ErrorsTypes)ResourceBlobReader.ReadInt32(3716));
                        HasError = ResourceBlobReader.ReadInt32(3720) != 0;
                        return;
                    }
                    // The scan looks for the option whose text equals the header mapped from the
                    // record's ClassValue. The loop leaves index at the matching option, and index
                    // equal to Children.Count afterwards signals that no option matched.
                    for (index = ResourceBlobReader.ReadInt32(3724); index < select.Children.Count; index += ResourceBlobReader.ReadInt32(3728))
                    {
                        string optionText = select.Children[index].InnerText;
                        if (optionText == Headers[Results2[RetryCount].ClassValue])
                        {
                            break;
                        }
                    }
                    if (select.Children.Count == index)
                    {
                        MF.ExportErrors(this, (MF.ErrorsTypes)ResourceBlobReader.ReadInt32(3732));
                        HasError = ResourceBlobReader.ReadInt32(3736) != 0;
                        return;
                    }
                    // The matched option's attribute value is copied onto the select under the
                    // same attribute name.
                    select.SetAttribute(StringResourceReader.ReadString(499), select.Children[index].GetAttribute(StringResourceReader.ReadString(499)));
                    HtmlDocument doc = Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] args = new object[ResourceBlobReader.ReadInt32(3740)];
                    args[ResourceBlobReader.ReadInt32(3744)] = StringResourceReader.ReadString(5383);
                    args[ResourceBlobReader.ReadInt32(3748)] = string.Empty;
                    doc.InvokeScript(scriptName, args);
                    break;
                }
                IsRoomsLoaded = ResourceBlobReader.ReadInt32(3752) != 0;
                return;
            }

            // This stage runs only when IsCaptchaShown is set. Otherwise RoomValue is never
            // applied to the page, and the grouping below ignores the room.
            if (IsCaptchaShown && !IsClassLoaded)
            {
                HtmlElementCollection selects = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                foreach (HtmlElement select in selects.Cast<HtmlElement>().Where(MatchesElementCheck46))
                {
                    select.SetAttribute(StringResourceReader.ReadString(499), Results2[RetryCount].RoomValue.ToString());
                    HtmlDocument doc = Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] args = new object[ResourceBlobReader.ReadInt32(3756)];
                    args[ResourceBlobReader.ReadInt32(3760)] = StringResourceReader.ReadString(11269);
                    args[ResourceBlobReader.ReadInt32(3764)] = string.Empty;
                    doc.InvokeScript(scriptName, args);
                    break;
                }
                IsClassLoaded = ResourceBlobReader.ReadInt32(3768) != 0;
                return;
            }

            if (!IsResultsLoaded)
            {
                HtmlElementCollection selects = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                foreach (HtmlElement select in selects.Cast<HtmlElement>().Where(MatchesPercentLabel))
                {
                    select.SetAttribute(StringResourceReader.ReadString(499), Results2[RetryCount].ItemValue);
                    HtmlDocument doc = Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] args = new object[ResourceBlobReader.ReadInt32(3772)];
                    args[ResourceBlobReader.ReadInt32(3776)] = StringResourceReader.ReadString(7026);
                    args[ResourceBlobReader.ReadInt32(3780)] = string.Empty;
                    doc.InvokeScript(scriptName, args);
                    break;
                }
                IsResultsLoaded = ResourceBlobReader.ReadInt32(3784) != 0;
                return;
            }

            // The period is shifted by a stored offset and formatted with InvariantCulture, so the
            // number is written the same way whatever the machine's culture.
            if (!IsScopeLoaded)
            {
                HtmlElementCollection selects = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                foreach (HtmlElement select in selects.Cast<HtmlElement>().Where(MatchesRatingLabel))
                {
                    int period = Results2[RetryCount].Period + ResourceBlobReader.ReadInt32(3788);
                    select.SetAttribute(StringResourceReader.ReadString(499), period.ToString(CultureInfo.InvariantCulture));
                    HtmlDocument doc = Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] args = new object[ResourceBlobReader.ReadInt32(3792)];
                    args[ResourceBlobReader.ReadInt32(3796)] = StringResourceReader.ReadString(7093);
                    args[ResourceBlobReader.ReadInt32(3800)] = string.Empty;
                    doc.InvokeScript(scriptName, args);
                    break;
                }
                IsScopeLoaded = ResourceBlobReader.ReadInt32(3804) != 0;
                return;
            }

            // There is no break here, so every select accepted by MatchesCommentText gets the
            // SkillValue, and the script is called once for each of them.
            if (!IsLoginPending)
            {
                HtmlElementCollection selects = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                foreach (HtmlElement select in selects.Cast<HtmlElement>().Where(MatchesCommentText))
                {
                    select.SetAttribute(StringResourceReader.ReadString(499), Results2[RetryCount].SkillValue);
                    HtmlDocument doc = Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] args = new object[ResourceBlobReader.ReadInt32(3808)];
                    args[ResourceBlobReader.ReadInt32(3812)] = StringResourceReader.ReadString(7160);
                    args[ResourceBlobReader.ReadInt32(3816)] = string.Empty;
                    doc.InvokeScript(scriptName, args);
                }
                IsLoginPending = ResourceBlobReader.ReadInt32(3820) != 0;
                return;
            }

            // Only the first accepted input is invoked. The stage then assigns UserName a stored
            // string and sets pollTimer.Enabled from a stored value before returning.
            if (!elementClicked)
            {
                HtmlElementCollection inputs = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(1237));
                foreach (HtmlElement input in inputs.Cast<HtmlElement>().Where(MatchesEmptyMarkerFooter))
                {
                    input.InvokeMember(StringResourceReader.ReadString(1248));
                    break;
                }
                UserName = StringResourceReader.ReadString(7227);
                elementClicked = ResourceBlobReader.ReadInt32(3824) != 0;
                pollTimer.Enabled = ResourceBlobReader.ReadInt32(3828) != 0;
                return;
            }

            // PageIndex counts the records in the run that starts at RetryCount. The counter grows
            // once for each visited record. The loop stops at the last record, or at the first
            // record whose next neighbour differs in class, item or skill, and in room as well
            // when IsCaptchaShown is set. The record just before a change is therefore included in
            // the run.
            if (!IsDocumentReady)
            {
                PageIndex = ResourceBlobReader.ReadInt32(3832);
                if (IsCaptchaShown)
                {
                    for (index = RetryCount; index < Results2.Count; index += ResourceBlobReader.ReadInt32(3860))
                    {
                        PageIndex += ResourceBlobReader.ReadInt32(3836);
                        if (index + ResourceBlobReader.ReadInt32(3840) == Results2.Count)
                        {
                            break;
                        }
                        if (Results2[index].ClassValue != Results2[index + ResourceBlobReader.ReadInt32(3844)].ClassValue)
                        {
                            break;
                        }
                        if (Results2[index].ItemValue != Results2[index + ResourceBlobReader.ReadInt32(3848)].ItemValue)
                        {
                            break;
                        }
                        if (Results2[index].SkillValue != Results2[index + ResourceBlobReader.ReadInt32(3852)].SkillValue)
                        {
                            break;
                        }
                        if (Results2[index].RoomValue != Results2[index + ResourceBlobReader.ReadInt32(3856)].RoomValue)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    for (index = RetryCount; index < Results2.Count; index += ResourceBlobReader.ReadInt32(3884))
                    {
                        PageIndex += ResourceBlobReader.ReadInt32(3864);
                        if (index + ResourceBlobReader.ReadInt32(3868) == Results2.Count)
                        {
                            break;
                        }
                        if (Results2[index].ClassValue != Results2[index + ResourceBlobReader.ReadInt32(3872)].ClassValue)
                        {
                            break;
                        }
                        if (Results2[index].ItemValue != Results2[index + ResourceBlobReader.ReadInt32(3876)].ItemValue)
                        {
                            break;
                        }
                        if (Results2[index].SkillValue != Results2[index + ResourceBlobReader.ReadInt32(3880)].SkillValue)
                        {
                            break;
                        }
                    }
                }

                if (Browser.Document.Body == null)
                {
                    MF.ExportErrors(this, (MF.ErrorsTypes)ResourceBlobReader.ReadInt32(3888));
                    HasError = ResourceBlobReader.ReadInt32(3892) != 0;
                    return;
                }
                // If no input is accepted by MatchesNameOfGroupField, this step is skipped without
                // any error.
                element = Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(1237)).Cast<HtmlElement>().FirstOrDefault(MatchesNameOfGroupField);
                if (element != null)
                {
                    element.InvokeMember(StringResourceReader.ReadString(1248));
                }

                // Each record in the run is written only when the page text contains its student
                // id as transformed by PickSplitPiece. Records whose id is missing from the
                // page are skipped silently, but they are still marked Done in the final pass.
                for (matcher.Index = ResourceBlobReader.ReadInt32(3896); matcher.Index < PageIndex; matcher.Index += ResourceBlobReader.ReadInt32(3908))
                {
                    if (Browser.Document.Body != null)
                    {
                        string bodyText = Browser.Document.Body.InnerText;
                        if (bodyText.Contains(PickSplitPiece(Results2[RetryCount + matcher.Index].StudentId)))
                        {
                            element = Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(7445)).Cast<HtmlElement>().FirstOrDefault(matcher.MatchesSkillResult);
                            if (element != null)
                            {
                                // The mode code parsed from the element's attribute decides how
                                // SubmitStep writes the record's Result into the element with that
                                // id.
                                modeCode = ParseModeCode(element.GetAttribute(StringResourceReader.ReadString(7452)));
                                SubmitStep(element.Id, modeCode, Results2[RetryCount + matcher.Index].Result);
                                // The note element's id is built from the result element's id,
                                // with a stored number of characters trimmed and a fixed suffix
                                // appended. Substring throws ArgumentOutOfRangeException if the id
                                // is shorter than the trim.
                                noteId = element.Id.Substring(ResourceBlobReader.ReadInt32(3900), element.Id.Length - ResourceBlobReader.ReadInt32(3904)) + StringResourceReader.ReadString(7463);
                                noteField = Browser.Document.GetElementById(noteId);
                                if (noteField != null)
                                {
                                    // A null Note is written as an empty string, so any earlier
                                    // text in the note field is cleared.
                                    noteField.SetAttribute(StringResourceReader.ReadString(499), Results2[RetryCount + matcher.Index].Note ?? string.Empty);
                                }
                            }
                        }
                    }
                }

                // The progress message still shows RetryCount as the start of this page, because
                // it is only advanced in the final pass.
                MF.ExportMessage(this, StringResourceReader.ReadString(7492) + RetryCount + StringResourceReader.ReadString(601) + Results2.Count);

                if (Browser.Document.Body == null)
                {
                    MF.ExportErrors(this, (MF.ErrorsTypes)ResourceBlobReader.ReadInt32(3932));
                    HasError = ResourceBlobReader.ReadInt32(3936) != 0;
                    return;
                }
                // The two button groups are invoked in a fixed order: the first button accepted
                // by MatchesNameOfAttendanceHeader, then the first one accepted by
                // MatchesNameOfPhoneField.
                foreach (HtmlElement button in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(7547)).Cast<HtmlElement>().Where(MatchesNameOfAttendanceHeader))
                {
                    button.InvokeMember(StringResourceReader.ReadString(1248));
                    break;
                }
                foreach (HtmlElement button in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(7547)).Cast<HtmlElement>().Where(MatchesNameOfPhoneField))
                {
                    button.InvokeMember(StringResourceReader.ReadString(1248));
                    break;
                }
                IsDocumentReady = ResourceBlobReader.ReadInt32(3940) != 0;
                return;
            }

            // This pass runs on the load after the buttons were invoked. Each record of the page
            // is read into SkillResult, has Done assigned, and is stored back at the same index in
            // Results2.
            for (index = RetryCount; index < RetryCount + PageIndex; index += ResourceBlobReader.ReadInt32(3948))
            {
                SkillResult = Results2[index];
                SkillResult.Done = ResourceBlobReader.ReadInt32(3944) != 0;
                Results2[index] = SkillResult;
            }
            // After the advance, RetryCount - PageIndex points at the first record of the page
            // just saved. Every record in that run shares its selections, so it can stand in for
            // the whole page in the comparisons below.
            RetryCount += PageIndex;
            if (RetryCount < Results2.Count)
            {
                // A change of class clears the items, rooms and results flags. A change of room
                // clears the class and results flags, and a change of item clears only the results
                // flag. Stages whose selection did not change keep their flags and are not
                // repeated.
                if (Results2[RetryCount].ClassValue != Results2[RetryCount - PageIndex].ClassValue)
                {
                    IsItemsLoaded = ResourceBlobReader.ReadInt32(3952) != 0;
                    IsRoomsLoaded = ResourceBlobReader.ReadInt32(3956) != 0;
                    IsResultsLoaded = ResourceBlobReader.ReadInt32(3960) != 0;
                }
                if (Results2[RetryCount].RoomValue != Results2[RetryCount - PageIndex].RoomValue)
                {
                    IsClassLoaded = ResourceBlobReader.ReadInt32(3964) != 0;
                    IsResultsLoaded = ResourceBlobReader.ReadInt32(3968) != 0;
                }
                if (Results2[RetryCount].ItemValue != Results2[RetryCount - PageIndex].ItemValue)
                {
                    IsResultsLoaded = ResourceBlobReader.ReadInt32(3972) != 0;
                }
                // The fill and click stages and the skill selection are always cleared, so every
                // new page selects its skill again and is filled from scratch.
                IsDocumentReady = ResourceBlobReader.ReadInt32(3976) != 0;
                elementClicked = ResourceBlobReader.ReadInt32(3980) != 0;
                IsLoginPending = ResourceBlobReader.ReadInt32(3984) != 0;
                // The handoff happens through completionCallback with null event arguments, after
                // all of this page's state has been updated.
                completionCallback(this, null);
                return;
            }
            // This point is reached only when RetryCount has run past the last record: a final
            // message is reported and HasError is assigned.
            MF.ExportMessage(this, StringResourceReader.ReadString(7558));
            HasError = ResourceBlobReader.ReadInt32(3988) != 0;
        }
    }
}
