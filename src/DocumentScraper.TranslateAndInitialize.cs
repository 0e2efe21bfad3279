/*
 * Looks up text through a downloaded web page and starts the browser session for a set of
 * students. Translate builds a request address from the text and language codes, downloads it with
 * Downloader, and cuts the response down between markers. It then adds one fragment per NameRegex
 * match to its result. Initialize stores the students, hooks the browser's completion handler and
 * callback, then sends the browser to pageUri.
 */
using System;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows.Forms;
using static Functions.MainFunctions;

namespace App.Automation
{
	public sealed partial class DocumentScraper : IDisposable
	{
		private string Translate(string text, string fromLanguage = "ar", string toLanguage = "en")
		{
			this.Downloader.Headers.Clear();
			string result = string.Empty;
			try
			{
				this.Downloader.Headers.Add(StringResourceReader.ReadString(3988), StringResourceReader.ReadString(4003));
				// The text and both language codes fill fixed slots among constant pieces of this
				// array, which is then turned into the request address.
				string[] urlParts = new string[ResourceBlobReader.ReadInt32(1040)];
				urlParts[ResourceBlobReader.ReadInt32(1044)] = StringResourceReader.ReadString(4052);
				urlParts[ResourceBlobReader.ReadInt32(1048)] = text;
				urlParts[ResourceBlobReader.ReadInt32(1052)] = StringResourceReader.ReadString(4159);
				urlParts[ResourceBlobReader.ReadInt32(1056)] = fromLanguage;
				urlParts[ResourceBlobReader.ReadInt32(1060)] = StringResourceReader.ReadString(4180);
				urlParts[ResourceBlobReader.ReadInt32(1064)] = toLanguage;
				string url = string.Concat(urlParts);
				string input = this.Downloader.DownloadString(url);
				input = input.Substring(input.IndexOf(StringResourceReader.ReadString(4183), (StringComparison)ResourceBlobReader.ReadInt32(1068)) + ResourceBlobReader.ReadInt32(1072));
				input = input.Remove(input.IndexOf(StringResourceReader.ReadString(4222), (StringComparison)ResourceBlobReader.ReadInt32(1076)) + ResourceBlobReader.ReadInt32(1080));
				// The loop runs once per NameRegex match in the trimmed page; each pass cuts one
				// fragment out and moves input past it, so the next pass reads the following one.
				int matchCount = this.NameRegex.Matches(input).Count;
				int matchIndex = ResourceBlobReader.ReadInt32(1084);
				string fragment;
				while (matchIndex < matchCount)
				{
					fragment = input.Substring(input.IndexOf(StringResourceReader.ReadString(4251), (StringComparison)ResourceBlobReader.ReadInt32(1088)) + ResourceBlobReader.ReadInt32(1092));
					fragment = fragment.Remove(fragment.IndexOf(StringResourceReader.ReadString(4262), (StringComparison)ResourceBlobReader.ReadInt32(1096)));
					fragment = fragment.Substring(fragment.IndexOf(StringResourceReader.ReadString(4277), (StringComparison)ResourceBlobReader.ReadInt32(1100)) + ResourceBlobReader.ReadInt32(1104));
					input = input.Substring(input.IndexOf(StringResourceReader.ReadString(4262), (StringComparison)ResourceBlobReader.ReadInt32(1108)) + ResourceBlobReader.ReadInt32(1112));
					result = result + fragment;
					matchIndex += ResourceBlobReader.ReadInt32(1116);
				}
			}
			catch
			{
				// On any exception the fragments gathered so far are returned, so a failed
				// download gives an empty string instead of throwing.
				return result;
			}
			return result;
		}

		public void Initialize(AllStudents allStudents)
		{
			this.AllStudents = allStudents;
			// The handler and callback are set before navigating so the first page load is already
			// observed.
			this.Browser.DocumentCompleted += this.OnFirstPageLoaded;
			this.completionCallback = this.OnPageLoaded;
			this.Browser.Navigate(this.pageUri);
		}
	}
}
