/*
 * Each public method here prepares state, subscribes OnFirstPageLoaded to the browser's
 * DocumentCompleted event, stores a completion callback and then navigates to pageUri, so the
 * stored callback carries the work on once the page has loaded. BeginExport keeps the results and
 * picks its callback from the current item's search type. ResetState starts with an empty
 * PageStates dictionary, and RestoreFromFile first fills PageStates from a binary file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Functions;

namespace App.Automation
{
    public sealed partial class DocumentScraper : IDisposable
    {
        public void BeginExport(MainFunctions.Results results, bool isSorted = false)
        {
            // Returns without navigating when there are no result classes or the first class has
            // no items, since the indexing below needs at least one of each.
            if (results.ResultsInClasses.Count == 0 || results.ResultsInClasses[0].ItemResults.Count == 0)
            {
                this.HasError = false;
                return;
            }

            MainFunctions.WriteDebug(this, StringResourceReader.ReadString(5746));

            this.Results = results;
            this.IsSorted = isSorted;
            // When PointerSet is already true, the existing MainPos and ItemPos are used as they
            // are.
            if (!this.Results.PointerSet)
            {
                this.ApplyResultsMode(this.Results);
            }

            // The handler is attached before Navigate so that the load's completion event is not
            // missed.
            this.Browser.DocumentCompleted += this.OnFirstPageLoaded;

            // UserQueryWeb items keep that save mode and continue in OnUserQueryMarksPageLoaded,
            // and every other item saves as AddProVocabularyWeb and continues in
            // OnVocabularyMarksPageLoaded.
            if (this.Results.ResultsInClasses[this.Results.MainPos].ItemResults[this.Results.ItemPos].ResultsBy == MainFunctions.SaveResultsBy.UserQueryWeb)
            {
                this.Results.LastSave = MainFunctions.SaveResultsBy.UserQueryWeb;
                this.completionCallback = OnUserQueryMarksPageLoaded;
            }
            else
            {
                this.Results.LastSave = MainFunctions.SaveResultsBy.AddProVocabularyWeb;
                this.completionCallback = OnVocabularyMarksPageLoaded;
            }

            this.Browser.Navigate(this.pageUri);
        }

        public void ResetState()
        {
            this.PageStates = new Dictionary<string, bool>();
            this.Browser.DocumentCompleted += this.OnFirstPageLoaded;
            this.completionCallback = OnResetDocumentCompleted;
            this.Browser.Navigate(this.pageUri);
        }

        public void RestoreFromFile()
        {
            // A missing file ends the call before PageStates or the browser is touched.
            if (!File.Exists(@"res\dic\dic.bin"))
            {
                this.HasError = false;
                return;
            }

            this.PageStates = new Dictionary<string, bool>();
            bool loaded = true;
            BinaryReader reader = null;
            try
            {
                reader = new BinaryReader(new FileStream(@"res\dic\dic.bin", FileMode.Open, FileAccess.Read));
                // The file holds a uint32 entry count, then that many string and boolean pairs, so
                // a count of 2 reads two pairs. A duplicate key makes Add throw, which counts as a
                // failed load.
                uint count = reader.ReadUInt32();
                for (int index = 0; index < count; index++)
                {
                    this.PageStates.Add(reader.ReadString(), reader.ReadBoolean());
                }
            }
            catch
            {
                // On a read failure PageStates keeps any pairs already added, navigation is
                // skipped and HasError is set.
                loaded = false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            if (!loaded)
            {
                MainFunctions.WriteDebug(this, @"Error loading dictionary");
                this.HasError = true;
                return;
            }

            this.Browser.DocumentCompleted += this.OnFirstPageLoaded;
            this.completionCallback = OnRestoredStatesPageLoaded;
            this.Browser.Navigate(this.pageUri);
        }
    }
}
