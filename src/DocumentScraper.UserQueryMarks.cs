/*
 * Enters marks into a web form by reacting each time the embedded browser finishes loading a page.
 * On every load the handler checks a fixed series of stage flags from the top, runs the first
 * stage whose flag is not yet set, updates that flag from a stored value and returns to wait for
 * the next load. The stages are login, choosing the class, section, subject item and period,
 * choosing a pupil, filling that pupil's marks and notes, and saving. Results' position fields
 * (MainPos, ItemPos, StudentPos, Pos) record where the walk through the data stands, and the last
 * part of the handler advances them. When the next subject uses a different saving mode, this
 * handler is replaced on the browser event by OnVocabularyMarksPageLoaded.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace App.Automation
{
	public sealed partial class DocumentScraper
	{
		#region Results Entry

		/// <summary>
		/// Every load re-enters at the top, so each stage runs only once all earlier flags in the
		/// chain are set. Most stages return straight after acting, which means one stage runs per
		/// page load.
		/// </summary>
		private void OnUserQueryMarksPageLoaded(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// Without a document body there is nothing to search, so the handler records an error
			// and stops before any stage runs.
			if (Browser.Document == null || Browser.Document.Body == null)
			{
				Functions.MainFunctions.ExportErrors(this, (Functions.MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(2660));
				HasError = ResourceBlobReader.ReadInt32(2664) != 0;
				return;
			}

			// The poll timer is switched on after the footer button click further down, and any
			// loads that arrive while it runs are ignored here.
			if (pollTimer.Enabled)
			{
				return;
			}

			#region Login

			// Login calls a named script on the page with two arguments. The array size and the
			// slot of each argument are read from stored values.
			if (!IsSkillsLoaded)
			{
				Functions.MainFunctions.ExportMessage(this, StringResourceReader.ReadString(6890));
				object[] loginArgs = new object[ResourceBlobReader.ReadInt32(2668)];
				loginArgs[ResourceBlobReader.ReadInt32(2672)] = StringResourceReader.ReadString(229);
				loginArgs[ResourceBlobReader.ReadInt32(2676)] = StringResourceReader.ReadString(5942);
				Browser.Document.InvokeScript(StringResourceReader.ReadString(204), loginArgs);
				IsSkillsLoaded = ResourceBlobReader.ReadInt32(2680) != 0;
				return;
			}

			// A second call to the same page script runs with an empty second argument, and its
			// flag is updated just as the login flag was.
			if (!IsSubmitted)
			{
				object[] submitArgs = new object[ResourceBlobReader.ReadInt32(2684)];
				submitArgs[ResourceBlobReader.ReadInt32(2688)] = StringResourceReader.ReadString(7659);
				submitArgs[ResourceBlobReader.ReadInt32(2692)] = string.Empty;
				Browser.Document.InvokeScript(StringResourceReader.ReadString(204), submitArgs);
				IsSubmitted = ResourceBlobReader.ReadInt32(2696) != 0;
				return;
			}

			#endregion

			#region Class, Section, Item and Period

			// Only the first select element accepted by MatchesScoreLabel receives the current
			// class's ClassValue, because the loop breaks after one. If no element matches, no
			// script runs, but the flag is still updated.
			if (!IsItemsLoaded)
			{
				HtmlElementCollection classSelects = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));

				foreach (HtmlElement classSelect in classSelects.Cast<HtmlElement>().Where(MatchesScoreLabel))
				{
					classSelect.SetAttribute(StringResourceReader.ReadString(499), Results.ResultsInClasses[Results.MainPos].ClassValue);
					object[] classArgs = new object[ResourceBlobReader.ReadInt32(2700)];
					classArgs[ResourceBlobReader.ReadInt32(2704)] = StringResourceReader.ReadString(5286);
					classArgs[ResourceBlobReader.ReadInt32(2708)] = string.Empty;
					Browser.Document.InvokeScript(StringResourceReader.ReadString(204), classArgs);
					break;
				}

				IsItemsLoaded = ResourceBlobReader.ReadInt32(2712) != 0;
				return;
			}

			// The section is chosen by option text. The class's ClassName is looked up in
			// Results.Sections to get the text that the option must show.
			if (!IsRoomsLoaded)
			{
				HtmlElementCollection sectionSelects = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));

				foreach (HtmlElement sectionSelect in sectionSelects.Cast<HtmlElement>().Where(MatchesTotalLabel))
				{
					// A select with too few options cannot hold the section, so the handler
					// reports an error and stops.
					if (sectionSelect.Children.Count <= ResourceBlobReader.ReadInt32(2716))
					{
						Functions.MainFunctions.ExportErrors(this, (Functions.MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(2720));
						HasError = ResourceBlobReader.ReadInt32(2724) != 0;
						return;
					}

					// A linear search from a stored start index, which stops at the first option
					// whose text matches exactly.
					int index = ResourceBlobReader.ReadInt32(2728);

					while (index < sectionSelect.Children.Count)
					{
						if (sectionSelect.Children[index].InnerText == Results.Sections[Results.ResultsInClasses[Results.MainPos].ClassName])
						{
							break;
						}

						index += ResourceBlobReader.ReadInt32(2732);
					}

					// If the index reached Count, the search found no option, so the section is
					// missing from the page.
					if (sectionSelect.Children.Count == index)
					{
						Functions.MainFunctions.ExportErrors(this, (Functions.MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(2736));
						HasError = ResourceBlobReader.ReadInt32(2740) != 0;
						return;
					}

					// The select is given the matching option's value attribute, not its visible
					// text, before the page script is called.
					sectionSelect.SetAttribute(StringResourceReader.ReadString(499), sectionSelect.Children[index].GetAttribute(StringResourceReader.ReadString(499)));
					object[] sectionArgs = new object[ResourceBlobReader.ReadInt32(2744)];
					sectionArgs[ResourceBlobReader.ReadInt32(2748)] = StringResourceReader.ReadString(5383);
					sectionArgs[ResourceBlobReader.ReadInt32(2752)] = string.Empty;
					Browser.Document.InvokeScript(StringResourceReader.ReadString(204), sectionArgs);
					break;
				}

				IsRoomsLoaded = ResourceBlobReader.ReadInt32(2756) != 0;
				return;
			}

			// The subject select receives the ItemValue of the item at ItemPos within the current
			// class.
			if (!IsResultsLoaded)
			{
				HtmlElementCollection itemSelects = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));

				foreach (HtmlElement itemSelect in itemSelects.Cast<HtmlElement>().Where(MatchesPercentLabel))
				{
					itemSelect.SetAttribute(StringResourceReader.ReadString(499), Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].ItemValue);
					object[] itemArgs = new object[ResourceBlobReader.ReadInt32(2760)];
					itemArgs[ResourceBlobReader.ReadInt32(2764)] = StringResourceReader.ReadString(7026);
					itemArgs[ResourceBlobReader.ReadInt32(2768)] = string.Empty;
					Browser.Document.InvokeScript(StringResourceReader.ReadString(204), itemArgs);
					break;
				}

				IsResultsLoaded = ResourceBlobReader.ReadInt32(2772) != 0;
				return;
			}

			if (!IsScopeLoaded)
			{
				HtmlElementCollection periodSelects = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));

				foreach (HtmlElement periodSelect in periodSelects.Cast<HtmlElement>().Where(MatchesRatingLabel))
				{
					// The period value is Results.Period plus a stored offset. It is formatted
					// with the invariant culture so the text does not change with the machine's
					// regional settings.
					int period = Results.Period + ResourceBlobReader.ReadInt32(2776);
					periodSelect.SetAttribute(StringResourceReader.ReadString(499), period.ToString(CultureInfo.InvariantCulture));
					object[] periodArgs = new object[ResourceBlobReader.ReadInt32(2780)];
					periodArgs[ResourceBlobReader.ReadInt32(2784)] = StringResourceReader.ReadString(7093);
					periodArgs[ResourceBlobReader.ReadInt32(2788)] = string.Empty;
					Browser.Document.InvokeScript(StringResourceReader.ReadString(204), periodArgs);
					break;
				}

				IsScopeLoaded = ResourceBlobReader.ReadInt32(2792) != 0;
				return;
			}

			#endregion

			#region Students

			if (!IsSaved)
			{
				// The rows are built once per item and reused for every page of that item, until
				// IsSaved is reset when the item ends. The page-counting loops below treat
				// consecutive rows with the same StudentId as one pupil, so they rely on this
				// ordering. This block does not return, so control goes on to the pupil step in
				// the same call.
				StudentResults = Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].StudentResults.OrderBy(GetStudentIdFromRow).ToList();
				IsSaved = ResourceBlobReader.ReadInt32(2796) != 0;
			}

			if (!IsLoginPending)
			{
				HtmlElementCollection studentSelects = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(610));

				foreach (HtmlElement studentSelect in studentSelects.Cast<HtmlElement>().Where(MatchesRecordCountText))
				{
					// In Intellectual mode the option values are compared with
					// PickSplitPiece(StudentId). The loop does not stop early, so it keeps the
					// last matching option.
					if (Results.Intellectual)
					{
						string optionValue = null;
						string studentId = PickSplitPiece(StudentResults[Results.StudentPos].StudentId);

						for (int index = ResourceBlobReader.ReadInt32(2800); index < studentSelect.Children.Count; index += ResourceBlobReader.ReadInt32(2804))
						{
							if (studentSelect.Children[index].GetAttribute(StringResourceReader.ReadString(499)).Equals(studentId))
							{
								optionValue = studentSelect.Children[index].GetAttribute(StringResourceReader.ReadString(499));
							}
						}

						// When no option matched, elementClicked and HasError2 are set from stored
						// values instead of selecting a pupil. HasError2 then sends the handler
						// down the page-skip path further on.
						if (optionValue != null)
						{
							studentSelect.SetAttribute(StringResourceReader.ReadString(499), optionValue);
							object[] studentArgs = new object[ResourceBlobReader.ReadInt32(2808)];
							studentArgs[ResourceBlobReader.ReadInt32(2812)] = StringResourceReader.ReadString(7760);
							studentArgs[ResourceBlobReader.ReadInt32(2816)] = string.Empty;
							Browser.Document.InvokeScript(StringResourceReader.ReadString(204), studentArgs);
							break;
						}

						elementClicked = ResourceBlobReader.ReadInt32(2820) != 0;
						HasError2 = ResourceBlobReader.ReadInt32(2824) != 0;
						break;
					}

					// Outside Intellectual mode an option whose value equals the StudentId is
					// looked for. The StudentId itself is then written as the select's value.
					if (studentSelect.Children.Cast<HtmlElement>().Any(option => option.GetAttribute(StringResourceReader.ReadString(499)) == StudentResults[Results.StudentPos].StudentId))
					{
						studentSelect.SetAttribute(StringResourceReader.ReadString(499), StudentResults[Results.StudentPos].StudentId);
						object[] studentArgs = new object[ResourceBlobReader.ReadInt32(2828)];
						studentArgs[ResourceBlobReader.ReadInt32(2832)] = StringResourceReader.ReadString(7760);
						studentArgs[ResourceBlobReader.ReadInt32(2836)] = string.Empty;
						Browser.Document.InvokeScript(StringResourceReader.ReadString(204), studentArgs);
						break;
					}

					elementClicked = ResourceBlobReader.ReadInt32(2840) != 0;
					HasError2 = ResourceBlobReader.ReadInt32(2844) != 0;
					break;
				}

				IsLoginPending = ResourceBlobReader.ReadInt32(2848) != 0;

				// A pupil with no option ran no script, so no page load follows. HasError2 then
				// goes on to the page-skip path in this same call.
				if (!HasError2)
				{
					return;
				}
			}

			if (!elementClicked)
			{
				// Only the first button accepted by MatchesEmptyMarkerFooter is clicked. UserName
				// and Password are then set from stored strings, and the poll timer starts, which
				// makes the check at the top ignore loads while it runs.
				HtmlElementCollection buttons = Browser.Document.GetElementsByTagName(StringResourceReader.ReadString(1237));

				foreach (HtmlElement button in buttons.Cast<HtmlElement>().Where(MatchesEmptyMarkerFooter))
				{
					button.InvokeMember(StringResourceReader.ReadString(1248));
					break;
				}

				UserName = StringResourceReader.ReadString(7829);
				Password = StringResourceReader.ReadString(7963);
				elementClicked = ResourceBlobReader.ReadInt32(2852) != 0;
				pollTimer.Enabled = ResourceBlobReader.ReadInt32(2856) != 0;
				return;
			}

			if (HasError2)
			{
				// This path counts the rows of the current pupil without filling them. PageIndex
				// grows by a stored step for each row visited from StudentPos, and the loop stops
				// after a row whose next row has a different StudentId, or at the end of the list.
				PageIndex = ResourceBlobReader.ReadInt32(2860);

				for (int index = Results.StudentPos; index < StudentResults.Count; index += ResourceBlobReader.ReadInt32(2876))
				{
					PageIndex += ResourceBlobReader.ReadInt32(2864);

					if (index + ResourceBlobReader.ReadInt32(2868) != StudentResults.Count && StudentResults[index].StudentId != StudentResults[index + ResourceBlobReader.ReadInt32(2872)].StudentId)
					{
						break;
					}
				}

				// IsDocumentReady and HasError2 are updated from stored values. These decide
				// whether the fill stage below runs, or whether the handler goes straight to
				// advancing by PageIndex.
				IsDocumentReady = ResourceBlobReader.ReadInt32(2880) != 0;
				HasError2 = ResourceBlobReader.ReadInt32(2884) != 0;
			}

			if (Browser.Document.Body != null)
			{
				// Both branches leave the loop, so only the first header cell accepted by
				// MatchesNameOfHeaderCell is examined. An error is raised only when that cell's
				// text equals the stored string.
				foreach (HtmlElement headerCell in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(3763)).Cast<HtmlElement>().Where(MatchesNameOfHeaderCell))
				{
					if (!(headerCell.InnerText == StringResourceReader.ReadString(7328)))
					{
						break;
					}

					Functions.MainFunctions.ExportErrors(this, (Functions.MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(2888));
					HasError = ResourceBlobReader.ReadInt32(2892) != 0;
					return;
				}
			}

			#endregion

			#region Fill Page

			if (!IsDocumentReady)
			{
				SkillCursor cursor = new SkillCursor();
				PageIndex = ResourceBlobReader.ReadInt32(2896);
				// The counting here works like the page-skip loop above. It also tracks whether
				// any of the counted rows has a Result that differs from a stored value, and that
				// result feeds allEmpty.
				bool allEmpty = ResourceBlobReader.ReadInt32(2900) != 0;

				for (int index = Results.StudentPos; index < StudentResults.Count; index += ResourceBlobReader.ReadInt32(2924))
				{
					PageIndex += ResourceBlobReader.ReadInt32(2904);

					if (StudentResults[index].Result != ResourceBlobReader.ReadInt32(2908))
					{
						allEmpty = ResourceBlobReader.ReadInt32(2912) != 0;
					}

					if (index + ResourceBlobReader.ReadInt32(2916) != StudentResults.Count && StudentResults[index].StudentId != StudentResults[index + ResourceBlobReader.ReadInt32(2920)].StudentId)
					{
						break;
					}
				}

				// When IsSorted is set or allEmpty holds, only the button accepted by
				// MatchesNameOfGroupField is clicked and no fields are filled. Otherwise the button
				// accepted by MatchesNameOfGroupCell is clicked, and then every counted row is
				// filled.
				if (IsSorted || allEmpty)
				{
					HtmlElement button = Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(1237)).Cast<HtmlElement>().FirstOrDefault(MatchesNameOfGroupField);

					if (button != null)
					{
						button.InvokeMember(StringResourceReader.ReadString(1248));
					}
				}
				else
				{
					HtmlElement button = Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(1237)).Cast<HtmlElement>().FirstOrDefault(MatchesNameOfGroupCell);

					if (button != null)
					{
						button.InvokeMember(StringResourceReader.ReadString(1248));
					}

					for (int offset = ResourceBlobReader.ReadInt32(2928); offset < PageIndex; offset += ResourceBlobReader.ReadInt32(2948))
					{
						cursor.ExpectedValue = StudentResults[Results.StudentPos + offset].SkillId;

						// When SkillId contains a stored marker, it is cut with Substring, using a
						// stored start index and a length reduced by a stored amount, before it is
						// searched for.
						if (cursor.ExpectedValue.Contains(StringResourceReader.ReadString(7656)))
						{
							cursor.ExpectedValue = cursor.ExpectedValue.Substring(ResourceBlobReader.ReadInt32(2932), cursor.ExpectedValue.Length - ResourceBlobReader.ReadInt32(2936));
						}

						if (Browser.Document.Body != null)
						{
							// The body text is searched first. A row whose skill id is in the text
							// but matches no field is skipped, as no field is there to fill.
							if (Browser.Document.Body.InnerHtml.Contains(cursor.ExpectedValue))
							{
								HtmlElement field = Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(7445)).Cast<HtmlElement>().FirstOrDefault(cursor.MatchesValue);

								if (field == null)
								{
									continue;
								}

								// The field's attribute is parsed into a mode code. SubmitStep
								// then receives the field id, that mode and the row's Result.
								byte mode = ParseModeCode(field.GetAttribute(StringResourceReader.ReadString(7452)));
								SubmitStep(field.Id, mode, StudentResults[Results.StudentPos + offset].Result);
								// The cursor is reused to hold the note field's id. That id is the
								// mark field's id with stored trimming applied and a stored suffix
								// added.
								cursor.ExpectedValue = string.Concat(field.Id.Substring(ResourceBlobReader.ReadInt32(2940), field.Id.Length - ResourceBlobReader.ReadInt32(2944)), StringResourceReader.ReadString(7463));
								HtmlElement noteField = Browser.Document.GetElementById(cursor.ExpectedValue);

								if (noteField != null)
								{
									// A null Note is written as an empty string.
									noteField.SetAttribute(StringResourceReader.ReadString(499), StudentResults[Results.StudentPos + offset].Note ?? string.Empty);
								}
							}
						}
					}
				}

				// The status message joins a prefix, the overall Pos, a separator and the total
				// Count.
				object[] statusParts = new object[ResourceBlobReader.ReadInt32(2952)];
				statusParts[ResourceBlobReader.ReadInt32(2956)] = StringResourceReader.ReadString(7492);
				statusParts[ResourceBlobReader.ReadInt32(2960)] = Results.Pos;
				statusParts[ResourceBlobReader.ReadInt32(2964)] = StringResourceReader.ReadString(601);
				statusParts[ResourceBlobReader.ReadInt32(2968)] = Results.Count;
				Functions.MainFunctions.ExportMessage(this, string.Concat(statusParts));

				// The body is checked again before saving, because the clicks and script calls
				// above act on the live page.
				if (Browser.Document.Body == null)
				{
					Functions.MainFunctions.ExportErrors(this, (Functions.MainFunctions.ErrorsTypes)ResourceBlobReader.ReadInt32(2972));
					HasError = ResourceBlobReader.ReadInt32(2976) != 0;
					return;
				}

				// The first element accepted by MatchesNameOfAttendanceHeader is clicked, then the
				// first accepted by MatchesNameOfPhoneField. The second lookup runs only after the
				// first click.
				foreach (HtmlElement saveButton in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(7547)).Cast<HtmlElement>().Where(MatchesNameOfAttendanceHeader))
				{
					saveButton.InvokeMember(StringResourceReader.ReadString(1248));
					break;
				}

				foreach (HtmlElement confirmButton in Browser.Document.Body.GetElementsByTagName(StringResourceReader.ReadString(7547)).Cast<HtmlElement>().Where(MatchesNameOfPhoneField))
				{
					confirmButton.InvokeMember(StringResourceReader.ReadString(1248));
					break;
				}

				IsDocumentReady = ResourceBlobReader.ReadInt32(2980) != 0;
				return;
			}

			#endregion

			#region Next Page, Item or Class

			// The page's rows are consumed in both counters: StudentPos within the item and Pos
			// across the whole run. The page-level flags are then updated so the next page starts
			// again at the pupil step.
			Results.StudentPos += (short)PageIndex;
			Results.Pos += PageIndex;
			IsDocumentReady = ResourceBlobReader.ReadInt32(2984) != 0;
			elementClicked = ResourceBlobReader.ReadInt32(2988) != 0;
			IsLoginPending = ResourceBlobReader.ReadInt32(2992) != 0;

			// While the item still has rows, the handler calls itself at once with null arguments
			// instead of waiting for a page load.
			if (Results.StudentPos < Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].StudentResults.Count)
			{
				completionCallback(this, null);
				return;
			}

			// The item is finished. StudentPos and IsSaved are reset so the row list is rebuilt,
			// and the subject select is chosen again for the next item.
			Results.StudentPos = (short)ResourceBlobReader.ReadInt32(2996);
			IsSaved = ResourceBlobReader.ReadInt32(3000) != 0;
			Results.ItemPos = (short)(Results.ItemPos + ResourceBlobReader.ReadInt32(3004));
			IsResultsLoaded = ResourceBlobReader.ReadInt32(3008) != 0;

			if (Results.ItemPos < Results.ResultsInClasses[Results.MainPos].ItemResults.Count)
			{
				// A change in ResultsBy moves control to OnVocabularyMarksPageLoaded. The old handler
				// must be removed before completionCallback is reassigned, because the removal
				// matches the delegate built from the current instance's Invoke. LoadFlags runs
				// and then the new handler is called directly.
				if (Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].ResultsBy != Results.LastSave)
				{
					Results.LastSave = (Functions.MainFunctions.SaveResultsBy)ResourceBlobReader.ReadInt32(3012);
					Browser.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(completionCallback.Invoke);
					completionCallback = new CompletionCallback(OnVocabularyMarksPageLoaded);
					Browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(completionCallback.Invoke);
					LoadFlags();
					completionCallback(this, null);
					return;
				}

				completionCallback(this, null);
				return;
			}

			// The class is finished, so the walk moves to the first item of the next class.
			Results.ItemPos = (short)ResourceBlobReader.ReadInt32(3016);
			Results.MainPos = (short)(Results.MainPos + ResourceBlobReader.ReadInt32(3020));

			if (Results.MainPos < Results.ResultsInClasses.Count)
			{
				if (Results.ResultsInClasses[Results.MainPos].ItemResults[Results.ItemPos].ResultsBy != Results.LastSave)
				{
					Results.LastSave = (Functions.MainFunctions.SaveResultsBy)ResourceBlobReader.ReadInt32(3024);
					Browser.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(completionCallback.Invoke);
					completionCallback = new CompletionCallback(OnVocabularyMarksPageLoaded);
					Browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(completionCallback.Invoke);
					LoadFlags();
					completionCallback(this, null);
					return;
				}

				// When the saving mode stays the same, resetting these two flags makes the next
				// pass choose the class and section again before the subject.
				IsRoomsLoaded = ResourceBlobReader.ReadInt32(3028) != 0;
				IsItemsLoaded = ResourceBlobReader.ReadInt32(3032) != 0;
				completionCallback(this, null);
				return;
			}

			// All classes are processed, so the final status is shown and HasError is set from a
			// stored value.
			Functions.MainFunctions.ExportMessage(this, StringResourceReader.ReadString(7558));
			HasError = ResourceBlobReader.ReadInt32(3036) != 0;

			#endregion
		}

		#endregion
	}
}
