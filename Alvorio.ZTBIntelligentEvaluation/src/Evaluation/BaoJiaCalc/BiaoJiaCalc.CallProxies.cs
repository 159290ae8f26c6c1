/*
 * Static helpers that each cast a boxed argument to a fixed type (string, DataView, DataRowView or
 * List<decimal>) and forward one library call or operator. A wrong runtime type throws
 * InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Alvorio.ZTBIntelligentEvaluation.Evaluation.Resources;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc
{
    public partial class BiaoJiaCalc
    {
        internal static bool DecimalEquals(decimal left, decimal right)
        {
            // Decimal comparison ignores scale, so 1.0m and 1.00m count as equal.
            return left == right;
        }

        internal static double ParseDouble(object value)
        {
            // Parses with the current culture; a null string throws ArgumentNullException and
            // non-numeric text throws FormatException.
            return double.Parse((string)value);
        }

        internal static object GetViewEnumerator(object view)
        {
            return ((DataView)view).GetEnumerator();
        }

        internal static decimal ToDecimal(object value)
        {
            return Convert.ToDecimal((string)value);
        }

        internal static bool DecimalGreaterOrEqual(decimal left, decimal right)
        {
            return left >= right;
        }

        internal static object ToUpper(object value)
        {
            return ((string)value).ToUpper();
        }

        internal static bool DecimalLessOrEqual(decimal left, decimal right)
        {
            return left <= right;
        }

        internal static void SortList(object list)
        {
            ((List<decimal>)list).Sort();
        }

        internal static double RoundDouble(double value, int digits)
        {
            // Uses banker's rounding, so RoundDouble(2.5, 0) gives 2 and RoundDouble(3.5, 0) gives
            // 4.
            return Math.Round(value, digits);
        }

        internal static void RemoveAtIndex(object list, int index)
        {
            ((List<decimal>)list).RemoveAt(index);
        }

        internal static int ListCount(object list)
        {
            return ((List<decimal>)list).Count;
        }

        internal static int ToInt32(decimal value)
        {
            // Rounds half to even, so 2.5m becomes 2 and 3.5m becomes 4; values outside the int
            // range throw OverflowException.
            return Convert.ToInt32(value);
        }

        internal static object ViewToTable(object view)
        {
            // Copies only the rows the view currently shows, in its current sort order, into a new
            // table.
            return ((DataView)view).ToTable();
        }

        internal static object ConvertToString(object value)
        {
            return Convert.ToString(value);
        }

        internal static object GetRowFilter(object view)
        {
            return ((DataView)view).RowFilter;
        }

        internal static object GetRow(object rowView)
        {
            return ((DataRowView)rowView).Row;
        }
    }
}
