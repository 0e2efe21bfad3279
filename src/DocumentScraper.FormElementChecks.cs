/*
 * Recognises page elements for the portal automation and reads IDs from result rows. Each check
 * compares an element's Name (the ...Text, ...Cell, ...Label, ...Row and ...Footer checks) or its
 * Id (the MatchesNameOf... checks) with a string that StringResourceReader reads by numeric ID.
 * Both paths compare with string ==, so the match is exact: ordinal and case-sensitive.
 * Every check is static and keeps no state, and it re-reads its resource string on each call, so
 * checks can run in any order and any number of times across a page. IsStudentInfoIncomplete is
 * the one check that decides from a record instead of from the page.
 */
using System;
using System.Windows.Forms;
using Functions;

namespace App.Automation
{
    public sealed partial class DocumentScraper : IDisposable
    {
        /// <summary>
        /// Compares the element's Name, not its Id, against resource 26701.
        /// Every Matches...Text, ...Cell, ...Label, ...Row and ...Footer check below follows this
        /// pattern with its own resource ID, and the HtmlElement-to-bool shape lets each be passed
        /// as a predicate delegate.
        /// </summary>
        private static bool MatchesSaveButtonText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(26701);
        }

        private static bool MatchesCancelButtonText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(26915);
        }

        private static bool MatchesPrintButtonText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(27135);
        }

        /// <summary>
        /// Next (27363) and Previous (27571) read separate resources, so each paging direction
        /// depends on its own string.
        /// </summary>
        private static bool MatchesNextButtonText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(27363);
        }

        private static bool MatchesPreviousButtonText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(27571);
        }

        private static bool MatchesSearchButtonText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(27775);
        }

        private static bool MatchesExportButtonText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(29118);
        }

        /// <summary>
        /// Compares the element's Id instead of its Name, so it matches a form field by its id
        /// attribute whatever its name. The other MatchesNameOf... checks work the same way.
        /// </summary>
        private static bool MatchesNameOfDeleteField(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(29256);
        }

        private static bool MatchesDeleteButtonText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(29430);
        }

        private static bool MatchesEditButtonText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(29596);
        }

        private static bool MatchesRefreshButtonText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(29770);
        }

        private static bool MatchesNameOfStudentField(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(29940);
        }

        private static bool MatchesNameOfParentField(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(27987);
        }

        private static bool MatchesGradeText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(30118);
        }

        private static bool MatchesSectionText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(30292);
        }

        private static bool MatchesNameOfSubjectField(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(30458);
        }

        /// <summary>
        /// Reads resource 30658 against element Name, while MatchesNameOfSubjectField reads 30458
        /// against element Id. A subject label and a subject input are therefore told apart by
        /// both the attribute compared and the string.
        /// </summary>
        private static bool MatchesSubjectText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(30658);
        }

        private static bool MatchesTermText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(30828);
        }

        /// <summary>
        /// Decides from record fields rather than page content. When FatherNameAr has text, the
        /// answer depends only on ClassName: FatherNameAr "A" with ClassName "" gives true, and
        /// with ClassName "5B" gives false. When FatherNameAr is null or empty, ClassName is never
        /// looked at.
        /// </summary>
        private static bool IsStudentInfoIncomplete(MainFunctions.StudentsInfoExt studentInfo)
        {
            if (!string.IsNullOrEmpty(studentInfo.FatherNameAr))
            {
                return string.IsNullOrEmpty(studentInfo.ClassName);
            }
            // Reached only when FatherNameAr is null or empty. The stored integer at 6464 is read
            // on every call; any non-zero value makes the record count as incomplete, and zero
            // makes it count as complete.
            return ResourceBlobReader.ReadInt32(6464) != 0;
        }

        /// <summary>
        /// Name check against resource 28485; MatchesRemarksText below uses 28608.
        /// </summary>
        private static bool MatchesStatusText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(28485);
        }

        private static bool MatchesRemarksText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(28608);
        }

        /// <summary>
        /// Plain accessor over StudentResult.StudentId, shaped as a one-argument method so it can
        /// be passed where a selector delegate is expected. GetStudentIdFromRow returns the same
        /// field.
        /// </summary>
        private static string GetStudentIdOf(MainFunctions.StudentResult result)
        {
            return result.StudentId;
        }

        /// <summary>
        /// Same accessor shape as GetStudentIdOf, but returns SkillId; the value is passed through
        /// unchanged, including null or empty.
        /// </summary>
        private static string GetSkillIdOf(MainFunctions.StudentResult result)
        {
            return result.SkillId;
        }

        private static bool MatchesScoreText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(30992);
        }

        private static bool MatchesTotalText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(31085);
        }

        private static bool MatchesNameOfRankField(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(31186);
        }

        /// <summary>
        /// Resource 13937 is shared by MatchesEmptyMarkerText, ...Cell, ...Row and ...Footer, so
        /// all four accept the same Name. Changing the ID in one leaves the others reading the old
        /// string.
        /// </summary>
        private static bool MatchesEmptyMarkerText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(13937);
        }

        /// <summary>
        /// Resource 31251 is also read by MatchesNameOfAttendanceCell and
        /// MatchesNameOfAttendanceHeader. All three compare Ids, so they match the same elements.
        /// </summary>
        private static bool MatchesNameOfAttendanceField(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(31251);
        }

        private static bool MatchesEmptyMarkerCell(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(13937);
        }

        private static bool MatchesNameOfAttendanceCell(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(31251);
        }

        /// <summary>
        /// Uses resource 30992, the same as MatchesScoreText and MatchesScoreLabel. Likewise, Total
        /// shares 31085, Percent 31312 and Rating 31375, so the text, cell and label checks of one
        /// kind behave identically.
        /// </summary>
        private static bool MatchesScoreCell(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(30992);
        }

        private static bool MatchesTotalCell(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(31085);
        }

        private static bool MatchesPercentText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(31312);
        }

        private static bool MatchesRatingText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(31375);
        }

        private static bool MatchesCommentText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(31438);
        }

        private static bool MatchesEmptyMarkerRow(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(13937);
        }

        /// <summary>
        /// Resource 6378 is read here and in MatchesNameOfHeaderCell, and both compare by Id.
        /// </summary>
        private static bool MatchesNameOfHeaderField(HtmlElement field)
        {
            return field.Id == StringResourceReader.ReadString(6378);
        }

        /// <summary>
        /// Shares resource 31501 with MatchesNameOfGroupCell. The parameter is named field rather
        /// than element, but the comparison is unchanged.
        /// </summary>
        private static bool MatchesNameOfGroupField(HtmlElement field)
        {
            return field.Id == StringResourceReader.ReadString(31501);
        }

        private static bool MatchesNameOfGroupCell(HtmlElement field)
        {
            return field.Id == StringResourceReader.ReadString(31501);
        }

        private static bool MatchesNameOfAttendanceHeader(HtmlElement field)
        {
            return field.Id == StringResourceReader.ReadString(31251);
        }

        /// <summary>
        /// Id check against resource 31606, which no other check in this class uses.
        /// </summary>
        private static bool MatchesNameOfPhoneField(HtmlElement field)
        {
            return field.Id == StringResourceReader.ReadString(31606);
        }

        private static bool MatchesScoreLabel(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(30992);
        }

        private static bool MatchesTotalLabel(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(31085);
        }

        private static bool MatchesPercentLabel(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(31312);
        }

        private static bool MatchesRatingLabel(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(31375);
        }

        /// <summary>
        /// Returns the same StudentId field as GetStudentIdOf; both read only the row object, never
        /// the page.
        /// </summary>
        private static string GetStudentIdFromRow(MainFunctions.StudentResult result)
        {
            return result.StudentId;
        }

        /// <summary>
        /// Name check against resource 31633, the only check here that uses that ID.
        /// </summary>
        private static bool MatchesRecordCountText(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(31633);
        }

        /// <summary>
        /// The fourth user of resource 13937, alongside the Text, Cell and Row empty-marker checks.
        /// </summary>
        private static bool MatchesEmptyMarkerFooter(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(13937);
        }

        /// <summary>
        /// Same Id comparison and resource 6378 as MatchesNameOfHeaderField, so the two accept
        /// exactly the same elements.
        /// </summary>
        private static bool MatchesNameOfHeaderCell(HtmlElement field)
        {
            return field.Id == StringResourceReader.ReadString(6378);
        }
    }
}
