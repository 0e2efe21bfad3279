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
			HeaderResetProxy.Invoke(ProtectedSingleton016.Invoke(this.Downloader));
			string result = string.Empty;
			try
			{
				ProtectedSingleton051.Invoke(ProtectedSingleton016.Invoke(this.Downloader), StringResourceReader.ReadString(3988), StringResourceReader.ReadString(4003));
				// The text and both language codes fill fixed slots among constant pieces of this
				// array, which is then turned into the request address.
				string[] item = StringArrayFactory.Invoke(ResourceBlobReader.ReadInt32(1040));
				item[ResourceBlobReader.ReadInt32(1044)] = StringResourceReader.ReadString(4052);
				item[ResourceBlobReader.ReadInt32(1048)] = text;
				item[ResourceBlobReader.ReadInt32(1052)] = StringResourceReader.ReadString(4159);
				item[ResourceBlobReader.ReadInt32(1056)] = fromLanguage;
				item[ResourceBlobReader.ReadInt32(1060)] = StringResourceReader.ReadString(4180);
				item[ResourceBlobReader.ReadInt32(1064)] = toLanguage;
				string url = SharedHolder031.Invoke(item);
				string input = PageDownloadProxy.Invoke(this.Downloader, url);
				input = ProtectedSingleton135.Invoke(input, ProtectedSingleton001.Invoke(input, StringResourceReader.ReadString(4183), (StringComparison)ResourceBlobReader.ReadInt32(1068)) + ResourceBlobReader.ReadInt32(1072));
				input = ProtectedSingleton066.Invoke(input, ProtectedSingleton001.Invoke(input, StringResourceReader.ReadString(4222), (StringComparison)ResourceBlobReader.ReadInt32(1076)) + ResourceBlobReader.ReadInt32(1080));
				// The loop runs once per NameRegex match in the trimmed page; each pass cuts one
				// fragment out and moves input past it, so the next pass reads the following one.
				int num = SharedHolder075.Invoke(ProtectedSingleton006.Invoke(this.NameRegex, input));
				int num2 = ResourceBlobReader.ReadInt32(1084);
				string text2;
				while (num2 < num)
				{
					text2 = ProtectedSingleton135.Invoke(input, ProtectedSingleton001.Invoke(input, StringResourceReader.ReadString(4251), (StringComparison)ResourceBlobReader.ReadInt32(1088)) + ResourceBlobReader.ReadInt32(1092));
					text2 = ProtectedSingleton066.Invoke(text2, ProtectedSingleton001.Invoke(text2, StringResourceReader.ReadString(4262), (StringComparison)ResourceBlobReader.ReadInt32(1096)));
					text2 = ProtectedSingleton135.Invoke(text2, ProtectedSingleton001.Invoke(text2, StringResourceReader.ReadString(4277), (StringComparison)ResourceBlobReader.ReadInt32(1100)) + ResourceBlobReader.ReadInt32(1104));
					input = ProtectedSingleton135.Invoke(input, ProtectedSingleton001.Invoke(input, StringResourceReader.ReadString(4262), (StringComparison)ResourceBlobReader.ReadInt32(1108)) + ResourceBlobReader.ReadInt32(1112));
					result = SharedHolder018.Invoke(result, text2);
					num2 += ResourceBlobReader.ReadInt32(1116);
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
			ProtectedSingleton123.Invoke(this.Browser, new WebBrowserDocumentCompletedEventHandler(this.OnDocumentCompleted10));
			this.completionCallback = new DocumentScraper.CompletionCallback(this.OnPageLoaded);
			ProtectedSingleton108.Invoke(this.Browser, this.pageUri);
		}
	}
}
