/*
 * Parses strings and drives a hosted browser. Two static helpers turn raw strings into values: one
 * takes a field value, the other fills a SkillsInfo. Each load method stores its input, picks a
 * completion callback, subscribes OnFirstPageLoaded to Browser.DocumentCompleted and navigates
 * to pageUri, so its results arrive later through event handlers.
 */
using System;
using System.Windows.Forms;

namespace App.Automation
{
    public sealed partial class DocumentScraper : IDisposable
    {
        /// <summary>
        /// Splits value on one character from the resource table and returns null when there are
        /// too few parts. Otherwise one part has a resource string removed and is returned
        /// URL-unescaped.
        /// </summary>
        private static string ParseFieldValue(string value)
        {
            char[] separators = new char[ResourceBlobReader.ReadInt32(3040)];
            separators[ResourceBlobReader.ReadInt32(3044)] = (char)ResourceBlobReader.ReadInt32(3048);
            string[] parts = value.Split(separators);
            string result;
            if (parts.Length < ResourceBlobReader.ReadInt32(3052))
            {
                result = null;
            }
            else
            {
                parts[ResourceBlobReader.ReadInt32(3056)] = parts[ResourceBlobReader.ReadInt32(3060)].Replace(StringResourceReader.ReadString(8032), string.Empty);
                result = Uri.UnescapeDataString(parts[ResourceBlobReader.ReadInt32(3064)]);
            }
            return result;
        }

        /// <summary>
        /// Returns without touching skill unless value contains the same resource string that
        /// ParseFieldValue removes.
        /// </summary>
        private static void ParseSkill(string value, ref Functions.MainFunctions.SkillsInfo skill)
        {
            if (!value.Contains(StringResourceReader.ReadString(8032)))
            {
                return;
            }
            int index = ResourceBlobReader.ReadInt32(3068);
            string numberText = string.Empty;
            bool nameStarted = (byte)ResourceBlobReader.ReadInt32(3072) != 0;
            // While nameStarted is clear, digits go into numberText. Any other character appends
            // to SkillName and sets nameStarted from the table.
            while (value.Length > index)
            {
                if (!nameStarted && char.IsDigit(value[index]))
                {
                    numberText += value[index];
                }
                else
                {
                    nameStarted = (byte)ResourceBlobReader.ReadInt32(3076) != 0;
                    skill.SkillName += value[index];
                }
                index += ResourceBlobReader.ReadInt32(3080);
            }
            // SkillNumber is assigned only when digits were collected; otherwise it keeps its
            // previous value.
            if (numberText != string.Empty)
            {
                skill.SkillNumber = numberText.UInt();
            }
            // SkillName may also hold text from before the call, because characters were appended
            // to it through the ref.
            if (skill.SkillName != null)
            {
                char[] trimChars = new char[ResourceBlobReader.ReadInt32(3084)];
                trimChars[ResourceBlobReader.ReadInt32(3088)] = (char)ResourceBlobReader.ReadInt32(3092);
                skill.SkillName = Uri.UnescapeDataString(skill.SkillName.Trim(trimChars));
            }
        }

        public void LoadStudents(Functions.MainFunctions.StudentsInfoExtList students)
        {
            this.studentList = students;
            completionCallback = this.OnStudentRecordsPageLoaded;
            LoginUrl = StringResourceReader.ReadString(1314);
            LogoutUrl = StringResourceReader.ReadString(1588);
            // Each call adds another subscription to DocumentCompleted.
            Browser.DocumentCompleted += this.OnFirstPageLoaded;
            Browser.Navigate(pageUri);
        }

        public void LoadFailures(Functions.MainFunctions.AllFailures failures)
        {
            Failures = failures;
            // StatusCode becomes one of two table values, chosen by comparing Failures.Period with
            // a table threshold.
            StatusCode = (byte)((Failures.Period <= ResourceBlobReader.ReadInt32(3096)) ? ResourceBlobReader.ReadInt32(3100) : ResourceBlobReader.ReadInt32(3104));
            completionCallback = this.OnFailuresPageLoaded;
            Browser.DocumentCompleted += this.OnFirstPageLoaded;
            Browser.Navigate(pageUri);
        }
    }
}
