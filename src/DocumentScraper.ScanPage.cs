/*
 * Fills in an online form one page load at a time, using a ladder of stage flags that is checked
 * in a fixed order. ScanPage handles the browser's document-completed event. On each call it runs
 * the first stage whose flag is unset: it reads option lists from the page's tables into
 * DataSnapshot, writes the stored value for the current position into a page element, starts a
 * page script, sets the flag and returns so the next page load moves on. ClassPos, RoomPos,
 * ItemPos and PeriodPos hold the nesting position across calls. Some stages advance these
 * positions and re-enter directly through ScanPage or ProcessDocument, without waiting for another
 * page load.
 */
namespace App.Automation
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using Functions;

    public sealed partial class DocumentScraper : IDisposable
    {
        /// <summary>
        /// Every pass reads the live document afresh through Browser.Document and relies on
        /// the flags from earlier passes to choose the stage, so stage flags must change only in
        /// the order used below. If a flag is cleared out of order, an already-finished stage runs
        /// again on whatever page is currently loaded.
        /// </summary>
        private void ScanPage(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // This guard runs before any stage. If the browser has no document, or the document
            // has no Body, the method reports an error through ExportErrors, assigns HasError and
            // stops, leaving every stage flag untouched.
            if (this.Browser.Document == null || this.Browser.Document.Body == null)
            {
                MainFunctions.ExportErrors(this, (MainFunctions.ErrorsTypes) ResourceBlobReader.ReadInt32(4784));
                this.HasError = ResourceBlobReader.ReadInt32(4788) != 0;
                return;
            }
            // This is the first stage. It posts a status text through ExportMessage, then passes
            // the script name (string 204) and a two-slot argument array to InvokeScript. The
            // same pattern starts the page script in every later stage.
            if (!this.IsSkillsLoaded)
            {
                MainFunctions.ExportMessage(this, StringResourceReader.ReadString(159));
                HtmlDocument document = this.Browser.Document;
                string scriptName = StringResourceReader.ReadString(204);
                // The array size and both slot indexes come from stored values, so the script
                // arguments are placed exactly where those values say.
                object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(4792)];
                scriptArgs[ResourceBlobReader.ReadInt32(4796)] = StringResourceReader.ReadString(229);
                scriptArgs[ResourceBlobReader.ReadInt32(4800)] = StringResourceReader.ReadString(5942);
                document.InvokeScript(scriptName, scriptArgs);
                // Returning straight after the script call leaves the rest of the work for the
                // next document-completed event. The flag assignment here decides whether that
                // event skips this stage.
                this.IsSkillsLoaded = ResourceBlobReader.ReadInt32(4804) != 0;
                return;
            }
            // This stage runs a second script with an empty second argument, then returns and
            // waits for the next page load.
            if (!this.IsSubmitted)
            {
                HtmlDocument document = this.Browser.Document;
                string scriptName = StringResourceReader.ReadString(204);
                object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(4808)];
                scriptArgs[ResourceBlobReader.ReadInt32(4812)] = StringResourceReader.ReadString(6939);
                scriptArgs[ResourceBlobReader.ReadInt32(4816)] = string.Empty;
                document.InvokeScript(scriptName, scriptArgs);
                this.IsSubmitted = ResourceBlobReader.ReadInt32(4820) != 0;
                return;
            }
            // Unlike the other stages, this one never returns. After it, control falls straight
            // through to the IsItemsLoaded check during the same call.
            if (!this.IsCancelled)
            {
                // Scopes are read only while the Scopes list is empty. A later pass with a filled
                // list skips the read but still assigns IsCancelled.
                if (this.DataSnapshot.Scopes.Count == 0)
                {
                    HtmlElementCollection scopeTables = this.Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                    // Only the first table element that IsScopeSubRow accepts is used, because the
                    // loop body ends with break.
                    foreach (HtmlElement scopeRow in scopeTables.Cast<HtmlElement>().Where(IsScopeSubRow))
                    {
                        int index = ResourceBlobReader.ReadInt32(4824);
                        // The loop walks the row's Children. It starts at a stored index and steps
                        // by a stored amount while the index stays below Children.Count.
                        while (index < scopeRow.Children.Count)
                        {
                            this.Scope.SkillsScopeName = scopeRow.Children[index].InnerText;
                            this.Scope.SkillsScopeValue = scopeRow.Children[index].GetAttribute(StringResourceReader.ReadString(499));
                            // The shared Scope field is refilled on every pass and then handed to
                            // Scopes.Add, so each appended entry takes the name text and the
                            // attribute named by string 499 from one child.
                            this.DataSnapshot.Scopes.Add(this.Scope);
                            index += ResourceBlobReader.ReadInt32(4828);
                        }
                        // Once the row is read, Scopes is replaced by a list ordered by
                        // GetScopeValue. Entries with equal keys keep their page order,
                        // because OrderBy is a stable sort.
                        this.DataSnapshot.Scopes = this.DataSnapshot.Scopes.OrderBy(GetScopeValue).ToList();
                        break;
                    }
                    // The flag is assigned whether or not any scope row was found, so an empty
                    // page does not cause this stage to repeat.
                    this.IsCancelled = ResourceBlobReader.ReadInt32(4832) != 0;
                }
            }
            // This stage works on the first element IsNameCell accepts. It reads the class list,
            // selects the current class on the page, runs a script and reports the class name.
            if (!this.IsItemsLoaded)
            {
                HtmlElementCollection classTables = this.Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                foreach (HtmlElement classCell in classTables.Cast<HtmlElement>().Where(IsNameCell))
                {
                    // The class list is read only on the very first class pass, when ClassPos
                    // is zero and Ditailses is empty. Later passes reuse the stored list and
                    // index it by ClassPos.
                    if ((this.DataSnapshot.ClassPos == 0) && (this.DataSnapshot.Ditailses.Count == 0))
                    {
                        int index = ResourceBlobReader.ReadInt32(4836);
                        while (index < classCell.Children.Count)
                        {
                            MainFunctions.ClassDitails details = new MainFunctions.ClassDitails();
                            details.ClassName = classCell.Children[index].InnerText;
                            details.ClassValue = classCell.Children[index].GetAttribute(StringResourceReader.ReadString(499));
                            this.ClassDetails = details;
                            this.DataSnapshot.Ditailses.Add(this.ClassDetails);
                            index += ResourceBlobReader.ReadInt32(4840);
                        }
                    }
                    // The attribute named by string 499 is written on the cell with the
                    // ClassValue of entry ClassPos, which is the same attribute the read above
                    // takes values from. ClassPos must therefore stay below the number of
                    // entries in Ditailses.
                    classCell.SetAttribute(StringResourceReader.ReadString(499), this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].ClassValue);
                    HtmlDocument document = this.Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(4844)];
                    scriptArgs[ResourceBlobReader.ReadInt32(4848)] = StringResourceReader.ReadString(5286);
                    scriptArgs[ResourceBlobReader.ReadInt32(4852)] = string.Empty;
                    document.InvokeScript(scriptName, scriptArgs);
                    break;
                }
                // The status message names the class at ClassPos. This lookup runs even when no
                // cell matched, so a class list left empty stops the run with no_class_available.
                if (this.DataSnapshot.Ditailses.Count == 0)
                {
                    MainFunctions.ExportErrors(this, MainFunctions.ErrorsTypes.no_class_available);
                    this.HasError = true;
                    return;
                }
                MainFunctions.ExportMessage(this, StringResourceReader.ReadString(11538) + this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].ClassName);
                this.IsItemsLoaded = ResourceBlobReader.ReadInt32(4856) != 0;
                return;
            }
            // This stage picks the section for the current class. It looks up the wanted text in
            // Sections by the class name, then finds the child of the first IsValueCell element
            // whose text matches it.
            if (!this.IsRoomsLoaded)
            {
                HtmlElementCollection sectionTables = this.Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                foreach (HtmlElement sectionCell in sectionTables.Cast<HtmlElement>().Where(IsValueCell))
                {
                    // If the cell has no more children than a stored minimum, this is treated as
                    // an error: it is reported through ExportErrors, HasError is assigned, and the
                    // method returns before any script runs.
                    if (sectionCell.Children.Count <= ResourceBlobReader.ReadInt32(4860))
                    {
                        MainFunctions.ExportErrors(this, (MainFunctions.ErrorsTypes) ResourceBlobReader.ReadInt32(4864));
                        this.HasError = ResourceBlobReader.ReadInt32(4868) != 0;
                        return;
                    }
                    int index = ResourceBlobReader.ReadInt32(4872);
                    // The search stops at the first child whose text equals the Sections entry. If
                    // no child matches, the loop runs off the end.
                    while (index < sectionCell.Children.Count)
                    {
                        if (sectionCell.Children[index].InnerText == this.DataSnapshot.Sections[this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].ClassName])
                        {
                            break;
                        }
                        index += ResourceBlobReader.ReadInt32(4876);
                    }
                    // An index equal to the child count means the search ran to the end
                    // without a match. That is reported as an error, and nothing is written to
                    // the page.
                    if (sectionCell.Children.Count == index)
                    {
                        MainFunctions.ExportErrors(this, (MainFunctions.ErrorsTypes) ResourceBlobReader.ReadInt32(4880));
                        this.HasError = ResourceBlobReader.ReadInt32(4884) != 0;
                        return;
                    }
                    // The value attribute of the matching child is copied onto the cell
                    // itself, so the page script receives the selected section.
                    sectionCell.SetAttribute(StringResourceReader.ReadString(499), sectionCell.Children[index].GetAttribute(StringResourceReader.ReadString(499)));
                    HtmlDocument document = this.Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(4888)];
                    scriptArgs[ResourceBlobReader.ReadInt32(4892)] = StringResourceReader.ReadString(5383);
                    scriptArgs[ResourceBlobReader.ReadInt32(4896)] = string.Empty;
                    document.InvokeScript(scriptName, scriptArgs);
                    break;
                }
                this.IsRoomsLoaded = ResourceBlobReader.ReadInt32(4900) != 0;
                return;
            }
            // This stage selects rooms for the current class. It either writes the room at RoomPos
            // and runs a script, or, when the class has no rooms, moves on to the next class or
            // ends the class loop.
            if (!this.IsClassLoaded)
            {
                HtmlElementCollection roomTables = this.Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                foreach (HtmlElement roomCell in roomTables.Cast<HtmlElement>().Where(IsTotalCell))
                {
                    // Rooms for a class are read only when RoomPos is zero and that class's
                    // RoomsInfos list is empty. Each class keeps its own room list.
                    if ((this.DataSnapshot.RoomPos == 0) && (this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].RoomsInfos.Count == 0))
                    {
                        int index = ResourceBlobReader.ReadInt32(4904);
                        while (index < roomCell.Children.Count)
                        {
                            // The shared Rooms field is set to a new RoomsInfo before each
                            // fill. It is then appended to the current class's RoomsInfos.
                            this.Rooms = new MainFunctions.RoomsInfo();
                            this.Rooms.RoomName = roomCell.Children[index].InnerText;
                            this.Rooms.RoomValue = roomCell.Children[index].GetAttribute(StringResourceReader.ReadString(499));
                            this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].RoomsInfos.Add(this.Rooms);
                            index += ResourceBlobReader.ReadInt32(4908);
                        }
                    }
                    // This branch is taken when the current class still has no rooms after the
                    // read. It skips the page write entirely, and every path through it ends
                    // with ProcessDocument and a return.
                    if (this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].RoomsInfos.Count == 0)
                    {
                        // This branch handles the last class: ClassPos is at least the
                        // Ditailses count minus a stored amount. It reassigns seven stage
                        // flags and hands control to ProcessDocument with null event
                        // arguments instead of waiting for a page load.
                        if (this.DataSnapshot.ClassPos >= (this.DataSnapshot.Ditailses.Count - ResourceBlobReader.ReadInt32(4912)))
                        {
                            this.IsClassLoaded = ResourceBlobReader.ReadInt32(4940) != 0;
                            this.IsResultsLoaded = ResourceBlobReader.ReadInt32(4944) != 0;
                            this.IsScopeLoaded = ResourceBlobReader.ReadInt32(4948) != 0;
                            this.IsRetrying = ResourceBlobReader.ReadInt32(4952) != 0;
                            this.IsTimedOut = ResourceBlobReader.ReadInt32(4956) != 0;
                            this.IsPaused = ResourceBlobReader.ReadInt32(4960) != 0;
                            this.IsLoginPending = ResourceBlobReader.ReadInt32(4964) != 0;
                            this.ProcessDocument(this, null);
                            return;
                        }
                        // For any other class, ClassPos moves forward and RoomPos and ItemPos
                        // are reset. The three class-level flags are reassigned before
                        // re-entry. The byte cast wraps silently if the sum goes past 255.
                        MainFunctions.AllData data = this.DataSnapshot;
                        data.ClassPos = (byte) (data.ClassPos + ResourceBlobReader.ReadInt32(4916));
                        this.DataSnapshot.RoomPos = (byte) ResourceBlobReader.ReadInt32(4920);
                        this.DataSnapshot.ItemPos = (byte) ResourceBlobReader.ReadInt32(4924);
                        this.IsItemsLoaded = ResourceBlobReader.ReadInt32(4928) != 0;
                        this.IsRoomsLoaded = ResourceBlobReader.ReadInt32(4932) != 0;
                        this.IsClassLoaded = ResourceBlobReader.ReadInt32(4936) != 0;
                        this.ProcessDocument(this, null);
                        return;
                    }
                    // The RoomValue at RoomPos is written onto the cell. RoomPos must
                    // therefore stay below the count of the current class's RoomsInfos.
                    roomCell.SetAttribute(StringResourceReader.ReadString(499), this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].RoomsInfos[this.DataSnapshot.RoomPos].RoomValue);
                    HtmlDocument document = this.Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(4968)];
                    scriptArgs[ResourceBlobReader.ReadInt32(4972)] = StringResourceReader.ReadString(11269);
                    scriptArgs[ResourceBlobReader.ReadInt32(4976)] = string.Empty;
                    document.InvokeScript(scriptName, scriptArgs);
                    break;
                }
                // This flag is reached only after the room write path or when no cell matched. The
                // other two paths return earlier.
                this.IsClassLoaded = ResourceBlobReader.ReadInt32(4980) != 0;
                return;
            }
            // This stage selects the current item. The item list is read once per class, the
            // ItemValue at ItemPos is written, a script runs, and the class name and item name are
            // reported together.
            if (!this.IsResultsLoaded)
            {
                HtmlElementCollection itemTables = this.Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                foreach (HtmlElement itemCell in itemTables.Cast<HtmlElement>().Where(IsCountCell))
                {
                    // The read runs only when ItemPos is zero and the current class's Items
                    // list is empty, so returning to the same class later does not add
                    // duplicate items.
                    if ((this.DataSnapshot.ItemPos == 0) && (this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].Items.Count == 0))
                    {
                        int index = ResourceBlobReader.ReadInt32(4984);
                        while (index < itemCell.Children.Count)
                        {
                            this.Items = new MainFunctions.ItemsInfo();
                            this.Items.ItemName = itemCell.Children[index].InnerText;
                            this.Items.ItemValue = itemCell.Children[index].GetAttribute(StringResourceReader.ReadString(499));
                            this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].Items.Add(this.Items);
                            index += ResourceBlobReader.ReadInt32(4988);
                        }
                    }
                    // A class with no item to select stops the run with NoData, as an empty
                    // subject list does.
                    if (this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].Items.Count == 0)
                    {
                        MainFunctions.ExportErrors(this, MainFunctions.ErrorsTypes.NoData);
                        this.HasError = true;
                        return;
                    }
                    // ItemPos indexes the current class's Items, so the write needs at least
                    // ItemPos + 1 items.
                    itemCell.SetAttribute(StringResourceReader.ReadString(499), this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].Items[this.DataSnapshot.ItemPos].ItemValue);
                    HtmlDocument document = this.Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(4992)];
                    scriptArgs[ResourceBlobReader.ReadInt32(4996)] = StringResourceReader.ReadString(7026);
                    scriptArgs[ResourceBlobReader.ReadInt32(5000)] = string.Empty;
                    document.InvokeScript(scriptName, scriptArgs);
                    break;
                }
                // The message joins fixed strings 11538 and 11579 with the class name and the item
                // name taken at ClassPos and ItemPos.
                MainFunctions.ExportMessage(this, StringResourceReader.ReadString(11538) + this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].ClassName + StringResourceReader.ReadString(11579) + this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].Items[this.DataSnapshot.ItemPos].ItemName);
                this.IsResultsLoaded = ResourceBlobReader.ReadInt32(5004) != 0;
                return;
            }
            // This stage writes the current period. The value written is a period number built
            // from PeriodPos plus a stored offset, turned into text with the invariant culture
            // rather than the user's culture.
            if (!this.IsScopeLoaded)
            {
                HtmlElementCollection periodTables = this.Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                foreach (HtmlElement periodRow in periodTables.Cast<HtmlElement>().Where(IsPeriodRowAlt))
                {
                    // The number is built in a local, so writing it to the page does not
                    // change DataSnapshot.PeriodPos.
                    int period = this.DataSnapshot.PeriodPos + ResourceBlobReader.ReadInt32(5008);
                    periodRow.SetAttribute(StringResourceReader.ReadString(499), period.ToString(CultureInfo.InvariantCulture));
                    HtmlDocument document = this.Browser.Document;
                    string scriptName = StringResourceReader.ReadString(204);
                    object[] scriptArgs = new object[ResourceBlobReader.ReadInt32(5012)];
                    scriptArgs[ResourceBlobReader.ReadInt32(5016)] = StringResourceReader.ReadString(7093);
                    scriptArgs[ResourceBlobReader.ReadInt32(5020)] = string.Empty;
                    document.InvokeScript(scriptName, scriptArgs);
                    break;
                }
                this.IsScopeLoaded = ResourceBlobReader.ReadInt32(5024) != 0;
                return;
            }
            // This is the last stage. It reads every skill in the first IsLevelRowAlt row into the
            // current item, then advances period, item or class and re-enters, or finishes.
            if (!this.IsLoginPending)
            {
                HtmlElementCollection levelTables = this.Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));
                foreach (HtmlElement levelRow in levelTables.Cast<HtmlElement>().Where(IsLevelRowAlt))
                {
                    int index = ResourceBlobReader.ReadInt32(5028);
                    // For each child, the shared Skills field is cleared of its name and
                    // stamped with the current PeriodPos. ParseSkill then fills it from the
                    // child text, and Require and SkillValue are taken from the child's
                    // attributes.
                    while (index < levelRow.Children.Count)
                    {
                        this.Skills.SkillName = string.Empty;
                        this.Skills.Period = this.DataSnapshot.PeriodPos;
                        ParseSkill(levelRow.Children[index].InnerText, ref this.Skills);
                        // Require is true when the text ProtectedSingleton141 derives from
                        // the child's InnerText contains string 11607.
                        this.Skills.Require = ProtectedSingleton141.Invoke(levelRow.Children[index].InnerText).Contains(StringResourceReader.ReadString(11607));
                        this.Skills.SkillValue = levelRow.Children[index].GetAttribute(StringResourceReader.ReadString(499));
                        MainFunctions.ItemsInfo item = this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].Items[this.DataSnapshot.ItemPos];
                        // The item is fetched into a local copy, and AddSkill adds the filled
                        // Skills to the Skills list that the copy shares with the stored item.
                        item.AddSkill(this.Skills);
                        index += ResourceBlobReader.ReadInt32(5032);
                    }
                    break;
                }
                // Both flags are assigned before any re-entry, so the next ScanPage call runs the
                // period stage and then this one again on the same document.
                this.IsLoginPending = ResourceBlobReader.ReadInt32(5036) != 0;
                this.IsScopeLoaded = ResourceBlobReader.ReadInt32(5040) != 0;
                // Periods advance first. While PeriodPos is below a stored limit, it increases and
                // ScanPage is called directly, so each period adds one level of recursion.
                if (this.DataSnapshot.PeriodPos < ResourceBlobReader.ReadInt32(5044))
                {
                    MainFunctions.AllData periodData = this.DataSnapshot;
                    periodData.PeriodPos = (byte) (periodData.PeriodPos + ResourceBlobReader.ReadInt32(5048));
                    this.ScanPage(this, null);
                    return;
                }
                this.IsResultsLoaded = ResourceBlobReader.ReadInt32(5052) != 0;
                this.DataSnapshot.PeriodPos = (byte) ResourceBlobReader.ReadInt32(5056);
                // Once periods are done, PeriodPos is reset. If more items remain after ItemPos,
                // ItemPos advances and ScanPage re-enters with IsResultsLoaded reassigned, so the
                // item stage runs again.
                if ((this.DataSnapshot.Ditailses[this.DataSnapshot.ClassPos].Items.Count - ResourceBlobReader.ReadInt32(5060)) > this.DataSnapshot.ItemPos)
                {
                    MainFunctions.AllData itemData = this.DataSnapshot;
                    itemData.ItemPos = (byte) (itemData.ItemPos + ResourceBlobReader.ReadInt32(5064));
                    this.ScanPage(this, null);
                    return;
                }
                // After the last item, the next class is chosen if one remains. ClassPos advances,
                // RoomPos and ItemPos are reset, and the class-level flags are reassigned so the
                // section and room stages repeat.
                if (this.DataSnapshot.ClassPos < (this.DataSnapshot.Ditailses.Count - ResourceBlobReader.ReadInt32(5068)))
                {
                    MainFunctions.AllData classData = this.DataSnapshot;
                    classData.ClassPos = (byte) (classData.ClassPos + ResourceBlobReader.ReadInt32(5072));
                    this.DataSnapshot.RoomPos = (byte) ResourceBlobReader.ReadInt32(5076);
                    this.DataSnapshot.ItemPos = (byte) ResourceBlobReader.ReadInt32(5080);
                    this.IsItemsLoaded = ResourceBlobReader.ReadInt32(5084) != 0;
                    this.IsRoomsLoaded = ResourceBlobReader.ReadInt32(5088) != 0;
                    this.IsClassLoaded = ResourceBlobReader.ReadInt32(5092) != 0;
                    this.ScanPage(this, null);
                    return;
                }
                // This line is reached only after the last period, item and class. The final value
                // of IsLoginPending decides whether the completion path below runs.
                this.IsLoginPending = ResourceBlobReader.ReadInt32(5096) != 0;
            }
            // Any pass that leaves IsLoginPending unset returns here silently. A pass that enters
            // with it already set skips the last stage and goes straight to the final message.
            if (!this.IsLoginPending)
            {
                return;
            }
            // Fixed text 11628 is reported through ExportMessage, and HasError is assigned from a
            // stored value.
            MainFunctions.ExportMessage(this, StringResourceReader.ReadString(11628));
            this.HasError = ResourceBlobReader.ReadInt32(5100) != 0;
        }
    }
}
