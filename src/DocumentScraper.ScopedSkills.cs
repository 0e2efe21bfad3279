/*
 * Runs one step of a multi-page selection walk each time the embedded browser finishes loading a
 * document. A chain of boolean flags records which steps are done, and each event runs the first
 * unfinished one. A step that writes a drop-down value and invokes a page script returns, so the
 * next load resumes at the step after it. The positions in DataSnapshot (ClassPos, RoomPos,
 * ItemPos, PeriodPos, ScopePos) work as nested counters, with scope innermost and class outermost.
 * The tail of the handler advances them and clears flags so that earlier steps run again, while
 * skills read from the page accumulate on the current item.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Functions;

namespace App.Automation
{
    public sealed partial class DocumentScraper : IDisposable
    {
        /// <summary>
        /// Has the shape of a WebBrowser.DocumentCompleted handler, but sender and e are never
        /// read, so all progress comes from the instance flags and DataSnapshot rather than from
        /// the event itself.
        /// </summary>
        private void OnScopedSkillsPageLoaded(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Stops before any step when there is no loaded document, or the document has no body.
            // It reports not_valued_link and sets HasError.
            if (Browser.Document == null || Browser.Document.Body == null)
            {
                MainFunctions.ExportErrors(this, MainFunctions.ErrorsTypes.not_valued_link);
                HasError = true;
                return;
            }

            // First step: reports a start message and invokes the page script with two fixed
            // arguments. The flag is never cleared in this handler, so this runs only once.
            if (!IsSkillsLoaded)
            {
                MainFunctions.ExportMessage(this, StringResourceReader.ReadString(159));

                Browser.Document.InvokeScript(StringResourceReader.ReadString(204), new object[] { StringResourceReader.ReadString(229), StringResourceReader.ReadString(5942) });

                IsSkillsLoaded = true;
                return;
            }

            // Second one-time step: invokes the page script with a single argument and an empty
            // string, then waits for the next load.
            if (!IsSubmitted)
            {
                Browser.Document.InvokeScript(StringResourceReader.ReadString(204), new object[] { StringResourceReader.ReadString(6939), string.Empty });

                IsSubmitted = true;
                return;
            }

            // Scopes are read only while DataSnapshot.Scopes is empty, and IsCancelled is set
            // afterward. Because there is no return, the same event continues into the item step.
            if (!IsCancelled)
            {
                if (DataSnapshot.Scopes.Count == 0)
                {
                    HtmlElementCollection scopesCollection = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));

                    // Only the first cell accepted by IsScopeCell is used, since the loop breaks
                    // after it. The collected scopes are sorted by GetScopeIndex once all its
                    // options are added.
                    foreach (HtmlElement scopeElement in scopesCollection.Cast<HtmlElement>().Where(IsScopeCell))
                    {
                        // Children are walked from a start index with a fixed stride, both read
                        // from ResourceBlobReader. The same start-and-stride pattern is used for
                        // every option list below.
                        for (int a = ResourceBlobReader.ReadInt32(5532); a < scopeElement.Children.Count; a += ResourceBlobReader.ReadInt32(5536))
                        {
                            Scope.SkillsScopeName = scopeElement.Children[a].InnerText;
                            Scope.SkillsScopeValue = scopeElement.Children[a].GetAttribute(StringResourceReader.ReadString(499));

                            DataSnapshot.Scopes.Add(Scope);
                        }
                        DataSnapshot.Scopes = DataSnapshot.Scopes.OrderBy(GetScopeIndex).ToList();
                        break;
                    }

                    IsCancelled = true;
                }
            }

            // Item step: fills the class list from the page if needed, then selects the class at
            // ClassPos by writing its value into the cell and invoking the page script.
            if (!IsItemsLoaded)
            {
                HtmlElementCollection classesCollection = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));

                foreach (HtmlElement classElement in classesCollection.Cast<HtmlElement>().Where(IsNameCellB))
                {
                    // The class list is built only when ClassPos is 0 and the list is still empty,
                    // so later classes reuse the list read on the first pass.
                    if (DataSnapshot.ClassPos == 0)
                    {
                        if (DataSnapshot.Ditailses.Count == 0)
                        {
                            for (int a = ResourceBlobReader.ReadInt32(5544); a < classElement.Children.Count; a += ResourceBlobReader.ReadInt32(5548))
                            {
                                MainFunctions.ClassDitails ditails = new MainFunctions.ClassDitails();
                                ditails.ClassName = classElement.Children[a].InnerText;

                                ditails.ClassValue = classElement.Children[a].GetAttribute(StringResourceReader.ReadString(499));

                                this.ClassDetails = ditails;

                                DataSnapshot.Ditailses.Add(ClassDetails);
                            }
                        }
                    }

                    classElement.SetAttribute(StringResourceReader.ReadString(499),
                        DataSnapshot.Ditailses[DataSnapshot.ClassPos].ClassValue);

                    Browser.Document.InvokeScript(StringResourceReader.ReadString(204), new object[] { StringResourceReader.ReadString(5286), string.Empty });
                    break;
                }
                // Reports progress with the current class name. This runs even when no cell
                // matched, in which case no script was invoked before the flag is set, and a class
                // list left empty stops the run with no_class_available.
                if (DataSnapshot.Ditailses.Count == 0)
                {
                    MainFunctions.ExportErrors(this, MainFunctions.ErrorsTypes.no_class_available);
                    HasError = true;
                    return;
                }
                MainFunctions.ExportMessage(this, StringResourceReader.ReadString(11538) + DataSnapshot.Ditailses[DataSnapshot.ClassPos].ClassName);
                IsItemsLoaded = true;
                return;
            }

            if (!IsRoomsLoaded)
            {
                HtmlElementCollection sectionsCollection = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));

                // Section step: looks up the section text stored in DataSnapshot.Sections under
                // the current class name, finds the option with that text and selects its value.
                foreach (HtmlElement sectionElement in sectionsCollection.Cast<HtmlElement>().Where(IsValueCellB))
                {
                    // A list with no more children than the blob-defined minimum is treated as
                    // having no class to pick, and the walk stops with an error.
                    if (sectionElement.Children.Count <= ResourceBlobReader.ReadInt32(5568))
                    {
                        MainFunctions.ExportErrors(this, MainFunctions.ErrorsTypes.no_class_available);
                        HasError = true;
                        return;
                    }

                    int a = ResourceBlobReader.ReadInt32(5580);
                    while (a < sectionElement.Children.Count)
                    {
                        if (sectionElement.Children[a].InnerText == DataSnapshot.Sections[DataSnapshot.Ditailses[DataSnapshot.ClassPos].ClassName])
                            break;

                        a += ResourceBlobReader.ReadInt32(5584);
                    }

                    // When the search finishes without a match, a equals the child count and the
                    // same no_class_available error is raised.
                    if (sectionElement.Children.Count == a)
                    {
                        MainFunctions.ExportErrors(this, MainFunctions.ErrorsTypes.no_class_available);
                        HasError = true;
                        return;
                    }

                    sectionElement.SetAttribute(StringResourceReader.ReadString(499),
                        sectionElement.Children[a].GetAttribute(StringResourceReader.ReadString(499)));

                    Browser.Document.InvokeScript(StringResourceReader.ReadString(204), new object[] { StringResourceReader.ReadString(5383), string.Empty });
                    break;
                }

                IsRoomsLoaded = true;
                return;
            }

            // Room step: reads the room options into the current class only on its first room and
            // only when it has none yet. It then selects the room at RoomPos.
            if (!IsClassLoaded)
            {
                HtmlElementCollection roomsCollection = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));

                foreach (HtmlElement roomElement in roomsCollection.Cast<HtmlElement>().Where(IsTotalCellB))
                {
                    if (DataSnapshot.RoomPos == 0)
                    {
                        if (DataSnapshot.Ditailses[DataSnapshot.ClassPos].RoomsInfos.Count == 0)
                        {
                            for (int a = ResourceBlobReader.ReadInt32(5612); a < roomElement.Children.Count; a += ResourceBlobReader.ReadInt32(5616))
                            {
                                Rooms = new MainFunctions.RoomsInfo();
                                Rooms.RoomName = roomElement.Children[a].InnerText;

                                Rooms.RoomValue = roomElement.Children[a].GetAttribute(StringResourceReader.ReadString(499));

                                DataSnapshot.Ditailses[DataSnapshot.ClassPos].RoomsInfos.Add(Rooms);
                            }
                        }
                    }

                    // A class with no rooms is skipped. If a later class exists, positions move to
                    // it and the three class-level flags are cleared. On the last class, the later
                    // flags are set from blob values instead. Either way the handler calls
                    // completionCallback with this and null and returns.
                    if (DataSnapshot.Ditailses[DataSnapshot.ClassPos].RoomsInfos.Count == 0)
                    {
                        if (DataSnapshot.ClassPos < DataSnapshot.Ditailses.Count - 1)
                        {
                            DataSnapshot.ClassPos += 1;
                            DataSnapshot.RoomPos = 0;
                            DataSnapshot.ItemPos = 0;

                            IsItemsLoaded = false;
                            IsRoomsLoaded = false;
                            IsClassLoaded = false;

                            completionCallback(this, null);
                            return;
                        }

                        IsClassLoaded = ResourceBlobReader.ReadInt32(5648) != 0;
                        IsResultsLoaded = ResourceBlobReader.ReadInt32(5652) != 0;
                        IsScopeLoaded = ResourceBlobReader.ReadInt32(5656) != 0;
                        IsRetrying = ResourceBlobReader.ReadInt32(5660) != 0;
                        IsTimedOut = ResourceBlobReader.ReadInt32(5664) != 0;
                        IsPaused = ResourceBlobReader.ReadInt32(5668) != 0;
                        IsLoginPending = ResourceBlobReader.ReadInt32(5672) != 0;

                        completionCallback(this, null);
                        return;
                    }

                    roomElement.SetAttribute(StringResourceReader.ReadString(499),
                        DataSnapshot.Ditailses[DataSnapshot.ClassPos].RoomsInfos[DataSnapshot.RoomPos].RoomValue);

                    Browser.Document.InvokeScript(StringResourceReader.ReadString(204), new object[] { StringResourceReader.ReadString(11269), string.Empty });
                    break;
                }

                IsClassLoaded = true;
                return;
            }

            // Results step: builds the current room's item list once, guarded by elementClicked,
            // and tags each item with that room's value before selecting the item at ItemPos.
            if (!IsResultsLoaded)
            {
                bool itemSelected = false;
                HtmlElementCollection itemsCollection = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));

                foreach (HtmlElement itemElement in itemsCollection.Cast<HtmlElement>().Where(IsCountCellB))
                {
                    if (!elementClicked)
                    {
                        for (int a = ResourceBlobReader.ReadInt32(5696); a < itemElement.Children.Count; a += ResourceBlobReader.ReadInt32(5700))
                        {
                            Items = new MainFunctions.ItemsInfo();
                            Items.ItemName = itemElement.Children[a].InnerText;

                            Items.ItemValue = itemElement.Children[a].GetAttribute(StringResourceReader.ReadString(499));

                            Items.RoomValue = DataSnapshot.Ditailses[DataSnapshot.ClassPos].RoomsInfos[DataSnapshot.RoomPos].RoomValue;

                            DataSnapshot.Ditailses[DataSnapshot.ClassPos].Items.Add(Items);
                        }
                        elementClicked = true;
                    }

                    // A class with no item to select stops the run with NoData, as an empty
                    // subject list does.
                    if (DataSnapshot.Ditailses[DataSnapshot.ClassPos].Items.Count == 0)
                    {
                        MainFunctions.ExportErrors(this, MainFunctions.ErrorsTypes.NoData);
                        HasError = true;
                        return;
                    }

                    MainFunctions.ClassDitails currentClass = DataSnapshot.Ditailses[DataSnapshot.ClassPos];
                    MainFunctions.ItemsInfo currentItem = DataSnapshot.Ditailses[DataSnapshot.ClassPos].Items[DataSnapshot.ItemPos];

                    if (!currentClass.Equals(currentItem.ItemValue))
                    {
                        itemElement.SetAttribute(StringResourceReader.ReadString(499), DataSnapshot.Ditailses[DataSnapshot.ClassPos].Items[DataSnapshot.ItemPos].ItemValue);

                        Browser.Document.InvokeScript(StringResourceReader.ReadString(204), new object[] { StringResourceReader.ReadString(7026), string.Empty });

                        itemSelected = true;
                        break;
                    }
                }

                // When an item was selected, the step ends here, and the next load continues with
                // the period step.
                if (itemSelected)
                {
                    MainFunctions.ExportMessage(this, StringResourceReader.ReadString(11538) + DataSnapshot.Ditailses[DataSnapshot.ClassPos].ClassName
                        + StringResourceReader.ReadString(11579) + DataSnapshot.Ditailses[DataSnapshot.ClassPos].Items[DataSnapshot.ItemPos].ItemName);

                    IsResultsLoaded = true;
                    return;
                }

                // If no cell matched, the step falls through without returning. The downstream
                // flags are cleared and PeriodPos is reset, so the period step runs in this same
                // event while IsResultsLoaded stays false.
                IsScopeLoaded = false;
                IsLoginPending = false;
                IsRetrying = false;
                IsTimedOut = false;
                IsPaused = false;
                DataSnapshot.PeriodPos = 0;
            }

            if (!IsScopeLoaded)
            {
                HtmlElementCollection periodsCollection = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));

                foreach (HtmlElement periodElement in periodsCollection.Cast<HtmlElement>().Where(IsPeriodCellB))
                {
                    // The value written is PeriodPos plus a blob offset, formatted with the
                    // invariant culture so the text does not depend on machine settings. For
                    // example, PeriodPos 2 with offset k writes the decimal text of 2 + k.
                    int period = DataSnapshot.PeriodPos + ResourceBlobReader.ReadInt32(5752);
                    periodElement.SetAttribute(StringResourceReader.ReadString(499), period.ToString(CultureInfo.InvariantCulture));

                    Browser.Document.InvokeScript(StringResourceReader.ReadString(204), new object[] { StringResourceReader.ReadString(7093), string.Empty });
                    break;
                }

                IsScopeLoaded = true;
                return;
            }

            if (!IsRetrying)
            {
                // LogLines is rebuilt on every pass from the scope list's option values, so
                // ScopePos always indexes the list as it stood on this page. The list is then set
                // to a fixed value and the page script is run.
                LogLines.Clear();
                HtmlElementCollection scopesCollection = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));

                foreach (HtmlElement scopeElement in scopesCollection.Cast<HtmlElement>().Where(IsScopeCellB))
                {
                    for (int a = ResourceBlobReader.ReadInt32(5772); a < scopeElement.Children.Count; a += ResourceBlobReader.ReadInt32(5776))
                    {
                        LogLines.Add(scopeElement.Children[a].GetAttribute(StringResourceReader.ReadString(499)));
                    }

                    scopeElement.SetAttribute(StringResourceReader.ReadString(499), StringResourceReader.ReadString(11600));

                    Browser.Document.InvokeScript(StringResourceReader.ReadString(204), new object[] { StringResourceReader.ReadString(5383), string.Empty });
                    break;
                }

                IsRetrying = true;
                return;
            }

            if (!IsTimedOut)
            {
                HtmlElementCollection levelsCollection = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));

                foreach (HtmlElement levelElement in levelsCollection.Cast<HtmlElement>().Where(IsLevelCellB))
                {
                    // PageIndex becomes the level list's child count minus a blob constant. There
                    // is no return, so the scope selection below runs in the same event.
                    PageIndex = levelElement.Children.Count - ResourceBlobReader.ReadInt32(5796);
                    break;
                }

                IsTimedOut = true;
            }

            if (!IsPaused)
            {
                HtmlElementCollection scopesCollection = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));

                foreach (HtmlElement scopeElement in scopesCollection.Cast<HtmlElement>().Where(IsScopeCellC))
                {
                    // Selects the scope at ScopePos from LogLines, then waits for the reload
                    // before the skill step.
                    scopeElement.SetAttribute(StringResourceReader.ReadString(499), LogLines[DataSnapshot.ScopePos]);

                    Browser.Document.InvokeScript(StringResourceReader.ReadString(204), new object[] { StringResourceReader.ReadString(5383), string.Empty });
                    break;
                }

                IsPaused = true;
                return;
            }

            if (!IsLoginPending)
            {
                HtmlElementCollection skillsCollection = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));

                // Skill step: each option becomes a skill on the current item. Each skill gets the
                // current period, the scope value from LogLines, a Require flag set when the
                // option's HTML contains a marker string, and the fields ParseSkill fills from its
                // text.
                foreach (HtmlElement levelElement in skillsCollection.Cast<HtmlElement>().Where(IsLevelCellC))
                {
                    for (int a = ResourceBlobReader.ReadInt32(5820); a < levelElement.Children.Count; a += ResourceBlobReader.ReadInt32(5824))
                    {
                        // SkillName is cleared before ParseSkill, so a name from the previous
                        // option stays cleared if parsing does not set it.
                        Skills.SkillName = string.Empty;
                        Skills.Period = DataSnapshot.PeriodPos;
                        ParseSkill(levelElement.Children[a].InnerText, ref Skills);
                        Skills.Require = levelElement.Children[a].OuterHtml.Contains(StringResourceReader.ReadString(11607));
                        Skills.SkillValue = levelElement.Children[a].GetAttribute(StringResourceReader.ReadString(499));
                        Skills.SkillsScopeValue = LogLines[DataSnapshot.ScopePos];

                        MainFunctions.ItemsInfo currentItem = DataSnapshot.Ditailses[DataSnapshot.ClassPos].Items[DataSnapshot.ItemPos];
                        currentItem.AddSkill(Skills);
                    }
                    break;
                }

                IsLoginPending = true;
            }

            MainFunctions.ItemsInfo itemInfo = DataSnapshot.Ditailses[DataSnapshot.ClassPos].Items[DataSnapshot.ItemPos];

            // Counts the item's skills that MatchesCurrentPeriodAlt accepts. This count decides
            // whether further scopes must be tried.
            int periodSkillCount = itemInfo.Skills.Where(MatchesCurrentPeriodAlt).Count();

            // Further scopes are tried only while ScopePos is not the last index and the count is
            // zero or differs from PageIndex. For example, with three scopes, a count of 4 and
            // PageIndex 4, the remaining scopes are skipped. With a count of 2, ScopePos becomes 1
            // and that scope is selected next.
            if (DataSnapshot.ScopePos != LogLines.Count - 1)
            {
                if (periodSkillCount != PageIndex || periodSkillCount == 0)
                {
                    DataSnapshot.ScopePos += 1;

                    IsPaused = false;
                    IsLoginPending = false;

                    completionCallback(this, null);
                    return;
                }
            }

            // The scope loop is finished, so the scope-level flags and ScopePos are cleared.
            // IsResultsLoaded stays set, so the next period keeps the same item.
            IsPaused = false;
            IsLoginPending = false;
            IsTimedOut = false;
            IsScopeLoaded = false;
            IsRetrying = false;
            DataSnapshot.ScopePos = 0;

            // Periods run from 0 up to and including the blob bound, because the increment happens
            // only while PeriodPos is below it.
            if (DataSnapshot.PeriodPos < ResourceBlobReader.ReadInt32(5872))
            {
                DataSnapshot.PeriodPos += 1;

                completionCallback(this, null);
                return;
            }

            // Periods are exhausted, so IsResultsLoaded is cleared to make the next pass select a
            // new item. ItemPos then advances if the current class has more items.
            IsResultsLoaded = false;
            DataSnapshot.PeriodPos = 0;

            if (DataSnapshot.Ditailses[DataSnapshot.ClassPos].Items.Count - 1 > DataSnapshot.ItemPos)
            {
                DataSnapshot.ItemPos += 1;

                completionCallback(this, null);
                return;
            }

            // All items are done for this room. elementClicked is cleared so the next room's items
            // are read. Clearing IsClassLoaded makes the room step select the next room.
            elementClicked = false;

            if (DataSnapshot.RoomPos < DataSnapshot.Ditailses[DataSnapshot.ClassPos].RoomsInfos.Count - 1)
            {
                IsClassLoaded = false;
                IsLoginPending = false;
                IsScopeLoaded = false;

                DataSnapshot.ItemPos = 0;
                DataSnapshot.RoomPos += 1;

                completionCallback(this, null);
                return;
            }

            // This was the class's last room, so the walk moves to the next class with room and
            // item positions at 0. The item, section and room flags are cleared so those steps run
            // again.
            if (DataSnapshot.ClassPos < DataSnapshot.Ditailses.Count - 1)
            {
                DataSnapshot.ClassPos += 1;
                DataSnapshot.RoomPos = 0;
                DataSnapshot.ItemPos = 0;

                IsItemsLoaded = false;
                IsRoomsLoaded = false;
                IsClassLoaded = false;

                completionCallback(this, null);
                return;
            }

            // Every class is done. IsLoginPending is set from a blob value. If it is nonzero, a
            // final message is reported through ExportMessage and HasError is set; otherwise the
            // handler returns without either.
            IsLoginPending = ResourceBlobReader.ReadInt32(5952) != 0;
            if (!IsLoginPending)
                return;

            MainFunctions.ExportMessage(this, StringResourceReader.ReadString(11628));
            HasError = true;
        }
    }
}
