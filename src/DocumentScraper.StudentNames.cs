/*
 * Runs a multi-step form workflow in a WebBrowser, advancing one step each time
 * OnStudentNamesPageLoaded handles a finished page load. DocumentScraper's boolean flags record
 * which stages are done, and the handler runs the first stage whose flag is unset; most stages act
 * on one page element, assign their flag and return to wait for the next load. The first stages page
 * through a list and add one row per student to studentList.StudentsInfoExts, using
 * studentList.MainPos and pollTimer to steer navigation. The later stages fill the form for the
 * entry at studentList.SubPos, going through CurrentStudent, Headers and Translate. The last stage
 * advances SubPos, then either reassigns the per-student flags and invokes completionCallback or
 * reports through ExportMessage and assigns HasError.
 */
namespace App.Automation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Functions;

    public sealed partial class DocumentScraper : IDisposable
    {
        /// <summary>
        /// The outer if/else-if chain lets at most one of its first four branches run per call.
        /// Inside the last branch the stages from IsItemsLoaded onward are separate ifs, so when a
        /// stage falls through without returning, the stages after it run in the same call. Each
        /// stage assigns its gating flag from a stored value, and the path taken on the next load
        /// depends on that value.
        /// </summary>
        private void OnStudentNamesPageLoaded(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // This check comes before every stage on every load, so a matching error state stops
            // the workflow whatever the flags hold. Either the browser's Document being null, or
            // the Body of that document being null, is enough to take this branch; the Body is
            // tested only when there is a Document.
            if (Browser.Document == null || Browser.Document.Body == null)
            {
                // The error kind is a MainFunctions.ErrorsTypes value cast from a stored integer
                // and passed to ExportErrors with this instance, and no stage runs on this
                // load.
                MainFunctions.ExportErrors(this, (MainFunctions.ErrorsTypes) ResourceBlobReader.ReadInt32(0x1820));
                this.HasError = ResourceBlobReader.ReadInt32(0x1824) != 0;
            }
            else if (!this.IsSkillsLoaded)
            {
                // ExportMessage gets this instance and a fixed string before the first browser
                // script call.
                MainFunctions.ExportMessage(this, StringResourceReader.ReadString(0x9F));
                // Both the array length and the slot for each argument are read from
                // ResourceBlobReader, so the argument order the script gets is set by those stored
                // integers, not by the order of these assignments. Every script call below builds
                // its array the same way.
                object[] skillArgs = new object[ResourceBlobReader.ReadInt32(0x1828)];
                skillArgs[ResourceBlobReader.ReadInt32(0x182C)] = StringResourceReader.ReadString(0xE5);
                skillArgs[ResourceBlobReader.ReadInt32(0x1830)] = StringResourceReader.ReadString(0x73C);
                // Every script call in this handler goes through InvokeScript on the browser's
                // document with the same fixed name string; only the argument array differs.
                Browser.Document.InvokeScript(StringResourceReader.ReadString(0xCC), skillArgs);
                // No page element is touched in this stage; it relies only on the script call, and
                // the flag assigned here decides whether the next load goes to the following step.
                this.IsSkillsLoaded = ResourceBlobReader.ReadInt32(0x1834) != 0;
            }
            else if (!this.IsSubmitted)
            {
                // Same script call as the previous stage, with a different first argument and an
                // empty second argument.
                object[] submitArgs = new object[ResourceBlobReader.ReadInt32(0x1838)];
                submitArgs[ResourceBlobReader.ReadInt32(0x183C)] = StringResourceReader.ReadString(0x1333);
                submitArgs[ResourceBlobReader.ReadInt32(0x1840)] = string.Empty;
                Browser.Document.InvokeScript(StringResourceReader.ReadString(0xCC), submitArgs);
                // Assigned after the call is issued, so the following load is handled by the
                // branches further down when this flag holds.
                this.IsSubmitted = ResourceBlobReader.ReadInt32(0x1844) != 0;
            }
            else if (!this.pollTimer.Enabled)
            {
                // Every lookup below is a foreach loop over the matching elements. Each loop
                // breaks after its first pass, so a lookup acts on at most the first matching
                // element and does nothing when none match.
                if (!this.IsItemsLoaded)
                {
                    // When studentList.ClassValue is not null or empty, the class is written
                    // into the page and the page is posted back before any list is read. When it
                    // is null or empty, IsItemsLoaded is assigned and control falls through to
                    // the list stage in the same call.
                    if (!string.IsNullOrEmpty(studentList.ClassValue))
                    {
                        // This lookup gets its collection from GetElementsByTagName on the
                        // whole document, using a tag string. The later lookups call it on the
                        // document's Body instead.
                        foreach (HtmlElement element in Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(0x262)).Cast<HtmlElement>().Where(IsSpacerRow))
                        {
                            // ClassValue is written through SetAttribute under the same key
                            // string that every field write in this handler uses.
                            element.SetAttribute(StringResourceReader.ReadString(0x1F3), studentList.ClassValue);
                            break;
                        }
                        // Posts the page back after the class write, with an empty second argument
                        // as in the submit step.
                        object[] classArgs = new object[ResourceBlobReader.ReadInt32(0x1848)];
                        classArgs[ResourceBlobReader.ReadInt32(0x184C)] = StringResourceReader.ReadString(0x14A6);
                        classArgs[ResourceBlobReader.ReadInt32(0x1850)] = string.Empty;
                        Browser.Document.InvokeScript(StringResourceReader.ReadString(0xCC), classArgs);
                        this.IsItemsLoaded = ResourceBlobReader.ReadInt32(0x1854) != 0;
                        // Returns, so the list stage waits for the page that this script call
                        // produces.
                        return;
                    }
                    this.IsItemsLoaded = ResourceBlobReader.ReadInt32(0x1858) != 0;
                }
                // List collection keeps running until IsErrorShown or MainOver is set. Both are
                // assigned together once no further page link is found.
                if (!this.IsErrorShown && !studentList.MainOver)
                {
                    // If the document text lacks this marker string, the list is not showing yet.
                    // The first IsNoteRow element is acted on and the handler returns to wait for
                    // the load that follows.
                    if (!Browser.Document.Body.InnerHtml.Contains(StringResourceReader.ReadString(0xA36)))
                    {
                        foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x4D5)).Cast<HtmlElement>().Where(IsNoteRow))
                        {
                            // InvokeMember gets the same action string in every
                            // single-element action of this handler; only the element chosen
                            // differs.
                            element.InvokeMember(StringResourceReader.ReadString(0x4E0));
                            break;
                        }
                        return;
                    }
                    // Checks whether the page shown is the one MainPos points to. The text
                    // searched for is MainPos placed between two fixed strings. If that text is
                    // absent and MainPos differs from a stored value, the browser has to be moved
                    // to the wanted page before any row is read.
                    if (!Browser.Document.Body.InnerHtml.Contains(StringResourceReader.ReadString(0x19EF) + studentList.MainPos + StringResourceReader.ReadString(0x1A22)) && (studentList.MainPos != ResourceBlobReader.ReadInt32(0x185C)))
                    {
                        // Direct case: the page text contains the string built from a fixed
                        // prefix and MainPos, and that same string becomes the second script
                        // argument.
                        if (Browser.Document.Body.InnerHtml.Contains(StringResourceReader.ReadString(0x198F) + studentList.MainPos))
                        {
                            object[] pageArgs = new object[ResourceBlobReader.ReadInt32(0x1860)];
                            pageArgs[ResourceBlobReader.ReadInt32(0x1864)] = StringResourceReader.ReadString(0x2EDC);
                            pageArgs[ResourceBlobReader.ReadInt32(0x1868)] = StringResourceReader.ReadString(0x198F) + studentList.MainPos;
                            Browser.Document.InvokeScript(StringResourceReader.ReadString(0xCC), pageArgs);
                            // UserName is set to the same text the page check above searches for,
                            // built from MainPos.
                            this.UserName = StringResourceReader.ReadString(0x19EF) + studentList.MainPos + StringResourceReader.ReadString(0x1A22);
                            // pollTimer gets a stored flag right after navigation starts. The
                            // handler returns, and the rows are read on a later load.
                            this.pollTimer.Enabled = ResourceBlobReader.ReadInt32(0x186C) != 0;
                            return;
                        }
                        // Fallback when the page has no link for MainPos. The regex matches over
                        // the document text are collected, and the entry at the match count minus
                        // a stored offset becomes the page to jump to. For example, if there were
                        // 5 matches and that offset were 1, the entry at index 4, the last one,
                        // would be used.
                        MatchCollection matches = Regex.Matches(Browser.Document.Body.InnerHtml, StringResourceReader.ReadString(0x2F1D));
                        string lastPage = matches[matches.Count - ResourceBlobReader.ReadInt32(0x1870)].Value;
                        object[] lastPageArgs = new object[ResourceBlobReader.ReadInt32(0x1874)];
                        lastPageArgs[ResourceBlobReader.ReadInt32(0x1878)] = StringResourceReader.ReadString(0x2EDC);
                        // The chosen match text is passed whole as the second script argument, in
                        // the slot a stored index selects.
                        lastPageArgs[ResourceBlobReader.ReadInt32(0x187C)] = lastPage;
                        Browser.Document.InvokeScript(StringResourceReader.ReadString(0xCC), lastPageArgs);
                        // UserName is rebuilt from a slice of lastPage. Substring takes that
                        // slice with a stored start and a length of lastPage.Length minus a
                        // stored amount, and the slice is placed between the same two strings
                        // used when UserName is built from
                        // MainPos.
                        this.UserName = StringResourceReader.ReadString(0x19EF) + lastPage.Substring(ResourceBlobReader.ReadInt32(0x1880), lastPage.Length - ResourceBlobReader.ReadInt32(0x1884)) + StringResourceReader.ReadString(0x1A22);
                        this.pollTimer.Enabled = ResourceBlobReader.ReadInt32(0x1888) != 0;
                        return;
                    }
                    // The wanted page is showing. A status built from a Labels entry and MainPos
                    // is reported, and then the rows are counted.
                    MainFunctions.ExportMessage(this, MainFunctions.Labels.GetString(StringResourceReader.ReadString(0x2F36)) + studentList.MainPos);
                    // TotalPages is the number of regex matches over a different text property
                    // of the body, InnerText rather than InnerHtml. It sets how many rows the
                    // loop below reads.
                    this.TotalPages = Regex.Matches(Browser.Document.Body.InnerText, StringResourceReader.ReadString(0x2F79)).Count;
                    // The start, the bound offset and the step all come from ResourceBlobReader.
                    // For example, if the start were 1, the bound offset 0 and the step 1, a
                    // TotalPages of 10 would give passes for indexes 1 to 9. Each pass reads one
                    // row and adds CurrentStudent to StudentsInfoExts.
                    for (int index = ResourceBlobReader.ReadInt32(0x188C); index < (this.TotalPages + ResourceBlobReader.ReadInt32(0x189C)); index += ResourceBlobReader.ReadInt32(0x1898))
                    {
                        // A new IndexMatcher for each pass gives the MatchesIndex delegate its own
                        // Position, so the predicate built in a pass always tests that pass's
                        // index.
                        IndexMatcher matcher = new IndexMatcher();
                        matcher.Position = index;
                        foreach (HtmlElement row in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x2FE0)).Cast<HtmlElement>().Where(matcher.MatchesIndex))
                        {
                            // Two cells of the row, picked from its Children by stored
                            // indexes, give their InnerText to FirstNameAr and
                            // IdentificationNumber.
                            CurrentStudent.FirstNameAr = row.Children[ResourceBlobReader.ReadInt32(0x1890)].InnerText;
                            CurrentStudent.IdentificationNumber = row.Children[ResourceBlobReader.ReadInt32(0x1894)].InnerText;
                            break;
                        }
                        // This runs even when no row matched MatchesIndex. In that case
                        // CurrentStudent still holds the values from the previous pass, or
                        // whatever it held before the loop on the first pass.
                        studentList.StudentsInfoExts.Add(CurrentStudent);
                    }
                    // MainPos is advanced by a stored step before the next-page test, so that test
                    // and the UserName text both use the new position.
                    studentList.MainPos += (short) ResourceBlobReader.ReadInt32(0x18A0);
                    // If the page has a link for the new MainPos, the browser is sent there and
                    // the handler returns; collection resumes on the load that follows.
                    if (Browser.Document.Body.InnerHtml.Contains(StringResourceReader.ReadString(0x198F) + studentList.MainPos))
                    {
                        object[] nextPageArgs = new object[ResourceBlobReader.ReadInt32(0x18A4)];
                        nextPageArgs[ResourceBlobReader.ReadInt32(0x18A8)] = StringResourceReader.ReadString(0x2EDC);
                        nextPageArgs[ResourceBlobReader.ReadInt32(0x18AC)] = StringResourceReader.ReadString(0x198F) + studentList.MainPos;
                        Browser.Document.InvokeScript(StringResourceReader.ReadString(0xCC), nextPageArgs);
                        this.UserName = StringResourceReader.ReadString(0x19EF) + studentList.MainPos + StringResourceReader.ReadString(0x1A22);
                        this.pollTimer.Enabled = ResourceBlobReader.ReadInt32(0x18B0) != 0;
                        return;
                    }
                    // No further page link was found. IsErrorShown and MainOver, the two flags
                    // that gate the collection stage, are assigned, and control falls through to
                    // the per-student stages in this same call.
                    this.IsErrorShown = ResourceBlobReader.ReadInt32(0x18B4) != 0;
                    studentList.MainOver = ResourceBlobReader.ReadInt32(0x18B8) != 0;
                }
                // First per-student stage. It reads StudentsInfoExts at SubPos for the status text
                // and the ID, so SubPos must index an existing entry. For later rounds, the count
                // check at the end of the handler keeps SubPos below the list size before this
                // stage runs.
                if (!this.elementClicked)
                {
                    // The status parts go into slots picked by stored indexes: a Labels entry, the
                    // current student's FirstNameAr, fixed separator strings, SubPos and the list
                    // count. They are joined by string.Concat, and the result goes to
                    // ExportMessage.
                    object[] statusParts = new object[ResourceBlobReader.ReadInt32(0x18BC)];
                    statusParts[ResourceBlobReader.ReadInt32(0x18C0)] = MainFunctions.Labels.GetString(StringResourceReader.ReadString(0x2FE5));
                    statusParts[ResourceBlobReader.ReadInt32(0x18C4)] = studentList.StudentsInfoExts[studentList.SubPos].FirstNameAr;
                    statusParts[ResourceBlobReader.ReadInt32(0x18C8)] = StringResourceReader.ReadString(0x301E);
                    statusParts[ResourceBlobReader.ReadInt32(0x18CC)] = studentList.SubPos;
                    statusParts[ResourceBlobReader.ReadInt32(0x18D0)] = StringResourceReader.ReadString(0x259);
                    // The list count here is read through StudentsInfoExts.Count, the same value
                    // the final stage compares SubPos against.
                    statusParts[ResourceBlobReader.ReadInt32(0x18D4)] = studentList.StudentsInfoExts.Count;
                    statusParts[ResourceBlobReader.ReadInt32(0x18D8)] = StringResourceReader.ReadString(0x3021);
                    MainFunctions.ExportMessage(this, string.Concat(statusParts));
                    // The student's IdentificationNumber is written into the first IsFooterRow
                    // element before the IsNoteRowB element is acted on, so the value is in place
                    // when that action runs.
                    foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x4D5)).Cast<HtmlElement>().Where(IsFooterRow))
                    {
                        element.SetAttribute(StringResourceReader.ReadString(0x1F3), studentList.StudentsInfoExts[studentList.SubPos].IdentificationNumber);
                        break;
                    }
                    foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x4D5)).Cast<HtmlElement>().Where(IsNoteRowB))
                    {
                        element.InvokeMember(StringResourceReader.ReadString(0x4E0));
                        break;
                    }
                    // The handler returns after this assignment, so the later stages work on the
                    // page that follows this action.
                    this.elementClicked = ResourceBlobReader.ReadInt32(0x18DC) != 0;
                    return;
                }
                if (!this.IsClassLoaded)
                {
                    // This lookup reads its elements by a different tag string from the other
                    // lookups, and only the first IsLinkCell element is acted on.
                    foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0xB0C)).Cast<HtmlElement>().Where(IsLinkCell))
                    {
                        element.InvokeMember(StringResourceReader.ReadString(0x4E0));
                        break;
                    }
                    // The handler returns, so the IsRoomsLoaded stage is checked on the load
                    // produced by this action.
                    this.IsClassLoaded = ResourceBlobReader.ReadInt32(0x18E0) != 0;
                    return;
                }
                if (!this.IsRoomsLoaded)
                {
                    // If the document text contains this marker, the first IsLinkCellB element is
                    // acted on and the handler returns. Otherwise the stage takes no page action:
                    // IsRoomsLoaded, IsPaused and IsLoginPending are assigned, SubPos is advanced,
                    // and control falls through to the IsPaused stage in the same call.
                    if (Browser.Document.Body.InnerHtml.Contains(StringResourceReader.ReadString(0xE72)))
                    {
                        foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x4D5)).Cast<HtmlElement>().Where(IsLinkCellB))
                        {
                            element.InvokeMember(StringResourceReader.ReadString(0x4E0));
                            break;
                        }
                        this.IsRoomsLoaded = ResourceBlobReader.ReadInt32(0x18E4) != 0;
                        return;
                    }
                    this.IsRoomsLoaded = ResourceBlobReader.ReadInt32(0x18E8) != 0;
                    this.IsPaused = ResourceBlobReader.ReadInt32(0x18EC) != 0;
                    this.IsLoginPending = ResourceBlobReader.ReadInt32(0x18F0) != 0;
                    // This is one of two places that change SubPos for each student. The final
                    // stage adds another stored step before it compares SubPos with the list
                    // count.
                    studentList.SubPos += (short) ResourceBlobReader.ReadInt32(0x18F4);
                }
                // Fills the form for CurrentStudent in one pass, with no return. Default values
                // are written first, then the Ar name fields are read back from the page, then the
                // fields written from those names.
                if (!this.IsPaused)
                {
                    // CurrentStudent is replaced by a new StudentsInfoExt before any field is
                    // read from the page, so name fields skipped below keep that new object's
                    // defaults.
                    CurrentStudent = new MainFunctions.StudentsInfoExt();
                    foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x4D5)).Cast<HtmlElement>().Where(IsImageCell))
                    {
                        // A default is written only when the element's current value under
                        // the key string is null or empty; any other value is left as it
                        // is. The four guarded defaults that follow use the same rule.
                        if (!string.IsNullOrEmpty(element.GetAttribute(StringResourceReader.ReadString(0x1F3))))
                        {
                            break;
                        }
                        element.SetAttribute(StringResourceReader.ReadString(0x1F3), StringResourceReader.ReadString(0x3024));
                        break;
                    }
                    // Each of the next four defaults depends on a marker string being in the
                    // document text, so a field is touched only on pages that contain its marker.
                    // IsLinkCellC and IsLinkCellE get one default string, and IsLinkCellD and
                    // IsImageCellB get another.
                    if (Browser.Document.Body.InnerHtml.Contains(StringResourceReader.ReadString(0x3039)))
                    {
                        foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x4D5)).Cast<HtmlElement>().Where(IsLinkCellC))
                        {
                            if (!string.IsNullOrEmpty(element.GetAttribute(StringResourceReader.ReadString(0x1F3))))
                            {
                                break;
                            }
                            element.SetAttribute(StringResourceReader.ReadString(0x1F3), StringResourceReader.ReadString(0x311F));
                            break;
                        }
                    }
                    if (Browser.Document.Body.InnerHtml.Contains(StringResourceReader.ReadString(0x3134)))
                    {
                        foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x4D5)).Cast<HtmlElement>().Where(IsLinkCellD))
                        {
                            if (!string.IsNullOrEmpty(element.GetAttribute(StringResourceReader.ReadString(0x1F3))))
                            {
                                break;
                            }
                            element.SetAttribute(StringResourceReader.ReadString(0x1F3), StringResourceReader.ReadString(0x31FC));
                            break;
                        }
                    }
                    if (Browser.Document.Body.InnerHtml.Contains(StringResourceReader.ReadString(0x3211)))
                    {
                        foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x4D5)).Cast<HtmlElement>().Where(IsLinkCellE))
                        {
                            if (!string.IsNullOrEmpty(element.GetAttribute(StringResourceReader.ReadString(0x1F3))))
                            {
                                break;
                            }
                            element.SetAttribute(StringResourceReader.ReadString(0x1F3), StringResourceReader.ReadString(0x311F));
                            break;
                        }
                    }
                    if (Browser.Document.Body.InnerHtml.Contains(StringResourceReader.ReadString(0xEBF)))
                    {
                        foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x4D5)).Cast<HtmlElement>().Where(IsImageCellB))
                        {
                            if (!string.IsNullOrEmpty(element.GetAttribute(StringResourceReader.ReadString(0x1F3))))
                            {
                                break;
                            }
                            element.SetAttribute(StringResourceReader.ReadString(0x1F3), StringResourceReader.ReadString(0x31FC));
                            break;
                        }
                    }
                    // From here the test is the reverse of the defaults above. An element whose
                    // value is null or empty is skipped. Any other value is read, trimmed,
                    // passed through SharedHolder047, and stored in the matching Ar field of
                    // CurrentStudent. This lookup fills FirstNameAr.
                    foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x4D5)).Cast<HtmlElement>().Where(IsDividerCell))
                    {
                        if (string.IsNullOrEmpty(element.GetAttribute(StringResourceReader.ReadString(0x1F3))))
                        {
                            break;
                        }
                        CurrentStudent.FirstNameAr = element.GetAttribute(StringResourceReader.ReadString(0x1F3)).Trim();
                        CurrentStudent.FirstNameAr = SharedHolder047.Call(CurrentStudent.FirstNameAr);
                        break;
                    }
                    // Same read-and-clean rule as above, filling FatherNameAr from the first
                    // IsDividerCellB element.
                    foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x4D5)).Cast<HtmlElement>().Where(IsDividerCellB))
                    {
                        if (string.IsNullOrEmpty(element.GetAttribute(StringResourceReader.ReadString(0x1F3))))
                        {
                            break;
                        }
                        CurrentStudent.FatherNameAr = element.GetAttribute(StringResourceReader.ReadString(0x1F3)).Trim();
                        CurrentStudent.FatherNameAr = SharedHolder047.Call(CurrentStudent.FatherNameAr);
                        break;
                    }
                    // Same rule again, filling GrandfatherNameAr from the first IsDividerCellC
                    // element.
                    foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x4D5)).Cast<HtmlElement>().Where(IsDividerCellC))
                    {
                        if (string.IsNullOrEmpty(element.GetAttribute(StringResourceReader.ReadString(0x1F3))))
                        {
                            break;
                        }
                        CurrentStudent.GrandfatherNameAr = element.GetAttribute(StringResourceReader.ReadString(0x1F3)).Trim();
                        CurrentStudent.GrandfatherNameAr = SharedHolder047.Call(CurrentStudent.GrandfatherNameAr);
                        break;
                    }
                    // Same rule, filling LastNameAr from the first MatchTagKey13 element.
                    foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x4D5)).Cast<HtmlElement>().Where(MatchTagKey13))
                    {
                        if (string.IsNullOrEmpty(element.GetAttribute(StringResourceReader.ReadString(0x1F3))))
                        {
                            break;
                        }
                        CurrentStudent.LastNameAr = element.GetAttribute(StringResourceReader.ReadString(0x1F3)).Trim();
                        CurrentStudent.LastNameAr = SharedHolder047.Call(CurrentStudent.LastNameAr);
                        break;
                    }
                    // A name is written to its target field only when it is not null or empty;
                    // otherwise the target is left untouched. The other three names below are
                    // guarded the same way.
                    if (!string.IsNullOrEmpty(CurrentStudent.FirstNameAr))
                    {
                        foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x4D5)).Cast<HtmlElement>().Where(MatchTagKey14))
                        {
                            // Write rule for each target field. With TranslateAll set, the
                            // field is always overwritten. Otherwise it is written when
                            // its current value is null or empty, or when CountRegex
                            // matches that value through IsMatch. Any other existing
                            // value is kept.
                            if (studentList.TranslateAll)
                            {
                                // The value comes from the Headers entry for the name when Headers
                                // contains the name as a key. Only otherwise is Translate called,
                                // with the name and two fixed strings. This same choice repeats in
                                // every branch and for every name field.
                                element.SetAttribute(StringResourceReader.ReadString(0x1F3), Headers.ContainsKey(CurrentStudent.FirstNameAr) ? Headers[CurrentStudent.FirstNameAr] : Translate(CurrentStudent.FirstNameAr, StringResourceReader.ReadString(0x3301), StringResourceReader.ReadString(0x3306)));
                                break;
                            }
                            if (string.IsNullOrEmpty(element.GetAttribute(StringResourceReader.ReadString(0x1F3))))
                            {
                                element.SetAttribute(StringResourceReader.ReadString(0x1F3), Headers.ContainsKey(CurrentStudent.FirstNameAr) ? Headers[CurrentStudent.FirstNameAr] : Translate(CurrentStudent.FirstNameAr, StringResourceReader.ReadString(0x3301), StringResourceReader.ReadString(0x3306)));
                                break;
                            }
                            // When the current value is neither null or empty nor
                            // matched by CountRegex, the loop breaks with no write, so
                            // that value stays in the page.
                            if (!CountRegex.IsMatch(element.GetAttribute(StringResourceReader.ReadString(0x1F3))))
                            {
                                break;
                            }
                            element.SetAttribute(StringResourceReader.ReadString(0x1F3), Headers.ContainsKey(CurrentStudent.FirstNameAr) ? Headers[CurrentStudent.FirstNameAr] : Translate(CurrentStudent.FirstNameAr, StringResourceReader.ReadString(0x3301), StringResourceReader.ReadString(0x3306)));
                            break;
                        }
                    }
                    // FatherNameAr goes to the first MatchTagKey15 element, under the same
                    // write rule and value choice as FirstNameAr.
                    if (!string.IsNullOrEmpty(CurrentStudent.FatherNameAr))
                    {
                        foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x4D5)).Cast<HtmlElement>().Where(MatchTagKey15))
                        {
                            if (studentList.TranslateAll)
                            {
                                element.SetAttribute(StringResourceReader.ReadString(0x1F3), Headers.ContainsKey(CurrentStudent.FatherNameAr) ? Headers[CurrentStudent.FatherNameAr] : Translate(CurrentStudent.FatherNameAr, StringResourceReader.ReadString(0x3301), StringResourceReader.ReadString(0x3306)));
                                break;
                            }
                            if (string.IsNullOrEmpty(element.GetAttribute(StringResourceReader.ReadString(0x1F3))))
                            {
                                element.SetAttribute(StringResourceReader.ReadString(0x1F3), Headers.ContainsKey(CurrentStudent.FatherNameAr) ? Headers[CurrentStudent.FatherNameAr] : Translate(CurrentStudent.FatherNameAr, StringResourceReader.ReadString(0x3301), StringResourceReader.ReadString(0x3306)));
                                break;
                            }
                            if (!CountRegex.IsMatch(element.GetAttribute(StringResourceReader.ReadString(0x1F3))))
                            {
                                break;
                            }
                            element.SetAttribute(StringResourceReader.ReadString(0x1F3), Headers.ContainsKey(CurrentStudent.FatherNameAr) ? Headers[CurrentStudent.FatherNameAr] : Translate(CurrentStudent.FatherNameAr, StringResourceReader.ReadString(0x3301), StringResourceReader.ReadString(0x3306)));
                            break;
                        }
                    }
                    // GrandfatherNameAr goes to the first MatchTagKey16 element, under the
                    // same write rule and value choice.
                    if (!string.IsNullOrEmpty(CurrentStudent.GrandfatherNameAr))
                    {
                        foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x4D5)).Cast<HtmlElement>().Where(MatchTagKey16))
                        {
                            if (studentList.TranslateAll)
                            {
                                element.SetAttribute(StringResourceReader.ReadString(0x1F3), Headers.ContainsKey(CurrentStudent.GrandfatherNameAr) ? Headers[CurrentStudent.GrandfatherNameAr] : Translate(CurrentStudent.GrandfatherNameAr, StringResourceReader.ReadString(0x3301), StringResourceReader.ReadString(0x3306)));
                                break;
                            }
                            if (string.IsNullOrEmpty(element.GetAttribute(StringResourceReader.ReadString(0x1F3))))
                            {
                                element.SetAttribute(StringResourceReader.ReadString(0x1F3), Headers.ContainsKey(CurrentStudent.GrandfatherNameAr) ? Headers[CurrentStudent.GrandfatherNameAr] : Translate(CurrentStudent.GrandfatherNameAr, StringResourceReader.ReadString(0x3301), StringResourceReader.ReadString(0x3306)));
                                break;
                            }
                            if (!CountRegex.IsMatch(element.GetAttribute(StringResourceReader.ReadString(0x1F3))))
                            {
                                break;
                            }
                            element.SetAttribute(StringResourceReader.ReadString(0x1F3), Headers.ContainsKey(CurrentStudent.GrandfatherNameAr) ? Headers[CurrentStudent.GrandfatherNameAr] : Translate(CurrentStudent.GrandfatherNameAr, StringResourceReader.ReadString(0x3301), StringResourceReader.ReadString(0x3306)));
                            break;
                        }
                    }
                    // LastNameAr goes to the first MatchTagKey17 element, under the same
                    // write rule and value choice.
                    if (!string.IsNullOrEmpty(CurrentStudent.LastNameAr))
                    {
                        foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x4D5)).Cast<HtmlElement>().Where(MatchTagKey17))
                        {
                            if (studentList.TranslateAll)
                            {
                                element.SetAttribute(StringResourceReader.ReadString(0x1F3), Headers.ContainsKey(CurrentStudent.LastNameAr) ? Headers[CurrentStudent.LastNameAr] : Translate(CurrentStudent.LastNameAr, StringResourceReader.ReadString(0x3301), StringResourceReader.ReadString(0x3306)));
                                break;
                            }
                            if (string.IsNullOrEmpty(element.GetAttribute(StringResourceReader.ReadString(0x1F3))))
                            {
                                element.SetAttribute(StringResourceReader.ReadString(0x1F3), Headers.ContainsKey(CurrentStudent.LastNameAr) ? Headers[CurrentStudent.LastNameAr] : Translate(CurrentStudent.LastNameAr, StringResourceReader.ReadString(0x3301), StringResourceReader.ReadString(0x3306)));
                                break;
                            }
                            if (!CountRegex.IsMatch(element.GetAttribute(StringResourceReader.ReadString(0x1F3))))
                            {
                                break;
                            }
                            element.SetAttribute(StringResourceReader.ReadString(0x1F3), Headers.ContainsKey(CurrentStudent.LastNameAr) ? Headers[CurrentStudent.LastNameAr] : Translate(CurrentStudent.LastNameAr, StringResourceReader.ReadString(0x3301), StringResourceReader.ReadString(0x3306)));
                            break;
                        }
                    }
                    // The fill stage's gate is reassigned only after every default and name write
                    // above has run.
                    this.IsPaused = ResourceBlobReader.ReadInt32(0x18F8) != 0;
                }
                // The three remaining stages form an else-if chain, so only one of them runs per
                // load: the chain picks the first whose flag is unset. Each stage acts on its
                // first matching element and assigns its own flag.
                if (!this.IsLoginPending)
                {
                    foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x4D5)).Cast<HtmlElement>().Where(MatchesStatusText))
                    {
                        element.InvokeMember(StringResourceReader.ReadString(0x4E0));
                        break;
                    }
                    // There is no return after this stage, but nothing follows the chain, so the
                    // handler ends here and the next stage waits for the next load.
                    this.IsLoginPending = ResourceBlobReader.ReadInt32(0x18FC) != 0;
                }
                else if (!this.IsResultsLoaded)
                {
                    foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x4D5)).Cast<HtmlElement>().Where(MatchesRemarksText))
                    {
                        element.InvokeMember(StringResourceReader.ReadString(0x4E0));
                        break;
                    }
                    // Assigned after the MatchesRemarksText action; the IsScopeLoaded stage is
                    // next in the chain.
                    this.IsResultsLoaded = ResourceBlobReader.ReadInt32(0x1900) != 0;
                }
                else if (!this.IsScopeLoaded)
                {
                    foreach (HtmlElement element in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(0x4D5)).Cast<HtmlElement>().Where(MatchesElementCheck47))
                    {
                        element.InvokeMember(StringResourceReader.ReadString(0x4E0));
                        break;
                    }
                    // Assigned after the MatchesElementCheck47 action. The final branch then runs
                    // on a later call, once all three chain flags hold.
                    this.IsScopeLoaded = ResourceBlobReader.ReadInt32(0x1904) != 0;
                }
                else
                {
                    // Reached only once IsLoginPending, IsResultsLoaded and IsScopeLoaded are all
                    // set. SubPos is advanced by a stored step and compared with the
                    // StudentsInfoExts count. For example, with 3 entries, a SubPos of 2 passes
                    // the test and starts another round, while a SubPos of 3 fails it and ends the
                    // run.
                    studentList.SubPos += (short) ResourceBlobReader.ReadInt32(0x1908);
                    if (studentList.SubPos < studentList.StudentsInfoExts.Count)
                    {
                        // The seven per-student flags are reassigned before completionCallback is
                        // invoked, so whatever the callback triggers sees the new flag values.
                        this.IsResultsLoaded = ResourceBlobReader.ReadInt32(0x190C) != 0;
                        this.IsLoginPending = ResourceBlobReader.ReadInt32(0x1910) != 0;
                        this.IsPaused = ResourceBlobReader.ReadInt32(0x1914) != 0;
                        this.IsRoomsLoaded = ResourceBlobReader.ReadInt32(0x1918) != 0;
                        this.elementClicked = ResourceBlobReader.ReadInt32(0x191C) != 0;
                        this.IsClassLoaded = ResourceBlobReader.ReadInt32(0x1920) != 0;
                        this.IsScopeLoaded = ResourceBlobReader.ReadInt32(0x1924) != 0;
                        // completionCallback is invoked directly, with this instance as the
                        // sender and null in place of the event arguments; no script call or
                        // element action is made here.
                        this.completionCallback(this, null);
                    }
                    else
                    {
                        // Every student has been processed. ExportMessage reports a fixed
                        // string, and HasError is assigned with no further page action.
                        MainFunctions.ExportMessage(this, StringResourceReader.ReadString(0x4EB));
                        this.HasError = ResourceBlobReader.ReadInt32(0x1928) != 0;
                    }
                }
            }
        }
    }
}
