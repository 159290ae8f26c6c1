/*
 * Reads numeric results from the rows of a DataView's table: a minimum over the first rows of one
 * sort order, a trimmed average, and the value or row at a 1-based rank. Each method builds a new
 * DataView on the same table, so the caller's view keeps its own sort.
 */
namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc {
	using System;
	using System.Data;

	public partial class BiaoJiaCalc {
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected decimal GetFaithLowBaoJia(DataView dv, string valueField, string cxfValue, int assignedRow, string sequenceDirection)
		{
			// No row filter is copied here, so the ranking runs over the whole table.
			DataView dataview = new DataView(dv.Table);
			// The seed for the minimum comes from the first row before the sort is set.
			decimal minValue = Convert.ToDecimal(dataview[0][valueField]);
			dataview.Sort = cxfValue + " " + sequenceDirection;
			for (int rowIndex = 0; rowIndex < assignedRow; rowIndex++)
			{
				if (minValue > Convert.ToDecimal(dataview[rowIndex][valueField]))
				{
					minValue = Convert.ToDecimal(dataview[rowIndex][valueField]);
				}
			}
			return minValue;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected decimal GetAverageValue(DataView dv, string ValueField, int minRemovedCount, int maxRemovedCount)
		{
			DataView dataview = new DataView(dv.Table);
			dataview.RowFilter = dv.RowFilter;
			dataview.Sort = ValueField + " ASC";
			decimal total = default(decimal);
			// With 6 rows, 1 lowest and 1 highest removed, rows 1 to 4 are summed and divided by
			// 4; if no rows would be left, every row is averaged instead.
			if (dataview.Count > maxRemovedCount + minRemovedCount)
			{
				for (int rowIndex = minRemovedCount; rowIndex < dataview.Count - maxRemovedCount; rowIndex++)
				{
					decimal rowValue = default(decimal);
					// A value that fails to parse adds 0 but still counts in the divisor.
					decimal.TryParse(Convert.ToString(dataview[rowIndex][ValueField]), out rowValue);
					total += rowValue;
				}
				total = total / (decimal)(dataview.Count - minRemovedCount - maxRemovedCount);
				return total;
			}
			if (dataview.Count <= 0)
			{
				return total;
			}
			foreach (DataRowView dataRowView in dataview)
			{
				decimal rowValue = default(decimal);
				decimal.TryParse(Convert.ToString(dataRowView[ValueField]), out rowValue);
				total += rowValue;
			}
			total = total / (decimal)dataview.Count;
			return total;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected decimal GetAssignedRowValue(DataView dv, string valueField, int assignedRow, string sequenceDirection)
		{
			decimal result;
			DataView dataview = new DataView(dv.Table);
			dataview.RowFilter = dv.RowFilter;
			dataview.Sort = valueField + " " + sequenceDirection;
			if (dv.Count < assignedRow)
			{
				return System.Decimal.Zero;
			}
			try
			{
				// assignedRow is 1-based; an assignedRow of 0 gives index -1, which throws and is
				// caught, so the result is zero.
				result = System.Decimal.Parse(dataview[assignedRow - 1][valueField].ToString());
			}
			catch
			{
				result = System.Decimal.Zero;
			}
			return result;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected DataRow GetAssignedRow(DataView dv, string valueField, int assignedRow, string sequenceDirection)
		{
			DataRow result;
			DataView dataview = new DataView(dv.Table);
			dataview.RowFilter = dv.RowFilter;
			dataview.Sort = valueField + " " + sequenceDirection;
			// Too few rows or a failed lookup yields null rather than an exception.
			if (dv.Count < assignedRow)
			{
				return null;
			}
			try
			{
				result = dataview[assignedRow - 1].Row;
			}
			catch
			{
				result = null;
			}
			return result;
		}
	}
}
