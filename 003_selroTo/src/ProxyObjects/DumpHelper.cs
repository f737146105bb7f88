/*
 * Writes a side-by-side, two-column text comparison of two object trees to an IDumpWriter. Join
 * walks two IDumpCollections and pairs their items by Id. It hands each pair, or each item that
 * has no partner, to DumpObjects or DumpSingleObject. Every row is built by JoinStrings, which
 * wraps both columns at 50 characters, and is followed by a dotted separator line. When both sides
 * of a pair exist, the comparison goes one level deeper through MetaProxy.Join with a longer
 * indent. DumpValueTypes separately builds a one-line list of an object's public scalar property
 * values.
 */
using System;
using System.Reflection;
using System.Text;
using selroTo.Api;
using selroTo.GarroRen;

namespace selroTo.ProxyObjects
{
    static class DumpHelper
    {
        #region Constants

        /// <summary>
        /// Appended to the indent once per nesting level, so deeper rows are shifted right.
        /// </summary>
        public const string DumpNodeLevel = "|\t";
        const char white = ' ';
        /// <summary>
        /// Width of the blank gap between the left and right columns.
        /// </summary>
        const int whiteCount = 8;
        /// <summary>
        /// Column width: each column holds at most this many characters per output line before
        /// JoinStrings wraps it.
        /// </summary>
        public const int MaxStrSizeToWrap = 50;

        /// <summary>
        /// Placeholders are offset, meta name and Id; for example ("|\t", "Cube", "A") gives
        /// |\tCube: "A"; followed by a space.
        /// </summary>
        const string formatDumpHeader = "{0}{1}: \"{2}\"; ";

        #endregion

        #region Public

        /// <summary>
        /// Reads every public instance property through reflection and appends " Name='value';" for
        /// each one whose value is a value type or a string. A property with value Count = 3 gives
        /// " Count='3';". Null values fail the type test and are skipped. A getter that throws is
        /// reported inline as " Name: failed(message);" and the loop goes on with the rest.
        /// </summary>
        public static string DumpValueTypes(object parseObject)
        {
            StringBuilder bldr = new StringBuilder();
            // get all public instance properties
            Type objType = parseObject.GetType();
            // GetProperty serves two purposes: it filters the GetProperties call and tells
            // InvokeMember to call the property getter.
            BindingFlags propertyFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty;

            PropertyInfo[] properties = objType.GetProperties(propertyFlags);
            // Loop through each property and if it's ValueType or string then append
            foreach (PropertyInfo property in properties)
            {
                // The property named exactly "Text" is left out of the list.
                if (string.Compare(property.Name, "Text") == 0)
                    continue;

                try
                {
                    object currValueObj = objType.InvokeMember(property.Name, propertyFlags, null, parseObject, null);
                    if (currValueObj is System.ValueType || currValueObj is System.String)
                    {
                        bldr.AppendFormat(" {0}='{1}';", property.Name, currValueObj);
                    }
                }
                catch (Exception exMessage)
                {
                    bldr.AppendFormat(" {0}: failed({1});", property.Name, exMessage.Message);
                }
            }

            // Removes line breaks that property values might carry, so the result stays on one
            // line.
            bldr.Replace(Environment.NewLine, string.Empty);

            return bldr.ToString();
        }

        public static string FormatHeader(string offset, string metaName, string Id)
        {
            return string.Format(formatDumpHeader, offset, metaName, Id);
        }

