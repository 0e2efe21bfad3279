/*
 * Drives a multi-step browser job from the browser's DocumentCompleted event, doing one stage per
 * page load and then returning. Flags on the instance decide which stage runs, in the order they
 * are checked here, and each stage sets its flag so the next event moves on. A pollTimer check can
 * hold off every stage after the second. Once every flag is set, the handler walks numbered row
 * elements and copies four cells from each into CurrentStudent, then appends it to
 * studentList.StudentsInfoExts.
 */
using Functions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Automation
{
	public sealed partial class DocumentScraper : IDisposable
	{
		private void OnStudentTablePageLoaded(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// Without a document or element collection, the handler returns with every flag
			// unchanged, so the next completed event retries the same stage.
			if (Browser.Document == null || Browser.Document.All == null)
			{
				return;
			}
			if (!IsSkillsLoaded)
			{
				MainFunctions.ExportMessage(this, StringResourceReader.ReadString(159));
				HtmlDocument document = Browser.Document;
				string scriptName = StringResourceReader.ReadString(204);
				// The argument array's size and slot positions come from stored integers, and the
				// array is passed with the script name to the document's InvokeScript; the returned
				// value is not used.
				object[] skillArgs = new object[ResourceBlobReader.ReadInt32(1284)];
				skillArgs[ResourceBlobReader.ReadInt32(1288)] = StringResourceReader.ReadString(229);
				skillArgs[ResourceBlobReader.ReadInt32(1292)] = StringResourceReader.ReadString(1852);
				document.InvokeScript(scriptName, skillArgs);
				IsSkillsLoaded = (ResourceBlobReader.ReadInt32(1296) != 0);
				return;
			}
			if (!IsSubmitted)
			{
				HtmlDocument document = Browser.Document;
				string scriptName = StringResourceReader.ReadString(204);
				object[] submitArgs = new object[ResourceBlobReader.ReadInt32(1300)];
				submitArgs[ResourceBlobReader.ReadInt32(1304)] = StringResourceReader.ReadString(4915);
				// Unlike the first stage, the second argument slot here is set to an empty string.
				submitArgs[ResourceBlobReader.ReadInt32(1308)] = string.Empty;
				document.InvokeScript(scriptName, submitArgs);
				IsSubmitted = (ResourceBlobReader.ReadInt32(1312) != 0);
				return;
			}
			// While this pollTimer check holds, the handler returns before the click and
			// row-reading stages, leaving them for a later event.
			if (this.pollTimer.Enabled)
			{
				return;
			}
			if (!elementClicked)
			{
				IEnumerable<HtmlElement> elements = Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(1237)).Cast<HtmlElement>();
				// The matcher delegate is cached in a static field, so it is created once and
				// reused on later events.
				if (DocumentScraper.TagKey04Filter == null)
				{
					DocumentScraper.TagKey04Filter = MatchTagKey04;
				}
				// Only the first matching element is acted on; with no match nothing is
				// invoked, yet elementClicked is still set below, so this stage is not
				// retried.
				foreach (HtmlElement element in elements.Where(DocumentScraper.TagKey04Filter))
				{
					element.InvokeMember(StringResourceReader.ReadString(1248));
					break;
				}
				elementClicked = (ResourceBlobReader.ReadInt32(1316) != 0);
				return;
			}
			if (!IsClassLoaded)
			{
				Browser.Navigate(StringResourceReader.ReadString(2267));
				IsClassLoaded = (ResourceBlobReader.ReadInt32(1320) != 0);
				return;
			}
			// row is the row number: each pass builds an element id from a stored prefix combined
			// with row, and row moves by a stored step after each row.
			int row = ResourceBlobReader.ReadInt32(1324);
			MainFunctions.ExportMessage(this, MainFunctions.Labels.GetString(StringResourceReader.ReadString(4994)));
			while (true)
			{
				HtmlElement tableRow = Browser.Document.GetElementById(StringResourceReader.ReadString(2614) + row.ToString(StringResourceReader.ReadString(1063)));
				// Reading stops when the lookup returns null or the row has fewer
				// children than a stored minimum, so a missing or short row ends the loop.
				if (tableRow == null)
				{
					break;
				}
				if (tableRow.Children.Count < ResourceBlobReader.ReadInt32(1328))
				{
					break;
				}
				this.CurrentStudent.FirstNameAr = string.Empty;
				this.CurrentStudent.IdentificationNumber = string.Empty;
				this.CurrentStudent.ClassName = string.Empty;
				this.CurrentStudent.Room = string.Empty;
				// Each field takes the InnerText of the row's child at a stored
				// index.
				this.CurrentStudent.FirstNameAr = tableRow.Children[ResourceBlobReader.ReadInt32(1332)].InnerText;
				this.CurrentStudent.IdentificationNumber = tableRow.Children[ResourceBlobReader.ReadInt32(1336)].InnerText;
				this.CurrentStudent.ClassName = tableRow.Children[ResourceBlobReader.ReadInt32(1340)].InnerText;
				this.CurrentStudent.Room = tableRow.Children[ResourceBlobReader.ReadInt32(1344)].InnerText;
				this.studentList.StudentsInfoExts.Add(this.CurrentStudent);
				row += ResourceBlobReader.ReadInt32(1348);
			}
			// Runs once after the loop, whichever check ended it, and is followed by setting
			// HasError from a stored value.
			MainFunctions.ExportMessage(this, StringResourceReader.ReadString(1259));
			this.HasError = (ResourceBlobReader.ReadInt32(1352) != 0);
		}
	}
}
