/*
 * The shared record types of the scraper and its two reporters. Status lines and error lines each
 * go to the console through one method.
 * Labels is looked up by keys that come from the protected table, so no resources ship for it.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using App.Automation;

namespace Functions
{
    public class MainFunctions
    {
        /// <summary>
        /// ResourceManager finds the manifest resource set named "Functions.Labels" in this class's
        /// assembly only when the first lookup is made, not when this field is initialised.
        /// </summary>
        public static readonly ResourceManager Labels = new ResourceManager("Functions.Labels", typeof(MainFunctions).Assembly);

        /// <summary>
        /// The sender argument is ignored. Every call writes one console line with the text after a
        /// "debug: " prefix.
        /// </summary>
        public static void WriteDebug(object sender, string text)
        {
            Console.WriteLine("debug: " + text);
        }

        /// <summary>
        /// The scraper argument is not used. Each status message becomes one console line with a
        /// "status: " prefix.
        /// </summary>
        public static void ExportMessage(DocumentScraper scraper, string text)
        {
            Console.WriteLine("status: " + text);
        }

        /// <summary>
        /// The enum value is written through its ToString, so ErrorsTypes.NoData prints "error:
        /// NoData". A number outside the declared members prints as that number.
        /// </summary>
        public static void ExportErrors(DocumentScraper scraper, ErrorsTypes error)
        {
            Console.WriteLine("error: " + error);
        }

        /// <summary>
        /// NoData is the first member and so has the value 0, which makes it the value of any
        /// uninitialised ErrorsTypes field.
        /// </summary>
        public enum ErrorsTypes { NoData, NoSubjectFound, not_valued_link, no_class_available }

        /// <summary>
        /// UserQueryWeb has the value 0, so Results.LastSave and ItemResult.ResultsBy read as
        /// UserQueryWeb until something assigns them.
        /// </summary>
        public enum SaveResultsBy { UserQueryWeb, AddProVocabularyWeb }

        /// <summary>
        /// Results holds nested lists in three levels: class, then item, then student. The short
        /// position fields can each index up to 32767 entries at one level.
        /// </summary>
        public class Results
        {
            public List<ResultsInClass> ResultsInClasses = new List<ResultsInClass>();
            public bool PointerSet;
            public short MainPos;
            public short ItemPos;
            public short StudentPos;
            public int Pos;
            public int Count;
            public SaveResultsBy LastSave;
            /// <summary>
            /// With Dictionary, Add throws on a key that is already present, while the indexer
            /// replaces the stored value.
            /// </summary>
            public Dictionary<string, string> Sections = new Dictionary<string, string>();
            public int Period;
            public Dictionary<string, string> UpdatedSkillsValues = new Dictionary<string, string>();
            public bool Intellectual;
        }

        public class ResultsInClass
        {
            public string ClassValue;
            public string ClassName;
            public List<ItemResult> ItemResults = new List<ItemResult>();
        }

        public class ItemResult
        {
            public string ItemValue;
            public SaveResultsBy ResultsBy;
            public List<StudentResult> StudentResults = new List<StudentResult>();
        }

        public class StudentResult
        {
            public string StudentId;
            public string SkillId;
            public string SkillName;
            public string Note;
            public int Result;
        }

        /// <summary>
        /// As a struct, a Skillsresults is copied whole on assignment, so setting Done on a copy
        /// taken from a List does not change the stored element.
        /// </summary>
        public struct Skillsresults
        {
            public string ClassValue;
            public string RoomValue;
            public string ItemValue;
            public string SkillValue;
            public string StudentId;
            public string Note;
            public int Period;
            public int Result;
            public bool Done;
        }

        /// <summary>
        /// The byte position fields hold only 0 to 255. In an unchecked context, incrementing 255
        /// wraps to 0.
        /// </summary>
        public class AllData
        {
            public List<SkillsScope> Scopes = new List<SkillsScope>();
            public List<ClassDitails> Ditailses = new List<ClassDitails>();
            public byte ClassPos;
            public byte RoomPos;
            public byte ItemPos;
            public byte PeriodPos;
            public byte ScopePos;
            public Dictionary<string, string> Sections = new Dictionary<string, string>();
        }

        public class ClassDitails
        {
            public string ClassName;
            public string ClassValue;
            public List<RoomsInfo> RoomsInfos = new List<RoomsInfo>();
            public List<ItemsInfo> Items = new List<ItemsInfo>();
        }

        public struct RoomsInfo
        {
            public string RoomName;
            public string RoomValue;
        }

        /// <summary>
        /// Struct copies are separate for the string fields but share Skills, so renaming a copy
        /// does not rename the item stored in a list.
        /// </summary>
        public struct ItemsInfo
        {
            public string ItemName;
            public string ItemValue;
            public string RoomValue;
            // Copies of an item share this list, so a skill added through a copy stays with the
            // item.
            public List<SkillsInfo> Skills = new List<SkillsInfo>();

            /// <summary>
            /// C# needs an explicit constructor here because the struct has a field initializer.
            /// Only new ItemsInfo() runs that initializer; default(ItemsInfo) and fresh array
            /// elements leave Skills null.
            /// </summary>
            public ItemsInfo()
            {
            }

            /// <summary>
            /// This method needs Skills to be non-null, so it only works on a value built through
            /// the constructor and not on a default value.
            /// </summary>
            public void AddSkill(SkillsInfo skill)
            {
                Skills.Add(skill);
            }
        }

        /// <summary>
        /// SkillsScopeValue holds the same kind of value as SkillsScope.SkillsScopeValue, which
        /// gives a way to match a skill to its scope by value.
        /// </summary>
        public struct SkillsInfo
        {
            public string SkillName;
            /// <summary>
            /// Being a uint, SkillNumber cannot hold a negative number, and its default is 0.
            /// </summary>
            public uint SkillNumber;
            public byte Period;
            public bool Require;
            public string SkillValue;
            public string SkillsScopeValue;
        }

        public struct SkillsScope
        {
            public string SkillsScopeName;
            public string SkillsScopeValue;
        }

        /// <summary>
        /// Each Ar and En pair holds the same detail in two forms, for example FirstNameAr and
        /// FirstNameEn. All fields are strings and default to null.
        /// </summary>
        public struct StudentsInfoExt
        {
            public string Address;
            public string AdministrativeRegion;
            public string BirthDateAr;
            public string BirthDateEn;
            public string BloodGroup;
            public string CaseOfConstraint;
            public string City;
            public string CityOfBirthAr;
            public string CityOfBirthEn;
            public string ClassName;
            public string Email;
            public string FatherNameAr;
            public string FatherNameEn;
            public string Fax;
            public string FileStatus;
            public string FirstNameAr;
            public string FirstNameEn;
            public string Gender;
            public string GrandfatherNameAr;
            public string GrandfatherNameEn;
            public string HouseNumber;
            public string IdentificationNumber;
            public string IdentityDateAr;
            public string IdentityDateEn;
            public string JoiningDateAr;
            public string JoiningDateEn;
            public string Language;
            public string LastNameAr;
            public string LastNameEn;
            public string LicenseAddress;
            public string Mailbox;
            public string MainStreet;
            public string MaritalStatus;
            public string Mobile;
            public string Nationality;
            public string Neighborhood;
            public string NextTo;
            public string NoSitting;
            public string OwnershipOfHousing;
            public string PassPortNumber;
            public string Phone1;
            public string Phone2;
            public string PlaceOfBirth;
            public string Religion;
            public string Room;
            public string SchoolSystem;
            public string SectionName;
            public string StudentRecord;
            public string SubStreet;
            public string TypeOfAccommodation;
            public string Url;
            public string Username;
            public string ZipCode;
        }

        /// <summary>
        /// StudentsInfoExts holds struct copies, so a changed entry must be written back through
        /// the list indexer for the change to last.
        /// </summary>
        public class StudentsInfoExtList
        {
            public List<StudentsInfoExt> StudentsInfoExts = new List<StudentsInfoExt>();
            public bool MainOver;
            public string ClassValue;
            public short SubPos;
            public short MainPos;
            public bool TranslateAll;
        }

        /// <summary>
        /// Count and Pos are short, which limits them to 32767 entries.
        /// </summary>
        public class EmployeeInfoExtList
        {
            public List<EmployeeInfoExt> EmployeeInfoExts = new List<EmployeeInfoExt>();
            public short Count;
            public short Pos;
            public short SubPos;
        }

        public class EmployeeInfoExt
        {
            public string FirstNameAr;
            public string Username;
            public List<Teaching> Teachings = new List<Teaching>();
        }

        /// <summary>
        /// The four columns are positional. The constructor assigns them in argument order and
        /// applies no checks.
        /// </summary>
        public struct Teaching
        {
            public string FirstColumn;
            public string SecondColumn;
            public string ThirdColumn;
            public string FourthColumn;

            public Teaching(string firstColumn, string secondColumn, string thirdColumn, string fourthColumn)
            {
                FirstColumn = firstColumn;
                SecondColumn = secondColumn;
                ThirdColumn = thirdColumn;
                FourthColumn = fourthColumn;
            }
        }

        /// <summary>
        /// The short Class field and the int ClassPos field are separate, and each StudentInfo
        /// carries its own short Class and Room numbers.
        /// </summary>
        public class AllStudents
        {
            public short Class;
            public List<ClassInfo> ClassInfos = new List<ClassInfo>();
            public int ClassPos;
            public Dictionary<string, string> Sections = new Dictionary<string, string>();
            public short RoomCount;
            public short RoomPos;
            public List<StudentInfo> StudentInfos = new List<StudentInfo>();
        }

        public struct ClassInfo
        {
            public int ClassId;
            public string ClassValue;
            public string ClassName;
        }

        public struct StudentInfo
        {
            public short Class;
            public short Room;
            public string StudentName;
            public string StudentId;
        }

        public class AllFailures
        {
            public int Period;
        }

        /// <summary>
        /// CClasses has no members, so an instance carries no data beyond its type.
        /// </summary>
        public class CClasses
        {
        }

        /// <summary>
        /// LeadingRooms has no members either, so any meaning it has comes only from its type.
        /// </summary>
        public class LeadingRooms
        {
        }
    }
}
