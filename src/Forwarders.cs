/*
 * The call forwarders that DocumentScraper reaches .NET through: one static class per holder, with
 * the member names its callers use. One member forwards to the .NET member, the holder's other
 * names forward to that one. The three null holders stand for an absent document, element and
 * event argument.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Functions;

namespace App.Automation
{
    internal static class ProtectedSingleton121
    {
        internal static HtmlDocument Invoke(WebBrowser browser) => browser.Document;
    }

    internal static class SharedHolder1032
    {
        internal static HtmlElement Invoke(HtmlDocument document) => document.Body;
    }

    internal static class SharedHolder107
    {
        internal static bool Call(HtmlDocument left, HtmlDocument right) => left == right;
    }

    internal static class SharedHolder068
    {
        internal static bool Call(HtmlElement left, HtmlElement right) => left == right;
        internal static bool ce783971f02b8bc8b4ac6b1d06d2706b4(HtmlElement left, HtmlElement right) => Call(left, right);
    }

    internal static class SharedHolder034
    {
        internal static bool Call(HtmlElement left, HtmlElement right) => left != right;
    }

    internal static class ProtectedSingleton055
    {
        internal static HtmlElementCollection Invoke(HtmlDocument document, string tagName) => document.GetElementsByTagName(tagName);
    }

    internal static class ProtectedSingleton063
    {
        internal static HtmlElement Invoke(HtmlDocument document, string id) => document.GetElementById(id);
        internal static HtmlElement c4f2c9d7660b52b4e453c3c9319148aad(HtmlDocument document, string id) => Invoke(document, id);
    }

    internal static class SharedHolder0692
    {
        internal static object Invoke(HtmlDocument document, string scriptName, object[] args) => document.InvokeScript(scriptName, args);
        internal static object c4f2c9d7660b52b4e453c3c9319148aad(HtmlDocument document, string scriptName, object[] args) => Invoke(document, scriptName, args);
    }

    internal static class ElementCollectionReader
    {
        internal static HtmlElementCollection Invoke(HtmlElement element, string tagName) => element.GetElementsByTagName(tagName);
        internal static HtmlElementCollection c4f2c9d7660b52b4e453c3c9319148aad(HtmlElement element, string tagName) => Invoke(element, tagName);
    }

    internal static class ProtectedSingleton101
    {
        internal static HtmlElementCollection Invoke(HtmlElement element) => element.Children;
        internal static HtmlElementCollection c4f2c9d7660b52b4e453c3c9319148aad(HtmlElement element) => Invoke(element);
    }

    internal static class ProtectedSingleton115
    {
        internal static int Invoke(HtmlElementCollection elements) => elements.Count;
        internal static int c4f2c9d7660b52b4e453c3c9319148aad(HtmlElementCollection elements) => Invoke(elements);
    }

    internal static class SharedHolder0682
    {
        internal static HtmlElement Invoke(HtmlElementCollection elements, int index) => elements[index];
        internal static HtmlElement c4f2c9d7660b52b4e453c3c9319148aad(HtmlElementCollection elements, int index) => Invoke(elements, index);
    }

    internal static class ProtectedSingleton128
    {
        internal static string Invoke(HtmlElement element) => element.InnerText;
        internal static string c4f2c9d7660b52b4e453c3c9319148aad(HtmlElement element) => Invoke(element);
    }

    internal static class ProtectedSingleton111
    {
        internal static string Invoke(HtmlElement element) => element.InnerHtml;
    }

    internal static class SharedHolder1072
    {
        internal static string Invoke(HtmlElement element) => element.InnerText;
    }

    internal static class ProtectedSingleton094
    {
        internal static string Invoke(HtmlElement element, string attributeName) => element.GetAttribute(attributeName);
    }

    internal static class SharedHolder059
    {
        internal static void Invoke(HtmlElement element, string attributeName, string value) => element.SetAttribute(attributeName, value);
    }

    internal static class ProtectedSingleton102
    {
        internal static object Invoke(HtmlElement element, string memberName) => element.InvokeMember(memberName);
        internal static object c4f2c9d7660b52b4e453c3c9319148aad(HtmlElement element, string memberName) => Invoke(element, memberName);
    }

    internal static class SharedHolder1052
    {
        internal static string Invoke(HtmlElement element) => element.Id;
        internal static string GetElementValue(HtmlElement element) => Invoke(element);
        internal static string ReadAttribute(HtmlElement element) => Invoke(element);
        internal static string GetName(HtmlElement element) => Invoke(element);
        internal static string c4f2c9d7660b52b4e453c3c9319148aad(HtmlElement element) => Invoke(element);
    }

    internal static class ProtectedSingleton038
    {
        internal static string GetElementValue(HtmlElement element) => element.Name;
        internal static string ReadTagName(HtmlElement element) => GetElementValue(element);
        internal static string GetText(HtmlElement element) => GetElementValue(element);
        internal static string c4f2c9d7660b52b4e453c3c9319148aad(HtmlElement element) => GetElementValue(element);
    }

    internal static class ProtectedSingleton123
    {
        internal static void Invoke(WebBrowser browser, WebBrowserDocumentCompletedEventHandler handler) => browser.DocumentCompleted += handler;
    }

    internal static class ProtectedSingleton033
    {
        internal static void Invoke(WebBrowser browser, WebBrowserDocumentCompletedEventHandler handler) => browser.DocumentCompleted -= handler;
    }

    internal static class ProtectedSingleton108
    {
        internal static void Invoke(WebBrowser browser, Uri url) => browser.Navigate(url);
    }

    internal static class ProtectedSingleton117
    {
        internal static void Invoke(WebBrowser browser, string url) => browser.Navigate(url);
        internal static void c4f2c9d7660b52b4e453c3c9319148aad(WebBrowser browser, string url) => Invoke(browser, url);
    }

    internal static class ProtectedSingleton113
    {
        internal static void Invoke(DocumentScraper.CompletionCallback callback, object sender, WebBrowserDocumentCompletedEventArgs e) => callback.Invoke(sender, e);
    }

    internal static class ProtectedSingleton025
    {
        internal static bool Invoke(Timer timer) => timer.Enabled;
        internal static bool c4f2c9d7660b52b4e453c3c9319148aad(Timer timer) => Invoke(timer);
    }

    internal static class SharedHolder033
    {
        internal static void Invoke(Timer timer, bool enabled) => timer.Enabled = enabled;
    }

    internal static class SharedHolder087
    {
        internal static IEnumerator<HtmlElement> Invoke(IEnumerable<HtmlElement> elements) => elements.GetEnumerator();
        internal static IEnumerator<HtmlElement> c4f2c9d7660b52b4e453c3c9319148aad(IEnumerable<HtmlElement> elements) => Invoke(elements);
    }

    internal static class SharedHolder1062
    {
        internal static bool Invoke(IEnumerator<HtmlElement> enumerator) => enumerator.MoveNext();
        internal static bool c4f2c9d7660b52b4e453c3c9319148aad(IEnumerator<HtmlElement> enumerator) => Invoke(enumerator);
    }

    internal static class ProtectedSingleton072
    {
        internal static HtmlElement Invoke(IEnumerator<HtmlElement> enumerator) => enumerator.Current;
        internal static HtmlElement c4f2c9d7660b52b4e453c3c9319148aad(IEnumerator<HtmlElement> enumerator) => Invoke(enumerator);
    }

    internal static class ProtectedSingleton007
    {
        internal static void Invoke(IDisposable disposable) => disposable.Dispose();
    }

    internal static class SharedHolder044
    {
        internal static bool Call(string left, string right) => left == right;
        internal static bool StringEquals(string left, string right) => Call(left, right);
        internal static bool IsMatch(string left, string right) => Call(left, right);
        internal static bool AreEqual(string left, string right) => Call(left, right);
        internal static bool TextEquals(string left, string right) => Call(left, right);
        internal static bool ce783971f02b8bc8b4ac6b1d06d2706b4(string left, string right) => Call(left, right);
    }

    internal static class SharedHolder021
    {
        internal static bool Call(string left, string right) => left != right;
    }

    internal static class ProtectedSingleton029
    {
        internal static bool Invoke(string text, string value) => text.Contains(value);
        internal static bool Contains(string text, string value) => Invoke(text, value);
    }

    internal static class SharedHolder035
    {
        internal static bool Call(string text) => string.IsNullOrEmpty(text);
    }

    internal static class ProtectedSingleton013
    {
        internal static string Invoke(string text) => text.Trim();
    }

    internal static class ProtectedSingleton127
    {
        internal static string Invoke(string text, int startIndex, int length) => text.Substring(startIndex, length);
    }

    internal static class ProtectedSingleton109
    {
        internal static int Invoke(string text) => text.Length;
    }

    internal static class ProtectedSingleton135
    {
        internal static string Invoke(string text, int startIndex) => text.Substring(startIndex);
    }

    internal static class ProtectedSingleton066
    {
        internal static string Invoke(string text, int startIndex) => text.Remove(startIndex);
    }

    internal static class ProtectedSingleton001
    {
        internal static int Invoke(string text, string value, StringComparison comparison) => text.IndexOf(value, comparison);
    }

    internal static class ProtectedSingleton071
    {
        internal static string[] Split(string text, char[] separators) => text.Split(separators);
    }

    internal static class SharedHolder018
    {
        internal static string Call(string first, string second) => string.Concat(first, second);
        internal static string Invoke(string first, string second) => Call(first, second);
        internal static string ce783971f02b8bc8b4ac6b1d06d2706b4(string first, string second) => Call(first, second);
    }

    internal static class SharedHolder092
    {
        internal static string Call(string first, string second, string third) => string.Concat(first, second, third);
    }

    internal static class MessageBuilder
    {
        internal static string Call(string first, string second, string third, string fourth) => string.Concat(first, second, third, fourth);
    }

    internal static class SharedHolder0782
    {
        internal static string Call(object first, object second) => string.Concat(first, second);
    }

    internal static class SharedHolder0102
    {
        internal static string Call(object first, object second, object third) => string.Concat(first, second, third);
    }

    internal static class SharedHolder031
    {
        internal static string Invoke(string[] parts) => string.Concat(parts);
    }

    internal static class ScriptArgsEncoder
    {
        internal static string Call(object[] parts) => string.Concat(parts);
    }

    internal static class SharedHolder043
    {
        internal static string Call(ref int value, string format) => value.ToString(format);
        internal static string ce783971f02b8bc8b4ac6b1d06d2706b4(ref int value, string format) => Call(ref value, format);
    }

    internal static class SharedHolder065
    {
        internal static string Call(ref int value, IFormatProvider provider) => value.ToString(provider);
    }

    internal static class PeriodSource
    {
        internal static IFormatProvider Call() => CultureInfo.InvariantCulture;
    }

    internal static class SharedHolder133
    {
        internal static string Call(string value) => value.ToString();
    }

    internal static class SharedHolder082
    {
        internal static int ce783971f02b8bc8b4ac6b1d06d2706b4(string text) => int.Parse(text);
    }

    internal static class ArrayFactory
    {
        internal static object[] Create(int length) => new object[length];
        internal static object[] c2fb8dc8f117d91a8a420d292bf2d45af(int length) => Create(length);
    }

    internal static class CharArrayFactory
    {
        internal static char[] Create(int length) => new char[length];
    }

    internal static class StringArrayFactory
    {
        internal static string[] Invoke(int length) => new string[length];
    }

    internal static class ProtectedSingleton006
    {
        internal static MatchCollection Invoke(Regex regex, string input) => regex.Matches(input);
    }

    internal static class SharedHolder098
    {
        internal static MatchCollection Call(string input, string pattern) => Regex.Matches(input, pattern);
    }

    internal static class SharedHolder075
    {
        internal static int Invoke(MatchCollection matches) => matches.Count;
    }

    internal static class MatchItemReader
    {
        internal static Match Invoke(MatchCollection matches, int index) => matches[index];
    }

    internal static class ProtectedSingleton145
    {
        internal static string Invoke(Match match) => match.Value;
    }

    internal static class SharedHolder109
    {
        internal static bool Invoke(Regex regex, string input) => regex.IsMatch(input);
    }

    internal static class ProtectedSingleton016
    {
        internal static WebHeaderCollection Invoke(WebClient client) => client.Headers;
    }

    internal static class HeaderResetProxy
    {
        internal static void Invoke(WebHeaderCollection headers) => headers.Clear();
    }

    internal static class ProtectedSingleton051
    {
        internal static void Invoke(WebHeaderCollection headers, string name, string value) => headers.Add(name, value);
    }

    internal static class PageDownloadProxy
    {
        internal static string Invoke(WebClient client, string address) => client.DownloadString(address);
    }

    internal static class SharedHolder0492
    {
        internal static int Invoke(List<MainFunctions.Skillsresults> list, Predicate<MainFunctions.Skillsresults> match) => list.RemoveAll(match);
    }

    internal static class SharedHolder0672
    {
        internal static MainFunctions.Skillsresults Invoke(List<MainFunctions.Skillsresults> list, int index) => list[index];
    }

    internal static class SharedHolder0142
    {
        internal static void Invoke(List<MainFunctions.Skillsresults> list, int index, MainFunctions.Skillsresults value) => list[index] = value;
    }

    internal static class SharedHolder039
    {
        internal static int Invoke(List<MainFunctions.Skillsresults> list) => list.Count;
    }

    internal static class ProtectedSingleton120
    {
        internal static MainFunctions.ResultsInClass Invoke(List<MainFunctions.ResultsInClass> list, int index) => list[index];
    }

    internal static class ProtectedSingleton041
    {
        internal static int Invoke(List<MainFunctions.ResultsInClass> list) => list.Count;
    }

    internal static class ProtectedSingleton024
    {
        internal static MainFunctions.ItemResult Invoke(List<MainFunctions.ItemResult> list, int index) => list[index];
    }

    internal static class ProtectedSingleton009
    {
        internal static int Invoke(List<MainFunctions.ItemResult> list) => list.Count;
    }

    internal static class ProtectedSingleton138
    {
        internal static MainFunctions.StudentResult Invoke(List<MainFunctions.StudentResult> list, int index) => list[index];
    }

    internal static class ListCountReader
    {
        internal static int Invoke(List<MainFunctions.StudentResult> list) => list.Count;
    }

    internal static class ProtectedSingleton104
    {
        internal static string Invoke(Dictionary<string, string> dictionary, string key) => dictionary[key];
    }

    internal static class SharedHolder061
    {
        internal static bool Invoke(Dictionary<string, string> dictionary, string key) => dictionary.ContainsKey(key);
    }

    internal static class SkillValueWriter
    {
        internal static void Invoke(Dictionary<string, string> dictionary, string key, string value) => dictionary[key] = value;
    }

    internal static class ProtectedSingleton054
    {
        internal static string Invoke(ResourceManager resources, string name) => resources.GetString(name);
        internal static string c4f2c9d7660b52b4e453c3c9319148aad(ResourceManager resources, string name) => Invoke(resources, name);
    }

    internal static class SharedHolder0362
    {
        internal static int Invoke(List<MainFunctions.SkillsScope> list) => list.Count;
    }

    internal static class ListAppender
    {
        internal static void Invoke(List<MainFunctions.SkillsScope> list, MainFunctions.SkillsScope item) => list.Add(item);
    }

    internal static class SharedHolder0522
    {
        internal static int Invoke(List<MainFunctions.ClassDitails> list) => list.Count;
    }

    internal static class ProtectedSingleton058
    {
        internal static void Invoke(List<MainFunctions.ClassDitails> list, MainFunctions.ClassDitails item) => list.Add(item);
    }

    internal static class ProtectedSingleton143
    {
        internal static MainFunctions.ClassDitails Invoke(List<MainFunctions.ClassDitails> list, int index) => list[index];
    }

    internal static class SharedHolder011
    {
        internal static MainFunctions.ClassDitails Call() => new MainFunctions.ClassDitails();
    }

    internal static class ProtectedSingleton048
    {
        internal static int Invoke(List<MainFunctions.RoomsInfo> list) => list.Count;
    }

    internal static class ProtectedSingleton125
    {
        internal static void Invoke(List<MainFunctions.RoomsInfo> list, MainFunctions.RoomsInfo item) => list.Add(item);
    }

    internal static class ProtectedSingleton056
    {
        internal static MainFunctions.RoomsInfo Invoke(List<MainFunctions.RoomsInfo> list, int index) => list[index];
    }

    internal static class SharedHolder027
    {
        internal static void Call(ref MainFunctions.RoomsInfo room) => room = new MainFunctions.RoomsInfo();
    }

    internal static class SharedHolder104
    {
        internal static int Invoke(List<MainFunctions.ItemsInfo> list) => list.Count;
    }

    internal static class ProtectedSingleton044
    {
        internal static void Invoke(List<MainFunctions.ItemsInfo> list, MainFunctions.ItemsInfo item) => list.Add(item);
    }

    internal static class SharedHolder032
    {
        internal static MainFunctions.ItemsInfo Invoke(List<MainFunctions.ItemsInfo> list, int index) => list[index];
    }

    internal static class SharedHolder110
    {
        internal static void Call(ref MainFunctions.ItemsInfo item) => item = new MainFunctions.ItemsInfo();
    }

    internal static class SharedHolder073
    {
        internal static void Call(ref MainFunctions.ItemsInfo item, MainFunctions.SkillsInfo skill) => item.AddSkill(skill);
    }

    internal static class ProtectedSingleton079
    {
        internal static bool Invoke(MainFunctions.ClassDitails details, string value) => details.Equals(value);
    }

    internal static class SharedHolder113
    {
        internal static MainFunctions.StudentsInfoExt Invoke(List<MainFunctions.StudentsInfoExt> list, int index) => list[index];
    }

    internal static class ProtectedSingleton035
    {
        internal static int Invoke(List<MainFunctions.StudentsInfoExt> list) => list.Count;
    }

    internal static class SharedHolder037
    {
        internal static void Invoke(List<MainFunctions.StudentsInfoExt> list, MainFunctions.StudentsInfoExt item) => list.Add(item);
        internal static void c4f2c9d7660b52b4e453c3c9319148aad(List<MainFunctions.StudentsInfoExt> list, MainFunctions.StudentsInfoExt item) => Invoke(list, item);
    }

    internal static class SharedHolder004
    {
        internal static void Call(ref MainFunctions.StudentsInfoExt student) => student = new MainFunctions.StudentsInfoExt();
    }

    internal static class SharedHolder0472
    {
        internal static MainFunctions.EmployeeInfoExt Call() => new MainFunctions.EmployeeInfoExt();
    }

    internal static class ProtectedSingleton045
    {
        internal static void Invoke(List<MainFunctions.EmployeeInfoExt> list, MainFunctions.EmployeeInfoExt item) => list.Add(item);
    }

    internal static class ProtectedSingleton018
    {
        internal static int Invoke(List<MainFunctions.EmployeeInfoExt> list) => list.Count;
    }

    internal static class ProtectedSingleton083
    {
        internal static MainFunctions.EmployeeInfoExt Invoke(List<MainFunctions.EmployeeInfoExt> list, int index) => list[index];
    }

    internal static class SharedHolder064
    {
        internal static List<MainFunctions.Teaching> Call() => new List<MainFunctions.Teaching>();
    }

    internal static class SharedHolder070
    {
        internal static MainFunctions.Teaching Call(string firstColumn, string secondColumn, string thirdColumn, string fourthColumn) => new MainFunctions.Teaching(firstColumn, secondColumn, thirdColumn, fourthColumn);
    }

    internal static class SharedHolder084
    {
        internal static void Invoke(List<MainFunctions.Teaching> list, MainFunctions.Teaching item) => list.Add(item);
    }

    internal static class SharedHolder134
    {
        internal static void Call(DocumentScraper scraper, string text) => MainFunctions.ExportMessage(scraper, text);
        internal static void ce783971f02b8bc8b4ac6b1d06d2706b4(DocumentScraper scraper, string text) => Call(scraper, text);
    }

    internal static class SharedHolder088
    {
        internal static void Call(DocumentScraper scraper, MainFunctions.ErrorsTypes error) => MainFunctions.ExportErrors(scraper, error);
    }

    // Neither has a plain twin in these sources, so what they do to a string is not known here.
    internal static class SharedHolder047
    {
        internal static string Call(string text) => throw new NotSupportedException("SharedHolder047: its work is not part of these sources.");
    }

    internal static class ProtectedSingleton141
    {
        internal static string Invoke(string text) => throw new NotSupportedException("ProtectedSingleton141: its work is not part of these sources.");
    }

    internal static class DocumentHolder
    {
        internal static readonly HtmlDocument Document = null;
    }

    internal static class ElementHolder
    {
        internal static readonly HtmlElement Element = null;
    }

    internal static class DocumentCompletedHolder084
    {
        internal static readonly WebBrowserDocumentCompletedEventArgs DocumentArgs = null;
    }

    internal static class ElementPredicates
    {
        internal static readonly Func<HtmlElement, bool> Default = null;
        internal static readonly Func<HtmlElement, bool> None = null;
    }
}