        /// <summary>
        /// Performs a merge-like walk over both collections with one cursor per side. A null
        /// collection counts as empty, and nothing is written when both are empty. An item of coll1
        /// whose Id matches coll2 at the current cursor is written as a pair, and both cursors
        /// advance. A match found further ahead writes a "located at N pos." row instead, where N
        /// is the 0-based index. An item with no match is written against &lt;empty&gt;. Two equal
        /// lists [A,B] with OrderDefined give the rows "1) A | 1) A" and "2) B | 2) B".
        /// </summary>
        public static void Join(IDumpWriter dumpWriter, string intend, IDumpCollection coll1, IDumpCollection coll2)
        {
            if (
                    (coll1 == null || coll1.CacheCount == 0)
                    &&
                    (coll2 == null || coll2.CacheCount == 0)
                )
                return;

            // Headers
            dumpWriter.Write(
                    JoinStrings(
                    intend,
                    coll1 == null || coll1.CacheCount == 0 ? string.Empty : coll1.Text,
                    coll2 == null || coll2.CacheCount == 0 ? string.Empty : coll2.Text
                )
            );

            // Header row is written at the caller's indent; all item rows go one level deeper.
            intend = intend + DumpHelper.DumpNodeLevel;

            // Begin of real Join
            int id1 = 0, id2 = 0;
            // Counts of zero for null collections let the loop conditions alone keep CacheItem
            // from being called on a null collection.
            int count1 = coll1 == null ? 0 : coll1.CacheCount, count2 = coll2 == null ? 0 : coll2.CacheCount;
            while (id1 < count1 || id2 < count2)
            {
                bool bFound = false;
                if (id1 < count1)
                {
                    // The search starts at the coll2 cursor, so items of coll2 that were already
                    // consumed are not matched again.
                    int id2_1 = id2;
                    for (; id2_1 < count2; id2_1++)
                        if (string.Compare(coll1.CacheItem(id1).Id, coll2.CacheItem(id2_1).Id) == 0)
                        {
                            // совпадло на текущем месте в коллекции
                            if (id2 == id2_1)
                            {
                                DumpObjects(
                                    dumpWriter,
                                    intend,
                                    coll1.OrderDefined ? id1 + 1 : -1, coll1.CacheItem(id1),
                                    coll2.OrderDefined ? id2_1 + 1 : -1, coll2.CacheItem(id2_1)
                                );
                                // Only an in-place match sets this flag. Then both cursors move
                                // together and the coll2 pass below is skipped for this round.
                                bFound = true;
                            }
                            else
                                DumpObjects(dumpWriter, intend,
                                    coll1.OrderDefined ? id1 + 1 : -1, coll1.CacheItem(id1), id2_1, true);

                            // The first matching Id wins; later duplicates in coll2 are not
                            // considered for this item.
                            break;
                        }

                    // нет объекта в своей коллекции
                    if (id2_1 == count2)
                        DumpObjects(dumpWriter, intend, coll1.CacheItem(id1), null);

                    // The coll1 cursor advances whatever the outcome, so each coll1 item is
                    // written once per visit.
                    id1++;

                    if (bFound)
                    {
                        id2++;
                        continue;
                    }
                }

                // Runs when coll1 is exhausted or its current item did not match in place; it
                // handles the current coll2 item.
                if (id2 < count2)
                {
                    // Searches coll1 from its cursor, which has already moved past the coll1 item
                    // handled in this round.
                    int id1_1 = id1;
                    for (; id1_1 < count1; id1_1++)
                        if (string.Compare(coll2.CacheItem(id2).Id, coll1.CacheItem(id1_1).Id) == 0)
                        {
                            // Для объектов который найдены в f2 и не найдены в f1 не выполняем
                            // процедуру слияния. Она будет выполнана принимающей стороной.
                            DumpObjects(
                                dumpWriter,
                                intend,
                                coll2.OrderDefined ? id2 + 1 : -1,
                                coll2.CacheItem(id2),
                                id1_1,
                                false
                            );

                            break;
                        }

                    // No coll1 item with this Id remains ahead, so the coll2 item is written
                    // against an empty left column.
                    if (id1_1 == count1)
                        DumpObjects(dumpWriter, intend, null, coll2.CacheItem(id2));

                    id2++;
                }
            }
        }

        /// <summary>
        /// Writes a pair without position numbers; -1 means the position is not shown.
        /// </summary>
        public static void DumpObjects(IDumpWriter dumpWriter, string intend, IInlineDumpObject dump1, IInlineDumpObject dump2)
        {
            DumpObjects(dumpWriter, intend, -1, dump1, -1, dump2);
        }

