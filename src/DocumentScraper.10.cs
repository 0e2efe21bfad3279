/*
 * Parses strings and drives a hosted browser. Two static helpers turn raw strings into values: one
 * takes a field value, the other fills a SkillsInfo. Each load method stores its input, picks a
 * completion callback, subscribes OnDocumentCompleted10 to Browser.DocumentCompleted and navigates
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
            string text = value;
            char[] array = new char[ResourceBlobReader.ReadInt32(3040)];
            array[ResourceBlobReader.ReadInt32(3044)] = (char)ResourceBlobReader.ReadInt32(3048);
            string[] array2 = text.Split(array);
            string result;
            if (array2.Length < ResourceBlobReader.ReadInt32(3052))
            {
                result = null;
            }
            else
            {
                array2[ResourceBlobReader.ReadInt32(3056)] = array2[ResourceBlobReader.ReadInt32(3060)].Replace(StringResourceReader.ReadString(8032), string.Empty);
                result = Uri.UnescapeDataString(array2[ResourceBlobReader.ReadInt32(3064)]);
            }
            return result;
        }

        /// <summary>
        /// Returns without touching skill unless value contains the same resource string that
        /// ParseFieldValue removes.
        /// </summary>
        private static void ParseSkill(string value, ref global::Functions.MainFunctions.SkillsInfo skill)
        {
            if (!value.Contains(StringResourceReader.ReadString(8032)))
            {
                return;
            }
            int num = ResourceBlobReader.ReadInt32(3068);
            string text = string.Empty;
            bool flag = (byte)ResourceBlobReader.ReadInt32(3072) != 0;
            // While flag is clear, digits go into text. Any other character appends to SkillName
            // and sets flag from the table.
            while (value.Length > num)
            {
                if (!flag && char.IsDigit(value[num]))
                {
                    text += value[num];
                }
                else
                {
                    flag = (byte)ResourceBlobReader.ReadInt32(3076) != 0;
                    skill.SkillName += value[num];
                }
                num += ResourceBlobReader.ReadInt32(3080);
            }
            // SkillNumber is assigned only when digits were collected; otherwise it keeps its
            // previous value.
            if (text != string.Empty)
            {
                skill.SkillNumber = text.UInt();
            }
            // SkillName may also hold text from before the call, because characters were appended
            // to it through the ref.
            if (skill.SkillName != null)
            {
                ref global::Functions.MainFunctions.SkillsInfo ptr = ref skill;
                string str = skill.SkillName;
                char[] trimChars = new char[ResourceBlobReader.ReadInt32(3084)];
                trimChars[ResourceBlobReader.ReadInt32(3088)] = (char)ResourceBlobReader.ReadInt32(3092);
                ptr.SkillName = Uri.UnescapeDataString(str.Trim(trimChars));
            }
        }

        public void LoadStudents(global::Functions.MainFunctions.StudentsInfoExtList students)
        {
            this.studentList = students;
            completionCallback = new CompletionCallback(this.OnDocumentCompleted);
            LoginUrl = StringResourceReader.ReadString(1314);
            LogoutUrl = StringResourceReader.ReadString(1588);
            // Each call adds another subscription to DocumentCompleted.
            Browser.DocumentCompleted += this.OnDocumentCompleted10;
            Browser.Navigate(pageUri);
        }

        public void LoadFailures(global::Functions.MainFunctions.AllFailures failures)
        {
            Failures = failures;
            // StatusCode becomes one of two table values, chosen by comparing Failures.Period with
            // a table threshold.
            StatusCode = (byte)((Failures.Period <= ResourceBlobReader.ReadInt32(3096)) ? ResourceBlobReader.ReadInt32(3100) : ResourceBlobReader.ReadInt32(3104));
            completionCallback = new CompletionCallback(this.OnDocumentCompleted13);
            Browser.DocumentCompleted += this.OnDocumentCompleted10;
            Browser.Navigate(pageUri);
        }
    }
}
