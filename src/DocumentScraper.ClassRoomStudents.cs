/*
 * Drives a multi-step web form through a chain of page loads, where each completed load advances
 * exactly one stage. The stages are guarded by the IsSkillsLoaded, IsSubmitted, IsItemsLoaded,
 * IsRoomsLoaded and IsClassLoaded flags and run in that order. Each stage fills a field and
 * invokes a page script. Once class, subject and room are chosen, the room's student options are
 * read into the shared AllStudents collection. The room and class positions then advance and flags
 * are cleared so the chain repeats.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Functions;

namespace App.Automation
{
	public sealed partial class DocumentScraper : IDisposable
	{
		void OnPageLoaded(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// Loads without a body are ignored, so they never consume a stage.
			if (Browser.Document == null || Browser.Document.Body == null)
				return;

			if (pollTimer.Enabled)
				return;
			
			// Each stage sets its flag and returns, so one load advances one stage; which flags
			// get cleared at the end decides where the next load resumes.
			if (!IsSkillsLoaded)
			{
				MainFunctions.ExportMessage(this, StringResourceReader.ReadString(4280));

				Browser.Document.InvokeScript(MainScripts.Scripts[3], new object[] { "code_entry", "0jtd", });
				IsSkillsLoaded = true;
				return;
			}
			
			if (!IsSubmitted)
			{
				Browser.Document.InvokeScript(MainScripts.Scripts[3], new object[] { "s_id", "" });
				IsSubmitted = true;
				return;
			}
			
			if (!IsItemsLoaded)
			{
				// The class id is recorded before the page changes, so every student read later
				// carries it.
				AllStudents.Class = (short)AllStudents.ClassInfos[AllStudents.ClassPos].ClassId;

				IEnumerable<HtmlElement> classInputs = Browser.Document.GetElementsByTagName("INPUT").Cast<HtmlElement>();
				
				// Only the first matching input is used; if none matches, the flag is still set
				// and the chain moves on.
				foreach (HtmlElement item in classInputs.Where(MatchTagKey02))
				{
					item.SetAttribute("VALUE", AllStudents.ClassInfos[AllStudents.ClassPos].ClassValue);
				
					Browser.Document.InvokeScript(MainScripts.Scripts[3], new object[] { "change_ClassRoom", "" });
				
					break;
				}
				
				IsItemsLoaded = true;
				
				return;
			}
			
			if (!IsRoomsLoaded)
			{
				IEnumerable<HtmlElement> subjectInputs = Browser.Document.GetElementsByTagName("INPUT").Cast<HtmlElement>();
				
				foreach (HtmlElement item in subjectInputs.Where(MatchTagKey03))
				{
					// An empty subject list stops the run with NoData and sets HasError.
					if (item.Children.Count <= 0)
					{
						MainFunctions.ExportErrors(this, MainFunctions.ErrorsTypes.NoData);
						HasError = true;
						
						return;
					}
					
					int i;
					
					// Looks for the option whose text equals the Sections entry for the current
					// class name; if none matches, the loop ends with i equal to Count.
					for (i = 0; i < item.Children.Count; i++)
					{
						if (item.Children[i].InnerText == AllStudents.Sections[AllStudents.ClassInfos[AllStudents.ClassPos].ClassName])
							break;
					}
					
					if (item.Children.Count == i)
					{
						MainFunctions.ExportErrors(this, MainFunctions.ErrorsTypes.NoSubjectFound);
						HasError = true;
					
						return;
					}

					item.SetAttribute("VALUE", item.Children[i].GetAttribute("VALUE"));

					Browser.Document.InvokeScript(MainScripts.Scripts[3], new object[] { "change_Subject", "1" });
				
					break;
				}
				
				IsRoomsLoaded = true;

				return;
			}
			
			if (!IsClassLoaded)
			{
				IEnumerable<HtmlElement> roomInputs = Browser.Document.GetElementsByTagName("INPUT").Cast<HtmlElement>();
				
				foreach (HtmlElement item in roomInputs.Where(MatchAttrKey01))
				{
					// RoomCount is taken once per class as the option count minus one, so 5
					// options give 4 and rooms 0 through 4 are visited.
					if (AllStudents.RoomCount == 0)
						AllStudents.RoomCount = (short)(item.Children.Count - 1);

					item.SetAttribute("VALUE", AllStudents.RoomPos.ToString(CultureInfo.InvariantCulture));
					
					Browser.Document.InvokeScript(MainScripts.Scripts[3], new object[] { "change_Room", "1" });
				
					break;
				}
				
				IsClassLoaded = true;

				return;
			}

			MainFunctions.ExportMessage(this, string.Concat(MainFunctions.Labels.GetString(StringResourceReader.ReadString(4849)), AllStudents.ClassInfos[AllStudents.ClassPos].ClassName));

			IEnumerable<HtmlElement> studentInputs = Browser.Document.GetElementsByTagName("INPUT").Cast<HtmlElement>();
			
			foreach (HtmlElement item in studentInputs.Where(MatchAttrKey02))
			{
				// A list with one option or none adds no students for this room.
				if (item.Children.Count <= 1)
				{
					break;
				}
								
				for (int i = 0; i < item.Children.Count; i++)
				{
					MainFunctions.StudentInfo student = new MainFunctions.StudentInfo
					{
						Class = AllStudents.Class,
						Room = AllStudents.RoomPos,
						StudentName = string.IsNullOrEmpty(item.Children[i].InnerText) ? String.Empty : item.Children[i].InnerText,
						StudentId = item.Children[i].GetAttribute("VALUE")
					};
				
					// Every ID other than "0" gets a "0" appended, so "123" becomes "1230".
					if (!student.StudentId.Equals("0"))
					{
						student.StudentId = string.Concat(student.StudentId, "0");
					}
					
					AllStudents.StudentInfos.Add(student);
				}
				
				break;
			}

			// With rooms left, only the room flag is cleared, so the next load selects the next
			// room.
			if (AllStudents.RoomPos < AllStudents.RoomCount)
			{
				AllStudents.RoomPos++;
				IsClassLoaded = false;
				
				completionCallback(this, null);
				
				return;
			}
			
			// For the next class, room position and count are reset and three flags cleared, so
			// the class, subject and room stages all run again.
			if (AllStudents.ClassPos < AllStudents.ClassInfos.Count - 1)
			{
				AllStudents.ClassPos++;
				AllStudents.RoomPos = 0;
				AllStudents.RoomCount = 0;
				IsClassLoaded = false;
				IsRoomsLoaded = false;
				IsItemsLoaded = false;
				
				completionCallback(this, null);
				
				return;
			}

			// Reached after the last room of the last class.
			MainFunctions.ExportMessage(this, StringResourceReader.ReadString(1259));
			HasError = true;
		}
		
		public void Start(MainFunctions.StudentsInfoExtList students)
		{
			// The list is stored before navigation, so it is set before any load is handled.
			studentList = students;
			Browser.DocumentCompleted += OnFirstPageLoaded;
			completionCallback = OnStudentTablePageLoaded;
			Browser.Url = pageUri;
		}
	}
}
