/*
 * Holds the working state of a sealed, disposable scraper object: native Windows imports, fixed
 * limits, a hosted WebBrowser control with a polling timer, boolean progress and mode flags, and
 * the lists and dictionaries that collect classes, rooms, staff, students, skill results and
 * failures. Nearly all of it is per-instance and mutable, with no locking, so one instance is
 * meant to be worked from a single thread. The WebBrowser control has to live on a
 * single-threaded-apartment thread, and the Windows Forms timer ticks only on a thread that pumps
 * messages. The native imports and the long run of delegate fields are static, so every instance
 * in the process shares them. Several strings start as the text "0" and several object fields
 * start unassigned, so code that reads them cannot assume a real value is there yet.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Functions;

namespace App.Automation
{
    public sealed partial class DocumentScraper : IDisposable
    {
        /// <summary>
        /// WinINet export. The WebBrowser control loads its pages through WinINet, so options set
        /// here affect it, and a handle of IntPtr.Zero applies an option to the whole process
        /// instead of to one connection. It returns false on failure, and because SetLastError is
        /// true the Win32 error code can be read right afterwards with Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int option, IntPtr buffer, int bufferLength);
        /// <summary>
        /// Returns the handle of the window that has the clipboard open, or IntPtr.Zero when no
        /// window holds it or it was opened without an owner window. SetLastError lets a zero
        /// result caused by an error be told apart through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr GetOpenClipboardWindow();
        /// <summary>
        /// Returns the identifier of the thread that created the window and writes the owning
        /// process identifier to processId. A return of zero means the handle was not valid.
        /// Combined with GetOpenClipboardWindow, it can name the process that is holding the
        /// clipboard.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowThreadProcessId(IntPtr hWnd, out int processId);
        /// <summary>
        /// Both limits are private compile-time constants: their values are copied into each place
        /// in this class that reads them, so they are the same for every instance and cannot be
        /// changed at run time.
        /// </summary>
        private const int RetryLimit = 42;
        private const int PageSize = 80;
        /// <summary>
        /// Readonly with no initializer, so only a constructor can set it. If no constructor
        /// assigns it, it stays null for the whole life of the object.
        /// </summary>
        private readonly Uri pageUri;
        /// <summary>
        /// Created by the field initializer, so building a DocumentScraper also builds an
        /// ActiveX-hosted control. That construction must run on a single-threaded-apartment
        /// thread, or the control throws ThreadStateException. The field is public and readonly:
        /// callers cannot replace the control, but they can drive it, attach handlers to it or
        /// place it on a form.
        /// </summary>
        public readonly WebBrowser Browser = new WebBrowser();
        /// <summary>
        /// The flags from here to IsFinished are plain bools with no synchronization. If another
        /// thread writes them, there is no guarantee the thread that drives Browser sees the
        /// changes, or sees them in order.
        /// </summary>
        private bool IsRunning = false;
        private bool IsScanning = false;
        /// <summary>
        /// Starts true, unlike most flags around it, so a new instance reports this state before
        /// any step has run.
        /// </summary>
        private bool IsSubmitted = true;
        private bool IsSkillsLoaded = false;
        private bool IsItemsLoaded = false;
        private bool IsRoomsLoaded = false;
        private bool IsClassLoaded = false;
        private bool IsResultsLoaded = false;
        private bool IsScopeLoaded = false;
        private bool IsLoginPending = false;
        private bool elementClicked = false;
        private bool IsDocumentReady = false;
        private bool IsErrorShown = false;
        private bool IsCancelled = false;
        private bool IsPaused = false;
        private bool IsTimedOut = false;
        private bool IsRetrying = false;
        private bool IsCaptchaShown = false;
        private bool IsDownloading = false;
        private bool IsExporting = false;
        private bool IsSaved = false;
        private bool IsFiltered = false;
        private bool IsSorted = false;
        private bool IsValid = false;
        private bool IsDebugMode = false;
        private bool IsVerbose = false;
        private bool IsAutoLogin = false;
        /// <summary>
        /// Also starts true, while the other mode flags in this group start false.
        /// </summary>
        private bool IsAutoRefresh = true;
        private bool IsFinished = false;
        /// <summary>
        /// Public mutable fields, so anyone holding the instance can set or clear them. They are
        /// separate from the private HasError2 and ErrorKind, and nothing here keeps the three in
        /// step.
        /// </summary>
        public bool HasError = false;
        public bool IsReady = false;
        private string LoginUrl = "";
        private string LogoutUrl = "";
        /// <summary>
        /// Items, Skills, Rooms and ClassDetails have no initializer, so each holds its type's
        /// default, which is null for a class type, until it is assigned. The collections and
        /// records that follow are created up front instead, so they can be added to without a null
        /// check.
        /// </summary>
        private MainFunctions.ItemsInfo Items;
        private MainFunctions.SkillsInfo Skills;
        private MainFunctions.RoomsInfo Rooms;
        private MainFunctions.ClassDitails ClassDetails;
        /// <summary>
        /// A Windows Forms timer starts disabled with a 100 millisecond interval. It raises Tick on
        /// the thread that created it, through that thread's message loop. A Tick handler can
        /// therefore touch Browser directly, but it never runs while that thread is busy or
        /// blocked.
        /// </summary>
        private readonly Timer pollTimer = new Timer();
        /// <summary>
        /// CurrentStudent and CurrentEmployee start as empty objects rather than null, so their
        /// members can be read before any real record has been loaded.
        /// </summary>
        private MainFunctions.StudentsInfoExt CurrentStudent = new MainFunctions.StudentsInfoExt();
        private List<string> LogLines = new List<string>();
        /// <summary>
        /// Public and not readonly, so callers can change its contents and can also swap in another
        /// list. List&lt;T&gt; is not thread-safe, so reading it while another thread fills it can
        /// throw or return partial data.
        /// </summary>
        public List<MainFunctions.Skillsresults> Results2 = new List<MainFunctions.Skillsresults>();
        private MainFunctions.Skillsresults SkillResult;
        private MainFunctions.AllData DataSnapshot = new MainFunctions.AllData();
        private MainFunctions.StudentsInfoExtList studentList = new MainFunctions.StudentsInfoExtList();
        private MainFunctions.Results Results = new MainFunctions.Results();
        private List<MainFunctions.StudentResult> StudentResults = new List<MainFunctions.StudentResult>();
        private MainFunctions.LeadingRooms LeadingRooms = new MainFunctions.LeadingRooms();
        private MainFunctions.AllStudents AllStudents = new MainFunctions.AllStudents();
        private MainFunctions.EmployeeInfoExtList EmployeeList = new MainFunctions.EmployeeInfoExtList();
        private MainFunctions.EmployeeInfoExt CurrentEmployee = new MainFunctions.EmployeeInfoExt();
        private MainFunctions.AllFailures Failures = new MainFunctions.AllFailures();
        /// <summary>
        /// Like CurrentUrl, ReportTitle, UserName, ExportPath and Password, this starts as the text
        /// "0" rather than null, so string methods called on it do not throw before it is assigned.
        /// Because it is readonly, only a constructor can replace it.
        /// </summary>
        private readonly string StartUrl = "0";
        /// <summary>
        /// Null until a WebClient is assigned. A WebClient is disposable and runs only one
        /// asynchronous operation at a time; starting a second one while it is busy throws
        /// NotSupportedException.
        /// </summary>
        private WebClient Downloader;
        /// <summary>
        /// Uses the default ordinal, case-sensitive string comparer, so keys that differ only in
        /// case are separate entries. Add throws ArgumentException on a repeated key, while the
        /// indexer overwrites it. Reading a missing key through the indexer throws
        /// KeyNotFoundException, which TryGetValue avoids.
        /// </summary>
        private Dictionary<string, bool> PageStates = new Dictionary<string, bool>();
        /// <summary>
        /// Public, so callers can add, change or remove entries directly; the same rules for
        /// duplicate and missing keys apply as for PageStates.
        /// </summary>
        public Dictionary<string, string> Headers = new Dictionary<string, string>();
        private DocumentScraper.CompletionCallback completionCallback;
        private string CurrentUrl = "0";
        private string ReportTitle = "0";
        /// <summary>
        /// These counters start at zero. Any ratio that uses TotalPages as the divisor has to
        /// handle zero, because integer division by zero throws DivideByZeroException.
        /// </summary>
        private int RetryCount = 0;
        private int PageIndex = 0;
        private int TotalPages = 0;
        /// <summary>
        /// A byte holds 0 to 255. Storing a larger int needs a cast, which in the default unchecked
        /// context keeps only the low eight bits, so 300 becomes 44.
        /// </summary>
        private byte StatusCode = 0;
        private List<MainFunctions.CClasses> Classes = new List<MainFunctions.CClasses>();
        private string UserName = "0";
        private string ExportPath = "0";
        private string Password = "0";
        private bool IsAuthenticated = false;
        /// <summary>
        /// Private and separate from the public HasError, so setting one leaves the other
        /// unchanged.
        /// </summary>
        private bool HasError2 = false;
        private MainFunctions.ErrorsTypes ErrorKind;
        /// <summary>
        /// CountRegex and NameRegex are null until assigned, and calling Match on either before
        /// then throws NullReferenceException. Once built, a Regex instance is immutable, so one
        /// object can be reused for every match.
        /// </summary>
        private Regex CountRegex;
        private MainFunctions.SkillsScope Scope;
        private Regex NameRegex;

        /// <summary>
        /// From here to the end, these are static delegate fields shared by every DocumentScraper
        /// in the process. None has an initializer, so each is null until assigned, and invoking
        /// one while it is null throws NullReferenceException. HtmlElementCollection implements
        /// only the non-generic IEnumerable, so a Func&lt;HtmlElement, bool&gt; can filter it with
        /// LINQ only after Cast&lt;HtmlElement&gt;().
        /// </summary>
        private static Func<HtmlElement, bool> IsFormField;
        private static Func<HtmlElement, bool> IsTeachingRow;
        private static Func<HtmlElement, bool> MatchElement003;
        private static Func<HtmlElement, bool> MatchElement004;
        private static Func<HtmlElement, bool> MatchElement005;
        private static Func<HtmlElement, bool> MatchElement006;
        private static Func<HtmlElement, bool> MatchElement007;
        private static Func<HtmlElement, bool> MatchElement008;
        private static Func<HtmlElement, bool> MatchElement009;
        private static Func<HtmlElement, bool> MatchElement010;
        private static Func<HtmlElement, bool> MatchElement011;
        private static Func<HtmlElement, bool> MatchElement012;
        private static Func<HtmlElement, bool> MatchElement013;
        private static Func<HtmlElement, bool> MatchElement014;
        private static Func<HtmlElement, bool> MatchElement015;
        private static Func<HtmlElement, bool> MatchElement016;
        private static Func<HtmlElement, bool> MatchElement017;
        private static Func<HtmlElement, bool> MatchElement018;
        private static Func<HtmlElement, bool> MatchElement019;
        private static Func<HtmlElement, bool> MatchElement020;
        private static Func<HtmlElement, bool> MatchElement021;
        private static Func<HtmlElement, bool> MatchElement022;
        private static Func<HtmlElement, bool> MatchElement023;
        private static Func<HtmlElement, bool> MatchElement024;
        private static Func<HtmlElement, bool> MatchElement025;
        private static Func<HtmlElement, bool> MatchElement026;
        private static Func<HtmlElement, bool> MatchElement027;
        private static Func<HtmlElement, bool> MatchElement028;
        private static Func<HtmlElement, bool> MatchElement029;
        private static Func<HtmlElement, bool> MatchElement030;
        private static Func<HtmlElement, bool> MatchElement031;
        private static Func<HtmlElement, bool> MatchElement032;
        private static Func<HtmlElement, bool> MatchElement033;
        private static Func<HtmlElement, bool> MatchElement034;
        private static Func<HtmlElement, bool> MatchElement035;
        private static Func<HtmlElement, bool> MatchElement036;
        private static Func<HtmlElement, bool> MatchElement037;
        private static Func<HtmlElement, bool> MatchElement038;
        private static Func<HtmlElement, bool> MatchElement039;
        private static Func<HtmlElement, bool> MatchElement040;
        private static Func<HtmlElement, bool> MatchElement041;
        private static Func<HtmlElement, bool> MatchElement042;
        private static Func<HtmlElement, bool> MatchElement043;
        private static Func<HtmlElement, bool> MatchElement044;
        private static Func<HtmlElement, bool> MatchElement045;
        private static Func<HtmlElement, bool> MatchElement046;
        private static Func<HtmlElement, bool> MatchElement047;
        private static Func<HtmlElement, bool> MatchElement048;
        private static Func<HtmlElement, bool> MatchElement049;
        private static Func<HtmlElement, bool> MatchElement050;
        private static Func<HtmlElement, bool> MatchElement051;
        private static Func<HtmlElement, bool> MatchElement052;
        private static Func<HtmlElement, bool> MatchElement053;
        private static Func<HtmlElement, bool> MatchElement054;
        private static Func<HtmlElement, bool> MatchElement055;
        private static Func<HtmlElement, bool> MatchElement056;
        private static Func<HtmlElement, bool> MatchElement057;
        private static Func<HtmlElement, bool> MatchElement058;
        private static Func<HtmlElement, bool> MatchElement059;
        private static Func<HtmlElement, bool> MatchElement060;
        private static Func<HtmlElement, bool> MatchElement061;
        private static Func<HtmlElement, bool> MatchElement062;
        private static Func<HtmlElement, bool> MatchElement063;
        private static Func<HtmlElement, bool> MatchElement064;
        private static Func<HtmlElement, bool> MatchElement065;
        private static Func<HtmlElement, bool> MatchElement066;
        private static Func<HtmlElement, bool> MatchElement067;
        private static Func<HtmlElement, bool> MatchElement068;
        private static Func<HtmlElement, bool> MatchElement069;
        private static Func<HtmlElement, bool> MatchElement070;
        private static Func<HtmlElement, bool> MatchElement071;
        private static Func<HtmlElement, bool> MatchElement072;
        private static Func<HtmlElement, bool> MatchElement073;
        private static Func<HtmlElement, bool> MatchElement074;
        private static Func<HtmlElement, bool> MatchElement075;
        private static Func<HtmlElement, bool> MatchElement076;
        private static Func<HtmlElement, bool> MatchElement077;
        private static Func<HtmlElement, bool> MatchElement078;
        private static Func<HtmlElement, bool> MatchElement079;
        private static Func<HtmlElement, bool> MatchElement080;
        private static Func<HtmlElement, bool> MatchElement081;
        private static Func<HtmlElement, bool> MatchElement082;
        private static Func<HtmlElement, bool> MatchElement083;
        private static Func<HtmlElement, bool> MatchElement084;
        private static Func<HtmlElement, bool> MatchElement085;
        private static Func<HtmlElement, bool> MatchElement086;
        private static Func<HtmlElement, bool> MatchElement087;
        private static Func<HtmlElement, bool> MatchElement088;
        private static Func<HtmlElement, bool> MatchElement089;
        private static Func<HtmlElement, bool> MatchElement090;
        private static Func<HtmlElement, bool> MatchElement091;
        private static Func<HtmlElement, bool> MatchElement092;
        private static Func<HtmlElement, bool> MatchElement093;
        private static Func<HtmlElement, bool> MatchElement094;
        private static Func<HtmlElement, bool> MatchElement095;
        private static Func<HtmlElement, bool> TagKey04Filter;
        private static Func<HtmlElement, bool> MatchElement097;
        private static Func<HtmlElement, bool> MatchElement098;
        private static Func<HtmlElement, bool> MatchElement099;
        private static Func<HtmlElement, bool> MatchElement100;
        private static Func<HtmlElement, bool> MatchElement101;
        private static Func<HtmlElement, bool> MatchElement102;
        private static Func<HtmlElement, bool> MatchElement103;
        private static Func<HtmlElement, bool> MatchElement104;
        private static Func<HtmlElement, bool> MatchElement105;
        private static Func<HtmlElement, bool> MatchElement106;
        private static Func<HtmlElement, bool> MatchElement107;
        private static Func<HtmlElement, bool> MatchElement108;
        private static Func<HtmlElement, bool> MatchElement109;
        private static Func<HtmlElement, bool> MatchElement110;
        private static Func<HtmlElement, bool> MatchElement111;
        private static Func<HtmlElement, bool> MatchElement112;
        private static Func<HtmlElement, bool> MatchElement113;
        private static Func<HtmlElement, bool> MatchElement114;
        private static Func<HtmlElement, bool> MatchElement115;
        private static Func<HtmlElement, bool> MatchElement116;
        private static Func<HtmlElement, bool> MatchElement117;
        private static Func<HtmlElement, bool> MatchElement118;
        private static Func<HtmlElement, bool> MatchElement119;
        private static Func<HtmlElement, bool> MatchElement120;
        private static Func<HtmlElement, bool> MatchElement121;
        private static Func<HtmlElement, bool> MatchElement122;
        private static Func<HtmlElement, bool> MatchElement123;
        private static Func<HtmlElement, bool> MatchElement124;
        private static Func<HtmlElement, bool> MatchElement125;
        private static Func<HtmlElement, bool> MatchElement126;
        private static Func<HtmlElement, bool> MatchElement127;
        private static Func<HtmlElement, bool> MatchElement128;
        private static Func<HtmlElement, bool> MatchElement129;
        private static Func<HtmlElement, bool> MatchElement130;
        private static Func<HtmlElement, bool> MatchElement131;
        private static Func<HtmlElement, bool> MatchElement132;
        private static Func<HtmlElement, bool> MatchElement133;
        private static Func<HtmlElement, bool> MatchElement134;
        private static Func<HtmlElement, bool> MatchElement135;
        private static Func<HtmlElement, bool> MatchElement136;
        private static Func<HtmlElement, bool> MatchElement137;
        private static Func<HtmlElement, bool> MatchElement138;
        private static Func<HtmlElement, bool> MatchElement139;
        private static Func<HtmlElement, bool> MatchElement140;
        private static Func<HtmlElement, bool> MatchElement141;
        private static Func<HtmlElement, bool> MatchElement142;
        private static Func<HtmlElement, bool> MatchElement143;
        private static Func<HtmlElement, bool> MatchElement144;
        private static Func<HtmlElement, bool> MatchElement145;
        private static Func<HtmlElement, bool> MatchElement146;
        private static Func<HtmlElement, bool> MatchElement147;
        private static Func<HtmlElement, bool> MatchElement148;
        private static Func<HtmlElement, bool> MatchElement149;
        private static Func<HtmlElement, bool> MatchElement150;
        private static Func<HtmlElement, bool> MatchElement151;
        private static Func<HtmlElement, bool> MatchElement152;
        private static Func<HtmlElement, bool> MatchElement153;
        private static Func<HtmlElement, bool> MatchElement154;
        private static Func<HtmlElement, bool> MatchElement155;
        private static Func<HtmlElement, bool> MatchElement156;
        /// <summary>
        /// Unlike its neighbours, this takes a StudentsInfoExt record instead of a page element, so
        /// it tests collected student data rather than the HTML document.
        /// </summary>
        private static Func<MainFunctions.StudentsInfoExt, bool> MatchStudent;
        private static Func<HtmlElement, bool> MatchElement157;
        private static Func<HtmlElement, bool> MatchElement158;
        /// <summary>
        /// SelectStudentName and SelectStudentLabel turn each StudentResult into a string. This is
        /// the shape taken as a key or projection by OrderBy, GroupBy or Select over
        /// StudentResults.
        /// </summary>
        private static Func<MainFunctions.StudentResult, string> SelectStudentName;
        private static Func<MainFunctions.StudentResult, string> SelectStudentLabel;
        private static Func<HtmlElement, bool> MatchElement159;
        private static Func<HtmlElement, bool> MatchElement160;
        private static Func<HtmlElement, bool> MatchElement161;
        private static Func<HtmlElement, bool> MatchElement162;
        private static Func<HtmlElement, bool> MatchElement163;
        private static Func<HtmlElement, bool> MatchElement164;
        private static Func<HtmlElement, bool> MatchElement165;
        private static Func<HtmlElement, bool> ScoreCellFilter;
        private static Func<HtmlElement, bool> TotalCellFilter;
        private static Func<HtmlElement, bool> PercentTextFilter;
        private static Func<HtmlElement, bool> RatingTextFilter;
        private static Func<HtmlElement, bool> CommentTextFilter;
        private static Func<HtmlElement, bool> EmptyMarkerRowFilter;
        private static Func<HtmlElement, bool> NameOfHeaderFieldFilter;
        private static Func<HtmlElement, bool> NameOfGroupFieldFilter;
        private static Func<HtmlElement, bool> NameOfGroupCellFilter;
        private static Func<HtmlElement, bool> NameOfAttendanceHeaderFilter;
        private static Func<HtmlElement, bool> NameOfPhoneFieldFilter;
        private static Func<HtmlElement, bool> MatchElement177;
        private static Func<HtmlElement, bool> MatchElement178;
        private static Func<HtmlElement, bool> MatchElement179;
        private static Func<HtmlElement, bool> MatchElement180;
        /// <summary>
        /// Another string selector over StudentResult, with the same shape as SelectStudentName and
        /// SelectStudentLabel.
        /// </summary>
        private static Func<MainFunctions.StudentResult, string> SelectStudentText;
        private static Func<HtmlElement, bool> MatchElement181;
        private static Func<HtmlElement, bool> MatchElement182;
        private static Func<HtmlElement, bool> MatchElement183;
        private static Func<HtmlElement, bool> MatchElement184;
        private static Func<HtmlElement, bool> MatchElement185;
        private static Func<HtmlElement, bool> MatchElement186;
        private static Func<HtmlElement, bool> MatchElement187;
        private static Func<HtmlElement, bool> MatchElement188;
        private static Func<HtmlElement, bool> MatchElement189;
        private static Func<HtmlElement, bool> MatchElement190;
        private static Func<HtmlElement, bool> MatchElement191;
        private static Func<HtmlElement, bool> MatchElement192;
        private static Func<HtmlElement, bool> MatchElement193;
        private static Func<HtmlElement, bool> MatchElement194;
        private static Func<HtmlElement, bool> MatchElement195;
        /// <summary>
        /// Declared as Predicate&lt;T&gt; rather than Func&lt;T, bool&gt; because
        /// Predicate&lt;T&gt; is the delegate type that List&lt;T&gt;.Find, FindAll, Exists and
        /// RemoveAll accept, and it matches the element type of Results2. The two delegate types do
        /// not convert into each other without wrapping.
        /// </summary>
        private static Predicate<MainFunctions.Skillsresults> MatchSkillResult;
        /// <summary>
        /// Turns a Skillsresults entry into a string, the shape taken by Select or OrderBy over a
        /// list such as Results2.
        /// </summary>
        private static Func<MainFunctions.Skillsresults, string> SelectSkillText;
        private static Func<HtmlElement, bool> MatchElement196;
        private static Func<HtmlElement, bool> MatchElement197;
        private static Func<HtmlElement, bool> MatchElement198;
        private static Func<HtmlElement, bool> MatchElement199;
        private static Func<HtmlElement, bool> MatchElement200;
        private static Func<HtmlElement, bool> MatchElement201;
        private static Func<HtmlElement, bool> MatchElement202;
        private static Func<HtmlElement, bool> MatchElement203;
        private static Func<HtmlElement, bool> MatchElement204;
        private static Func<HtmlElement, bool> MatchElement205;
        private static Func<HtmlElement, bool> ElementCheck46Filter;
        private static Func<HtmlElement, bool> RecordCountTextFilter;
        private static Func<HtmlElement, bool> MatchElement216;
        private static Func<HtmlElement, bool> MatchElement217;
        private static Func<HtmlElement, bool> MatchElement218;
        private static Func<HtmlElement, bool> MatchElement219;
        private static Func<HtmlElement, bool> MatchElement220;
        /// <summary>
        /// ScopeValue1 to ScopeValue4 each map a SkillsScope to an int. This is the shape taken by
        /// an OrderBy key or a Sum selector over scopes.
        /// </summary>
        private static Func<MainFunctions.SkillsScope, int> ScopeValue1;
        private static Func<HtmlElement, bool> MatchElement221;
        private static Func<HtmlElement, bool> MatchElement222;
        private static Func<HtmlElement, bool> MatchElement223;
        private static Func<HtmlElement, bool> MatchElement224;
        private static Func<HtmlElement, bool> MatchElement225;
        private static Func<HtmlElement, bool> MatchElement226;
        private static Func<HtmlElement, bool> MatchElement227;
        private static Func<HtmlElement, bool> MatchElement228;
        private static Func<HtmlElement, bool> MatchElement229;
        private static Func<HtmlElement, bool> MatchElement230;
        private static Func<MainFunctions.SkillsScope, int> ScopeValue2;
        private static Func<HtmlElement, bool> MatchElement231;
        private static Func<HtmlElement, bool> MatchElement232;
        private static Func<HtmlElement, bool> MatchElement233;
        private static Func<HtmlElement, bool> MatchElement234;
        private static Func<HtmlElement, bool> MatchElement235;
        private static Func<HtmlElement, bool> MatchElement236;
        private static Func<HtmlElement, bool> ScopeRowAltFilter;
        private static Func<MainFunctions.SkillsScope, int> ScopeValue3;
        private static Func<HtmlElement, bool> NameCellAltFilter;
        private static Func<HtmlElement, bool> ValueCellAltFilter;
        private static Func<HtmlElement, bool> TotalCellAltFilter;
        private static Func<HtmlElement, bool> CountCellAltFilter;
        private static Func<HtmlElement, bool> PeriodCellFilter;
        private static Func<HtmlElement, bool> LevelCellFilter;
        private static Func<HtmlElement, bool> MatchElement244;
        private static Func<MainFunctions.SkillsScope, int> ScopeValue4;
        private static Func<HtmlElement, bool> MatchElement245;
        private static Func<HtmlElement, bool> MatchElement246;
        private static Func<HtmlElement, bool> MatchElement247;
        private static Func<HtmlElement, bool> MatchElement248;
        private static Func<HtmlElement, bool> MatchElement249;
        private static Func<HtmlElement, bool> MatchElement250;
        private static Func<HtmlElement, bool> MatchElement251;
        private static Func<HtmlElement, bool> MatchElement252;
        private static Func<HtmlElement, bool> MatchElement253;
        private static Func<HtmlElement, bool> MatchElement254;
        private static Func<HtmlElement, bool> MatchElement255;
        private static Func<HtmlElement, bool> MatchElement256;
        private static Func<HtmlElement, bool> MatchElement257;
        private static Func<HtmlElement, bool> MatchElement258;
        private static Func<HtmlElement, bool> MatchElement259;
        private static Func<HtmlElement, bool> MatchElement260;
        private static Func<HtmlElement, bool> MatchElement261;
        private static Func<HtmlElement, bool> MatchElement262;
        private static Func<HtmlElement, bool> MatchElement263;
        private static Func<HtmlElement, bool> MatchElement264;
        private static Func<HtmlElement, bool> MatchElement265;
        private static Func<HtmlElement, bool> MatchElement266;
        private static Func<HtmlElement, bool> MatchElement267;
        private static Func<HtmlElement, bool> MatchElement268;
        private static Func<HtmlElement, bool> MatchElement269;
        private static Func<HtmlElement, bool> MatchElement270;
        private static Func<HtmlElement, bool> MatchElement271;
        private static Func<HtmlElement, bool> MatchElement272;
        private static Func<HtmlElement, bool> MatchElement273;
        private static Func<HtmlElement, bool> MatchElement274;
        private static Func<HtmlElement, bool> MatchElement275;
        private static Func<HtmlElement, bool> MatchElement276;
        /// <summary>
        /// The last static delegate field. Like the others, it is null until assigned, and because
        /// it is static, assigning it through one instance changes it for every instance.
        /// </summary>
        private static Func<HtmlElement, bool> MatchElement277;
    }
}
