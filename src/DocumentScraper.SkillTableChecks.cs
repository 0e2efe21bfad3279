/*
 * Decides, for a single HtmlElement from the loaded page, whether it carries a given marker, and
 * also reads numeric scope values and period matches for skill entries. Almost every predicate
 * follows one pattern. It extracts a value from the element, fetches a string from
 * StringResourceReader by a fixed numeric id, and compares the two with ==, returning that bool
 * unchanged. The predicates are static and keep no state, so they can be called in any order. Only
 * the period match reads instance state, through DataSnapshot. Many methods share a resource id, so
 * they always agree for the same element.
 */
namespace App.Automation
{
    using Functions;
    using static Functions.MainFunctions;
    using System;
    using System.Windows.Forms;

    public sealed partial class DocumentScraper : IDisposable
    {
        /// <summary>
        /// Shares resource id 0x7a8f with IsPeriodRowAlt, IsPeriodCell and IsPeriodCellB, so all
        /// four give one answer for a given element; changing the id here changes only this method.
        /// </summary>
        private static bool IsPeriodRow(HtmlElement element)
        {
            // The element value is its Name and the resource string comes from id 0x7a8f; the
            // bool from == is returned as is, with no extra filtering.
            return element.Name == StringResourceReader.ReadString(0x7a8f);
        }

        /// <summary>
        /// Uses resource id 0x7eb1, as do IsScopeHeaderRow, IsScopeSubRow, IsScopeRowAlt,
        /// IsScopeCell, IsScopeCellB and IsScopeCellC, so all seven return the same result for any
        /// one element.
        /// </summary>
        private static bool IsScopeRow(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7eb1);
        }

