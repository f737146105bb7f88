/*
 * Represents one argument of an OLAP worksheet formula, either a literal value or a cell
 * reference, and turns it back into formula text. The string constructor classifies a trimmed
 * argument as a quoted text literal, an integer, or otherwise an address resolved through Excel.
 * The Range constructor always makes a reference. FormulaBuilderHelper emits a literal as formula
 * text; for a reference it returns the stored address and can first write a new value into the
 * range. ParseOLAPParamsFromFormula splits a formula's OLAP call into argument strings of that
 * kind.
 */
using System;
using Microsoft.Office.Interop.Excel;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace selroTo.Excel.garroRen
{
    public class FormulaParam
    {
        private ParamType m_pType;
        private string m_strRefAddress;
        private Object m_oValue;
        private Range m_rRange;

        public ParamType ParamType
        {
            set { m_pType = value; }
            get { return m_pType; }
        }

        public string RefAddress
        {
            set { m_strRefAddress = value; }
            get { return m_strRefAddress; }
        }
        
        public Object Value
        {
            get { return m_oValue; }
        }

        public Range DisplayRange
        {
            set
            {
                m_rRange = value;
                // The stored address is absolute A1 style, such as $B$3, with no workbook or sheet
                // prefix.
                m_strRefAddress = m_rRange.get_Address(true, true, XlReferenceStyle.xlA1, false, null);
            }
            get { return m_rRange; }
        }

        public FormulaParam()
        {
            // An empty parameter defaults to a reference with no range or address yet;
            // DisplayRange supplies both.
            m_pType = ParamType.Reference;
        }

        public FormulaParam(string strParam, _Application apExcel)
        {
            string strTrimParam = strParam.Trim();
            // A quoted argument such as "Actual" becomes the text Actual; Trim removes every
            // leading and trailing quote character.
            if (strTrimParam.StartsWith("\"") && strTrimParam.EndsWith("\""))
            {
                m_pType = ParamType.Value;
                m_oValue = strTrimParam.Trim('\"');
            }
            else
            {
                int iResultInt;
                // An unquoted whole number such as 2010 is stored as an int; a decimal such as 1.5
                // fails TryParse and is tried as an address.
                if (int.TryParse(strTrimParam, out iResultInt))
                {
                    m_pType = ParamType.Value;
                    m_oValue = iResultInt;
                }
                else
                {
                    m_pType = ParamType.Reference;
                    m_strRefAddress = strTrimParam;
                    try
                    {
                        // Any failure resolving the address is replaced by an exception naming the
                        // argument text.
                        m_rRange = apExcel.get_Range(strTrimParam, Type.Missing);
                    }
                    catch
                    {
                        throw new Exception("'" + strTrimParam + "' is not a valid parameter value.");
                    }
                    // Value2 is read once here, so later sheet edits do not change Value.
                    m_oValue = m_rRange.Value2;
                }
            }

        }

        public FormulaParam(Range rRange)
        {
            m_pType = ParamType.Reference;
            m_rRange = rRange;
            m_strRefAddress = rRange.get_Address(true, true, XlReferenceStyle.xlA1, false, null);
            m_oValue = rRange.Value2;
        }

        /// <summary>
        /// The one-argument form writes oValue into the referenced range before returning the
        /// address.
        /// </summary>
        public string FormulaBuilderHelper(object oValue)
        {
            return FormulaBuilderHelper(oValue, true);
        }

        /// <summary>
        /// The parameterless form rebuilds the text from the stored value without touching the
        /// sheet.
        /// </summary>
        public string FormulaBuilderHelper()
        {
            return FormulaBuilderHelper(m_oValue, false);
        }

        /// <summary>
        /// Sets passed in value up for being Pushed back to worksheet
        /// </summary>
        /// <param name="oValue"></param>
        /// <param name="bPushBack">Determines wether range should be pushed back or not</param>
        /// <returns>String representation of the FormulaParam for Excel Formula</returns>
        public string FormulaBuilderHelper(object oValue, bool bPushBack)
        {
            string strParam;
            // Strings are wrapped in double quotes, while other values go out through ToString, so
            // 5 becomes 5.
            if (this.ParamType == ParamType.Value)
            {
                if (oValue is string)
                {
                    strParam = "\"" + (string) oValue + "\"";
                }
                else
                {
                    strParam = oValue.ToString();
                }
            }
            else
            {
                if (bPushBack)
                {
                    // Writing back needs a resolved range, so a reference built by the empty
                    // constructor must get DisplayRange first.
                    m_rRange.Value2 = oValue;
                }
                strParam = m_strRefAddress;
            }
            return strParam;
        }

        /// <summary>
        /// Returns the top-level arguments of the first "olap(" call, split on commas, ignoring
        /// separators inside quotes or nested parentheses.
        /// </summary>
        public static string[] ParseOLAPParamsFromFormula(string strFormula)
        {
            List<string> lParams = new List<string>();
            // The search is case-insensitive and uses the first "olap" in the formula.
            int iOpenParenIndex = strFormula.ToLower().IndexOf("olap");
            int iParenCount = 0;
            int iOpenParenCnt = strFormula.IndexOf("(", iOpenParenIndex);
            int iClosedParenCnt = strFormula.IndexOf(")", iOpenParenIndex);
            // The loop walks parentheses from the OLAP opening bracket, counting depth, and stops
            // when a closing bracket comes next at depth 1 or no opening bracket remains. For
            // =OLAP(A1,"x",SUM(B1,B2)) it stops at depth 2 with iClosedParenCnt on the first ')',
            // index 22.
            while (iOpenParenCnt != -1 && !(iClosedParenCnt < iOpenParenCnt && iParenCount == 1))
            {
                if (iOpenParenCnt < iClosedParenCnt)
                {
                    iOpenParenIndex = iOpenParenCnt + 1;
                    iParenCount++;
                }
                else
                {
                    iOpenParenIndex = iClosedParenCnt + 1;
                    iParenCount--;
                }
                iOpenParenCnt = strFormula.IndexOf("(", iOpenParenIndex);
                iClosedParenCnt = strFormula.IndexOf(")", iOpenParenIndex);
            }

            //end should be the first ')' char after the "olap("
            int iStart = strFormula.ToLower().IndexOf("olap") + 1;
            iStart = strFormula.IndexOf("(", iStart) + 1;
            // When the loop stopped with brackets still open, each extra level skips one more ')'.
            // In the example the close at 22 moves to the outer one at 23, so the substring is
            // A1,"x",SUM(B1,B2).
            for (; iParenCount > 1; iParenCount--)
            {
                iClosedParenCnt = strFormula.IndexOf(")", iClosedParenCnt + 1);
            }
            strFormula = strFormula.Substring(iStart, iClosedParenCnt - iStart);

            StringBuilder sbRange = new StringBuilder();
            bool bInQuoted = false;
            iParenCount = 0;
            char[] chars = strFormula.ToCharArray();
            foreach (char c in chars)
            {
                // Commas split arguments only outside quotes and nested parentheses, giving A1,
                // "x" and SUM(B1,B2).
                if (c == ',' && iParenCount == 0 && !bInQuoted)
                {
                    lParams.Add(sbRange.ToString());
                    sbRange.Length = 0;
                    continue;
                }
                switch (c)
                {
                    //Check for Quoted string
                    case '"':
                        bInQuoted = !bInQuoted;
                        break;
                    //Check for Open parentheses
                    case '(':
                        iParenCount++;
                        break;
                    //Check for Closing parentheses
                    case ')':
                        iParenCount--;
                        break;
                }
                // Quote and bracket characters stay in the argument text, and spaces are not
                // trimmed.
                sbRange.Append(c);
            }
            // The last argument has no trailing comma, so it is added after the loop; OLAP()
            // yields one empty string.
            lParams.Add(sbRange.ToString());
            return lParams.ToArray();
        }
    }
}
