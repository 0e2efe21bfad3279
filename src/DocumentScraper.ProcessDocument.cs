/*
 * Runs a step-by-step state machine over the embedded browser: each DocumentCompleted call to
 * ProcessDocument walks a fixed chain of boolean stage flags, does the work of the first stage not
 * yet done (usually setting an element's attribute and invoking a page script), then returns to
 * wait for the next page load. Lists of classes, rooms, items and scopes are read from page
 * elements into DataSnapshot. The byte cursors ClassPos, RoomPos, ItemPos, PeriodPos and ScopePos
 * choose which entry the current pass works on. When a loop must advance without a new page load,
 * the method resets some flags and calls itself directly. Counts, indexes and strings come from
 * ResourceBlobReader and StringResourceReader rather than literals, and failures are reported
 * through ExportErrors together with an assignment to HasError.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Functions;

namespace App.Automation
{
    public sealed partial class DocumentScraper : IDisposable
    {
        /// <summary>
        /// Stages run in this order: skills, submit, scopes, items, rooms, class, results, period,
        /// scope list, page count, scope header, skill collection. Most branches end with a return,
        /// so one page load normally drives exactly one script call. Neither sender nor e is read
        /// anywhere in the body, which is why the recursive calls can pass this and null.
        /// </summary>
        private void ProcessDocument(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Shared by every loop below. After the room search, its final value also records
            // whether a match was found.
            int index;

            // Without a document body, no later stage can query elements. An error code and a
            // HasError value, both read from the blob, are reported, and the method stops here.
            if (Browser.Document == null || Browser.Document.Body == null)
            {
                MainFunctions.ExportErrors(this, (MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(4380));
                HasError = ResourceBlobReader.ReadInt32(4384) != 0;
                return;
            }

            // Invokes the script whose name is string 204, passing two arguments. The method then
            // assigns the stored flag value and returns, so this stage never runs into the next
            // one on the same load.
            if (!IsSkillsLoaded)
            {
                MainFunctions.ExportMessage(this, StringResourceReader.ReadString(159));
                // The array length and the slot positions all come from ResourceBlobReader. Every
                // later script call in this method builds its arguments the same way.
                object[] arguments = new object[ResourceBlobReader.ReadInt32(4388)];
                arguments[ResourceBlobReader.ReadInt32(4392)] = StringResourceReader.ReadString(229);
                arguments[ResourceBlobReader.ReadInt32(4396)] = StringResourceReader.ReadString(5942);
                Browser.Document.InvokeScript(StringResourceReader.ReadString(204), arguments);

                IsSkillsLoaded = ResourceBlobReader.ReadInt32(4400) != 0;
                return;
            }

            // Has the same shape as the skills stage, except that the second argument slot is left
            // as an empty string.
            if (!IsSubmitted)
            {
                object[] arguments = new object[ResourceBlobReader.ReadInt32(4404)];
                arguments[ResourceBlobReader.ReadInt32(4408)] = StringResourceReader.ReadString(6939);
                arguments[ResourceBlobReader.ReadInt32(4412)] = string.Empty;
                Browser.Document.InvokeScript(StringResourceReader.ReadString(204), arguments);

                IsSubmitted = ResourceBlobReader.ReadInt32(4416) != 0;
                return;
            }

            // Only fills Scopes when the list is empty. This branch has no return, so on the same
            // page load control falls through to the items stage.
            if (!IsCancelled)
            {
                if (DataSnapshot.Scopes.Count == 0)
                {
                    // Only the first element that passes IsScopeSubRow is read, because of the
                    // break after sorting.
                    foreach (HtmlElement element in Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610)).Cast<HtmlElement>().Where(IsScopeSubRow))
                    {
                        // Each child from the stored start index, stepping by the stored
                        // increment, adds its inner text and its attribute (string 499) through
                        // the shared Scope field.
                        for (index = ResourceBlobReader.ReadInt32(4420); index < element.Children.Count; index += ResourceBlobReader.ReadInt32(4424))
                        {
                            Scope.SkillsScopeName = element.Children[index].InnerText;
                            Scope.SkillsScopeValue = element.Children[index].GetAttribute(StringResourceReader.ReadString(499));
                            DataSnapshot.Scopes.Add(Scope);
                        }

                        // Sorts once, after the whole list is filled, ordering by GetScopeValue
                        // and replacing the list with a new sorted one.
                        DataSnapshot.Scopes = DataSnapshot.Scopes.OrderBy(GetScopeValue).ToList();
                        break;
                    }

                    // Runs even when Scopes was already filled, so the flag is assigned on every
                    // pass through this stage.
                    IsCancelled = ResourceBlobReader.ReadInt32(4428) != 0;
                }
            }

            // The class list is built only on the first visit, while ClassPos is 0 and Ditailses
            // is empty. Later visits for other classes reuse the stored list.
            if (!IsItemsLoaded)
            {
                foreach (HtmlElement element in Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610)).Cast<HtmlElement>().Where(IsNameCell))
                {
                    if (DataSnapshot.ClassPos == 0 && DataSnapshot.Ditailses.Count == 0)
                    {
                        for (index = ResourceBlobReader.ReadInt32(4432); index < element.Children.Count; index += ResourceBlobReader.ReadInt32(4436))
                        {
                            ClassDetails = new MainFunctions.ClassDitails
                            {
                                ClassName = element.Children[index].InnerText,
                                ClassValue = element.Children[index].GetAttribute(StringResourceReader.ReadString(499))
                            };
                            DataSnapshot.Ditailses.Add(ClassDetails);
                        }
                    }

                    // Selects the current class by writing its ClassValue into the element's
                    // attribute, then runs the script named by string 5286. The break means only
                    // the first accepted element is used.
                    element.SetAttribute(StringResourceReader.ReadString(499), DataSnapshot.Ditailses[DataSnapshot.ClassPos].ClassValue);
                    object[] arguments = new object[ResourceBlobReader.ReadInt32(4440)];
                    arguments[ResourceBlobReader.ReadInt32(4444)] = StringResourceReader.ReadString(5286);
                    arguments[ResourceBlobReader.ReadInt32(4448)] = string.Empty;
                    Browser.Document.InvokeScript(StringResourceReader.ReadString(204), arguments);
                    break;
                }

                // Without a class selector on the first visit the class list stays empty, and the
                // run stops with no_class_available.
                if (DataSnapshot.Ditailses.Count == 0)
                {
                    MainFunctions.ExportErrors(this, MainFunctions.ErrorsTypes.no_class_available);
                    HasError = true;
                    return;
                }

                // The progress text is string 11538 followed by the current class name.
                MainFunctions.ExportMessage(this, string.Concat(StringResourceReader.ReadString(11538), DataSnapshot.Ditailses[DataSnapshot.ClassPos].ClassName));
                IsItemsLoaded = ResourceBlobReader.ReadInt32(4452) != 0;
                return;
            }

            // Looks in the element for the child whose text equals the Sections entry keyed by the
            // current class name, then selects that child's value.
            if (!IsRoomsLoaded)
            {
                foreach (HtmlElement element in Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610)).Cast<HtmlElement>().Where(IsValueCell))
                {
                    // If the element has no more children than the stored threshold, there is
                    // nothing to choose. The code reports an error and sets HasError before
                    // returning.
                    if (element.Children.Count <= ResourceBlobReader.ReadInt32(4456))
                    {
                        MainFunctions.ExportErrors(this, (MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(4460));
                        HasError = ResourceBlobReader.ReadInt32(4464) != 0;
                        return;
                    }

                    // A linear search. The break leaves index on the matching child.
                    for (index = ResourceBlobReader.ReadInt32(4468); index < element.Children.Count; index += ResourceBlobReader.ReadInt32(4472))
                    {
                        if (element.Children[index].InnerText == DataSnapshot.Sections[DataSnapshot.Ditailses[DataSnapshot.ClassPos].ClassName])
                        {
                            break;
                        }
                    }

                    // An index equal to Children.Count is treated as no match, and the code
                    // reports a separate error code.
                    if (element.Children.Count == index)
                    {
                        MainFunctions.ExportErrors(this, (MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(4476));
                        HasError = ResourceBlobReader.ReadInt32(4480) != 0;
                        return;
                    }

                    // Copies the matched child's attribute value (string 499) onto the element
                    // itself, then runs script 5383.
                    element.SetAttribute(StringResourceReader.ReadString(499), element.Children[index].GetAttribute(StringResourceReader.ReadString(499)));
                    object[] arguments = new object[ResourceBlobReader.ReadInt32(4484)];
                    arguments[ResourceBlobReader.ReadInt32(4488)] = StringResourceReader.ReadString(5383);
                    arguments[ResourceBlobReader.ReadInt32(4492)] = string.Empty;
                    Browser.Document.InvokeScript(StringResourceReader.ReadString(204), arguments);
                    break;
                }

                IsRoomsLoaded = ResourceBlobReader.ReadInt32(4496) != 0;
                return;
            }

            // Room entries for a class are collected once, on the first visit, while RoomPos is 0
            // and that class's RoomsInfos is empty.
            if (!IsClassLoaded)
            {
                foreach (HtmlElement element in Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610)).Cast<HtmlElement>().Where(IsTotalCell))
                {
                    if (DataSnapshot.RoomPos == 0 && DataSnapshot.Ditailses[DataSnapshot.ClassPos].RoomsInfos.Count == 0)
                    {
                        for (index = ResourceBlobReader.ReadInt32(4500); index < element.Children.Count; index += ResourceBlobReader.ReadInt32(4504))
                        {
                            Rooms = new MainFunctions.RoomsInfo();
                            Rooms.RoomName = element.Children[index].InnerText;
                            Rooms.RoomValue = element.Children[index].GetAttribute(StringResourceReader.ReadString(499));
                            DataSnapshot.Ditailses[DataSnapshot.ClassPos].RoomsInfos.Add(Rooms);
                        }
                    }

                    // A class with no rooms cannot be processed. The code either moves on to the
                    // next class or ends the run without waiting for a page load.
                    if (DataSnapshot.Ditailses[DataSnapshot.ClassPos].RoomsInfos.Count == 0)
                    {
                        // More classes remain while ClassPos is below Ditailses.Count minus the
                        // stored offset. The cursors are reset, the three class-level flags are
                        // reassigned, and the method calls itself so the items stage runs again
                        // for the new class.
                        if (DataSnapshot.ClassPos < DataSnapshot.Ditailses.Count - ResourceBlobReader.ReadInt32(4508))
                        {
                            // The sum is cast back to byte, so the cursor holds values 0 to 255
                            // and wraps beyond that.
                            DataSnapshot.ClassPos = (byte)(DataSnapshot.ClassPos + ResourceBlobReader.ReadInt32(4512));
                            DataSnapshot.RoomPos = (byte)ResourceBlobReader.ReadInt32(4516);
                            DataSnapshot.ItemPos = (byte)ResourceBlobReader.ReadInt32(4520);
                            IsItemsLoaded = ResourceBlobReader.ReadInt32(4524) != 0;
                            IsRoomsLoaded = ResourceBlobReader.ReadInt32(4528) != 0;
                            IsClassLoaded = ResourceBlobReader.ReadInt32(4532) != 0;
                            ProcessDocument(this, null);
                            return;
                        }

                        // With no class left, the later stage flags are all reassigned from stored
                        // values, and the recursive call carries on down the chain on the current
                        // document.
                        IsClassLoaded = ResourceBlobReader.ReadInt32(4536) != 0;
                        IsResultsLoaded = ResourceBlobReader.ReadInt32(4540) != 0;
                        IsScopeLoaded = ResourceBlobReader.ReadInt32(4544) != 0;
                        IsRetrying = ResourceBlobReader.ReadInt32(4548) != 0;
                        IsTimedOut = ResourceBlobReader.ReadInt32(4552) != 0;
                        IsPaused = ResourceBlobReader.ReadInt32(4556) != 0;
                        IsLoginPending = ResourceBlobReader.ReadInt32(4560) != 0;
                        ProcessDocument(this, null);
                        return;
                    }

                    // Selects the room at RoomPos for the current class and runs script 11269.
                    MainFunctions.RoomsInfo room = DataSnapshot.Ditailses[DataSnapshot.ClassPos].RoomsInfos[DataSnapshot.RoomPos];
                    element.SetAttribute(StringResourceReader.ReadString(499), room.RoomValue);
                    object[] arguments = new object[ResourceBlobReader.ReadInt32(4564)];
                    arguments[ResourceBlobReader.ReadInt32(4568)] = StringResourceReader.ReadString(11269);
                    arguments[ResourceBlobReader.ReadInt32(4572)] = string.Empty;
                    Browser.Document.InvokeScript(StringResourceReader.ReadString(204), arguments);
                    break;
                }

                IsClassLoaded = ResourceBlobReader.ReadInt32(4576) != 0;
                return;
            }

            // Item entries are collected once per class, when ItemPos is 0 and that class's Items
            // list is empty. The item at ItemPos is then selected and script 7026 runs.
            if (!IsResultsLoaded)
            {
                foreach (HtmlElement element in Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610)).Cast<HtmlElement>().Where(IsCountCell))
                {
                    if (DataSnapshot.ItemPos == 0 && DataSnapshot.Ditailses[DataSnapshot.ClassPos].Items.Count == 0)
                    {
                        for (index = ResourceBlobReader.ReadInt32(4580); index < element.Children.Count; index += ResourceBlobReader.ReadInt32(4584))
                        {
                            Items = new MainFunctions.ItemsInfo();
                            Items.ItemName = element.Children[index].InnerText;
                            Items.ItemValue = element.Children[index].GetAttribute(StringResourceReader.ReadString(499));
                            DataSnapshot.Ditailses[DataSnapshot.ClassPos].Items.Add(Items);
                        }
                    }

                    // A class with no item to select stops the run with NoData, as an empty
                    // subject list does.
                    if (DataSnapshot.Ditailses[DataSnapshot.ClassPos].Items.Count == 0)
                    {
                        MainFunctions.ExportErrors(this, MainFunctions.ErrorsTypes.NoData);
                        HasError = true;
                        return;
                    }

                    MainFunctions.ItemsInfo item = DataSnapshot.Ditailses[DataSnapshot.ClassPos].Items[DataSnapshot.ItemPos];
                    element.SetAttribute(StringResourceReader.ReadString(499), item.ItemValue);
                    object[] arguments = new object[ResourceBlobReader.ReadInt32(4588)];
                    arguments[ResourceBlobReader.ReadInt32(4592)] = StringResourceReader.ReadString(7026);
                    arguments[ResourceBlobReader.ReadInt32(4596)] = string.Empty;
                    Browser.Document.InvokeScript(StringResourceReader.ReadString(204), arguments);
                    break;
                }

                MainFunctions.ItemsInfo currentItem = DataSnapshot.Ditailses[DataSnapshot.ClassPos].Items[DataSnapshot.ItemPos];
                // The progress message shows the class name and the item name, separated by string
                // 11579.
                MainFunctions.ExportMessage(this, string.Concat(StringResourceReader.ReadString(11538), DataSnapshot.Ditailses[DataSnapshot.ClassPos].ClassName, StringResourceReader.ReadString(11579), currentItem.ItemName));
                IsResultsLoaded = ResourceBlobReader.ReadInt32(4600) != 0;
                return;
            }

            // Writes the period number, which is PeriodPos plus a stored offset, into the row
            // chosen by IsPeriodRow. The number is formatted with the current culture.
            if (!IsScopeLoaded)
            {
                foreach (HtmlElement element in Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610)).Cast<HtmlElement>().Where(IsPeriodRow))
                {
                    int period = DataSnapshot.PeriodPos + ResourceBlobReader.ReadInt32(4604);
                    element.SetAttribute(StringResourceReader.ReadString(499), period.ToString(CultureInfo.CurrentCulture));
                    object[] arguments = new object[ResourceBlobReader.ReadInt32(4608)];
                    arguments[ResourceBlobReader.ReadInt32(4612)] = StringResourceReader.ReadString(7093);
                    arguments[ResourceBlobReader.ReadInt32(4616)] = string.Empty;
                    Browser.Document.InvokeScript(StringResourceReader.ReadString(204), arguments);
                    break;
                }

                IsScopeLoaded = ResourceBlobReader.ReadInt32(4620) != 0;
                return;
            }

            // LogLines is cleared first, so it holds only the scope values from the current page.
            // It is then filled from the attribute values of the IsScopeRow element's children.
            if (!IsRetrying)
            {
                LogLines.Clear();
                foreach (HtmlElement element in Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610)).Cast<HtmlElement>().Where(IsScopeRow))
                {
                    for (index = ResourceBlobReader.ReadInt32(4624); index < element.Children.Count; index += ResourceBlobReader.ReadInt32(4628))
                    {
                        LogLines.Add(element.Children[index].GetAttribute(StringResourceReader.ReadString(499)));
                    }

                    // After collecting the values, the element's attribute is set to stored string
                    // 11600 and script 5383 runs.
                    element.SetAttribute(StringResourceReader.ReadString(499), StringResourceReader.ReadString(11600));
                    object[] arguments = new object[ResourceBlobReader.ReadInt32(4632)];
                    arguments[ResourceBlobReader.ReadInt32(4636)] = StringResourceReader.ReadString(5383);
                    arguments[ResourceBlobReader.ReadInt32(4640)] = string.Empty;
                    Browser.Document.InvokeScript(StringResourceReader.ReadString(204), arguments);
                    break;
                }

                IsRetrying = ResourceBlobReader.ReadInt32(4644) != 0;
                return;
            }

            // PageIndex becomes the child count of the IsLevelRow element minus a stored offset.
            // This branch has no return, so control continues into the scope header stage on the
            // same load.
            if (!IsTimedOut)
            {
                foreach (HtmlElement element in Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610)).Cast<HtmlElement>().Where(IsLevelRow))
                {
                    PageIndex = element.Children.Count - ResourceBlobReader.ReadInt32(4648);
                    break;
                }

                IsTimedOut = ResourceBlobReader.ReadInt32(4652) != 0;
            }

            if (!IsPaused)
            {
                foreach (HtmlElement element in Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610)).Cast<HtmlElement>().Where(IsScopeHeaderRow))
                {
                    // Selects the scope at ScopePos from LogLines. ScopePos must therefore be a
                    // valid index into the list built in the scope-list stage.
                    element.SetAttribute(StringResourceReader.ReadString(499), LogLines[DataSnapshot.ScopePos]);
                    object[] arguments = new object[ResourceBlobReader.ReadInt32(4656)];
                    arguments[ResourceBlobReader.ReadInt32(4660)] = StringResourceReader.ReadString(5383);
                    arguments[ResourceBlobReader.ReadInt32(4664)] = string.Empty;
                    Browser.Document.InvokeScript(StringResourceReader.ReadString(204), arguments);
                    break;
                }

                IsPaused = ResourceBlobReader.ReadInt32(4668) != 0;
                return;
            }

            if (!IsLoginPending)
            {
                foreach (HtmlElement element in Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610)).Cast<HtmlElement>().Where(IsLevelHeaderRow))
                {
                    // Builds one skill entry per child through the shared Skills field. Period is
                    // set to the current PeriodPos, and ParseSkill fills fields from the child's
                    // text by ref.
                    for (index = ResourceBlobReader.ReadInt32(4672); index < element.Children.Count; index += ResourceBlobReader.ReadInt32(4676))
                    {
                        Skills.SkillName = string.Empty;
                        Skills.Period = DataSnapshot.PeriodPos;
                        ParseSkill(element.Children[index].InnerText, ref Skills);
                        // Require is set when the pattern (string 11607) matches the child's inner
                        // HTML.
                        Skills.Require = Regex.Match(element.Children[index].InnerHtml, StringResourceReader.ReadString(11607)).Success;
                        Skills.SkillValue = element.Children[index].GetAttribute(StringResourceReader.ReadString(499));
                        // Tags each skill with the scope value that was selected for this pass.
                        Skills.SkillsScopeValue = LogLines[DataSnapshot.ScopePos];

                        MainFunctions.ItemsInfo item = DataSnapshot.Ditailses[DataSnapshot.ClassPos].Items[DataSnapshot.ItemPos];
                        item.Skills.Add(Skills);
                    }

                    break;
                }

                IsLoginPending = ResourceBlobReader.ReadInt32(4680) != 0;

                MainFunctions.ItemsInfo currentItem = DataSnapshot.Ditailses[DataSnapshot.ClassPos].Items[DataSnapshot.ItemPos];
                // Counts the current item's skills that pass MatchesCurrentPeriod. This count is
                // compared with PageIndex taken from the level row.
                int countSkills = currentItem.Skills.Where(MatchesCurrentPeriod).Count();
                // Moves to the next scope when this is not the last one and the count either
                // differs from PageIndex or is zero. The header and collection flags are
                // reassigned and the method recurses.
                if (DataSnapshot.ScopePos != LogLines.Count - ResourceBlobReader.ReadInt32(4684)
                    && (countSkills != PageIndex || countSkills == 0))
                {
                    DataSnapshot.ScopePos = (byte)(DataSnapshot.ScopePos + ResourceBlobReader.ReadInt32(4688));
                    IsPaused = ResourceBlobReader.ReadInt32(4692) != 0;
                    IsLoginPending = ResourceBlobReader.ReadInt32(4696) != 0;
                    ProcessDocument(this, null);
                    return;
                }

                // The per-period stage flags are reassigned and ScopePos is reset. The next period
                // then starts from the scope header again.
                IsPaused = ResourceBlobReader.ReadInt32(4700) != 0;
                IsLoginPending = ResourceBlobReader.ReadInt32(4704) != 0;
                IsTimedOut = ResourceBlobReader.ReadInt32(4708) != 0;
                IsScopeLoaded = ResourceBlobReader.ReadInt32(4712) != 0;
                IsRetrying = ResourceBlobReader.ReadInt32(4716) != 0;
                DataSnapshot.ScopePos = (byte)ResourceBlobReader.ReadInt32(4720);
                // PeriodPos advances until it reaches the stored limit. Each step recurses so the
                // period stage runs with the new value.
                if (DataSnapshot.PeriodPos < ResourceBlobReader.ReadInt32(4724))
                {
                    DataSnapshot.PeriodPos = (byte)(DataSnapshot.PeriodPos + ResourceBlobReader.ReadInt32(4728));
                    ProcessDocument(this, null);
                    return;
                }

                // With every period done, PeriodPos is reset and IsResultsLoaded is reassigned.
                // The next item is then chosen while ItemPos is still below the item count minus
                // the stored offset.
                IsResultsLoaded = ResourceBlobReader.ReadInt32(4732) != 0;
                DataSnapshot.PeriodPos = (byte)ResourceBlobReader.ReadInt32(4736);
                if (DataSnapshot.Ditailses[DataSnapshot.ClassPos].Items.Count - ResourceBlobReader.ReadInt32(4740) > DataSnapshot.ItemPos)
                {
                    DataSnapshot.ItemPos = (byte)(DataSnapshot.ItemPos + ResourceBlobReader.ReadInt32(4744));
                    ProcessDocument(this, null);
                    return;
                }

                // After the last item, the code advances to the next class in the same way as the
                // no-rooms branch above.
                if (DataSnapshot.ClassPos < DataSnapshot.Ditailses.Count - ResourceBlobReader.ReadInt32(4748))
                {
                    DataSnapshot.ClassPos = (byte)(DataSnapshot.ClassPos + ResourceBlobReader.ReadInt32(4752));
                    DataSnapshot.RoomPos = (byte)ResourceBlobReader.ReadInt32(4756);
                    DataSnapshot.ItemPos = (byte)ResourceBlobReader.ReadInt32(4760);
                    IsItemsLoaded = ResourceBlobReader.ReadInt32(4764) != 0;
                    IsRoomsLoaded = ResourceBlobReader.ReadInt32(4768) != 0;
                    IsClassLoaded = ResourceBlobReader.ReadInt32(4772) != 0;
                    ProcessDocument(this, null);
                    return;
                }

                // Reached only when no scope, period, item or class remains to advance.
                IsLoginPending = ResourceBlobReader.ReadInt32(4776) != 0;
            }

            // The flag checked here is the one just assigned above, and it decides whether the run
            // finishes below or returns quietly.
            if (!IsLoginPending)
            {
                return;
            }

            // The final message is string 11628, followed by an assignment to HasError from a
            // stored value.
            MainFunctions.ExportMessage(this, StringResourceReader.ReadString(11628));
            HasError = ResourceBlobReader.ReadInt32(4780) != 0;
        }
    }
}
