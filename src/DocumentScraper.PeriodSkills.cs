/*
 * Advances a page-driving state machine by one stage each time the embedded browser finishes
 * loading a document. Each stage is guarded by a boolean flag on the scraper. A stage finds the
 * first element that passes a cached predicate, then reads that element's children or sets its
 * value, invokes a page script, reassigns its flag and returns, so the next load resumes at the
 * following stage. Scopes, classes, rooms, items and skills build up in DataSnapshot and are
 * indexed by the byte positions ClassPos, RoomPos, ItemPos and PeriodPos. When only a position
 * moves, the handler calls completionCallback directly instead of waiting for a page load. Periods
 * are the innermost step, then items, then rooms, then classes.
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
        /// The flags are tested in a fixed order, so the first unfinished stage is the one that
        /// runs. Reordering these blocks reorders the page actions. Three stages do not return:
        /// scope gathering, the results stage when no item gets selected, and skill reading. Each
        /// of these continues to the later checks in the same call.
        /// </summary>
        private void OnPeriodSkillsPageLoaded(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // A missing document or document body ends the call. An error type goes to
            // ExportErrors and HasError is reassigned before any stage flag is looked at.
            if (this.Browser.Document == null || this.Browser.Document.Body == null)
            {
                MainFunctions.ExportErrors(this, (MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(5104));
                this.HasError = ResourceBlobReader.ReadInt32(5108) != 0;
                return;
            }
            // First page stage. It posts a progress message, then invokes the shared script name
            // with an argument array whose length and slot indexes come from ResourceBlobReader.
            if (!this.IsSkillsLoaded)
            {
                MainFunctions.ExportMessage(this, StringResourceReader.ReadString(159));
                // Every stage in this handler calls the same script name. The stages differ only
                // in the strings placed in the argument array.
                string scriptName = StringResourceReader.ReadString(204);
                object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(5112)];
                scriptArgs[ResourceBlobReader.ReadInt32(5116)] = StringResourceReader.ReadString(229);
                scriptArgs[ResourceBlobReader.ReadInt32(5120)] = StringResourceReader.ReadString(5942);
                this.Browser.Document.InvokeScript(scriptName, scriptArgs);
                this.IsSkillsLoaded = ResourceBlobReader.ReadInt32(5124) != 0;
                return;
            }
            // Same pattern as the skills stage, but the second argument slot is an empty string
            // and no progress message is posted.
            if (!this.IsSubmitted)
            {
                string scriptName = StringResourceReader.ReadString(204);
                object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(5128)];
                scriptArgs[ResourceBlobReader.ReadInt32(5132)] = StringResourceReader.ReadString(6939);
                scriptArgs[ResourceBlobReader.ReadInt32(5136)] = string.Empty;
                this.Browser.Document.InvokeScript(scriptName, scriptArgs);
                this.IsSubmitted = ResourceBlobReader.ReadInt32(5140) != 0;
                return;
            }
            // Scopes are collected only while the Scopes list is empty, so they are read at most
            // once per DataSnapshot. The flag is reassigned even when no element matched.
            if (!this.IsCancelled)
            {
                if (this.DataSnapshot.Scopes.Count == 0)
                {
                    HtmlElementCollection elements = this.Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                    // The predicate delegate is created on first use and cached, so later loads
                    // reuse the same instance. The same caching is done for each stage's matcher
                    // below.
                    if (ScopeRowAltFilter == null)
                    {
                        ScopeRowAltFilter = IsScopeRowAlt;
                    }
                    // Only the first matching element is used: the loop body ends with break, so
                    // the scopes are read from one element even when several match.
                    foreach (HtmlElement scopeElement in elements.Cast<HtmlElement>().Where(ScopeRowAltFilter))
                    {
                        // The start index and step both come from ResourceBlobReader. Each
                        // child position in that range yields one scope name and value, which
                        // are written into the shared Scope field before it is appended.
                        for (int i = ResourceBlobReader.ReadInt32(5144); i < scopeElement.Children.Count; i += ResourceBlobReader.ReadInt32(5148))
                        {
                            this.Scope.SkillsScopeName = scopeElement.Children[i].InnerText;
                            this.Scope.SkillsScopeValue = scopeElement.Children[i].GetAttribute(StringResourceReader.ReadString(499));
                            this.DataSnapshot.Scopes.Add(this.Scope);
                        }
                        if (ScopeValue3 == null)
                        {
                            ScopeValue3 = GetScopeCode;
                        }
                        // The list is replaced by a new list ordered by GetScopeCode. OrderBy
                        // is a stable sort, so scopes with equal codes keep the order in which
                        // they were read.
                        this.DataSnapshot.Scopes = this.DataSnapshot.Scopes.OrderBy(ScopeValue3).ToList();
                        break;
                    }
                    // This block has no return, so the same call continues into the class selector
                    // stage.
                    this.IsCancelled = ResourceBlobReader.ReadInt32(5152) != 0;
                }
            }
            // Class selector stage. It selects the class at ClassPos and runs the next page
            // script.
            if (!this.IsItemsLoaded)
            {
                HtmlElementCollection elements = this.Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                if (NameCellAltFilter == null)
                {
                    NameCellAltFilter = IsNameCellAlt;
                }
                foreach (HtmlElement classElement in elements.Cast<HtmlElement>().Where(NameCellAltFilter))
                {
                    // The class list is built only for the first class and only while it is
                    // empty. Later visits to this stage reuse the stored list and just select
                    // the entry at ClassPos.
                    if (this.DataSnapshot.ClassPos == 0)
                    {
                        if (this.DataSnapshot.Ditailses.Count == 0)
                        {
                            for (int j = ResourceBlobReader.ReadInt32(5156); j < classElement.Children.Count; j += ResourceBlobReader.ReadInt32(5160))
                            {
                                // Each child gets a fresh ClassDitails from its constructor.
                                // It is also stored in ClassDetails before being added, so
                                // that field always holds the last class read.
                                MainFunctions.ClassDitails ditails = new MainFunctions.ClassDitails();
                                ditails.ClassName = classElement.Children[j].InnerText;
                                ditails.ClassValue = classElement.Children[j].GetAttribute(StringResourceReader.ReadString(499));
                                this.ClassDetails = ditails;
                                this.DataSnapshot.Ditailses.Add(this.ClassDetails);
                            }
                        }
                    }
                    // Writes the stored ClassValue of the current class into the matched
                    // element's attribute named by string 499, then runs the script.
                    classElement.SetAttribute(StringResourceReader.ReadString(499), this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].ClassValue);
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(5164)];
                    scriptArgs[ResourceBlobReader.ReadInt32(5168)] = StringResourceReader.ReadString(5286);
                    scriptArgs[ResourceBlobReader.ReadInt32(5172)] = string.Empty;
                    this.Browser.Document.InvokeScript(scriptName, scriptArgs);
                    break;
                }
                // The progress message is built from the current class name and is posted even
                // when no element matched, so a class list left empty stops the run with
                // no_class_available.
                if (this.DataSnapshot.Ditailses.Count == 0)
                {
                    MainFunctions.ExportErrors(this, MainFunctions.ErrorsTypes.no_class_available);
                    this.HasError = true;
                    return;
                }
                MainFunctions.ExportMessage(this, StringResourceReader.ReadString(11538) + this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].ClassName);
                this.IsItemsLoaded = ResourceBlobReader.ReadInt32(5176) != 0;
                return;
            }
            // Room lookup stage. It finds the child whose text equals the Sections entry for the
            // current class name and selects that child's value.
            if (!this.IsRoomsLoaded)
            {
                HtmlElementCollection elements = this.Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                if (ValueCellAltFilter == null)
                {
                    ValueCellAltFilter = IsValueCellAlt;
                }
                foreach (HtmlElement sectionElement in elements.Cast<HtmlElement>().Where(ValueCellAltFilter))
                {
                    // If the element has no more children than a stored threshold, an error
                    // type is reported and the run stops here. The return inside the
                    // foreach still disposes its enumerator.
                    if (sectionElement.Children.Count <= ResourceBlobReader.ReadInt32(5180))
                    {
                        MainFunctions.ExportErrors(this, (MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(5184));
                        this.HasError = ResourceBlobReader.ReadInt32(5188) != 0;
                        return;
                    }
                    // Linear search from a stored start index. For example, with five children
                    // and no match, k ends at 5, which equals the child count and triggers the
                    // not-found error below.
                    int k = ResourceBlobReader.ReadInt32(5192);
                    while (k < sectionElement.Children.Count)
                    {
                        if (sectionElement.Children[k].InnerText == this.DataSnapshot.Sections[this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].ClassName])
                        {
                            break;
                        }
                        k += ResourceBlobReader.ReadInt32(5196);
                    }
                    // When k equals the child count, the loop ran to the end without a break,
                    // so no child matched the section name.
                    if (sectionElement.Children.Count == k)
                    {
                        MainFunctions.ExportErrors(this, (MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(5200));
                        this.HasError = ResourceBlobReader.ReadInt32(5204) != 0;
                        return;
                    }
                    // Copies the matched child's attribute value onto the parent element, so
                    // the matched option becomes the element's value.
                    sectionElement.SetAttribute(StringResourceReader.ReadString(499), sectionElement.Children[k].GetAttribute(StringResourceReader.ReadString(499)));
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(5208)];
                    scriptArgs[ResourceBlobReader.ReadInt32(5212)] = StringResourceReader.ReadString(5383);
                    scriptArgs[ResourceBlobReader.ReadInt32(5216)] = string.Empty;
                    this.Browser.Document.InvokeScript(scriptName, scriptArgs);
                    break;
                }
                this.IsRoomsLoaded = ResourceBlobReader.ReadInt32(5220) != 0;
                return;
            }
            // Room selector stage. It builds the room list for the current class if needed, skips
            // classes that have no rooms, and otherwise selects the room at RoomPos.
            if (!this.IsClassLoaded)
            {
                HtmlElementCollection elements = this.Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                if (TotalCellAltFilter == null)
                {
                    TotalCellAltFilter = IsTotalCellAlt;
                }
                foreach (HtmlElement roomElement in elements.Cast<HtmlElement>().Where(TotalCellAltFilter))
                {
                    // Rooms are read only on the first room of a class and only while that
                    // class's RoomsInfos is empty. Each class keeps its own room list.
                    if (this.DataSnapshot.RoomPos == 0)
                    {
                        if (this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].RoomsInfos.Count == 0)
                        {
                            for (int l = ResourceBlobReader.ReadInt32(5224); l < roomElement.Children.Count; l += ResourceBlobReader.ReadInt32(5228))
                            {
                                this.Rooms = new MainFunctions.RoomsInfo();
                                this.Rooms.RoomName = roomElement.Children[l].InnerText;
                                this.Rooms.RoomValue = roomElement.Children[l].GetAttribute(StringResourceReader.ReadString(499));
                                this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].RoomsInfos.Add(this.Rooms);
                            }
                        }
                    }
                    // An empty room list at this point means the page offered no rooms for
                    // this class, so the class is skipped instead of selecting a room.
                    if (this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].RoomsInfos.Count == 0)
                    {
                        // When another class can follow, ClassPos advances and the room and
                        // item positions are reassigned from stored values. The stage flags
                        // are reset so the class, room and room selector stages run again for
                        // the next class.
                        if (this.DataSnapshot.ClassPos < this.DataSnapshot.Ditailses.Count - ResourceBlobReader.ReadInt32(5232))
                        {
                            // The sum is cast back to byte. In an unchecked context, 255 plus
                            // 1 becomes 0, so more than 256 classes would wrap the position.
                            this.DataSnapshot.ClassPos = (byte)(this.DataSnapshot.ClassPos + ResourceBlobReader.ReadInt32(5236));
                            this.DataSnapshot.RoomPos = (byte)ResourceBlobReader.ReadInt32(5240);
                            this.DataSnapshot.ItemPos = (byte)ResourceBlobReader.ReadInt32(5244);
                            this.IsItemsLoaded = ResourceBlobReader.ReadInt32(5248) != 0;
                            this.IsRoomsLoaded = ResourceBlobReader.ReadInt32(5252) != 0;
                            this.IsClassLoaded = ResourceBlobReader.ReadInt32(5256) != 0;
                            this.completionCallback(this, null);
                            return;
                        }
                        // The last class has no rooms, so all remaining stage flags are
                        // reassigned and completionCallback is invoked to finish the walk.
                        this.IsClassLoaded = ResourceBlobReader.ReadInt32(5260) != 0;
                        this.IsResultsLoaded = ResourceBlobReader.ReadInt32(5264) != 0;
                        this.IsScopeLoaded = ResourceBlobReader.ReadInt32(5268) != 0;
                        this.IsRetrying = ResourceBlobReader.ReadInt32(5272) != 0;
                        this.IsTimedOut = ResourceBlobReader.ReadInt32(5276) != 0;
                        this.IsPaused = ResourceBlobReader.ReadInt32(5280) != 0;
                        this.IsLoginPending = ResourceBlobReader.ReadInt32(5284) != 0;
                        this.completionCallback(this, null);
                        return;
                    }
                    // Selects the room at RoomPos by writing its RoomValue into the element's
                    // attribute, then runs the room script.
                    roomElement.SetAttribute(StringResourceReader.ReadString(499), this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].RoomsInfos[this.DataSnapshot.RoomPos].RoomValue);
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(5288)];
                    scriptArgs[ResourceBlobReader.ReadInt32(5292)] = StringResourceReader.ReadString(11269);
                    scriptArgs[ResourceBlobReader.ReadInt32(5296)] = string.Empty;
                    this.Browser.Document.InvokeScript(scriptName, scriptArgs);
                    break;
                }
                this.IsClassLoaded = ResourceBlobReader.ReadInt32(5300) != 0;
                return;
            }
            // Item stage. itemSelected records whether an item was selected and a script was run
            // during this call, which decides whether the call returns or falls through to the
            // period stages.
            if (!this.IsResultsLoaded)
            {
                bool itemSelected = (byte)ResourceBlobReader.ReadInt32(5304) != 0;
                HtmlElementCollection elements = this.Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                if (CountCellAltFilter == null)
                {
                    CountCellAltFilter = IsCountCellAlt;
                }
                // Unlike the other stages, this one loops over every matching element. It
                // breaks after the first element on which an item gets selected.
                foreach (HtmlElement itemElement in elements.Cast<HtmlElement>().Where(CountCellAltFilter))
                {
                    // elementClicked makes sure the current room's items are appended only
                    // once. It is reassigned below, when every item of a room has been
                    // handled.
                    if (!this.elementClicked)
                    {
                        for (int m = ResourceBlobReader.ReadInt32(5308); m < itemElement.Children.Count; m += ResourceBlobReader.ReadInt32(5312))
                        {
                            this.Items = new MainFunctions.ItemsInfo();
                            this.Items.ItemName = itemElement.Children[m].InnerText;
                            this.Items.ItemValue = itemElement.Children[m].GetAttribute(StringResourceReader.ReadString(499));
                            // Each item is tagged with the current room's RoomValue. Items
                            // from all rooms of a class are appended to the same Items list,
                            // so ItemPos indexes into this combined list.
                            this.Items.RoomValue = this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].RoomsInfos[this.DataSnapshot.RoomPos].RoomValue;
                            this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].Items.Add(this.Items);
                        }
                        this.elementClicked = ResourceBlobReader.ReadInt32(5316) != 0;
                    }
                    try
                    {
                        MainFunctions.ClassDitails currentClass = this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos];
                        MainFunctions.ItemsInfo currentItem = this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].Items[this.DataSnapshot.ItemPos];
                        // Equals compares the current class with the item's value to decide
                        // whether this item is selected now. When it returns false, the
                        // item's value is written to the element and the script runs.
                        if (!currentClass.Equals(currentItem.ItemValue))
                        {
                            itemElement.SetAttribute(StringResourceReader.ReadString(499), this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].Items[this.DataSnapshot.ItemPos].ItemValue);
                            string scriptName = StringResourceReader.ReadString(204);
                            object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(5320)];
                            scriptArgs[ResourceBlobReader.ReadInt32(5324)] = StringResourceReader.ReadString(7026);
                            scriptArgs[ResourceBlobReader.ReadInt32(5328)] = string.Empty;
                            this.Browser.Document.InvokeScript(scriptName, scriptArgs);
                            itemSelected = (byte)ResourceBlobReader.ReadInt32(5332) != 0;
                            break;
                        }
                    }
                    catch
                    {
                        // An exception from any lookup or selection above, including an
                        // ItemPos or RoomPos past the end of its list, is swallowed. It sets
                        // itemSelected from a stored value and the loop moves on to the next
                        // matching element.
                        itemSelected = (byte)ResourceBlobReader.ReadInt32(5336) != 0;
                    }
                }
                // When an item was selected, a progress message with the class and item names is
                // posted and the call ends to wait for the next load.
                if (itemSelected)
                {
                    MainFunctions.ExportMessage(this, StringResourceReader.ReadString(11538) + this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].ClassName + StringResourceReader.ReadString(11579) + this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].Items[this.DataSnapshot.ItemPos].ItemName);
                    this.IsResultsLoaded = ResourceBlobReader.ReadInt32(5340) != 0;
                    return;
                }
                // No item was selected, so the period stages are armed, PeriodPos is reassigned,
                // and execution falls through to the period check in the same call.
                this.IsScopeLoaded = ResourceBlobReader.ReadInt32(5344) != 0;
                this.IsLoginPending = ResourceBlobReader.ReadInt32(5348) != 0;
                this.DataSnapshot.PeriodPos = (byte)ResourceBlobReader.ReadInt32(5352);
            }
            // Period stage. It writes a value derived from PeriodPos into the matched element and
            // runs the period script.
            if (!this.IsScopeLoaded)
            {
                HtmlElementCollection elements = this.Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                if (PeriodCellFilter == null)
                {
                    PeriodCellFilter = IsPeriodCell;
                }
                foreach (HtmlElement periodElement in elements.Cast<HtmlElement>().Where(PeriodCellFilter))
                {
                    string attributeName = StringResourceReader.ReadString(499);
                    // PeriodPos is promoted to int before the stored offset is added. The sum
                    // is formatted by ToString with the invariant culture, which produces the
                    // value that is written.
                    int period = this.DataSnapshot.PeriodPos + ResourceBlobReader.ReadInt32(5356);
                    periodElement.SetAttribute(attributeName, period.ToString(CultureInfo.InvariantCulture));
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(5360)];
                    scriptArgs[ResourceBlobReader.ReadInt32(5364)] = StringResourceReader.ReadString(7093);
                    scriptArgs[ResourceBlobReader.ReadInt32(5368)] = string.Empty;
                    this.Browser.Document.InvokeScript(scriptName, scriptArgs);
                    break;
                }
                this.IsScopeLoaded = ResourceBlobReader.ReadInt32(5372) != 0;
                return;
            }
            // Skill reading stage. Every child of the first matching element becomes one skill
            // entry for the current item and period.
            if (!this.IsLoginPending)
            {
                HtmlElementCollection elements = this.Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                if (LevelCellFilter == null)
                {
                    LevelCellFilter = IsLevelCell;
                }
                foreach (HtmlElement levelElement in elements.Cast<HtmlElement>().Where(LevelCellFilter))
                {
                    for (int n = ResourceBlobReader.ReadInt32(5376); n < levelElement.Children.Count; n += ResourceBlobReader.ReadInt32(5380))
                    {
                        // The shared Skills field is reused for every child. Clearing
                        // SkillName first keeps a name from the previous child from carrying
                        // over when ParseSkill leaves it untouched.
                        this.Skills.SkillName = string.Empty;
                        // Each skill is stamped with the current PeriodPos, so entries from
                        // different periods of the same item stay distinguishable.
                        this.Skills.Period = this.DataSnapshot.PeriodPos;
                        ParseSkill(levelElement.Children[n].InnerText, ref this.Skills);
                        this.Skills.Require = ProtectedSingleton141.Invoke(levelElement.Children[n].InnerText).Contains(StringResourceReader.ReadString(11607));
                        this.Skills.SkillValue = levelElement.Children[n].GetAttribute(StringResourceReader.ReadString(499));
                        MainFunctions.ItemsInfo itemInfo = this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].Items[this.DataSnapshot.ItemPos];
                        // The item at ItemPos is fetched into a local, and AddSkill adds the
                        // filled Skills to the Skills list that the local shares with it.
                        itemInfo.AddSkill(this.Skills);
                    }
                    break;
                }
                this.IsLoginPending = ResourceBlobReader.ReadInt32(5384) != 0;
            }
            // Position advancement starts here. Periods are the innermost step: while PeriodPos is
            // below the stored limit, the period and skill stages are re-armed, PeriodPos grows
            // and completionCallback is invoked.
            if (this.DataSnapshot.PeriodPos < ResourceBlobReader.ReadInt32(5388))
            {
                this.IsLoginPending = ResourceBlobReader.ReadInt32(5392) != 0;
                this.IsScopeLoaded = ResourceBlobReader.ReadInt32(5396) != 0;
                this.DataSnapshot.PeriodPos = (byte)(this.DataSnapshot.PeriodPos + ResourceBlobReader.ReadInt32(5400));
                this.completionCallback(this, null);
                return;
            }
            // All periods of the item are done, so the results flag is reassigned and PeriodPos is
            // reset before moving on to the next item.
            this.IsResultsLoaded = ResourceBlobReader.ReadInt32(5404) != 0;
            this.DataSnapshot.PeriodPos = (byte)ResourceBlobReader.ReadInt32(5408);
            // When items remain past ItemPos in the class's combined list, ItemPos advances and
            // the period and skill stages are re-armed. The room and class positions stay
            // unchanged.
            if (this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].Items.Count - ResourceBlobReader.ReadInt32(5412) > this.DataSnapshot.ItemPos)
            {
                this.IsLoginPending = ResourceBlobReader.ReadInt32(5416) != 0;
                this.IsScopeLoaded = ResourceBlobReader.ReadInt32(5420) != 0;
                this.DataSnapshot.ItemPos = (byte)(this.DataSnapshot.ItemPos + ResourceBlobReader.ReadInt32(5424));
                this.completionCallback(this, null);
                return;
            }
            // Reassigning elementClicked lets the next room's items be appended the next time the
            // item stage runs.
            this.elementClicked = ResourceBlobReader.ReadInt32(5428) != 0;
            // When rooms remain, RoomPos advances and the room selector stage is re-armed. ItemPos
            // is not reset: the next room's items are appended to the same list, so ItemPos
            // continues into the newly added entries.
            if (this.DataSnapshot.RoomPos < this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].RoomsInfos.Count - ResourceBlobReader.ReadInt32(5432))
            {
                this.IsClassLoaded = ResourceBlobReader.ReadInt32(5436) != 0;
                this.IsLoginPending = ResourceBlobReader.ReadInt32(5440) != 0;
                this.IsScopeLoaded = ResourceBlobReader.ReadInt32(5444) != 0;
                this.DataSnapshot.RoomPos = (byte)(this.DataSnapshot.RoomPos + ResourceBlobReader.ReadInt32(5448));
                this.completionCallback(this, null);
                return;
            }
            // When classes remain, ClassPos advances, the room and item positions are reassigned,
            // and every per-class stage is re-armed. This matches the no-rooms skip above.
            if (this.DataSnapshot.ClassPos < this.DataSnapshot.Ditailses.Count - ResourceBlobReader.ReadInt32(5452))
            {
                this.IsLoginPending = ResourceBlobReader.ReadInt32(5456) != 0;
                this.IsScopeLoaded = ResourceBlobReader.ReadInt32(5460) != 0;
                this.DataSnapshot.ClassPos = (byte)(this.DataSnapshot.ClassPos + ResourceBlobReader.ReadInt32(5464));
                this.DataSnapshot.RoomPos = (byte)ResourceBlobReader.ReadInt32(5468);
                this.DataSnapshot.ItemPos = (byte)ResourceBlobReader.ReadInt32(5472);
                this.IsItemsLoaded = ResourceBlobReader.ReadInt32(5476) != 0;
                this.IsRoomsLoaded = ResourceBlobReader.ReadInt32(5480) != 0;
                this.IsClassLoaded = ResourceBlobReader.ReadInt32(5484) != 0;
                this.completionCallback(this, null);
                return;
            }
            // With every position exhausted, the call returns quietly when IsLoginPending is
            // false. Otherwise it continues to the final message.
            if (!this.IsLoginPending)
            {
                return;
            }
            // Posts the closing progress message and reassigns HasError. completionCallback is not
            // invoked, so the walk stops here.
            MainFunctions.ExportMessage(this, StringResourceReader.ReadString(11628));
            this.HasError = ResourceBlobReader.ReadInt32(5488) != 0;
        }
    }
}
