/*
 * Forty-eight stateless predicates, each of which reads a value out of the given HtmlElement,
 * fetches one string-table entry by a fixed numeric id, and returns whether the two strings are
 * equal by ==. Nothing is cached or stored between calls, so every call repeats both lookups and
 * follows any change in the element or the table. The checks differ only in their id and in which
 * property of the element they read: Id for checks 01, 04, 05, 06, 16, 26, 45, 46 and 47, and Name
 * for all the others. No check depends on another, so callers may run them in any order.
 */
using System;
using System.Windows.Forms;

namespace App.Automation
{
    public sealed partial class DocumentScraper : IDisposable
    {
        /// <summary>
        /// Private and static, taking only the element, so it touches no DocumentScraper instance
        /// state, can be called only from code inside this partial class, and fits a
        /// Func&lt;HtmlElement, bool&gt; or Predicate&lt;HtmlElement&gt; when filtering a
        /// collection of elements.
        /// </summary>
        private static bool MatchesElementCheck01(HtmlElement element)
        {
            // C# evaluates operands left to right, so the element is read before
            // ReadString(3698). If reading the element throws, the table is never touched. The
            // element value goes first and the table text second, the order every check here
            // keeps.
            return element.Id == StringResourceReader.ReadString(3698);
        }

        private static bool MatchesElementCheck02(HtmlElement element)
        {
            // Reads the element's Name instead of its Id. Trace: an element goes in, its Name v
            // and the text t for 19661 are fetched, and the method returns v == t.
            return element.Name == StringResourceReader.ReadString(19661);
        }

        private static bool MatchesElementCheck03(HtmlElement element)
        {
            // Returns the result of == unchanged, with no guard or fallback of its own. A null
            // element or an absent table entry is therefore dealt with, or not, entirely by the
            // Name property and ReadString.
            return element.Name == StringResourceReader.ReadString(19857);
        }

        private static bool MatchesElementCheck04(HtmlElement element)
        {
            // Reads Id like check 01 but uses a different table id. Reading Name instead would
            // change what value reaches the ==, even with the same table id.
            return element.Id == StringResourceReader.ReadString(20057);
        }

        private static bool MatchesElementCheck05(HtmlElement element)
        {
            // Ids do not rise with the check number: 3775 here sits beside 3698 in check 01, while
            // check 02 already uses 19661. Find a check by its id, not by its position.
            return element.Id == StringResourceReader.ReadString(3775);
        }

        private static bool MatchesElementCheck06(HtmlElement element)
        {
            // The text for 12596 is fetched afresh on each call, so running this check over every
            // element on a page reads the table once per element.
            return element.Id == StringResourceReader.ReadString(12596);
        }

        private static bool MatchesElementCheck07(HtmlElement element)
        {
            // Checks 07 through 15 form an unbroken run on the element's Name, with ids
            // climbing in steps of roughly two hundred.
            return element.Name == StringResourceReader.ReadString(20271);
        }

        private static bool MatchesElementCheck08(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(20473);
        }

        private static bool MatchesElementCheck09(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(20677);
        }

        private static bool MatchesElementCheck10(HtmlElement element)
        {
            // Making a check recognize a different name means changing its table entry or its
            // id. The comparison code is identical in every check.
            return element.Name == StringResourceReader.ReadString(20879);
        }

        private static bool MatchesElementCheck11(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(21079);
        }

        private static bool MatchesElementCheck12(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(21283);
        }

        private static bool MatchesElementCheck13(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(21489);
        }

        private static bool MatchesElementCheck14(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(21693);
        }

        private static bool MatchesElementCheck15(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(21895);
        }

        private static bool MatchesElementCheck16(HtmlElement element)
        {
            // One of the few later checks that reads the element's Id. It interrupts the Name
            // runs of checks 07–15 and 17–25.
            return element.Id == StringResourceReader.ReadString(22081);
        }

        private static bool MatchesElementCheck17(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(22303);
        }

        private static bool MatchesElementCheck18(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(22495);
        }

        private static bool MatchesElementCheck19(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(22697);
        }

        private static bool MatchesElementCheck20(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(22901);
        }

        private static bool MatchesElementCheck21(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(23107);
        }

        private static bool MatchesElementCheck22(HtmlElement element)
        {
            // Every id across the 48 checks is distinct, so no two checks compare against the same
            // table entry.
            return element.Name == StringResourceReader.ReadString(23297);
        }

        private static bool MatchesElementCheck23(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(23491);
        }

        private static bool MatchesElementCheck24(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(23691);
        }

        private static bool MatchesElementCheck25(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(23901);
        }

        private static bool MatchesElementCheck26(HtmlElement element)
        {
            // Like check 16, this reads Id between two neighbours that read Name. Copying a
            // neighbouring check as a template can silently bring the wrong property.
            return element.Id == StringResourceReader.ReadString(24105);
        }

        private static bool MatchesElementCheck27(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(24295);
        }

        private static bool MatchesElementCheck28(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(24485);
        }

        private static bool MatchesElementCheck29(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(24689);
        }

        private static bool MatchesElementCheck30(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(24871);
        }

        private static bool MatchesElementCheck31(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(25057);
        }

        private static bool MatchesElementCheck32(HtmlElement element)
        {
            // As elsewhere, the result depends only on this element and entry 25249, never on
            // which check ran before it or what it returned.
            return element.Name == StringResourceReader.ReadString(25249);
        }

        private static bool MatchesElementCheck33(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(25439);
        }

        private static bool MatchesElementCheck34(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(25625);
        }

        private static bool MatchesElementCheck35(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(25819);
        }

        private static bool MatchesElementCheck36(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(26037);
        }

        private static bool MatchesElementCheck37(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(26255);
        }

        private static bool MatchesElementCheck38(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(26483);
        }

        private static bool MatchesElementCheck39(HtmlElement element)
        {
            // Entry 26701 is read on every call. A change to the string table while the program
            // runs would show up on the next call without any reset.
            return element.Name == StringResourceReader.ReadString(26701);
        }

        private static bool MatchesElementCheck40(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(26915);
        }

        private static bool MatchesElementCheck41(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(27135);
        }

        private static bool MatchesElementCheck42(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(27363);
        }

        private static bool MatchesElementCheck43(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(27571);
        }

        private static bool MatchesElementCheck44(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(27775);
        }

        private static bool MatchesElementCheck45(HtmlElement element)
        {
            // Checks 45, 46 and 47 are the only consecutive run on the element's Id after check
            // 06.
            return element.Id == StringResourceReader.ReadString(27987);
        }

        private static bool MatchesElementCheck46(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(28167);
        }

        private static bool MatchesElementCheck47(HtmlElement element)
        {
            // Last of the Id run. Its table id, 28345, is the second highest here, just
            // below check 48's 28485.
            return element.Id == StringResourceReader.ReadString(28345);
        }

        private static bool MatchesElementCheck48(HtmlElement element)
        {
            // The final check returns to the element's Name. A check added after it needs both
            // a new table id and a deliberate choice of property, since the property decides
            // which value == compares.
            return element.Name == StringResourceReader.ReadString(28485);
        }
    }
}