        /// <summary>
        /// Level checks all read resource id 0x7ace, so IsLevelRow, IsLevelHeaderRow,
        /// IsLevelRowAlt, IsLevelCell, IsLevelCellB and IsLevelCellC agree for one element.
        /// </summary>
        private static bool IsLevelRow(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7ace);
        }

        /// <summary>
        /// Its body matches IsScopeRow, so any difference between a header row and a plain scope
        /// row has to come from which elements the caller passes in.
        /// </summary>
        private static bool IsScopeHeaderRow(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7eb1);
        }

        /// <summary>
        /// Same body as IsLevelRow; it gives no separate header test.
        /// </summary>
        private static bool IsLevelHeaderRow(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7ace);
        }

        /// <summary>
        /// Instance method because it reads this.DataSnapshot.PeriodPos at call time, so a change
        /// to the snapshot changes later results. A skill with Period 2 matches when PeriodPos is 2
        /// and fails when it is 3.
        /// </summary>
        private bool MatchesCurrentPeriod(SkillsInfo skill)
        {
            // Compares with the == operator and applies no range check or offset to either side.
            return (skill.Period == this.DataSnapshot.PeriodPos);
        }

        /// <summary>
        /// Same resource id as the other scope checks, so it does not separate sub rows from scope
        /// rows by itself.
        /// </summary>
        private static bool IsScopeSubRow(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7eb1);
        }

        /// <summary>
        /// Turns scope.SkillsScopeValue into an int through int.Parse; GetScopeCode and
        /// GetScopeIndex have the same body, so all three return one number for a given scope.
        /// </summary>
        private static int GetScopeValue(SkillsScope scope)
        {
            return int.Parse(scope.SkillsScopeValue);
        }

        /// <summary>
        /// Name-cell checks (IsNameCell, IsNameCellAlt, IsNameCellB, IsNameCellC) all test against
        /// resource id 0x7910.
        /// </summary>
        private static bool IsNameCell(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7910);
        }

        /// <summary>
        /// Value-cell checks in all four variants test against resource id 0x796d.
        /// </summary>
        private static bool IsValueCell(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x796d);
        }

        /// <summary>
        /// Total-cell checks in all four variants use resource id 0x7d84.
        /// </summary>
        private static bool IsTotalCell(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7d84);
        }

        /// <summary>
        /// Count-cell checks in all three variants use resource id 0x7a50.
        /// </summary>
        private static bool IsCountCell(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7a50);
        }

        /// <summary>
        /// Same id and element value as IsPeriodRow, so the two are interchangeable.
        /// </summary>
        private static bool IsPeriodRowAlt(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7a8f);
        }

        /// <summary>
        /// Interchangeable with IsLevelRow, since it uses the same id and element value.
        /// </summary>
        private static bool IsLevelRowAlt(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7ace);
        }

        /// <summary>
        /// Interchangeable with IsScopeRow, since it uses the same id and element value.
        /// </summary>
        private static bool IsScopeRowAlt(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7eb1);
        }

        /// <summary>
        /// Returns the same int as GetScopeValue for the same scope.
        /// </summary>
        private static int GetScopeCode(SkillsScope scope)
        {
            return int.Parse(scope.SkillsScopeValue);
        }

        private static bool IsNameCellAlt(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7910);
        }

        private static bool IsValueCellAlt(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x796d);
        }

        private static bool IsTotalCellAlt(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7d84);
        }

        private static bool IsCountCellAlt(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7a50);
        }

        /// <summary>
        /// Although named for cells, it applies the same test as IsPeriodRow, so it does not check
        /// whether the element is a cell or a row.
        /// </summary>
        private static bool IsPeriodCell(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7a8f);
        }

        private static bool IsLevelCell(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7ace);
        }

        private static bool IsScopeCell(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7eb1);
        }

        /// <summary>
        /// Third copy of the scope conversion; a change to one copy does not carry over to the
        /// others.
        /// </summary>
        private static int GetScopeIndex(SkillsScope scope)
        {
            return int.Parse(scope.SkillsScopeValue);
        }

        private static bool IsNameCellB(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7910);
        }

        private static bool IsValueCellB(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x796d);
        }

        private static bool IsTotalCellB(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7d84);
        }

        private static bool IsCountCellB(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7a50);
        }

        private static bool IsPeriodCellB(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7a8f);
        }

        private static bool IsScopeCellB(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7eb1);
        }

        private static bool IsLevelCellB(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7ace);
        }

        /// <summary>
        /// Same test as IsScopeCell and IsScopeCellB.
        /// </summary>
        private static bool IsScopeCellC(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7eb1);
        }

        private static bool IsLevelCellC(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7ace);
        }

        /// <summary>
        /// Same comparison as MatchesCurrentPeriod, against the same DataSnapshot.PeriodPos.
        /// </summary>
        private bool MatchesCurrentPeriodAlt(SkillsInfo skill)
        {
            return (skill.Period == this.DataSnapshot.PeriodPos);
        }

        private static bool IsNameCellC(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7910);
        }

        private static bool IsValueCellC(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x796d);
        }

        /// <summary>
        /// Resource id 0x6ffd is used only here in this set of checks.
        /// </summary>
        private static bool IsSpacerRow(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x6ffd);
        }

        /// <summary>
        /// IsNoteRowB uses the same id 0x3671 and element value, so both note checks agree.
        /// </summary>
        private static bool IsNoteRow(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x3671);
        }

        /// <summary>
        /// Resource id 0x7181 is used only by this check.
        /// </summary>
        private static bool IsFooterRow(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x7181);
        }

        private static bool IsNoteRowB(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x3671);
        }

        /// <summary>
        /// Unlike the row and cell checks, the element value is its Id rather than its Name. The
        /// link checks test that value against ids 0x36f3, 0xe72, 0x3039, 0x3134 and 0x3211.
        /// </summary>
        private static bool IsLinkCell(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(0x36f3);
        }

        /// <summary>
        /// Differs from IsLinkCell only in its resource id.
        /// </summary>
        private static bool IsLinkCellB(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(0xe72);
        }

        /// <summary>
        /// Reads the element's Name with id 0x4d91. IsImageCellB reads the element's Id with id
        /// 0xebf, so the two image checks test different values and are not interchangeable.
        /// </summary>
        private static bool IsImageCell(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x4d91);
        }

        /// <summary>
        /// Same element Id source as the other link checks, with its own resource id.
        /// </summary>
        private static bool IsLinkCellC(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(0x3039);
        }

        private static bool IsLinkCellD(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(0x3134);
        }

        private static bool IsLinkCellE(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(0x3211);
        }

        /// <summary>
        /// Named like IsImageCell but built like the link checks, taking its element
        /// value from its Id.
        /// </summary>
        private static bool IsImageCellB(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(0xebf);
        }

        /// <summary>
        /// The three divider checks use distinct ids 0x4f2f, 0x4ff9 and 0x50c5 against the
        /// element's Name. Each is tested on its own, and none implies another.
        /// </summary>
        private static bool IsDividerCell(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x4f2f);
        }

        /// <summary>
        /// Differs from IsDividerCell only in its resource id.
        /// </summary>
        private static bool IsDividerCellB(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x4ff9);
        }

        /// <summary>
        /// Differs from the other divider checks only in its resource id.
        /// </summary>
        private static bool IsDividerCellC(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(0x50c5);
        }
    }
}
