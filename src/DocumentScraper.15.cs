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
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Functions;

    public sealed partial class DocumentScraper : IDisposable
    {
        /// <summary>
        /// Every pass reads the live document afresh through ProtectedSingleton121 and relies on
        /// the flags from earlier passes to choose the stage, so stage flags must change only in
        /// the order used below. If a flag is cleared out of order, an already-finished stage runs
        /// again on whatever page is currently loaded.
        /// </summary>
        private void ScanPage(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // This guard runs before any stage. If SharedHolder107 matches the browser's document
            // against DocumentHolder.Document, or SharedHolder068 matches the derived value
            // against ElementHolder.Element, the method reports an error through SharedHolder088,
            // assigns HasError and stops, leaving every stage flag untouched.
            if (SharedHolder107.Call(ProtectedSingleton121.Invoke(this.Browser), DocumentHolder.Document) || SharedHolder068.Call(SharedHolder1032.Invoke(ProtectedSingleton121.Invoke(this.Browser)), ElementHolder.Element))
            {
                SharedHolder088.Call(this, (MainFunctions.ErrorsTypes) ResourceBlobReader.ReadInt32(4784));
                this.HasError = ResourceBlobReader.ReadInt32(4788) != 0;
                return;
            }
            // This is the first stage. It posts a status text through SharedHolder134, then passes
            // the script name (string 204) and a two-slot argument array to SharedHolder0692. The
            // same pattern starts the page script in every later stage.
            if (!this.IsSkillsLoaded)
            {
                SharedHolder134.Call(this, StringResourceReader.ReadString(159));
                HtmlDocument document = ProtectedSingleton121.Invoke(this.Browser);
                string scriptName = StringResourceReader.ReadString(204);
                // The array size and both slot indexes come from stored values, so the script
                // arguments are placed exactly where those values say.
                object[] scriptArgs = ArrayFactory.Create(ResourceBlobReader.ReadInt32(4792));
                scriptArgs[ResourceBlobReader.ReadInt32(4796)] = StringResourceReader.ReadString(229);
                scriptArgs[ResourceBlobReader.ReadInt32(4800)] = StringResourceReader.ReadString(5942);
                SharedHolder0692.Invoke(document, scriptName, scriptArgs);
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
                HtmlDocument document = ProtectedSingleton121.Invoke(this.Browser);
                string scriptName = StringResourceReader.ReadString(204);
                object[] scriptArgs = ArrayFactory.Create(ResourceBlobReader.ReadInt32(4808));
                scriptArgs[ResourceBlobReader.ReadInt32(4812)] = StringResourceReader.ReadString(6939);
                scriptArgs[ResourceBlobReader.ReadInt32(4816)] = string.Empty;
                SharedHolder0692.Invoke(document, scriptName, scriptArgs);
                this.IsSubmitted = ResourceBlobReader.ReadInt32(4820) != 0;
                return;
            }
            // Unlike the other stages, this one never returns. After it, control falls straight
            // through to the IsItemsLoaded check during the same call.
            if (!this.IsCancelled)
            {
                // Scopes are read only while SharedHolder0362 reports zero for the Scopes list. A
                // later pass with a filled list skips the read but still assigns IsCancelled.
                if (SharedHolder0362.Invoke(this.DataSnapshot.Scopes) == 0)
                {
                    HtmlElementCollection scopeTables = ProtectedSingleton055.Invoke(ProtectedSingleton121.Invoke(this.Browser), StringResourceReader.ReadString(610));
                    // Only the first table element that IsScopeSubRow accepts is used, because the
                    // loop body ends with break. The try/finally passes the enumerator to
                    // ProtectedSingleton007 even if reading throws.
                    IEnumerator<HtmlElement> scopeRows = SharedHolder087.Invoke(Enumerable.Where<HtmlElement>(Enumerable.Cast<HtmlElement>(scopeTables), IsScopeSubRow));
                    try
                    {
                        while (SharedHolder1062.Invoke(scopeRows))
                        {
                            HtmlElement scopeRow = ProtectedSingleton072.Invoke(scopeRows);
                            int index = ResourceBlobReader.ReadInt32(4824);
                            // The loop walks the child collection that ProtectedSingleton101
                            // returns for the row. It starts at a stored index and steps by a
                            // stored amount while the index stays below the count from
                            // ProtectedSingleton115.
                            while (index < ProtectedSingleton115.Invoke(ProtectedSingleton101.Invoke(scopeRow)))
                            {
                                this.Scope.SkillsScopeName = ProtectedSingleton128.Invoke(SharedHolder0682.Invoke(ProtectedSingleton101.Invoke(scopeRow), index));
                                this.Scope.SkillsScopeValue = ProtectedSingleton094.Invoke(SharedHolder0682.Invoke(ProtectedSingleton101.Invoke(scopeRow), index), StringResourceReader.ReadString(499));
                                // The shared Scope field is refilled on every pass and then handed
                                // to ListAppender, so each appended entry takes the name text and
                                // the attribute named by string 499 from one child.
                                ListAppender.Invoke(this.DataSnapshot.Scopes, this.Scope);
                                index += ResourceBlobReader.ReadInt32(4828);
                            }
                            MainFunctions.AllData data = this.DataSnapshot;
                            IEnumerable<MainFunctions.SkillsScope> scopes = this.DataSnapshot.Scopes;
                            // Once the row is read, Scopes is replaced by a list ordered by
                            // GetScopeValue. Entries with equal keys keep their page order,
                            // because OrderBy is a stable sort.
                            data.Scopes = Enumerable.OrderBy<MainFunctions.SkillsScope, int>(scopes, GetScopeValue).ToList<MainFunctions.SkillsScope>();
                            break;
                        }
                    }
                    finally
                    {
                        if (scopeRows != null)
                        {
                            ProtectedSingleton007.Invoke(scopeRows);
                        }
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
                HtmlElementCollection classTables = ProtectedSingleton055.Invoke(ProtectedSingleton121.Invoke(this.Browser), StringResourceReader.ReadString(610));
                IEnumerator<HtmlElement> classCells = SharedHolder087.Invoke(Enumerable.Where<HtmlElement>(Enumerable.Cast<HtmlElement>(classTables), IsNameCell));
                try
                {
                    while (SharedHolder1062.Invoke(classCells))
                    {
                        HtmlElement classCell = ProtectedSingleton072.Invoke(classCells);
                        // The class list is read only on the very first class pass, when ClassPos
                        // is zero and Ditailses is empty. Later passes reuse the stored list and
                        // index it by ClassPos.
                        if ((this.DataSnapshot.ClassPos == 0) && (SharedHolder0522.Invoke(this.DataSnapshot.Ditailses) == 0))
                        {
                            int index = ResourceBlobReader.ReadInt32(4836);
                            while (index < ProtectedSingleton115.Invoke(ProtectedSingleton101.Invoke(classCell)))
                            {
                                MainFunctions.ClassDitails details = SharedHolder011.Call();
                                details.ClassName = ProtectedSingleton128.Invoke(SharedHolder0682.Invoke(ProtectedSingleton101.Invoke(classCell), index));
                                details.ClassValue = ProtectedSingleton094.Invoke(SharedHolder0682.Invoke(ProtectedSingleton101.Invoke(classCell), index), StringResourceReader.ReadString(499));
                                this.ClassDetails = details;
                                ProtectedSingleton058.Invoke(this.DataSnapshot.Ditailses, this.ClassDetails);
                                index += ResourceBlobReader.ReadInt32(4840);
                            }
                        }
                        // The attribute named by string 499 is written on the cell with the
                        // ClassValue of entry ClassPos, which is the same attribute the read above
                        // takes values from. ClassPos must therefore stay below the number of
                        // entries in Ditailses.
                        SharedHolder059.Invoke(classCell, StringResourceReader.ReadString(499), ProtectedSingleton143.Invoke(this.DataSnapshot.Ditailses, this.DataSnapshot.ClassPos).ClassValue);
                        HtmlDocument document = ProtectedSingleton121.Invoke(this.Browser);
                        string scriptName = StringResourceReader.ReadString(204);
                        object[] scriptArgs = ArrayFactory.Create(ResourceBlobReader.ReadInt32(4844));
                        scriptArgs[ResourceBlobReader.ReadInt32(4848)] = StringResourceReader.ReadString(5286);
                        scriptArgs[ResourceBlobReader.ReadInt32(4852)] = string.Empty;
                        SharedHolder0692.Invoke(document, scriptName, scriptArgs);
                        break;
                    }
                }
                finally
                {
                    if (classCells != null)
                    {
                        ProtectedSingleton007.Invoke(classCells);
                    }
                }
                // The status message names the class at ClassPos. This lookup runs even when no
                // cell matched, so a class list left empty stops the run with no_class_available.
                if (SharedHolder0522.Invoke(this.DataSnapshot.Ditailses) == 0)
                {
                    SharedHolder088.Call(this, MainFunctions.ErrorsTypes.no_class_available);
                    this.HasError = true;
                    return;
                }
                SharedHolder134.Call(this, SharedHolder018.Call(StringResourceReader.ReadString(11538), ProtectedSingleton143.Invoke(this.DataSnapshot.Ditailses, this.DataSnapshot.ClassPos).ClassName));
                this.IsItemsLoaded = ResourceBlobReader.ReadInt32(4856) != 0;
                return;
            }
            // This stage picks the section for the current class. It looks up the wanted text in
            // Sections by the class name, then finds the child of the first IsValueCell element
            // whose text matches it.
            if (!this.IsRoomsLoaded)
            {
                HtmlElementCollection sectionTables = ProtectedSingleton055.Invoke(ProtectedSingleton121.Invoke(this.Browser), StringResourceReader.ReadString(610));
                IEnumerator<HtmlElement> sectionCells = SharedHolder087.Invoke(Enumerable.Where<HtmlElement>(Enumerable.Cast<HtmlElement>(sectionTables), IsValueCell));
                try
                {
                    while (SharedHolder1062.Invoke(sectionCells))
                    {
                        HtmlElement sectionCell = ProtectedSingleton072.Invoke(sectionCells);
                        // If the cell has no more children than a stored minimum, this is treated
                        // as an error: it is reported through SharedHolder088, HasError is
                        // assigned, and the method returns before any script runs.
                        if (ProtectedSingleton115.Invoke(ProtectedSingleton101.Invoke(sectionCell)) <= ResourceBlobReader.ReadInt32(4860))
                        {
                            SharedHolder088.Call(this, (MainFunctions.ErrorsTypes) ResourceBlobReader.ReadInt32(4864));
                            this.HasError = ResourceBlobReader.ReadInt32(4868) != 0;
                            return;
                        }
                        int index = ResourceBlobReader.ReadInt32(4872);
                        // The search stops at the first child whose text SharedHolder044 accepts
                        // against the Sections entry. If no child matches, the loop runs off the
                        // end.
                        while (index < ProtectedSingleton115.Invoke(ProtectedSingleton101.Invoke(sectionCell)))
                        {
                            if (SharedHolder044.Call(ProtectedSingleton128.Invoke(SharedHolder0682.Invoke(ProtectedSingleton101.Invoke(sectionCell), index)), ProtectedSingleton104.Invoke(this.DataSnapshot.Sections, ProtectedSingleton143.Invoke(this.DataSnapshot.Ditailses, this.DataSnapshot.ClassPos).ClassName)))
                            {
                                break;
                            }
                            index += ResourceBlobReader.ReadInt32(4876);
                        }
                        // An index equal to the child count means the search ran to the end
                        // without a match. That is reported as an error, and nothing is written to
                        // the page.
                        if (ProtectedSingleton115.Invoke(ProtectedSingleton101.Invoke(sectionCell)) == index)
                        {
                            SharedHolder088.Call(this, (MainFunctions.ErrorsTypes) ResourceBlobReader.ReadInt32(4880));
                            this.HasError = ResourceBlobReader.ReadInt32(4884) != 0;
                            return;
                        }
                        // The value attribute of the matching child is copied onto the cell
                        // itself, so the page script receives the selected section.
                        SharedHolder059.Invoke(sectionCell, StringResourceReader.ReadString(499), ProtectedSingleton094.Invoke(SharedHolder0682.Invoke(ProtectedSingleton101.Invoke(sectionCell), index), StringResourceReader.ReadString(499)));
                        HtmlDocument document = ProtectedSingleton121.Invoke(this.Browser);
                        string scriptName = StringResourceReader.ReadString(204);
                        object[] scriptArgs = ArrayFactory.Create(ResourceBlobReader.ReadInt32(4888));
                        scriptArgs[ResourceBlobReader.ReadInt32(4892)] = StringResourceReader.ReadString(5383);
                        scriptArgs[ResourceBlobReader.ReadInt32(4896)] = string.Empty;
                        SharedHolder0692.Invoke(document, scriptName, scriptArgs);
                        break;
                    }
                }
                finally
                {
                    if (sectionCells != null)
                    {
                        ProtectedSingleton007.Invoke(sectionCells);
                    }
                }
                this.IsRoomsLoaded = ResourceBlobReader.ReadInt32(4900) != 0;
                return;
            }
            // This stage selects rooms for the current class. It either writes the room at RoomPos
            // and runs a script, or, when the class has no rooms, moves on to the next class or
            // ends the class loop.
            if (!this.IsClassLoaded)
            {
                HtmlElementCollection roomTables = ProtectedSingleton055.Invoke(ProtectedSingleton121.Invoke(this.Browser), StringResourceReader.ReadString(610));
                IEnumerator<HtmlElement> roomCells = SharedHolder087.Invoke(Enumerable.Where<HtmlElement>(Enumerable.Cast<HtmlElement>(roomTables), IsTotalCell));
                try
                {
                    while (SharedHolder1062.Invoke(roomCells))
                    {
                        HtmlElement roomCell = ProtectedSingleton072.Invoke(roomCells);
                        // Rooms for a class are read only when RoomPos is zero and that class's
                        // RoomsInfos list is empty. Each class keeps its own room list.
                        if ((this.DataSnapshot.RoomPos == 0) && (ProtectedSingleton048.Invoke(ProtectedSingleton143.Invoke(this.DataSnapshot.Ditailses, this.DataSnapshot.ClassPos).RoomsInfos) == 0))
                        {
                            int index = ResourceBlobReader.ReadInt32(4904);
                            while (index < ProtectedSingleton115.Invoke(ProtectedSingleton101.Invoke(roomCell)))
                            {
                                // The shared Rooms field is passed by reference to SharedHolder027
                                // before each fill. It is then appended to the current class's
                                // RoomsInfos.
                                SharedHolder027.Call(ref this.Rooms);
                                this.Rooms.RoomName = ProtectedSingleton128.Invoke(SharedHolder0682.Invoke(ProtectedSingleton101.Invoke(roomCell), index));
                                this.Rooms.RoomValue = ProtectedSingleton094.Invoke(SharedHolder0682.Invoke(ProtectedSingleton101.Invoke(roomCell), index), StringResourceReader.ReadString(499));
                                ProtectedSingleton125.Invoke(ProtectedSingleton143.Invoke(this.DataSnapshot.Ditailses, this.DataSnapshot.ClassPos).RoomsInfos, this.Rooms);
                                index += ResourceBlobReader.ReadInt32(4908);
                            }
                        }
                        // This branch is taken when the current class still has no rooms after the
                        // read. It skips the page write entirely, and every path through it ends
                        // with ProcessDocument and a return.
                        if (ProtectedSingleton048.Invoke(ProtectedSingleton143.Invoke(this.DataSnapshot.Ditailses, this.DataSnapshot.ClassPos).RoomsInfos) == 0)
                        {
                            // This branch handles the last class: ClassPos is at least the
                            // Ditailses count minus a stored amount. It reassigns seven stage
                            // flags and hands control to ProcessDocument with the stored
                            // DocumentCompletedHolder084 arguments instead of waiting for a page
                            // load.
                            if (this.DataSnapshot.ClassPos >= (SharedHolder0522.Invoke(this.DataSnapshot.Ditailses) - ResourceBlobReader.ReadInt32(4912)))
                            {
                                this.IsClassLoaded = ResourceBlobReader.ReadInt32(4940) != 0;
                                this.IsResultsLoaded = ResourceBlobReader.ReadInt32(4944) != 0;
                                this.IsScopeLoaded = ResourceBlobReader.ReadInt32(4948) != 0;
                                this.IsRetrying = ResourceBlobReader.ReadInt32(4952) != 0;
                                this.IsTimedOut = ResourceBlobReader.ReadInt32(4956) != 0;
                                this.IsPaused = ResourceBlobReader.ReadInt32(4960) != 0;
                                this.IsLoginPending = ResourceBlobReader.ReadInt32(4964) != 0;
                                this.ProcessDocument(this, DocumentCompletedHolder084.DocumentArgs);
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
                            this.ProcessDocument(this, DocumentCompletedHolder084.DocumentArgs);
                            return;
                        }
                        // The RoomValue at RoomPos is written onto the cell. RoomPos must
                        // therefore stay below the count of the current class's RoomsInfos.
                        SharedHolder059.Invoke(roomCell, StringResourceReader.ReadString(499), ProtectedSingleton056.Invoke(ProtectedSingleton143.Invoke(this.DataSnapshot.Ditailses, this.DataSnapshot.ClassPos).RoomsInfos, this.DataSnapshot.RoomPos).RoomValue);
                        HtmlDocument document = ProtectedSingleton121.Invoke(this.Browser);
                        string scriptName = StringResourceReader.ReadString(204);
                        object[] scriptArgs = ArrayFactory.Create(ResourceBlobReader.ReadInt32(4968));
                        scriptArgs[ResourceBlobReader.ReadInt32(4972)] = StringResourceReader.ReadString(11269);
                        scriptArgs[ResourceBlobReader.ReadInt32(4976)] = string.Empty;
                        SharedHolder0692.Invoke(document, scriptName, scriptArgs);
                        break;
                    }
                }
                finally
                {
                    if (roomCells != null)
                    {
                        ProtectedSingleton007.Invoke(roomCells);
                    }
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
                HtmlElementCollection itemTables = ProtectedSingleton055.Invoke(ProtectedSingleton121.Invoke(this.Browser), StringResourceReader.ReadString(610));
                IEnumerator<HtmlElement> itemCells = SharedHolder087.Invoke(Enumerable.Where<HtmlElement>(Enumerable.Cast<HtmlElement>(itemTables), IsCountCell));
                try
                {
                    while (SharedHolder1062.Invoke(itemCells))
                    {
                        HtmlElement itemCell = ProtectedSingleton072.Invoke(itemCells);
                        // The read runs only when ItemPos is zero and the current class's Items
                        // list is empty, so returning to the same class later does not add
                        // duplicate items.
                        if ((this.DataSnapshot.ItemPos == 0) && (SharedHolder104.Invoke(ProtectedSingleton143.Invoke(this.DataSnapshot.Ditailses, this.DataSnapshot.ClassPos).Items) == 0))
                        {
                            int index = ResourceBlobReader.ReadInt32(4984);
                            while (index < ProtectedSingleton115.Invoke(ProtectedSingleton101.Invoke(itemCell)))
                            {
                                SharedHolder110.Call(ref this.Items);
                                this.Items.ItemName = ProtectedSingleton128.Invoke(SharedHolder0682.Invoke(ProtectedSingleton101.Invoke(itemCell), index));
                                this.Items.ItemValue = ProtectedSingleton094.Invoke(SharedHolder0682.Invoke(ProtectedSingleton101.Invoke(itemCell), index), StringResourceReader.ReadString(499));
                                ProtectedSingleton044.Invoke(ProtectedSingleton143.Invoke(this.DataSnapshot.Ditailses, this.DataSnapshot.ClassPos).Items, this.Items);
                                index += ResourceBlobReader.ReadInt32(4988);
                            }
                        }
                        // A class with no item to select stops the run with NoData, as an empty
                        // subject list does.
                        if (SharedHolder104.Invoke(ProtectedSingleton143.Invoke(this.DataSnapshot.Ditailses, this.DataSnapshot.ClassPos).Items) == 0)
                        {
                            SharedHolder088.Call(this, MainFunctions.ErrorsTypes.NoData);
                            this.HasError = true;
                            return;
                        }
                        // ItemPos indexes the current class's Items, so the write needs at least
                        // ItemPos + 1 items.
                        SharedHolder059.Invoke(itemCell, StringResourceReader.ReadString(499), SharedHolder032.Invoke(ProtectedSingleton143.Invoke(this.DataSnapshot.Ditailses, this.DataSnapshot.ClassPos).Items, this.DataSnapshot.ItemPos).ItemValue);
                        HtmlDocument document = ProtectedSingleton121.Invoke(this.Browser);
                        string scriptName = StringResourceReader.ReadString(204);
                        object[] scriptArgs = ArrayFactory.Create(ResourceBlobReader.ReadInt32(4992));
                        scriptArgs[ResourceBlobReader.ReadInt32(4996)] = StringResourceReader.ReadString(7026);
                        scriptArgs[ResourceBlobReader.ReadInt32(5000)] = string.Empty;
                        SharedHolder0692.Invoke(document, scriptName, scriptArgs);
                        break;
                    }
                }
                finally
                {
                    if (itemCells != null)
                    {
                        ProtectedSingleton007.Invoke(itemCells);
                    }
                }
                // The message joins fixed strings 11538 and 11579 with the class name and the item
                // name taken at ClassPos and ItemPos.
                SharedHolder134.Call(this, MessageBuilder.Call(StringResourceReader.ReadString(11538), ProtectedSingleton143.Invoke(this.DataSnapshot.Ditailses, this.DataSnapshot.ClassPos).ClassName, StringResourceReader.ReadString(11579), SharedHolder032.Invoke(ProtectedSingleton143.Invoke(this.DataSnapshot.Ditailses, this.DataSnapshot.ClassPos).Items, this.DataSnapshot.ItemPos).ItemName));
                this.IsResultsLoaded = ResourceBlobReader.ReadInt32(5004) != 0;
                return;
            }
            // This stage writes the current period. The value comes from SharedHolder065, which
            // receives a period number built from PeriodPos plus a stored offset, together with
            // the result of PeriodSource.
            if (!this.IsScopeLoaded)
            {
                HtmlElementCollection periodTables = ProtectedSingleton055.Invoke(ProtectedSingleton121.Invoke(this.Browser), StringResourceReader.ReadString(610));
                IEnumerator<HtmlElement> periodRows = SharedHolder087.Invoke(Enumerable.Where<HtmlElement>(Enumerable.Cast<HtmlElement>(periodTables), IsPeriodRowAlt));
                try
                {
                    while (SharedHolder1062.Invoke(periodRows))
                    {
                        HtmlElement periodRow = ProtectedSingleton072.Invoke(periodRows);
                        // A local copy of the position is passed by reference, so anything
                        // SharedHolder065 does to period does not change DataSnapshot.PeriodPos.
                        int period = this.DataSnapshot.PeriodPos + ResourceBlobReader.ReadInt32(5008);
                        SharedHolder059.Invoke(periodRow, StringResourceReader.ReadString(499), SharedHolder065.Call(ref period, PeriodSource.Call()));
                        HtmlDocument document = ProtectedSingleton121.Invoke(this.Browser);
                        string scriptName = StringResourceReader.ReadString(204);
                        object[] scriptArgs = ArrayFactory.Create(ResourceBlobReader.ReadInt32(5012));
                        scriptArgs[ResourceBlobReader.ReadInt32(5016)] = StringResourceReader.ReadString(7093);
                        scriptArgs[ResourceBlobReader.ReadInt32(5020)] = string.Empty;
                        SharedHolder0692.Invoke(document, scriptName, scriptArgs);
                        break;
                    }
                }
                finally
                {
                    if (periodRows != null)
                    {
                        ProtectedSingleton007.Invoke(periodRows);
                    }
                }
                this.IsScopeLoaded = ResourceBlobReader.ReadInt32(5024) != 0;
                return;
            }
            // This is the last stage. It reads every skill in the first IsLevelRowAlt row into the
            // current item, then advances period, item or class and re-enters, or finishes.
            if (!this.IsLoginPending)
            {
                HtmlElementCollection levelTables = ProtectedSingleton055.Invoke(ProtectedSingleton121.Invoke(this.Browser), StringResourceReader.ReadString(610));
                IEnumerator<HtmlElement> levelRows = SharedHolder087.Invoke(Enumerable.Where<HtmlElement>(Enumerable.Cast<HtmlElement>(levelTables), IsLevelRowAlt));
                try
                {
                    while (SharedHolder1062.Invoke(levelRows))
                    {
                        HtmlElement levelRow = ProtectedSingleton072.Invoke(levelRows);
                        int index = ResourceBlobReader.ReadInt32(5028);
                        // For each child, the shared Skills field is cleared of its name and
                        // stamped with the current PeriodPos. ParseSkill then fills it from the
                        // child text, and Require and SkillValue are taken from the child's
                        // attributes.
                        while (index < ProtectedSingleton115.Invoke(ProtectedSingleton101.Invoke(levelRow)))
                        {
                            this.Skills.SkillName = string.Empty;
                            this.Skills.Period = this.DataSnapshot.PeriodPos;
                            ParseSkill(ProtectedSingleton128.Invoke(SharedHolder0682.Invoke(ProtectedSingleton101.Invoke(levelRow), index)), ref this.Skills);
                            // Require is the result of ProtectedSingleton029, which compares the
                            // child's derived value with string 11607.
                            this.Skills.Require = ProtectedSingleton029.Invoke(ProtectedSingleton141.Invoke(SharedHolder1072.Invoke(SharedHolder0682.Invoke(ProtectedSingleton101.Invoke(levelRow), index))), StringResourceReader.ReadString(11607));
                            this.Skills.SkillValue = ProtectedSingleton094.Invoke(SharedHolder0682.Invoke(ProtectedSingleton101.Invoke(levelRow), index), StringResourceReader.ReadString(499));
                            MainFunctions.ItemsInfo item = SharedHolder032.Invoke(ProtectedSingleton143.Invoke(this.DataSnapshot.Ditailses, this.DataSnapshot.ClassPos).Items, this.DataSnapshot.ItemPos);
                            // The item is fetched into a local variable and passed by reference to
                            // SharedHolder073 along with the filled Skills.
                            SharedHolder073.Call(ref item, this.Skills);
                            index += ResourceBlobReader.ReadInt32(5032);
                        }
                        break;
                    }
                }
                finally
                {
                    if (levelRows != null)
                    {
                        ProtectedSingleton007.Invoke(levelRows);
                    }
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
                    this.ScanPage(this, DocumentCompletedHolder084.DocumentArgs);
                    return;
                }
                this.IsResultsLoaded = ResourceBlobReader.ReadInt32(5052) != 0;
                this.DataSnapshot.PeriodPos = (byte) ResourceBlobReader.ReadInt32(5056);
                // Once periods are done, PeriodPos is reset. If more items remain after ItemPos,
                // ItemPos advances and ScanPage re-enters with IsResultsLoaded reassigned, so the
                // item stage runs again.
                if ((SharedHolder104.Invoke(ProtectedSingleton143.Invoke(this.DataSnapshot.Ditailses, this.DataSnapshot.ClassPos).Items) - ResourceBlobReader.ReadInt32(5060)) > this.DataSnapshot.ItemPos)
                {
                    MainFunctions.AllData itemData = this.DataSnapshot;
                    itemData.ItemPos = (byte) (itemData.ItemPos + ResourceBlobReader.ReadInt32(5064));
                    this.ScanPage(this, DocumentCompletedHolder084.DocumentArgs);
                    return;
                }
                // After the last item, the next class is chosen if one remains. ClassPos advances,
                // RoomPos and ItemPos are reset, and the class-level flags are reassigned so the
                // section and room stages repeat.
                if (this.DataSnapshot.ClassPos < (SharedHolder0522.Invoke(this.DataSnapshot.Ditailses) - ResourceBlobReader.ReadInt32(5068)))
                {
                    MainFunctions.AllData classData = this.DataSnapshot;
                    classData.ClassPos = (byte) (classData.ClassPos + ResourceBlobReader.ReadInt32(5072));
                    this.DataSnapshot.RoomPos = (byte) ResourceBlobReader.ReadInt32(5076);
                    this.DataSnapshot.ItemPos = (byte) ResourceBlobReader.ReadInt32(5080);
                    this.IsItemsLoaded = ResourceBlobReader.ReadInt32(5084) != 0;
                    this.IsRoomsLoaded = ResourceBlobReader.ReadInt32(5088) != 0;
                    this.IsClassLoaded = ResourceBlobReader.ReadInt32(5092) != 0;
                    this.ScanPage(this, DocumentCompletedHolder084.DocumentArgs);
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
            // Fixed text 11628 is reported through SharedHolder134, and HasError is assigned from
            // a stored value.
            SharedHolder134.Call(this, StringResourceReader.ReadString(11628));
            this.HasError = ResourceBlobReader.ReadInt32(5100) != 0;
        }
    }
}
