/*
 * Decides whether a given browser element is the one the automation expects, using small yes/no
 * checks. Each check reads either the element's Name (the MatchTagKey checks) or its Id (the
 * MatchAttrKey checks). It fetches the expected text from StringResourceReader by an integer key
 * and compares both strings with ==. No check keeps state or depends on another, so they can be
 * called in any order and any number of times.
 */
using System.Windows.Forms;

namespace App.Automation
{
    public sealed partial class DocumentScraper : System.IDisposable
    {
        /// <summary>
        /// Every check has the same shape, HtmlElement in and bool out, so it fits a
        /// Func&lt;HtmlElement, bool&gt; or Predicate&lt;HtmlElement&gt; and can be passed as a
        /// method group. The tag checks differ only in the resource key they pass.
        /// </summary>
        private static bool MatchTagKey01(HtmlElement element)
        {
            // The expected Name is looked up again from the resource on every call rather than
            // cached, so each evaluation costs one resource read. The comparison rule is that of
            // string ==: ordinal and case-sensitive, and null equals only null.
            return element.Name == StringResourceReader.ReadString(28608);
        }

        private static bool MatchTagKey02(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(28669);
        }

        private static bool MatchTagKey03(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(28770);
        }

        /// <summary>
        /// Attribute checks name no attribute here: each reads the element's Id property, so the
        /// attribute compared is always the id. Only the expected value changes from one check to
        /// the next.
        /// </summary>
        private static bool MatchAttrKey01(HtmlElement element)
        {
            // The two operands of == keep the same pairing of element value and
            // expected value used throughout this part, with the element's value first.
            return element.Id == StringResourceReader.ReadString(28879);
        }

        private static bool MatchAttrKey02(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(28984);
        }

        /// <summary>
        /// MatchTagKey04, MatchTagKey05 and MatchTagKey07 all pass key 13937, so for any element
        /// the three return the same answer. Editing that resource entry changes all three at once.
        /// </summary>
        private static bool MatchTagKey04(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(13937);
        }

        /// <summary>
        /// Same key as MatchTagKey04, so this result never differs from it.
        /// </summary>
        private static bool MatchTagKey05(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(13937);
        }

        private static bool MatchTagKey06(HtmlElement element)
        {
            // Key 29057 is read by this check alone.
            return element.Name == StringResourceReader.ReadString(29057);
        }

        private static bool MatchTagKey07(HtmlElement element)
        {
            // Third check on key 13937; it agrees with MatchTagKey04 and MatchTagKey05 for every
            // element.
            return element.Name == StringResourceReader.ReadString(13937);
        }

        /// <summary>
        /// The attribute checks from here on use keys well below the 28000 range of the first
        /// block, so entries used by this class sit in several parts of the resource table.
        /// </summary>
        private static bool MatchAttrKey03(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(14067);
        }

        private static bool MatchAttrKey04(HtmlElement element)
        {
            // Key 3698 is one of the few low keys here; MatchAttrKey06 uses 3775, close by.
            return element.Id == StringResourceReader.ReadString(3698);
        }

        private static bool MatchTagKey08(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(19661);
        }

        private static bool MatchTagKey09(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(19857);
        }

        /// <summary>
        /// Same attribute source as the other attribute checks, so an element lacking that
        /// attribute gets the same treatment in every one of them, whatever element.Id returns
        /// then.
        /// </summary>
        private static bool MatchAttrKey05(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(20057);
        }

        private static bool MatchAttrKey06(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(3775);
        }

        private static bool MatchAttrKey07(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(12596);
        }

        /// <summary>
        /// From MatchTagKey10 through MatchTagKey18 the keys climb by about 200 each, one per
        /// check, and none is repeated.
        /// </summary>
        private static bool MatchTagKey10(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(20271);
        }

        private static bool MatchTagKey11(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(20473);
        }

        private static bool MatchTagKey12(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(20677);
        }

        private static bool MatchTagKey13(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(20879);
        }

        private static bool MatchTagKey14(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(21079);
        }

        private static bool MatchTagKey15(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(21283);
        }

        private static bool MatchTagKey16(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(21489);
        }

        private static bool MatchTagKey17(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(21693);
        }

        private static bool MatchTagKey18(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(21895);
        }

        /// <summary>
        /// MatchAttrKey08 breaks the run of tag checks. It compares the element's Id, not its
        /// Name, against key 22081.
        /// </summary>
        private static bool MatchAttrKey08(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(22081);
        }

        /// <summary>
        /// The tag checks continue from MatchTagKey19 with rising keys; each key belongs to one
        /// check only.
        /// </summary>
        private static bool MatchTagKey19(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(22303);
        }

        private static bool MatchTagKey20(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(22495);
        }

        private static bool MatchTagKey21(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(22697);
        }

        private static bool MatchTagKey22(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(22901);
        }

        private static bool MatchTagKey23(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(23107);
        }

        private static bool MatchTagKey24(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(23297);
        }

        private static bool MatchTagKey25(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(23491);
        }

        private static bool MatchTagKey26(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(23691);
        }

        private static bool MatchTagKey27(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(23901);
        }

        /// <summary>
        /// MatchAttrKey09 is the last attribute check. A new one should follow the same pattern:
        /// read the element's Id first, then the resource value.
        /// </summary>
        private static bool MatchAttrKey09(HtmlElement element)
        {
            return element.Id == StringResourceReader.ReadString(24105);
        }

        /// <summary>
        /// MatchTagKey28 through MatchTagKey39 keep the same single-key pattern. Changing which
        /// Name one of them accepts means changing only its key or the resource entry for that key.
        /// </summary>
        private static bool MatchTagKey28(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(24295);
        }

        private static bool MatchTagKey29(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(24485);
        }

        private static bool MatchTagKey30(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(24689);
        }

        private static bool MatchTagKey31(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(24871);
        }

        private static bool MatchTagKey32(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(25057);
        }

        private static bool MatchTagKey33(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(25249);
        }

        private static bool MatchTagKey34(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(25439);
        }

        private static bool MatchTagKey35(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(25625);
        }

        private static bool MatchTagKey36(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(25819);
        }

        private static bool MatchTagKey37(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(26037);
        }

        private static bool MatchTagKey38(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(26255);
        }

        /// <summary>
        /// This is the last check and uses the highest key in the 19000 to 26500 tag range. A new
        /// check added here needs its own key unless it is meant to match exactly the same Name as
        /// an existing one.
        /// </summary>
        private static bool MatchTagKey39(HtmlElement element)
        {
            return element.Name == StringResourceReader.ReadString(26483);
        }
    }
}
