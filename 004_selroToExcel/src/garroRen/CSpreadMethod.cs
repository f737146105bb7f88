/*
 * Describes the ways an entered value can be spread over selected cells and builds the list a user
 * picks from. Each SpreadMethod pairs a SpreadType with a description and optional instructions.
 * ToString returns the description, so list controls display it. GetSpreadMethods builds a fresh
 * list on every call, and both GetSpreadMethod overloads search that list for the first entry with
 * the requested type.
 */
using System;
using System.Collections.Generic;

namespace selroTo.Excel.garroRen
{
    public class SpreadMethod
    {
        private string m_strDescription;
        private string m_strInstructions;
        private SpreadType m_sType;

        public string Description
        {
            get { return m_strDescription; }
        }

        public string Instructions
        {
            get { return m_strInstructions; }
        }

        public SpreadType SpreadType
        {
            get { return m_sType; }
        }

        public SpreadMethod(SpreadType sType, string strDescription, string strInstructions)
        {
            m_sType = sType;
            m_strDescription = strDescription;
            m_strInstructions = strInstructions;
        }

        public override string ToString()
        {
            return m_strDescription;
        }
    }

    public static class SpreadMethods
    {
        public static List<SpreadMethod> GetSpreadMethods()
        {
            List<SpreadMethod> lSMethods = new List<SpreadMethod>();
            lSMethods.Add(new SpreadMethod(SpreadType.Evenly, "Evenly", ""));
            // Only this method carries instructions; the even spread has an empty string.
            lSMethods.Add(new SpreadMethod(SpreadType.OtherRow, "Based on Other Row", "To spread this value based on another row of Data, please select the other row and then click the Preview button.  If the other row is using the same columns as the data entry row, then select any single cell in that row. If the other row is not using the same columns, then make sure to select the same number of cells as were selected for data entry."));
            return lSMethods;
        }

        public static SpreadMethod GetSpreadMethod(int i)
        {
            // Enum.ToObject also converts an int that names no member, which then matches nothing
            // and yields null.
            return GetSpreadMethod((SpreadType)Enum.ToObject(typeof(SpreadType), i));
        }

        public static SpreadMethod GetSpreadMethod(SpreadType sType)
        {
            List<SpreadMethod> lSpreadMethods = GetSpreadMethods();
            foreach (SpreadMethod sMethod in lSpreadMethods)
            {
                if (sMethod.SpreadType == sType)
                {
                    return sMethod;
                }
            }
            // Null when no listed method has the requested type, so callers must check before
            // using the result.
            return null;
        }
    }
}
