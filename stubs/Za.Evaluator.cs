// Stand-in for the Za.Evaluator formula library, which no package registry serves. It holds
// only the members cExpenses calls and writes no parser of its own: the expression is handed
// to System.Data's expression evaluation, in a DataTable with one column per variable and one
// computed column. Conditions such as "h < 8" or "h >= 24" therefore follow DataColumn.Expression
// syntax.
using System;
using System.Collections;
using System.Data;
using System.Globalization;

namespace Za.Evaluator
{
	/// <summary>
	/// Wertet einen Ausdruck über den Variablen in Variables aus.
	/// </summary>
	public class Evaluator
	{
		// name of the computed column; chosen so that it does not clash with a variable
		private const string ResultColumn = "__Za_Evaluator_Ergebnis";

		/// <summary>
		/// Variablen des Ausdrucks: Name -> Wert.
		/// </summary>
		public static Hashtable Variables = new Hashtable();

		/// <summary>
		/// Liefert den Wert des Ausdrucks; wirft CalcException, wenn er nicht auswertbar ist.
		/// </summary>
		public static object Evaluate(string expression)
		{
			try
			{
				using (DataTable tbl = new DataTable())
				{
					tbl.Locale = CultureInfo.InvariantCulture;

					// one column per variable, typed from its value
					if (Variables != null)
					{
						foreach (DictionaryEntry var in Variables)
						{
							Type t = (var.Value == null) ? typeof(object) : var.Value.GetType();
							tbl.Columns.Add(var.Key.ToString(), t);
						}
					}

					DataColumn colResult = tbl.Columns.Add(ResultColumn, typeof(object), expression);

					DataRow row = tbl.NewRow();
					if (Variables != null)
					{
						foreach (DictionaryEntry var in Variables)
							row[var.Key.ToString()] = (var.Value == null) ? DBNull.Value : var.Value;
					}
					tbl.Rows.Add(row);

					return row[colResult];
				}
			}
			catch (Exception ex)
			{
				throw new CalcException("Ausdruck '" + expression + "' kann nicht ausgewertet werden: " + ex.Message, ex);
			}
		}
	}

	/// <summary>
	/// Ein Ausdruck konnte nicht ausgewertet werden.
	/// </summary>
	public class CalcException : Exception
	{
		public CalcException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