        /// <summary>
        /// A position above zero is printed as "N) text". A positive position needs a non-null
        /// object, because its Text is read. After the two-column row comes a separator of 108
        /// dots, the full row width of 50 + 8 for the left column plus 50 for the right.
        /// </summary>
        public static void DumpObjects(IDumpWriter dumpWriter, string intend, int pos1, IInlineDumpObject dump1, int pos2, IInlineDumpObject dump2)
        {
            string template = "{0}) {1}";
            string text = JoinStrings(
                    intend,
                    pos1 <= 0 ? (dump1 == null ? "<empty>" : dump1.Text) : string.Format(template, pos1, dump1.Text),
                    pos2 <= 0 ? (dump2 == null ? "<empty>" : dump2.Text) : string.Format(template, pos2, dump2.Text)
                );
            dumpWriter.Write(text);

            dumpWriter.Write(intend);
            dumpWriter.Write('.', 108);
            dumpWriter.WriteLine(string.Empty);

            // When both sides exist, dump2 is cast to MetaProxy and compares itself with dump1 one
            // level deeper. A dump2 that is not a MetaProxy throws InvalidCastException here. When
            // one side is missing, the present side is written against <empty>. When both are
            // null, nothing follows the separator.
            if (dump2 != null && dump1 != null)
                ((MetaProxy)dump2).Join(dumpWriter, intend + DumpHelper.DumpNodeLevel, dump1);
            else if (dump1 == null)
                DumpSingleObject(dumpWriter, intend + DumpHelper.DumpNodeLevel, dump2, false);
            else if (dump2 == null)
                DumpSingleObject(dumpWriter, intend + DumpHelper.DumpNodeLevel, dump1, true);
            return;
        }

        #endregion

        #region Private

        /// <summary>
        /// Writes an item whose partner sits at another index. With cache1 true the item is on the
        /// left and "located at pos." on the right; with false the columns are swapped. The item is
        /// then repeated one level deeper against &lt;empty&gt;.
        /// </summary>
        static private void DumpObjects(IDumpWriter dumpWriter, string intend, int dmpOrder, IInlineDumpObject dump, int pos, bool cache1)
        {
            string text1;
            if (dmpOrder > 0)
                text1 = string.Format("{0}) {1}", dmpOrder, dump.Text);
            else
                text1 = dump.Text;

            if (cache1)
                dumpWriter.Write(JoinStrings(intend, text1, string.Format("located at {0} pos.", pos)));
            else
                dumpWriter.Write(JoinStrings(intend, string.Format("located at {0} pos.", pos), text1));

            dumpWriter.Write(intend);
            dumpWriter.Write('.', 108);
            dumpWriter.WriteLine(string.Empty);

            DumpSingleObject(dumpWriter, intend + DumpHelper.DumpNodeLevel, dump, cache1);
        }

        /// <summary>
        /// Writes one item against &lt;empty&gt;, on the left when cache1 is true and on the right
        /// otherwise, followed by the separator line.
        /// </summary>
        static private void DumpSingleObject(IDumpWriter dumpWriter, string intend, IInlineDumpObject dump, bool cache1)
        {
            if (cache1)
                dumpWriter.Write(JoinStrings(intend, dump.Text, "<empty>"));
            else
                dumpWriter.Write(JoinStrings(intend, "<empty>", dump.Text));

            dumpWriter.Write(intend);
            dumpWriter.Write('.', 108);
            dumpWriter.WriteLine(string.Empty);
        }

        static string JoinStrings(string intend, string str1, string str2)
        {
            StringBuilder bldr = new StringBuilder();

            if (str1 == null) str1 = string.Empty;
            if (str2 == null) str2 = string.Empty;

            // Выводить надо построчно, но по 50 символов в строке,
            //    иначе невозможно читать, так как начинает разъебать при переносе строки
            while (
                    str1.Length > 0 || str2.Length > 0
                )
            {
                bldr.Append(intend);

                if (str1.Length > DumpHelper.MaxStrSizeToWrap)
                {
                    bldr.Append(str1.Substring(0, DumpHelper.MaxStrSizeToWrap));
                    // A full 50-character chunk needs only the 8-space gap to reach the right
                    // column.
                    bldr.Append(white, whiteCount);
                    str1 = str1.Substring(DumpHelper.MaxStrSizeToWrap, str1.Length - DumpHelper.MaxStrSizeToWrap);
                }
                else
                {
                    if (str1.Length > 0)
                        bldr.Append(str1);

                    // A shorter or empty left chunk is padded so the right column still starts at
                    // position 58 after the indent.
                    bldr.Append(white, DumpHelper.MaxStrSizeToWrap + whiteCount - str1.Length);
                    str1 = string.Empty;
                }

                if (str2.Length > DumpHelper.MaxStrSizeToWrap)
                {
                    bldr.Append(str2.Substring(0, DumpHelper.MaxStrSizeToWrap)).Append(Environment.NewLine);
                    str2 = str2.Substring(DumpHelper.MaxStrSizeToWrap, str2.Length - DumpHelper.MaxStrSizeToWrap);
                }
                else
                {
                    bldr.Append(str2).Append(Environment.NewLine);
                    str2 = string.Empty;
                }
            }

            return bldr.ToString();
        }

        #endregion

    }
}
